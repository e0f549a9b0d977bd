/*
 * A managed, sequentially laid out copy of the LOGFONT fields, whose face name is a by-value
 * string of at most 32 characters. GetLogFontW copies every field into a native tagLOGFONTW.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
internal class SCLOGFONT
{
	internal int lfHeight;

	internal int lfWidth;

	internal int lfEscapement;

	internal int lfOrientation;

	internal int lfWeight;

	internal byte lfItalic;

	internal byte lfUnderline;

	internal byte lfStrikeOut;

	internal byte lfCharSet;

	internal byte lfOutPrecision;

	internal byte lfClipPrecision;

	internal byte lfQuality;

	internal byte lfPitchAndFamily;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
	internal string lfFaceName;

	/// <summary>
	/// With clear true the face name starts empty; otherwise it stays null until set. GetLogFontW
	/// reads its Length, so it must be set before that call.
	/// </summary>
	internal SCLOGFONT(bool clear)
	{
		if (clear)
		{
			lfFaceName = string.Empty;
		}
	}

	internal unsafe void GetLogFontW(tagLOGFONTW* plf)
	{
		plf->lfHeight = lfHeight;
		plf->lfWidth = lfWidth;
		plf->lfEscapement = lfEscapement;
		plf->lfOrientation = lfOrientation;
		plf->lfWeight = lfWeight;
		plf->lfItalic = lfItalic;
		plf->lfUnderline = lfUnderline;
		plf->lfStrikeOut = lfStrikeOut;
		plf->lfCharSet = lfCharSet;
		plf->lfOutPrecision = lfOutPrecision;
		plf->lfClipPrecision = lfClipPrecision;
		plf->lfQuality = lfQuality;
		plf->lfPitchAndFamily = lfPitchAndFamily;
		// Copies at most 31 characters and always writes a null after them, so the 32-slot buffer
		// ends terminated. A 40-character name keeps its first 31, with the null at index 31.
		int length = lfFaceName.Length < 31 ? lfFaceName.Length : 31;
		for (int i = 0; i < length; i++)
		{
			plf->lfFaceName[i] = lfFaceName[i];
		}
		plf->lfFaceName[length] = '\0';
	}
}
