/*
 * Attaches to an existing window and routes every message it receives to an unmanaged stdcall
 * procedure, whose int result becomes the message result. The constructor only stores the pointer;
 * InitSCNW attaches the handle, and Dispose detaches it.
 */
using System;
using System.Windows.Forms;

internal class SCNativeWindow : NativeWindow, IDisposable
{
	private nint lpWndProc;

	internal unsafe SCNativeWindow(HWND__* hWnd, nint lpWndProc)
	{
		this.lpWndProc = lpWndProc;
	}

	internal unsafe void InitSCNW(HWND__* hWnd, nint lpWndProc)
	{
		this.lpWndProc = lpWndProc;
		AssignHandle((IntPtr)hWnd);
	}

	internal unsafe void InitSCNW(Control control, nint lpWndProc)
	{
		InitSCNW((HWND__*)control.Handle, lpWndProc);
	}

	/// <summary>
	/// The base WndProc is not called, so any default handling must come from lpWndProc.
	/// </summary>
	protected override unsafe void WndProc(ref Message m)
	{
		m.Result = (IntPtr)((delegate* unmanaged[Stdcall]<HWND__*, int, nint, nint, int>)lpWndProc)((HWND__*)m.HWnd, m.Msg, m.WParam, m.LParam);
	}

	public void Dispose()
	{
		ReleaseHandle();
	}
}
