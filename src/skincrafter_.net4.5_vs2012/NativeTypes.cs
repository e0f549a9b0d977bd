/*
 * Declares value types laid out like the native structures that the interop code passes by
 * pointer. The field-less structs serve only as pointer targets, so handles of different kinds,
 * such as window, device context and font, stay distinct types. LanguageSupport holds a single
 * b.bi at offset zero, which is why ko can cast a LanguageSupport pointer to bi*.
 */
using System.Runtime.InteropServices;

internal struct HWND__
{
}

internal struct HDC__
{
}

internal struct HFONT__
{
}

internal struct HINSTANCE__
{
}

internal struct _TREEITEM
{
}

internal struct _RTL_CRITICAL_SECTION
{
}

internal struct _SYSTEMTIME
{
}

internal struct _EXCEPTION_POINTERS
{
}

internal struct CSCSkin3
{
}

internal struct CSCControlsManager
{
}

internal struct CListOfCtrlManagers
{
}

internal struct PostRawDllMain
{
}

internal struct tagRECT
{
	internal int left;

	internal int top;

	internal int right;

	internal int bottom;
}

internal struct tagPOINT
{
	internal int x;

	internal int y;
}

/// <summary>
/// Size = 16 gives the struct the 16 bytes of a GUID even though it declares no fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _GUID
{
}

internal unsafe struct tagLOGFONTW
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

	/// <summary>
	/// Holds 32 UTF-16 characters, including the terminating null; SCLOGFONT.GetLogFontW fills at
	/// most 31 characters and then the null.
	/// </summary>
	internal fixed char lfFaceName[32];
}

/// <summary>
/// Pack = 4 puts hInstance at offset 4, straight after the int, even when pointers are 8 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
internal unsafe struct PostDllMain
{
	internal int isModuleDll;

	internal HINSTANCE__* hInstance;
}

internal struct LanguageSupport
{
	internal b.bi handleMessage;
}

internal static class Progress
{
	/// <summary>
	/// ko moves each phase from Started to Finished, in order.
	/// </summary>
	internal enum State
	{
		NotStarted,
		Started,
		Finished
	}
}

internal enum __enative_startup_state
{
	__uninitialized,
	__initializing,
	__initialized
}

/// <summary>
/// The values match System.Drawing.ContentAlignment member for member, so a cast between the two
/// keeps the meaning.
/// </summary>
internal enum SCContentAlignment
{
	ContentAlignTOPLEFT = 1,
	ContentAlignTOPCENTER = 2,
	ContentAlignTOPRIGHT = 4,
	ContentAlignMIDDLELEFT = 16,
	ContentAlignMIDDLECENTER = 32,
	ContentAlignMIDDLERIGHT = 64,
	ContentAlignBOTTOMLEFT = 256,
	ContentAlignBOTTOMCENTER = 512,
	ContentAlignBOTTOMRIGHT = 1024
}

namespace b
{
	internal unsafe struct bi
	{
		internal void* _handle;
	}
}

namespace ATL
{
	internal struct f
	{
	}

	internal struct g
	{
	}

	internal struct IAtlStringMgr
	{
	}

	/// <summary>
	/// With Pack = 4, m_status sits at offset 8, right after the double, and the struct is 12
	/// bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	internal struct COleDateTime
	{
		internal double m_dt;

		internal int m_status;
	}
}

namespace Gdiplus
{
	internal struct GpImage
	{
	}

	internal struct GpBitmap
	{
	}

	internal enum Status
	{
		Ok,
		GenericError,
		InvalidParameter,
		OutOfMemory,
		ObjectBusy,
		InsufficientBuffer,
		NotImplemented,
		Win32Error,
		WrongState,
		Aborted,
		FileNotFound,
		ValueOverflow,
		AccessDenied,
		UnknownImageFormat,
		FontFamilyNotFound,
		FontStyleNotFound,
		NotTrueTypeFont,
		UnsupportedGdiplusVersion,
		GdiplusNotInitialized,
		PropertyNotFound,
		PropertyNotSupported,
		ProfileNotFound
	}
}
