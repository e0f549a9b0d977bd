/*
 * Builds a form with one control of each of several WinForms kinds, each set to non-default
 * colours, fonts, states, alignments or images, then shows it. It passes each control's window
 * handle to Module1 functions and prints what they report to the console. The image-drawing
 * functions are checked by drawing into a bitmap and counting pure red pixels. Last, the button is
 * subclassed with ButtonProcedure, which counts messages in the static messages field and forwards
 * them with the static subclass value. Then the message loop runs, and the subclass is removed
 * after it ends.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal static unsafe class Program
{
	/// <summary>
	/// Declared stdcall so that the thunk made by Marshal.GetFunctionPointerForDelegate uses that
	/// calling convention.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	private delegate int WindowProcedure(HWND__* hWnd, int message, nint wParam, nint lParam);

	/// <summary>
	/// Holds the value returned by MSubclassWindow. ButtonProcedure passes it on with each message,
	/// and MUnsubclassWindow takes it after the message loop ends.
	/// </summary>
	private static int subclass;

	/// <summary>
	/// Counts calls to ButtonProcedure. Main prints it once, after Refresh and DoEvents, so it
	/// reflects only the messages handled up to then.
	/// </summary>
	private static int messages;

	/// <summary>
	/// Counts the message, then returns whatever MSCNWDefWndProc returns for it, unchanged.
	/// </summary>
	private static int ButtonProcedure(HWND__* hWnd, int message, nint wParam, nint lParam)
	{
		messages++;
		return Module1.MSCNWDefWndProc(subclass, hWnd, message, wParam, lParam);
	}

	/// <summary>
	/// Reading Control.Handle creates the window if it does not exist yet, so this works even
	/// before a control is shown.
	/// </summary>
	private static HWND__* H(Control control)
	{
		return (HWND__*)control.Handle;
	}

	/// <summary>
	/// Draws through a GDI device context into a fresh 100 by 60 bitmap and returns how many of its
	/// 6000 pixels are exactly opaque red; the value that draw returns is ignored. A new bitmap
	/// starts fully transparent, so only drawn red counts, and blended edge pixels never match. For
	/// example, a 16 by 16 red square drawn unscaled and unclipped gives 256.
	/// </summary>
	private static int RedPixels(Func<IntPtr, int> draw)
	{
		int red = 0;
		using (Bitmap bitmap = new Bitmap(100, 60))
		{
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				IntPtr hdc = graphics.GetHdc();
				draw(hdc);
				// The HDC is released before GetPixel runs, so the GDI output is in the bitmap by
				// the time it is read.
				graphics.ReleaseHdc(hdc);
			}
			for (int x = 0; x < bitmap.Width; x++)
			{
				for (int y = 0; y < bitmap.Height; y++)
				{
					red += bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb() ? 1 : 0;
				}
			}
		}
		return red;
	}

	[STAThread]
	private static void Main()
	{
		// Every pixel of this 16 by 16 image is red. The picture box, label and button share it,
		// so each red count shows how much of it one drawing call put down.
		Bitmap image = new Bitmap(16, 16);
		using (Graphics graphics = Graphics.FromImage(image))
		{
			graphics.Clear(Color.Red);
		}
		Form form = new Form { Text = "SkinCrafter example", ClientSize = new Size(560, 420), AutoScroll = true, Menu = new MainMenu(new[] { new MenuItem("File"), new MenuItem("Help") }) };
		TreeView tree = new TreeView { Bounds = new Rectangle(10, 10, 120, 80) };
		TreeNode node = tree.Nodes.Add("node");
		node.BackColor = Color.Navy;
		node.ForeColor = Color.Yellow;
		node.NodeFont = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Italic);
		ListView list = new ListView { Bounds = new Rectangle(140, 10, 150, 80), View = View.Details };
		list.Columns.Add("Name", 70);
		list.Columns.Add("Size", 70);
		// UseItemStyleForSubItems is false so that sub item 1 keeps its own orange background
		// instead of taking the item's light green.
		ListViewItem item = list.Items.Add(new ListViewItem(new[] { "file", "12 KB" }) { BackColor = Color.LightGreen, ForeColor = Color.DarkRed, UseItemStyleForSubItems = false, Font = new Font(FontFamily.GenericSerif, 10f, FontStyle.Bold) });
		item.SubItems[1].BackColor = Color.Orange;
		CheckBox check = new CheckBox { Text = "check", Bounds = new Rectangle(300, 10, 100, 24), ThreeState = true, CheckState = CheckState.Indeterminate, Appearance = Appearance.Button };
		RadioButton radio = new RadioButton { Text = "radio", Bounds = new Rectangle(300, 40, 100, 24), CheckAlign = ContentAlignment.MiddleRight, Checked = true };
		CheckedListBox checkedList = new CheckedListBox { Bounds = new Rectangle(410, 10, 130, 60) };
		checkedList.Items.Add("one", CheckState.Checked);
		checkedList.Items.Add("two", CheckState.Indeterminate);
		PictureBox picture = new PictureBox { Bounds = new Rectangle(10, 100, 64, 32), Image = image, SizeMode = PictureBoxSizeMode.Zoom };
		Label label = new Label { Bounds = new Rectangle(90, 100, 60, 32), Image = image, Text = "label" };
		Button button = new Button { Bounds = new Rectangle(160, 100, 80, 32), Image = image, Text = "button" };
		MonthCalendar calendar = new MonthCalendar { Location = new Point(10, 150), BoldedDates = new[] { DateTime.Today, DateTime.Today.AddDays(7) }, AnnuallyBoldedDates = new[] { new DateTime(2000, 12, 25) } };
		StatusBar status = new StatusBar { ShowPanels = true };
		status.Panels.Add(new StatusBarPanel { Text = "left", Alignment = HorizontalAlignment.Left });
		status.Panels.Add(new StatusBarPanel { Text = "centre", Alignment = HorizontalAlignment.Center });
		status.Panels.Add(new StatusBarPanel { Text = "right", Alignment = HorizontalAlignment.Right });
		VScrollBar scroll = new VScrollBar { Bounds = new Rectangle(530, 100, 17, 150), Maximum = 100 };
		form.Controls.AddRange(new Control[] { tree, list, check, radio, checkedList, picture, label, button, calendar, status, scroll });
		form.Show();
		// Lets queued messages, such as painting, be handled before the queries run.
		Application.DoEvents();

		uint back, fore;
		HFONT__* font;
		int menuItems = 0, bolded, annual;
		tagLOGFONTW logFont;
		// A 16 by 16 rectangle at the origin, the same size as the image, passed through r to the
		// label and button drawing calls.
		tagRECT rect = new tagRECT { left = 0, top = 0, right = 16, bottom = 16 };
		tagRECT* r = &rect;
		// Arguments are evaluated left to right, so isMenuRightToLeft fills menuItems before
		// menuItems is read for the last argument.
		Console.WriteLine("form: .NET control {0}, frame {1}, menu {2}, menu right to left {3} with {4} items", Module1.MIsDotNetControl(H(form)), Module1.MIsWindowFrame(H(form)), Module1.MIsMenu(H(form)), Module1.isMenuRightToLeft(H(form), &menuItems), menuItems);
		// node.Handle supplies the tree item handle; back, fore and font are filled through their
		// addresses.
		Module1.MGetTreeItemInfo(H(tree), (_TREEITEM*)node.Handle, &back, &fore, &font);
		Console.WriteLine("tree node: back {0:X6}, fore {1:X6}, font {2}", back, fore, font != null ? "set" : "none");
		Console.WriteLine("list item: back {0:X6}, fore {1:X6}, sub item back {2:X6}, item style for sub items {3}", Module1.MGetLVItemColor(H(list), 0, 0, 0), Module1.MGetLVItemColor(H(list), 0, 0, 1), Module1.MGetLVItemColor(H(list), 0, 1, 0), Module1.MLVUseItemStyleForSubitems(H(list), 0));
		Module1.MGetLVItemLogFont(H(list), &logFont, 0);
		// new string(char*) reads the face name up to its first null character.
		Console.WriteLine("list item font: {0}, weight {1}", new string(logFont.lfFaceName), logFont.lfWeight);
		Console.WriteLine("check box: state {0}, alignment {1}, button-like {2}", Module1.MGetCheckBoxState(H(check)), Module1.MGetCheckOrRadioAlignment(H(check), 1), Module1.MIsCheckButtonLike(H(check)));
		Console.WriteLine("radio button: alignment {0}, button-like {1}", Module1.MGetCheckOrRadioAlignment(H(radio), 0), Module1.MIsRadioButtonLike(H(radio)));
		Console.WriteLine("checked list box: {0}, {1}", Module1.MGetCLBItemCheckState(H(checkedList), 0), Module1.MGetCLBItemCheckState(H(checkedList), 1));
		// Each call gets its own fresh bitmap, so the three counts are independent.
		Console.WriteLine("images drawn, red pixels: picture box {0}, label {1}, button {2}", RedPixels(hdc => Module1.MDrawPictureBoxImage(H(picture), (HDC__*)hdc)), RedPixels(hdc => Module1.MDrawLabelImage(H(label), (HDC__*)hdc, r)), RedPixels(hdc => Module1.MDrawButtonImage(H(button), (HDC__*)hdc, r)));
		// Only the returned pointer from the call with 1 is kept. Its first entry is printed, so
		// it must point to at least one COleDateTime.
		ATL.COleDateTime* dates = Module1.MGetMCBoldedDates(H(calendar), 1, &bolded);
		Module1.MGetMCBoldedDates(H(calendar), 0, &annual);
		Console.WriteLine("month calendar: {0} bolded dates from {1:d}, {2} annual", bolded, DateTime.FromOADate(dates->m_dt), annual);
		Console.WriteLine("status bar alignments: {0} {1} {2}", Module1.MGetStatusBarItemAlignment(H(status), 0), Module1.MGetStatusBarItemAlignment(H(status), 1), Module1.MGetStatusBarItemAlignment(H(status), 2));
		Module1.MSetVScrollBarPos(H(scroll), H(form), 40);
		Console.WriteLine("scroll bar moved to {0}", scroll.Value);
		// The delegate is kept in a local and passed to GC.KeepAlive after the loop, because the
		// function pointer made from it does not keep it alive.
		WindowProcedure procedure = ButtonProcedure;
		subclass = Module1.MSubclassWindow(H(button), Marshal.GetFunctionPointerForDelegate(procedure));
		// Refresh repaints at once, which sends paint messages through the new procedure; DoEvents
		// then handles anything still queued before the count is printed.
		button.Refresh();
		Application.DoEvents();
		Console.WriteLine("subclassed button: {0} messages passed through the window procedure", messages);
		// Blocks until the form closes; only then is the subclass removed.
		Application.Run(form);
		Module1.MUnsubclassWindow(subclass);
		GC.KeepAlive(procedure);
	}
}
