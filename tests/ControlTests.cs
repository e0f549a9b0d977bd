/*
 * Exercises the Module1 query and drawing entry points against real WinForms controls, passing
 * each control's window handle through H. SkinnedForm is an xUnit class fixture, so all
 * ControlTests share one shown form whose controls and items already have handles. Several tests
 * change shared control state, so a test that relies on a setting either sets it itself or
 * restores it afterwards. Drawing tests render into an offscreen bitmap through Draw and then
 * check single pixels with Red.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

public class SkinnedForm : IDisposable
{
	/// <summary>
	/// The two menu items give isMenuRightToLeft its expected count of 2, and AutoScroll lets the
	/// scroll test move the form's scroll position.
	/// </summary>
	public Form Form = new Form { ClientSize = new Size(400, 300), AutoScroll = true, Menu = new MainMenu(new[] { new MenuItem("File"), new MenuItem("Edit") }) };
	public TreeView Tree = new TreeView();
	public ListView List = new ListView { View = View.Details };
	public CheckBox Check = new CheckBox { ThreeState = true };
	public RadioButton Radio = new RadioButton { CheckAlign = ContentAlignment.MiddleRight };
	public CheckedListBox CheckedList = new CheckedListBox();
	public PictureBox Picture = new PictureBox { ClientSize = new Size(40, 20) };
	public Label Label = new Label();
	public Button Button = new Button();
	public MonthCalendar Calendar = new MonthCalendar();
	public StatusBar Status = new StatusBar { ShowPanels = true };
	public VScrollBar VScroll = new VScrollBar { Maximum = 100 };
	public HScrollBar HScroll = new HScrollBar { Maximum = 100 };
	/// <summary>
	/// Lying far outside the 400x300 client area, this panel gives AutoScroll a range large enough
	/// for the scroll positions 50 and 60.
	/// </summary>
	public Panel Far = new Panel { Location = new Point(1000, 1000), Size = new Size(10, 10) };

	public SkinnedForm()
	{
		// A solid red 10x10 image is shared by the picture box, label and button, so the drawing
		// tests can detect it by pixel colour.
		Bitmap red = new Bitmap(10, 10);
		using (Graphics graphics = Graphics.FromImage(red))
		{
			graphics.Clear(Color.Red);
		}
		Picture.Image = red;
		Label.Image = red;
		Button.Image = red;
		// Colours are distinct per channel so the tests can check the byte order of the COLORREF
		// that comes back: R 0x12, G 0x34, B 0x56 becomes 0x563412.
		Tree.Nodes.Add(new TreeNode("coloured") { BackColor = Color.FromArgb(0x12, 0x34, 0x56), ForeColor = Color.FromArgb(0xAB, 0xCD, 0xEF), NodeFont = new Font(FontFamily.GenericSansSerif, 12f) });
		Tree.Nodes.Add("plain");
		List.Columns.Add("a");
		List.Columns.Add("b");
		// Turning off UseItemStyleForSubItems lets sub-item 1 keep its own back colour 0x090807.
		// The bold font is what the log font test reads back as weight 700.
		ListViewItem item = new ListViewItem(new[] { "one", "sub" }) { BackColor = Color.FromArgb(1, 2, 3), ForeColor = Color.FromArgb(4, 5, 6), UseItemStyleForSubItems = false, Font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold) };
		item.SubItems[1].BackColor = Color.FromArgb(7, 8, 9);
		List.Items.Add(item);
		CheckedList.Items.Add("unchecked");
		// The items' check states are added in the order 0, 1, 2, so the check state test can
		// compare each state with its index.
		CheckedList.Items.Add("checked", CheckState.Checked);
		CheckedList.Items.Add("indeterminate", CheckState.Indeterminate);
		Calendar.AnnuallyBoldedDates = new[] { new DateTime(2000, 12, 25) };
		Calendar.BoldedDates = new[] { new DateTime(2026, 12, 10), new DateTime(2026, 12, 24) };
		Calendar.MonthlyBoldedDates = new[] { new DateTime(2026, 1, 15) };
		Status.Panels.Add(new StatusBarPanel { Alignment = HorizontalAlignment.Left });
		Status.Panels.Add(new StatusBarPanel { Alignment = HorizontalAlignment.Right });
		Status.Panels.Add(new StatusBarPanel { Alignment = HorizontalAlignment.Center });
		Form.Controls.AddRange(new Control[] { Tree, List, Check, Radio, CheckedList, Picture, Label, Button, Calendar, Status, VScroll, HScroll, Far });
		// Showing the form and pumping messages creates the window handles before any test reads
		// them.
		Form.Show();
		Application.DoEvents();
	}

	public void Dispose()
	{
		Form.Close();
	}
}

public unsafe class ControlTests : IClassFixture<SkinnedForm>
{
	private readonly SkinnedForm f;

	public ControlTests(SkinnedForm form)
	{
		f = form;
	}

	/// <summary>
	/// Reading Control.Handle creates the control's window if it does not exist yet.
	/// </summary>
	private static HWND__* H(Control control)
	{
		return (HWND__*)control.Handle;
	}

	[Fact]
	public void TreeItemInfoGivesTheNodeColoursAsColorrefAndItsFont()
	{
		uint back, fore;
		HFONT__* font;
		TreeNode coloured = f.Tree.Nodes[0];
		Assert.Same(coloured, Module1.MGetTreeItem(H(f.Tree), (_TREEITEM*)coloured.Handle));
		// With back, fore and font passed by address, a known node returns 1 and fills all three.
		Assert.Equal(1, Module1.MGetTreeItemInfo(H(f.Tree), (_TREEITEM*)coloured.Handle, &back, &fore, &font));
		Assert.Equal(0x563412u, back);
		Assert.Equal(0xEFCDABu, fore);
		Assert.True(font != null);
		Assert.Equal(1, Module1.MGetTreeItemInfo(H(f.Tree), (_TREEITEM*)f.Tree.Nodes[1].Handle, &back, &fore, &font));
		Assert.Equal(0xFF000000u, back);
		// The font is set to a non-null value first, so the null check after the call shows it was
		// cleared for a handle that matches no node.
		font = (HFONT__*)(-1);
		Assert.Equal(0, Module1.MGetTreeItemInfo(H(f.Tree), (_TREEITEM*)12345, &back, &fore, &font));
		Assert.True(font == null);
	}

	[Fact]
	public void ListViewItemColoursSubItemsAndOutOfRangeItems()
	{
		// The second argument is the item index and the third the sub-item. The fourth picks the
		// colour: 0 gives the back colour 0x030201 from (1, 2, 3) and 1 gives the fore colour.
		Assert.Equal(0x030201u, Module1.MGetLVItemColor(H(f.List), 0, 0, 0));
		Assert.Equal(0x060504u, Module1.MGetLVItemColor(H(f.List), 0, 0, 1));
		Assert.Equal(0x090807u, Module1.MGetLVItemColor(H(f.List), 0, 1, 0));
		// Item 5 does not exist, so the test expects white for the back colour, black for the fore
		// colour, and 1 for the sub-item style flag.
		Assert.Equal(0xFFFFFFu, Module1.MGetLVItemColor(H(f.List), 5, 0, 0));
		Assert.Equal(0x000000u, Module1.MGetLVItemColor(H(f.List), 5, 0, 1));
		Assert.Equal(0, Module1.MLVUseItemStyleForSubitems(H(f.List), 0));
		Assert.Equal(1, Module1.MLVUseItemStyleForSubitems(H(f.List), 5));
	}

	[Fact]
	public void ListViewItemLogFontCarriesTheItemFont()
	{
		tagLOGFONTW logFont;
		Assert.Equal(1, Module1.MGetLVItemLogFont(H(f.List), &logFont, 0));
		Assert.Equal(700, logFont.lfWeight);
		// lfFaceName is a fixed char buffer. Building a string from it stops at the first null
		// character.
		Assert.Equal(f.List.Items[0].Font.Name, new string(logFont.lfFaceName));
		Assert.Equal(0, Module1.MGetLVItemLogFont(H(f.List), &logFont, 5));
	}

	[Fact]
	public void CheckStatesAlignmentsAndButtonLikeAppearance()
	{
		f.Check.CheckState = CheckState.Unchecked;
		Assert.Equal(0, Module1.MGetCheckBoxState(H(f.Check)));
		f.Check.CheckState = CheckState.Checked;
		Assert.Equal(1, Module1.MGetCheckBoxState(H(f.Check)));
		f.Check.CheckState = CheckState.Indeterminate;
		Assert.Equal(2, Module1.MGetCheckBoxState(H(f.Check)));
		Assert.Equal(SCContentAlignment.ContentAlignMIDDLELEFT, Module1.MGetCheckOrRadioAlignment(H(f.Check), 1));
		Assert.Equal(SCContentAlignment.ContentAlignMIDDLERIGHT, Module1.MGetCheckOrRadioAlignment(H(f.Radio), 0));
		Assert.Equal(0, Module1.MIsCheckButtonLike(H(f.Check)));
		f.Radio.Appearance = Appearance.Button;
		Assert.Equal(1, Module1.MIsRadioButtonLike(H(f.Radio)));
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(i, Module1.MGetCLBItemCheckState(H(f.CheckedList), i));
		}
	}

	/// <summary>
	/// Clears a 60x30 bitmap to white, hands its device context to draw, and asserts the return
	/// value, which is 1 unless the call passes another expected value. The context is released
	/// before the bitmap is returned, so the caller can read pixels.
	/// </summary>
	private Bitmap Draw(Func<IntPtr, int> draw, int expected = 1)
	{
		Bitmap bitmap = new Bitmap(60, 30);
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			graphics.Clear(Color.White);
			IntPtr hdc = graphics.GetHdc();
			Assert.Equal(expected, draw(hdc));
			graphics.ReleaseHdc(hdc);
		}
		return bitmap;
	}

	private static bool Red(Bitmap bitmap, int x, int y)
	{
		// Compares full ARGB values, so only fully opaque red matches.
		return bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb();
	}

	/// <summary>
	/// Each row traces the 10x10 image in a 40x20 client area. Normal draws it at (0,0).
	/// StretchImage fills 40x20, so (45,15) stays white. CenterImage puts it at (15,5) to (25,15).
	/// Zoom scales it to 20x20 centred at x 10 to 30, so (5,10) is white.
	/// </summary>
	[Theory]
	[InlineData(PictureBoxSizeMode.Normal, 5, 5, 15, 5)]
	[InlineData(PictureBoxSizeMode.StretchImage, 35, 15, 45, 15)]
	[InlineData(PictureBoxSizeMode.CenterImage, 20, 10, 10, 10)]
	[InlineData(PictureBoxSizeMode.Zoom, 25, 15, 5, 10)]
	public void PictureBoxImageIsPlacedByItsSizeMode(PictureBoxSizeMode mode, int redX, int redY, int whiteX, int whiteY)
	{
		f.Picture.SizeMode = mode;
		// The client size is reset on every run, because the fixture is shared and the expected
		// positions assume 40x20.
		f.Picture.ClientSize = new Size(40, 20);
		Bitmap bitmap = Draw(hdc => Module1.MDrawPictureBoxImage(H(f.Picture), (HDC__*)hdc));
		Assert.True(Red(bitmap, redX, redY));
		Assert.False(Red(bitmap, whiteX, whiteY));
	}

	[Fact]
	public void LabelAndButtonImagesAreDrawnIntoTheRectangle()
	{
		// The rectangle is 6x6 with exclusive right and bottom edges, so pixels (20,10) through
		// (25,15) should be red and (26,16) should not.
		tagRECT rect = new tagRECT { left = 20, top = 10, right = 26, bottom = 16 };
		tagRECT* r = &rect;
		Bitmap label = Draw(hdc => Module1.MDrawLabelImage(H(f.Label), (HDC__*)hdc, r));
		Bitmap button = Draw(hdc => Module1.MDrawButtonImage(H(f.Button), (HDC__*)hdc, r));
		foreach (Bitmap bitmap in new[] { label, button })
		{
			Assert.True(Red(bitmap, 20, 10) && Red(bitmap, 25, 15));
			Assert.False(Red(bitmap, 19, 10) || Red(bitmap, 26, 16));
		}
		// A handle that matches no control is expected to make the label drawing return 0.
		Draw(hdc => Module1.MDrawLabelImage((HWND__*)12345, (HDC__*)hdc, r), 0);
	}

	[Fact]
	public void FormsAndMenus()
	{
		int count = 0;
		Assert.Equal(1, Module1.MIsDotNetControl(H(f.Form)));
		Assert.Equal(0, Module1.MIsDotNetControl((HWND__*)12345));
		Assert.Equal(1, Module1.MIsWindowFrame(H(f.Form)));
		Assert.Equal(0, Module1.MIsWindowFrame(H(f.Button)));
		Assert.Equal(1, Module1.MIsMenu(H(f.Form)));
		Assert.Equal(0, Module1.MIsMenu(H(f.Button)));
		f.Form.Menu.RightToLeft = RightToLeft.Yes;
		Assert.Equal(1, Module1.isMenuRightToLeft(H(f.Form), &count));
		Assert.Equal(2, count);
	}

	[Fact]
	public void ScrollBarControlOrTheFormsAutoScrollPosition()
	{
		Module1.MSetVScrollBarPos(H(f.VScroll), H(f.Form), 30);
		Module1.MSetHScrollBarPos(H(f.HScroll), H(f.Form), 40);
		Assert.Equal(30, f.VScroll.Value);
		Assert.Equal(40, f.HScroll.Value);
		// With a null scroll bar handle the position is applied to the form's auto-scroll.
		// AutoScrollPosition reports it negated as (x, y), which gives (-60, -50).
		Module1.MSetVScrollBarPos(null, H(f.Form), 50);
		Module1.MSetHScrollBarPos(null, H(f.Form), 60);
		Assert.Equal(new Point(-60, -50), f.Form.AutoScrollPosition);
	}

	[Fact]
	public void MonthCalendarBoldedDatesOfEachKind()
	{
		int count;
		// Kind 0 is annual, 1 one-off and 2 monthly, matching the order the native call is asked
		// for. Kind 3 is expected to return null.
		DateTime[][] kinds = { f.Calendar.AnnuallyBoldedDates, f.Calendar.BoldedDates, f.Calendar.MonthlyBoldedDates };
		for (int kind = 0; kind < 3; kind++)
		{
			ATL.COleDateTime* dates = Module1.MGetMCBoldedDates(H(f.Calendar), kind, &count);
			Assert.Equal(kinds[kind].Length, count);
			for (int i = 0; i < count; i++)
			{
				// Only the date part is compared, and a status of 0 is expected for every entry.
				Assert.Equal(kinds[kind][i].Date, DateTime.FromOADate(dates[i].m_dt));
				Assert.Equal(0, dates[i].m_status);
			}
		}
		Assert.True(Module1.MGetMCBoldedDates(H(f.Calendar), 3, &count) == null);
	}

	[Fact]
	public void StatusBarPanelAlignments()
	{
		// Left maps to 0, Right to 2 and Center to 1.
		Assert.Equal(0u, Module1.MGetStatusBarItemAlignment(H(f.Status), 0));
		Assert.Equal(2u, Module1.MGetStatusBarItemAlignment(H(f.Status), 1));
		Assert.Equal(1u, Module1.MGetStatusBarItemAlignment(H(f.Status), 2));
		f.Status.ShowPanels = false;
		Assert.Equal(0u, Module1.MGetStatusBarItemAlignment(H(f.Status), 1));
		// ShowPanels is restored because the fixture form is shared with the other tests.
		f.Status.ShowPanels = true;
	}

	[Fact]
	public void GuidsFunctionPointersAndGdiplusMemory()
	{
		Guid guid = new Guid("0a1b2c3d-4e5f-6071-8293-a4b5c6d7e8f9");
		Assert.Equal(guid, Module1.ToGuid((_GUID*)&guid));
		// The metadata token of MIsDotNetControl is cast to a function pointer. The test expects
		// ResolveFunctionPointer to turn it into a callable pointer to that method.
		int token = typeof(Module1).GetMethod("MIsDotNetControl", BindingFlags.Static | BindingFlags.NonPublic).MetadataToken;
		delegate*<HWND__*, int> isDotNetControl = (delegate*<HWND__*, int>)Module1.ResolveFunctionPointer((delegate*<void*>)token);
		Assert.Equal(1, isDotNetControl(H(f.Form)));
		Module1.FreeGdiplusMemory(Module1.GdipAlloc(64));
	}

	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	private delegate int WindowProcedure(HWND__* hWnd, int message, nint wParam, nint lParam);

	/// <summary>
	/// These are static because the native window procedure reaches the test only through the
	/// static method WindowProcedureOfTheEngine.
	/// </summary>
	private static int subclass;

	private static int messages;

	/// <summary>
	/// Counts every message that passes through the subclass and then hands it on to
	/// MSCNWDefWndProc, so the control still paints normally.
	/// </summary>
	private static int WindowProcedureOfTheEngine(HWND__* hWnd, int message, nint wParam, nint lParam)
	{
		messages++;
		return Module1.MSCNWDefWndProc(subclass, hWnd, message, wParam, lParam);
	}

	[Fact]
	public void SubclassedWindowsPassTheirMessagesThroughTheEngineUntilUnsubclassed()
	{
		int painted = 0;
		WindowProcedure procedure = WindowProcedureOfTheEngine;
		f.Button.Paint += (sender, e) => painted++;
		subclass = Module1.MSubclassWindow(H(f.Button), Marshal.GetFunctionPointerForDelegate(procedure));
		f.Button.Refresh();
		Application.DoEvents();
		Assert.True(messages > 0);
		Assert.True(painted > 0);
		// After unsubclassing, the message counter must stay at 0 while painting still happens.
		Module1.MUnsubclassWindow(subclass);
		messages = 0;
		painted = 0;
		f.Button.Refresh();
		Application.DoEvents();
		Assert.Equal(0, messages);
		Assert.True(painted > 0);
		// Keeps the delegate, whose function pointer native code holds, from being collected
		// before the window is unsubclassed.
		GC.KeepAlive(procedure);
	}
}
