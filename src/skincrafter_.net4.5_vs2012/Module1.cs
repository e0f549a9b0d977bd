/*
 * Lets native code that draws windows ask Windows Forms about the controls behind raw HWND, HDC
 * and item handles. Each M-method looks up the Control with Control.FromHandle and answers in
 * Win32 terms: 0x00BBGGRR color integers, LOGFONTW structures, 0/1/2 flags, or drawing straight
 * onto the supplied HDC. The long extern block binds Win32, COM, CRT, MFC, GDI+ and native skin
 * routines so this class can call them directly. Subclassing returns a GCHandle token that must
 * later go back to MUnsubclassWindow. The rest runs module start-up and shutdown: load counting, a
 * per-step failure message held in a GCHandle, a reference-counted lock, and encoded at-exit
 * function lists that are created once and then grown on demand.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using b;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps each of these statics at one address per process, so native code
	/// and raw pointers can reach them; this one becomes 1 at most once per domain, through the
	/// Interlocked.Exchange in DomainUnload.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitializedFlag;

	/// <summary>
	/// Each Progress.State field below is set back to NotStarted by its matching Reset method.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State vtablesProgress;

	[FixedAddressValueType]
	internal static bool defaultDomainFlag;

	[FixedAddressValueType]
	internal static Progress.State nativeProgress;

	/// <summary>
	/// DomainUnload does its teardown only while this is nonzero; ResetInitializedFlag clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int initializedFlag;

	[FixedAddressValueType]
	internal static Progress.State perProcessProgress;

	[FixedAddressValueType]
	internal static Progress.State perAppDomainProgress;

	/// <summary>
	/// Capacity of the app-domain exit list, counted in pointer slots rather than bytes;
	/// _initatexit_app_domain starts it at 32.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Start of the app-domain exit list, stored only in EncodePointer form; it must go through
	/// DecodePointer before it is dereferenced.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void** __onexitbegin_app_domain;

	/// <summary>
	/// End of the list, one slot past the last stored function, also encoded; when it equals the
	/// begin value the list is empty.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void** __onexitend_app_domain;

	/// <summary>
	/// Holds the IntPtr form of a GCHandle, or null; GetLockHandle turns it back into a handle and
	/// SetLockObject clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* lockHandle;

	/// <summary>
	/// Counts InitializeLock/AddLockReference calls not yet matched by RemoveLockReference; when it
	/// returns to 0, lg runs.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockReferenceCount;

	/// <summary>
	/// OLE32 entry points exported under an alias name; each fills the ref interface argument and
	/// returns an HRESULT.
	/// </summary>
	[DllImport("ole32.dll", EntryPoint = "CreateBindCtx")]
	public static extern int CreateBindCtx2(int res, ref IBindCtx ctx);

	[DllImport("ole32.dll", EntryPoint = "GetRunningObjectTable")]
	public static extern int GetRunningObjectTable2(int res, ref IRunningObjectTable ROT);

	/// <summary>
	/// Used by _atexit_helper and the _initatexit methods, so the exit-list pointers are kept in
	/// memory only in encoded form.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("KERNEL32.dll")]
	[SecurityCritical]
	public static extern unsafe void* DecodePointer(void* Ptr);

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DllImport("KERNEL32.dll")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public static extern unsafe void* EncodePointer(void* Ptr);

	/// <summary>
	/// ThisCall imports from the MFC runtime: the first pointer is the object the native member
	/// function works on.
	/// </summary>
	[DllImport("mfc110u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe ATL.f* CopyAssignString(ATL.f* p0, ATL.f* p1);

	[DllImport("mfc110u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void DestroyString(ATL.f* p0);

	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void SysFreeString(char* p0);

	[DllImport("mfc110u.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void* TranslatePointer(void* p0);

	[DllImport("mfc110u.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void AfxThrowOleException(int p0);

	[DllImport("msvcr110.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void delete(void* p0);

	[DllImport("msvcr110.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void FreeArray(void* p0);

	[DllImport("mfc110u.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void AfxThrowMemoryException();

	[DllImport("mfc110u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe sbyte* GetAnsiString(ATL.g* p0);

	[DllImport("mfc110u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe ATL.f* CopyAssignString(ATL.f* p0, sbyte* p1);

	[DllImport("mfc110u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe ATL.g* ConstructAnsiString(ATL.g* p0, ATL.IAtlStringMgr* p1);

	[DllImport("mfc110u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void DestroyAnsiString(ATL.g* p0);

	[DllImport("mfc110u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe ATL.f* AssignWideString(ATL.f* p0, char* p1);

	[DllImport("msvcr110.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void* @new(uint p0);

	[DllImport("msvcr110.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("msvcr110.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int __CxxDetectRethrow(void* p0);

	/// <summary>
	/// With no DllImport, the Unmanaged implementation flag binds this declaration to native code
	/// inside the same image; the same holds for the other entries declared this way.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CSCControlsManager* FindControlsManager(CListOfCtrlManagers* p0, uint p1, int p2);

	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern uint GetCurrentThreadId();

	[DllImport("msvcr110.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int strnicmp(sbyte* p0, sbyte* p1, uint p2);

	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("msvcr110.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);

	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int SendMessageA(HWND__* p0, uint p1, uint p2, int p3);

	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int PtInRect(tagRECT* p0, tagPOINT p1);

	[DllImport("msvcr110.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int SetRect(tagRECT* p0, int p1, int p2, int p3, int p4);

	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// Each SkinMethod entry takes a CSCSkin3 pointer as its first argument and returns an int;
	/// PreserveSig passes that int through unchanged instead of turning it into an exception.
	/// </summary>
	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod01(CSCSkin3* p0, int p1, short p2, short p3, short p4);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod02(CSCSkin3* p0, int p1, short p2, short p3, short p4);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod03(CSCSkin3* p0, char* p1, char* p2, char* p3, char* p4);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod04(CSCSkin3* p0, int p1);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod05(CSCSkin3* p0, int p1);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod06(CSCSkin3* p0);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod07(CSCSkin3* p0, int p1);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod08(CSCSkin3* p0, char* p1);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod09(CSCSkin3* p0, int p1, int p2);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod10(CSCSkin3* p0, int p1, int p2);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod11(CSCSkin3* p0, char* p1, short p2);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod12(CSCSkin3* p0, short p1);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod13(CSCSkin3* p0, short p1);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod14(CSCSkin3* p0);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod15(CSCSkin3* p0);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod16(CSCSkin3* p0, int p1, short p2);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod17(CSCSkin3* p0);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod18(CSCSkin3* p0, int p1);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod19(CSCSkin3* p0);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod20(CSCSkin3* p0, int p1);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod21(CSCSkin3* p0, int p1, int p2);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod22(CSCSkin3* p0, int p1, int p2);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod23(CSCSkin3* p0, int p1, int p2);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod24(CSCSkin3* p0, int p1, int p2);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod25(CSCSkin3* p0, int p1);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod26(CSCSkin3* p0, int p1);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod27(CSCSkin3* p0, int p1, int p2);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod28(CSCSkin3* p0);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod29(CSCSkin3* p0, int p1, int p2);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod30(CSCSkin3* p0, int p1, char* p2, int p3);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod31(CSCSkin3* p0, int p1, short p2, char* p3);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod32(CSCSkin3* p0, int p1, short p2, char* p3, int p4);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod33(CSCSkin3* p0, int p1, char* p2);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod34(CSCSkin3* p0, char* p1, int p2);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod35(CSCSkin3* p0, char* p1, int p2, int p3);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod36(CSCSkin3* p0, short p1, char* p2, int p3);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod37(CSCSkin3* p0, short p1, char* p2, int p3, int p4);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod38(CSCSkin3* p0);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod39(CSCSkin3* p0, char* p1, char** p2, char** p3, char** p4, char** p5);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod40(CSCSkin3* p0, int p1);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod41(CSCSkin3* p0, int p1, int p2);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod42(CSCSkin3* p0, char* p1, int p2);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod43(CSCSkin3* p0, int p1, double p2, double p3, double p4, double p5);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod44(CSCSkin3* p0, int p1);

	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int SkinMethod45(CSCSkin3* p0, int p1);

	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int SystemTimeToVariantTime(_SYSTEMTIME* p0, double* p1);

	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern uint GetSysColor(int p0);

	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void* GetCurrentThread();

	[DllImport("msvcr110.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int IsWindow(HWND__* p0);

	[DllImport("mfc110u.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int VariantTimeToSystemTime(double p0, _SYSTEMTIME* p1);

	[DllImport("msvcr110.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int strncmp(sbyte* p0, sbyte* p1, uint p2);

	[DllImport("msvcr110.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void* NewArray(uint p0);

	/// <summary>
	/// GDI+ flat API imports; every call except GdipAlloc and GdipFree returns a Gdiplus.Status
	/// code, and it is up to the caller to check it.
	/// </summary>
	[DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Gdiplus.Status GdipCloneImage(Gdiplus.GpImage* p0, Gdiplus.GpImage** p1);

	[DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Gdiplus.Status GdipDisposeImage(Gdiplus.GpImage* p0);

	[DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void* GdipAlloc(uint p0);

	[DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe Gdiplus.Status GdipCreateBitmapFromScan0(int p0, int p1, int p2, int p3, byte* p4, Gdiplus.GpBitmap** p5);

	[DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe void GdipFree(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int AttachWindow(CSCControlsManager* p0, HWND__* p1);

	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe char* SysAllocString(char* p0);

	/// <summary>
	/// Native DLL entry routines; InitPostDllMain, ReleasePostDllMain and the RawDllMain helpers
	/// below call them with reason 1 when starting up and 0 when shutting down.
	/// </summary>
	[DllImport("mfc110u.dll")]
	[SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal static extern unsafe int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[DllImport("mfc110u.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int AfxIsModuleDll();

	[DllImport("mfc110u.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

	[DllImport("mfc110u.dll")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	[DllImport("msvcr110.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void Sleep(uint p0);

	[DllImport("msvcr110.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _cexit();

	[DllImport("msvcr110.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void terminate();

	[DllImport("msvcr110.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity, MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Turns a failed HRESULT into an MFC exception. One specific code goes to
	/// AfxThrowMemoryException; every code, that one included if the first call returns, then
	/// reaches AfxThrowOleException.
	/// </summary>
	internal static void ThrowOnFailure(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	/// <summary>
	/// Queues iy on the module exit list through _atexit_m, so it runs when that list runs.
	/// </summary>
	internal static unsafe void RegisterExitHandler()
	{
		_atexit_m((delegate*<void>)(&iy));
	}

	internal static unsafe void FreeGdiplusMemory(void* in_pVoid)
	{
		GdipFree(in_pVoid);
	}

	/// <summary>
	/// Maps a native tree handle and item handle to the managed TreeNode. It returns null when the
	/// HWND has no Windows Forms control; a control of any type other than TreeView makes the cast
	/// throw.
	/// </summary>
	internal static unsafe TreeNode MGetTreeItem(HWND__* hwnd, _TREEITEM* hItem)
	{
		Control control = Control.FromHandle((IntPtr)hwnd);
		if (control != null)
		{
			nint hnd = (IntPtr)hItem;
			return TreeNode.FromHandle((TreeView)control, hnd);
		}
		return null;
	}

	/// <summary>
	/// Reports a tree item's own colors and font to native code; returns 1 when the node was found,
	/// otherwise 0.
	/// </summary>
	internal static unsafe int MGetTreeItemInfo(HWND__* hwnd, _TREEITEM* hItem, uint* pBackColor, uint* pForeColor, HFONT__** phFont)
	{
		int num;
		TreeNode treeNode = MGetTreeItem(hwnd, hItem);
		*(int*)pBackColor = -16777216;
		*(int*)pForeColor = -16777216;
		*(nint*)phFont = 0;
		if (treeNode != null)
		{
			Font nodeFont = treeNode.NodeFont;
			if (nodeFont != null)
			{
				*phFont = (HFONT__*)nodeFont.ToHfont().ToPointer();
			}
			Color backColor = treeNode.BackColor;
			Color color1 = backColor;
			Color color2 = default(Color);
			// default(Color) is Color.Empty, so only colors actually set on the node are reported.
			if (backColor != color2)
			{
				// Masking with 0xFFFFFF leaves 0x00RRGGBB. The next line swaps the red and blue
				// bytes into 0x00BBGGRR COLORREF order: red (255,0,0) gives 0xFF0000, the green
				// byte is kept, the low byte moves up 16 bits and the high byte moves down 16,
				// giving 0x0000FF.
				num = color1.ToArgb() & 16777215;
				*(int*)pBackColor = ((ushort)num & -256) | ((byte)num << 16) | (num >> 16);
			}
			Color foreColor = treeNode.ForeColor;
			Color color3 = foreColor;
			Color color4 = default(Color);
			if (foreColor != color4)
			{
				num = color3.ToArgb() & 16777215;
				*(int*)pForeColor = ((ushort)num & -256) | ((byte)num << 16) | (num >> 16);
			}
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Returns 1 when the form's MainMenu is right-to-left, else 0, and writes the count of
	/// top-level menu items to cnt. When there is no control or no menu, cnt is left as it was.
	/// </summary>
	internal static unsafe int isMenuRightToLeft(HWND__* hwnd, int* cnt)
	{
		Control control = Control.FromHandle((IntPtr)hwnd);
		if (control != null)
		{
			Form form = (Form)control;
			if (form != null)
			{
				MainMenu menu = form.Menu;
				if (menu == null)
				{
					return 0;
				}
				*cnt = menu.MenuItems.Count;
				return ((form.Menu.RightToLeft == RightToLeft.Yes) ? 1 : 0);
			}
		}
		return 0;
	}

	/// <summary>
	/// Scrolls vertically. A live VScrollBar control for HSBwnd takes the position directly;
	/// otherwise the form behind hFormWnd is auto-scrolled.
	/// </summary>
	internal static unsafe void MSetVScrollBarPos(HWND__* HSBwnd, HWND__* hFormWnd, int nNewPos)
	{
		Control control = Control.FromHandle((IntPtr)HSBwnd);
		if (control != null)
		{
			((VScrollBar)control).Value = nNewPos;
			return;
		}
		ScrollableControl scrollableControl = (ScrollableControl)Control.FromHandle((IntPtr)hFormWnd);
		if (scrollableControl != null)
		{
			// AutoScrollPosition reads back as negative offsets but must be set with positive
			// ones. X is negated so the horizontal position does not move: scrolled 30 right, it
			// reads X = -30 and is written back as 30.
			Point point = scrollableControl.AutoScrollPosition;
			point.Y = nNewPos;
			if (point.X < 0)
			{
				point.X = -point.X;
			}
			scrollableControl.AutoScrollPosition = point;
		}
	}

	/// <summary>
	/// The horizontal twin of MSetVScrollBarPos: an HScrollBar takes the value directly, otherwise
	/// X is set and the negative Y read back is made positive to keep the vertical offset.
	/// </summary>
	internal static unsafe void MSetHScrollBarPos(HWND__* HSBwnd, HWND__* hFormWnd, int nNewPos)
	{
		Control control = Control.FromHandle((IntPtr)HSBwnd);
		if (control != null)
		{
			((HScrollBar)control).Value = nNewPos;
			return;
		}
		ScrollableControl scrollableControl = (ScrollableControl)Control.FromHandle((IntPtr)hFormWnd);
		if (scrollableControl != null)
		{
			Point point = scrollableControl.AutoScrollPosition;
			point.X = nNewPos;
			if (point.Y < 0)
			{
				point.Y = -point.Y;
			}
			scrollableControl.AutoScrollPosition = point;
		}
	}

	/// <summary>
	/// Paints a PictureBox's Image onto the native DC in a way that follows its SizeMode; returns 1
	/// if it drew and 0 when the control or image is missing.
	/// </summary>
	internal static unsafe int MDrawPictureBoxImage(HWND__* hWnd, HDC__* hDC)
	{
		PictureBox pictureBox = (PictureBox)Control.FromHandle((IntPtr)hWnd);
		if (pictureBox != null)
		{
			Image image = pictureBox.Image;
			if (image != null)
			{
				Graphics graphic = Graphics.FromHdc((IntPtr)hDC);
				Rectangle source = new Rectangle(0, 0, image.Width, image.Height);
				Rectangle target = new Rectangle(0, 0, 0, 0);
				PictureBoxSizeMode sizeMode = pictureBox.SizeMode;
				// Stretch fills the whole client area, whatever the image's aspect ratio.
				if (sizeMode == PictureBoxSizeMode.StretchImage)
				{
					target.Location = new Point(0, 0);
					target.Size = new Size(pictureBox.ClientSize.Width, pictureBox.ClientSize.Height);
				}
				else if (sizeMode == PictureBoxSizeMode.CenterImage)
				{
					target = source;
					// Center keeps natural size: a 100x50 image in a 200x100 client is offset by
					// (50,25); an image larger than the client gets a negative offset and is
					// clipped.
					target.Offset((pictureBox.ClientSize.Width - source.Width) / 2, (pictureBox.ClientSize.Height - source.Height) / 2);
				}
				else if (sizeMode == PictureBoxSizeMode.Zoom)
				{
					// Zoom uses the smaller of the two scales so the whole image fits: 400x100 in
					// a 200x100 client gives scales 0.5 and 1.0, so 0.5, a 200x50 target and an
					// offset of (0,25).
					float scaleX = (float)((double)pictureBox.ClientSize.Width / (float)source.Width);
					float scaleY = (float)((double)pictureBox.ClientSize.Height / (float)source.Height);
					float scale = (scaleX < scaleY ? scaleX : scaleY);
					target.Width = (int)((double)(float)source.Width * (double)scale);
					target.Height = (int)((double)(float)source.Height * (double)scale);
					target.Offset((pictureBox.ClientSize.Width - target.Width) / 2, (pictureBox.ClientSize.Height - target.Height) / 2);
				}
				else
				{
					// Normal, AutoSize and any other mode draw at natural size from the top-left
					// corner.
					target = source;
				}
				graphic.DrawImage(image, target, source, GraphicsUnit.Pixel);
				graphic.Dispose();
				return 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// Maps CheckState to 0 for unchecked, 1 for checked and 2 for indeterminate; a missing control
	/// also gives 0.
	/// </summary>
	internal static unsafe int MGetCheckBoxState(HWND__* hCheckBoxWnd)
	{
		int i;
		CheckBox checkBox = (CheckBox)Control.FromHandle((IntPtr)hCheckBoxWnd);
		if (checkBox == null)
		{
			return 0;
		}
		CheckState checkState = checkBox.CheckState;
		if (checkState == CheckState.Unchecked)
		{
			return 0;
		}
		if (checkState == CheckState.Checked)
		{
			return 1;
		}
		i = (checkState != CheckState.Indeterminate ? 0 : 2);
		return i;
	}

	/// <summary>
	/// bCheckBox picks which control type to cast to. The ContentAlignment value is passed across
	/// as a number, so SCContentAlignment must share its values; middle-left is the fallback when
	/// no control is found.
	/// </summary>
	internal static unsafe SCContentAlignment MGetCheckOrRadioAlignment(HWND__* HBtnWnd, int bCheckBox)
	{
		if (bCheckBox == 0)
		{
			RadioButton radioButton = (RadioButton)Control.FromHandle((IntPtr)HBtnWnd);
			if (radioButton != null)
			{
				return (SCContentAlignment)radioButton.CheckAlign;
			}
		}
		else
		{
			CheckBox checkBox = (CheckBox)Control.FromHandle((IntPtr)HBtnWnd);
			if (checkBox != null)
			{
				return (SCContentAlignment)checkBox.CheckAlign;
			}
		}
		return SCContentAlignment.ContentAlignMIDDLELEFT;
	}

	/// <summary>
	/// Copies the label's image into lpRect with no scaling. The source is the image's top-left
	/// area of the same size, so a rect of (10,5)-(60,25) takes the 50x20 pixels at the image
	/// origin and draws them at (10,5).
	/// </summary>
	internal static unsafe int MDrawLabelImage(HWND__* HStaticWnd, HDC__* hDC, tagRECT* lpRect)
	{
		Graphics graphic;
		int top;
		int num;
		int left;
		Label label = (Label)Control.FromHandle((IntPtr)HStaticWnd);
		if (label != null)
		{
			Image image = label.Image;
			if (image != null)
			{
				top = lpRect->top;
				num = top;
				left = lpRect->left;
				Rectangle rectangle = new Rectangle(left, num, lpRect->right - left, lpRect->bottom - num);
				graphic = Graphics.FromHdc((IntPtr)hDC);
				graphic.DrawImage(image, rectangle, 0, 0, lpRect->right - lpRect->left, lpRect->bottom - lpRect->top, GraphicsUnit.Pixel);
				graphic.Dispose();
				return 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// Same 1:1 copy from the image origin into lpRect as MDrawLabelImage, but for any ButtonBase,
	/// so buttons, check boxes and radio buttons all fit.
	/// </summary>
	internal static unsafe int MDrawButtonImage(HWND__* HBtnWnd, HDC__* hDC, tagRECT* lpRect)
	{
		Graphics graphic;
		int top;
		int num;
		int left;
		ButtonBase component = (ButtonBase)Control.FromHandle((IntPtr)HBtnWnd);
		if (component != null)
		{
			Image image = component.Image;
			if (image != null)
			{
				top = lpRect->top;
				num = top;
				left = lpRect->left;
				Rectangle rectangle = new Rectangle(left, num, lpRect->right - left, lpRect->bottom - num);
				graphic = Graphics.FromHdc((IntPtr)hDC);
				graphic.DrawImage(image, rectangle, 0, 0, lpRect->right - lpRect->left, lpRect->bottom - lpRect->top, GraphicsUnit.Pixel);
				graphic.Dispose();
				return 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// Builds a native COleDateTime array for one MonthCalendar date list, chosen by iType: 0
	/// annual, 1 single dates, 2 monthly. Any other type, or a missing control, returns null and
	/// leaves iNumElements unwritten.
	/// </summary>
	internal static unsafe ATL.COleDateTime* MGetMCBoldedDates(HWND__* hwnd, int iType, int* iNumElements)
	{
		int num;
		ATL.COleDateTime* cOleDateTimePointer;
		MonthCalendar control = (MonthCalendar)Control.FromHandle((IntPtr)hwnd);
		if (control != null)
		{
			DateTime[] boldedDates = null;
			if (iType == 0)
			{
				boldedDates = control.AnnuallyBoldedDates;
			}
			else if (iType == 1)
			{
				boldedDates = control.BoldedDates;
			}
			else if (iType == 2)
			{
				boldedDates = control.MonthlyBoldedDates;
			}
			else
			{
				return null;
			}
			int length = boldedDates.Length;
			*iNumElements = length;
			uint num1 = (uint)length;
			// The byte size is computed as count times element size; when the product would
			// overflow 32 bits it is clamped to uint.MaxValue so NewArray gets a request it cannot
			// meet, rather than a small wrapped one.
			uint size = (num1 <= uint.MaxValue / (uint)sizeof(ATL.COleDateTime) ? num1 * (uint)sizeof(ATL.COleDateTime) : uint.MaxValue);
			cOleDateTimePointer = (ATL.COleDateTime*)NewArray(size);
			if (cOleDateTimePointer != null)
			{
				ATL.COleDateTime* item = cOleDateTimePointer;
				// Every slot is zeroed (m_dt and m_status) before any date is stored.
				for (uint i = num1; i != 0u; i--)
				{
					item->m_dt = 0;
					item->m_status = 0;
					item++;
				}
			}
			num = 0;
			// ja receives each slot along with only the year, month and day, so any time-of-day
			// part of the DateTime is not passed on.
			if (0 < *iNumElements)
			{
				ATL.COleDateTime* date = cOleDateTimePointer;
				do
				{
					ja(date, boldedDates[num].Year, boldedDates[num].Month, boldedDates[num].Day);
					num = num + 1;
					date++;
				}
				while (num < *iNumElements);
			}
			return cOleDateTimePointer;
		}
		return null;
	}

	/// <summary>
	/// Returns a ListView item or subitem color as a COLORREF. It starts from the result of
	/// ListView message 4096, or, for foreground requests, from system color 8, and keeps that
	/// default unless the item or subitem index is valid.
	/// </summary>
	internal static unsafe uint MGetLVItemColor(HWND__* hWndLV, int iItem, int iSubItem, int bForeColor)
	{
		ListView listView;
		Color color;
		uint num = (uint)SendMessageA(hWndLV, 4096u, 0u, 0);
		if (bForeColor != 0)
		{
			num = GetSysColor(8);
		}
		listView = (ListView)Control.FromHandle((IntPtr)hWndLV);
		if (listView != null && iItem < listView.Items.Count)
		{
			if (iSubItem == 0)
			{
				color = (bForeColor == 0 ? listView.Items[iItem].BackColor : listView.Items[iItem].ForeColor);
				// R | (G | B<<8)<<8 gives R | G<<8 | B<<16, so (255,128,0) becomes 0x0080FF.
				num = color.R | ((uint)color.G | ((uint)color.B << 8)) << 8;
			}
			else if (iSubItem < listView.Items[iItem].SubItems.Count)
			{
				color = (bForeColor == 0 ? listView.Items[iItem].SubItems[iSubItem].BackColor : listView.Items[iItem].SubItems[iSubItem].ForeColor);
				num = color.R | ((uint)color.G | ((uint)color.B << 8)) << 8;
			}
		}
		return num;
	}

	/// <summary>
	/// Missing controls and out-of-range items answer 1, so the caller falls back to the item's own
	/// style for all columns.
	/// </summary>
	internal static unsafe int MLVUseItemStyleForSubitems(HWND__* hWndLV, int iItem)
	{
		ListView listView = (ListView)Control.FromHandle((IntPtr)hWndLV);
		if (listView == null || iItem >= listView.Items.Count)
		{
			return 1;
		}
		return (listView.Items[iItem].UseItemStyleForSubItems ? 1 : 0);
	}

	/// <summary>
	/// Fills the native LOGFONTW with the item's font; returns 0 without touching plf when the
	/// control or item is missing.
	/// </summary>
	internal static unsafe int MGetLVItemLogFont(HWND__* hwnd, tagLOGFONTW* plf, int iItem)
	{
		ListView listView = (ListView)Control.FromHandle((IntPtr)hwnd);
		if (listView == null || iItem >= listView.Items.Count)
		{
			return 0;
		}
		SCLOGFONT sCLOGFONT = new SCLOGFONT(true);
		listView.Items[iItem].Font.ToLogFont(sCLOGFONT);
		// The face name is set again from Font.Name after ToLogFont, so the copied structure
		// always carries the managed font's name.
		sCLOGFONT.lfFaceName = listView.Items[iItem].Font.Name;
		sCLOGFONT.GetLogFontW(plf);
		return 1;
	}

	/// <summary>
	/// 1 only for a CheckBox shown with button appearance; with this and MIsRadioButtonLike, native
	/// code can draw such controls as push buttons.
	/// </summary>
	internal static unsafe int MIsCheckButtonLike(HWND__* hWndCheck)
	{
		CheckBox control = (CheckBox)Control.FromHandle((IntPtr)hWndCheck);
		if (control == null)
		{
			return 0;
		}
		return (control.Appearance == Appearance.Button ? 1 : 0);
	}

	internal static unsafe int MIsRadioButtonLike(HWND__* hWndRadio)
	{
		RadioButton control = (RadioButton)Control.FromHandle((IntPtr)hWndRadio);
		if (control == null)
		{
			return 0;
		}
		return (control.Appearance == Appearance.Button ? 1 : 0);
	}

	/// <summary>
	/// Unlike isMenuRightToLeft, this uses 'as', so a control that is not a Form just returns 0.
	/// </summary>
	internal static unsafe int MIsMenu(HWND__* hwnd)
	{
		Form form;
		Control control = Control.FromHandle((IntPtr)hwnd);
		if (control != null)
		{
			form = control as Form;
			if (form != null && form.Menu != null)
			{
				return 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// Maps a StatusBar panel's alignment to 0 left, 1 center, 2 right. Panels hidden, no panels,
	/// or a handle that is not a status bar all give 0.
	/// </summary>
	internal static unsafe uint MGetStatusBarItemAlignment(HWND__* Hwnd, int nIndex)
	{
		StatusBar statusBar;
		StatusBarPanel item;
		Control control = Control.FromHandle((IntPtr)Hwnd);
		if (control != null)
		{
			statusBar = control as StatusBar;
			if (statusBar != null)
			{
				if (!statusBar.ShowPanels || statusBar.Panels.Count == 0)
				{
					return 0u;
				}
				item = statusBar.Panels[nIndex];
				if (item != null)
				{
					HorizontalAlignment alignment = item.Alignment;
					if (alignment == HorizontalAlignment.Left)
					{
						return 0u;
					}
					if (alignment == HorizontalAlignment.Right)
					{
						return 2u;
					}
					if (alignment == HorizontalAlignment.Center)
					{
						return 1u;
					}
					return 0u;
				}
				return 0u;
			}
		}
		return 0u;
	}

	/// <summary>
	/// 1 when the HWND belongs to a Windows Forms control in this process, else 0.
	/// </summary>
	internal static unsafe int MIsDotNetControl(HWND__* Hwnd)
	{
		int i;
		if (Control.FromHandle((IntPtr)Hwnd) == null)
		{
			i = 0;
		}
		else
		{
			i = 1;
		}
		return i;
	}

	/// <summary>
	/// Only a Form with a visible border counts as framed; borderless forms and other controls give
	/// 0.
	/// </summary>
	internal static unsafe int MIsWindowFrame(HWND__* hwnd)
	{
		Form form;
		Control control = Control.FromHandle((IntPtr)hwnd);
		if (control != null)
		{
			form = control as Form;
			if (form != null && form.FormBorderStyle != FormBorderStyle.None)
			{
				return 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// Same 0/1/2 encoding as MGetCheckBoxState, applied to one item of a CheckedListBox.
	/// </summary>
	internal static unsafe int MGetCLBItemCheckState(HWND__* hWnd, int iItem)
	{
		int state;
		CheckedListBox control = (CheckedListBox)Control.FromHandle((IntPtr)hWnd);
		if (control == null)
		{
			return 0;
		}
		CheckState itemCheckState = control.GetItemCheckState(iItem);
		if (itemCheckState == CheckState.Checked)
		{
			state = 1;
		}
		else
		{
			if (itemCheckState != CheckState.Indeterminate)
			{
				return 0;
			}
			state = 2;
		}
		return state;
	}

	/// <summary>
	/// Wraps the window in an SCNativeWindow bound to the native window procedure, using the
	/// managed Control when there is one and the raw HWND otherwise. A normal GCHandle keeps the
	/// wrapper alive until MUnsubclassWindow frees it; the int returned is that handle.
	/// </summary>
	internal static unsafe int MSubclassWindow(HWND__* hWnd, nint lpWndProc)
	{
		Control control = Control.FromHandle((IntPtr)hWnd);
		SCNativeWindow SCNW = new SCNativeWindow(hWnd, lpWndProc);
		if (control == null)
		{
			SCNW.InitSCNW(hWnd, lpWndProc);
		}
		else
		{
			SCNW.InitSCNW(control, lpWndProc);
		}
		IntPtr nin = GCHandle.ToIntPtr(GCHandle.Alloc(SCNW));
		return nin.ToInt32();
	}

	/// <summary>
	/// Must get the exact token MSubclassWindow returned: the wrapper is disposed first, then the
	/// handle is freed, and after that the token must not be used again.
	/// </summary>
	internal static void MUnsubclassWindow(int lptrSCNW)
	{
		GCHandle gCHandle = GCHandle.FromIntPtr((IntPtr)lptrSCNW);
		((SCNativeWindow)gCHandle.Target).Dispose();
		gCHandle.Free();
	}

	/// <summary>
	/// Sends one message to the wrapper's default window procedure and returns Message.Result.
	/// Exceptions are caught and shown in a message box together with the message number, so they
	/// do not cross back into native code.
	/// </summary>
	internal static unsafe int MSCNWDefWndProc(int lptrSCNW, HWND__* hWnd, int message, nint wParam, nint lParam)
	{
		SCNativeWindow target;
		string str;
		GCHandle gCHandle = GCHandle.FromIntPtr((IntPtr)lptrSCNW);
		target = (SCNativeWindow)gCHandle.Target;
		if (target == null)
		{
			return 0;
		}
		Message message1 = new Message();
		message1.HWnd = (IntPtr)hWnd;
		message1.Msg = message;
		message1.WParam = wParam;
		message1.LParam = lParam;
		try
		{
			target.DefWndProc(ref message1);
		}
		catch (Exception exception)
		{
			str = string.Concat("Message = ", message1.Msg.ToString());
			MessageBox.Show(string.Concat(exception.Message, "\n", str));
		}
		return message1.Result.ToInt32();
	}

	/// <summary>
	/// Stores whether the module is a DLL and its instance handle in e, and only for a DLL calls
	/// InternalDllMain with reason 1; ReleasePostDllMain later reads the same fields to send reason
	/// 0.
	/// </summary>
	internal static unsafe PostDllMain* InitPostDllMain(PostDllMain* e)
	{
		e->isModuleDll = AfxIsModuleDll();
		e->hInstance = AfxGetInstanceHandleHelper();
		if (e->isModuleDll != 0)
		{
			InternalDllMain(e->hInstance, (uint)0x1, null);
		}
		return e;
	}

	internal static unsafe void ReleasePostDllMain(PostDllMain* e)
	{
		if (e->isModuleDll != 0)
		{
			InternalDllMain(e->hInstance, (uint)0x0, null);
		}
	}

	/// <summary>
	/// Calls RawDllMain with reason 1 but registers no detach; AttachRawDllMain below does the same
	/// call and also queues DetachRawDllMain on the exit list.
	/// </summary>
	internal static unsafe PostRawDllMain* InitPostRawDllMain(PostRawDllMain* e)
	{
		RawDllMain(null, (uint)0x1, null);
		return e;
	}

	internal static unsafe void AttachRawDllMain()
	{
		RawDllMain(null, (uint)0x1, null);
		_atexit_m((delegate*<void>)(&DetachRawDllMain));
	}

	internal static unsafe void DetachRawDllMain()
	{
		RawDllMain(null, (uint)0x0, null);
	}

	/// <summary>
	/// uint.MaxValue in __native_dllmain_reason means no native DllMain call is running, so managed
	/// code may run; reasons 1 and 0 (attach and detach) answer false; any other reason answers
	/// true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeForManagedCode()
	{
		int num;
		if (__native_dllmain_reason == uint.MaxValue)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if (num == 0)
		{
			return true;
		}
		if (__native_dllmain_reason == 1u || __native_dllmain_reason == 0u)
		{
			return false;
		}
		return true;
	}

	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		string str = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
		throw new ModuleLoadExceptionHandlerException(str, innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Reads the native GUID field by field: a 4-byte Data1 at offset 0, 2-byte Data2 and Data3 at
	/// 4 and 6, then the eight Data4 bytes from offset 8, all in the machine's byte order.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Guid ToGuid(_GUID* guid)
	{
		Guid guid1 = new Guid((uint)(*(int*)guid), *(ushort*)((byte*)guid + 4), *(ushort*)((byte*)guid + 6), *(byte*)((byte*)guid + 8), *(byte*)((byte*)guid + 9), *(byte*)((byte*)guid + 10), *(byte*)((byte*)guid + 11), *(byte*)((byte*)guid + 12), *(byte*)((byte*)guid + 13), *(byte*)((byte*)guid + 14), *(byte*)((byte*)guid + 15));
		return guid1;
	}

	/// <summary>
	/// Always returns 0 and ignores cookie; KeepAlive only gives the body a call to make.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe int DoNothing(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsNativeInitialization()
	{
		int i;
		// Needs the first pair of conditions, or the second pair with native startup still
		// __uninitialized.
		if (jw() && !gu || jx() && !gw && __native_startup_state == __enative_startup_state.__uninitialized)
		{
			i = 1;
		}
		else
		{
			i = 0;
		}
		return (byte)i != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetNativeInitializedFlag()
	{
		return gv;
	}

	/// <summary>
	/// The Reset methods put each start-up flag and progress field back to zero or NotStarted, so a
	/// later load starts fresh.
	/// </summary>
	internal static void ResetInitializedFlag()
	{
		initializedFlag = 0;
	}

	internal static void ResetUninitializedFlag()
	{
		uninitializedFlag = 0;
	}

	internal static void ResetDefaultDomainFlag()
	{
		defaultDomainFlag = false;
	}

	internal static void ResetPerProcessProgress()
	{
		perProcessProgress = Progress.State.NotStarted;
	}

	internal static void ResetNativeProgress()
	{
		nativeProgress = Progress.State.NotStarted;
	}

	internal static void ResetPerAppDomainProgress()
	{
		perAppDomainProgress = Progress.State.NotStarted;
	}

	internal static void ResetVtablesProgress()
	{
		vtablesProgress = Progress.State.NotStarted;
	}

	/// <summary>
	/// Each start-up step first sets the message that Initialize reports if that step throws, so
	/// the error names the last stage that began.
	/// </summary>
	[SecurityCritical]
	internal static unsafe void InitializeDefaultAppDomain(LanguageSupport* e)
	{
		SetHandleMessage((bi*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		ka();
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static unsafe void InitializeUninitializer(LanguageSupport* e)
	{
		// Hooks DomainUnload into the module uninitializer so teardown runs when the domain
		// unloads.
		SetHandleMessage((bi*)e, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUninitializer(new EventHandler(DomainUnload));
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback and clears gu and gw. Only when ha is set does it also run _cexit, put
	/// native startup back to __uninitialized and clear ha, so the CRT shutdown happens at most
	/// once per ha setting.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int NativeExitCallback(void* cookie)
	{
		_exit_callback();
		gu = false;
		if (ha)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			ha = false;
		}
		gw = false;
		return 0;
	}

	/// <summary>
	/// Runs teardown at most once: initializedFlag must be set, and the Exchange lets only the
	/// first caller through. The caller whose decrement takes gx to 0 also runs kr after the exit
	/// callback.
	/// </summary>
	[SecurityCritical, PrePrepareMethod, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		if (initializedFlag != 0 && Interlocked.Exchange(ref uninitializedFlag, 1) == 0)
		{
			bool flag = Interlocked.Decrement(ref gx) == 0;
			RunAppExitCallback();
			if (flag)
			{
				kr();
			}
		}
	}

	/// <summary>
	/// Same decrement-and-exit steps as DomainUnload for a failed load. Any exception raised here
	/// is wrapped together with the original failure into one nested module-load exception.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical, DebuggerStepThrough]
	internal static unsafe void Cleanup(LanguageSupport* e, Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref gx) == 0;
			RunAppExitCallback();
			if (flag)
			{
				kr();
			}
		}
		catch (Exception exception)
		{
			ThrowNestedModuleLoadException(innerException, exception);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// InitLanguageSupport and ReleaseLanguageSupport bracket the message handle's life;
	/// SetHandleMessage and GetHandleMessage are only valid between them.
	/// </summary>
	[SecurityCritical]
	internal static unsafe LanguageSupport* InitLanguageSupport(LanguageSupport* e)
	{
		AllocateMessageHandle((bi*)e);
		return e;
	}

	[SecurityCritical]
	internal static unsafe void ReleaseLanguageSupport(LanguageSupport* e)
	{
		FreeMessageHandle((bi*)e);
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical, DebuggerStepThrough]
	internal static unsafe void Initialize(LanguageSupport* e)
	{
		// flag records whether gx was incremented, so a failure in SetHandleMessage does not lead
		// Cleanup to decrement a count that was never raised.
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleMessage((bi*)e, "The C++ module failed to load.\n");
			// The increment and flag are set in the finally of an empty try inside a constrained
			// region, so a thread abort cannot land between them.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref gx);
				flag = true;
			}
			ko(e);
		}
		catch (Exception exception)
		{
			// Cleanup runs only after a counted increment. Either way a ModuleLoadException
			// carrying the last step's message is thrown; the second catch handles exceptions that
			// are not CLS-compliant.
			if (flag)
			{
				Cleanup(e, exception);
			}
			ThrowModuleLoadException(GetHandleMessage((bi*)e), exception);
		}
		catch
		{
			if (flag)
			{
				Cleanup(e, null);
			}
			ThrowModuleLoadException(GetHandleMessage((bi*)e), null);
		}
	}

	/// <summary>
	/// The handle is allocated with a null target so later steps can swap strings in with
	/// SetHandleMessage without allocating again.
	/// </summary>
	[SecuritySafeCritical, DebuggerStepThrough]
	internal static unsafe bi* AllocateMessageHandle(bi* e)
	{
		e->_handle = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToPointer();
		return e;
	}

	/// <summary>
	/// Frees the handle and nulls the pointer; any later Set or GetHandleMessage on this e needs a
	/// new AllocateMessageHandle first.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal static unsafe void FreeMessageHandle(bi* e)
	{
		GCHandle gCHandle = GCHandle.FromIntPtr((IntPtr)e->_handle);
		gCHandle.Free();
		e->_handle = null;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static unsafe bi* SetHandleMessage(bi* e, string t)
	{
		GCHandle gCHandle = GCHandle.FromIntPtr((IntPtr)e->_handle);
		gCHandle.Target = t;
		return e;
	}

	[SecuritySafeCritical]
	internal static unsafe string GetHandleMessage(bi* e)
	{
		GCHandle gCHandle = GCHandle.FromIntPtr((IntPtr)e->_handle);
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Returns a boxed GCHandle, or null while no handle pointer is stored.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal static unsafe ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			return GCHandle.FromIntPtr((IntPtr)lockHandle);
		}
		return null;
	}

	/// <summary>
	/// Clears the stored pointer before le is handed the new lock object.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal static unsafe void SetLockObject(object value)
	{
		lockHandle = null;
		le(value);
	}

	[DebuggerStepThrough, SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockInitialized()
	{
		int i;
		if (lf() == null)
		{
			i = 0;
		}
		else
		{
			i = 1;
		}
		return (byte)i != 0;
	}

	/// <summary>
	/// The first reference creates a fresh lock object and resets the count, so after the increment
	/// it reads 1; later calls only increment.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal static void AddLockReference()
	{
		if (!IsLockInitialized())
		{
			SetLockObject(new object());
			lockReferenceCount = 0;
		}
		lockReferenceCount = lockReferenceCount + 1;
	}

	/// <summary>
	/// The count has no guard against going below zero; each RemoveLockReference must match an
	/// earlier AddLockReference.
	/// </summary>
	[DebuggerStepThrough, SecurityCritical]
	internal static void RemoveLockReference()
	{
		lockReferenceCount = lockReferenceCount - 1;
		if (lockReferenceCount == 0)
		{
			lg();
		}
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static void EnterLock()
	{
		Monitor.Enter(lf());
	}

	[DebuggerStepThrough, SecurityCritical]
	internal static void ExitLock()
	{
		Monitor.Exit(lf());
	}

	/// <summary>
	/// Returns false without blocking when no lock exists; TryExitLock releases only under the same
	/// test, so the two must be paired.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool flag = false;
		if (IsLockInitialized())
		{
			EnterLock();
			flag = true;
		}
		return flag;
	}

	[SecurityCritical, DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool flag = false;
		if (IsLockInitialized())
		{
			ExitLock();
			flag = true;
		}
		return flag;
	}

	/// <summary>
	/// Adds a reference and reports whether the lock now exists; the _initatexit methods allocate
	/// their lists only when this is true.
	/// </summary>
	[DebuggerStepThrough, SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		AddLockReference();
		return IsLockInitialized();
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static void UninitializeLock()
	{
		RemoveLockReference();
	}

	/// <summary>
	/// Appends func to an exit list whose begin and end pointers are kept encoded. Returns 0 on
	/// success and -1 for a null func, a missing lock, or an allocation failure. The list is only
	/// changed while the lock is held.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, void*** __ponexitend_e, void*** __ponexitbegin_e)
	{
		bool flag = true;
		delegate*<void> unmanagedPointer2 = null;
		if (func == null)
		{
			return -1;
		}
		if (TryEnterLock() == flag)
		{
			try
			{
				try
				{
					void** unmanagedPointer1 = (void**)DecodePointer(*__ponexitbegin_e);
					void** unmanagedPointer = (void**)DecodePointer(*__ponexitend_e);
					// num2 is the byte count of slots already used, i.e. the end pointer's
					// distance from the start.
					int num2 = (int)((byte*)unmanagedPointer - (byte*)unmanagedPointer1);
					// Grows when the used slot count has reached capacity: with capacity 32 and 32
					// used, 31 < 32 triggers it.
					if (*__pexit_list_size - 1u < (uint)num2 / (uint)sizeof(void*))
					{
						try
						{
							// Adds room for min(capacity, 512) more slots, doubling small lists
							// and capping each growth at 512: 32 becomes 64, 1024 becomes 1536.
							uint num5 = *__pexit_list_size * (uint)sizeof(void*);
							uint num3;
							if (num5 < 512u * (uint)sizeof(void*))
							{
								num3 = num5;
							}
							else
							{
								num3 = 512u * (uint)sizeof(void*);
							}
							IntPtr item = Marshal.ReAllocHGlobal(new IntPtr((void*)unmanagedPointer1), new IntPtr((int)(num5 + num3)));
							// After ReAllocHGlobal the block may have moved, so the end pointer is
							// rebuilt from the new base plus the saved byte offset num2.
							unmanagedPointer = (void**)((byte*)item.ToPointer() + num2);
							unmanagedPointer1 = (void**)item.ToPointer();
							uint num1 = *__pexit_list_size;
							uint num4;
							if (512u < num1)
							{
								num4 = 512u;
							}
							else
							{
								num4 = num1;
							}
							*__pexit_list_size = num1 + num4;
						}
						catch (OutOfMemoryException)
						{
							IntPtr item = Marshal.ReAllocHGlobal(new IntPtr((void*)unmanagedPointer1), new IntPtr((int)((*__pexit_list_size + 2u) * (uint)sizeof(void*))));
							unmanagedPointer = (void**)((byte*)item.ToPointer() + ((byte*)unmanagedPointer - (byte*)unmanagedPointer1));
							unmanagedPointer1 = (void**)item.ToPointer();
							*__pexit_list_size = *__pexit_list_size + 4u;
						}
					}
					*unmanagedPointer = (void*)func;
					unmanagedPointer = (void**)((byte*)unmanagedPointer + sizeof(void*));
					unmanagedPointer2 = func;
					*__ponexitbegin_e = (void**)EncodePointer(unmanagedPointer1);
					*__ponexitend_e = (void**)EncodePointer(unmanagedPointer);
				}
				catch (OutOfMemoryException)
				{
				}
			}
			finally
			{
				// The lock is released on every path, including OutOfMemoryException, before the
				// result is chosen.
				TryExitLock();
			}
			if (unmanagedPointer2 != null)
			{
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Creates the module-wide exit list with 32 slots, begin equal to end meaning empty, and
	/// returns 1 only if the lock could be set up, else 0.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal static unsafe int _initatexit_m()
	{
		bool flag = true;
		int num = 0;
		if (InitializeLock() == flag)
		{
			IntPtr marshalIntPtr = Marshal.AllocHGlobal(0x20 * sizeof(void*));
			hf = (void**)EncodePointer(marshalIntPtr.ToPointer());
			hg = hf;
			he = (uint)0x20;
			num = 1;
		}
		return num;
	}

	/// <summary>
	/// Same setup as _initatexit_m but for the app-domain list fields; it returns 1 even when the
	/// lock is not ready and nothing was allocated.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal static unsafe int _initatexit_app_domain()
	{
		if (InitializeLock())
		{
			IntPtr marshalIntPtr = Marshal.AllocHGlobal(0x20 * sizeof(void*));
			__onexitbegin_app_domain = (void**)EncodePointer(marshalIntPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = (uint)0x20;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer's value as a metadata token, resolves it to a method in this module, and
	/// returns that method's callable entry point.
	/// </summary>
	[DebuggerStepThrough, SecurityCritical]
	internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		IntPtr functionPointer;
		RuntimeMethodHandle runtimeMethodHandle;
		ModuleHandle moduleHandle = GetThisModuleHandle();
		runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
