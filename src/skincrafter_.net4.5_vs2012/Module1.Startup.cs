/*
 * Runs the module's load-time setup and keeps its exit lists. The static constructor makes the
 * runtime run the module constructor, which brackets Initialize between InitLanguageSupport and
 * ReleaseLanguageSupport. ko works through vtable, native, per-process and per-app-domain phases,
 * calling SetHandleMessage with the phase's name first and marking each phase Started, then
 * Finished. The flags gw and gu make the native and per-process work happen once, while the
 * app-domain step runs on every call. Functions added with _atexit_m go into a list bounded by hf
 * and hg with count he, and the exit callbacks run such lists last-added first.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using b;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps each of these static fields at one address for its lifetime, so
	/// native code and the fixed blocks below can hold pointers to them.
	/// </summary>
	[FixedAddressValueType]
	internal static int gx;

	[FixedAddressValueType]
	internal static bool gu;

	[FixedAddressValueType]
	internal static bool gv;

	[FixedAddressValueType]
	internal static bool gw;

	[FixedAddressValueType]
	internal static bool ha;

	[FixedAddressValueType]
	internal static __enative_startup_state __native_startup_state;

	[FixedAddressValueType]
	internal static uint __native_dllmain_reason = uint.MaxValue;

	[FixedAddressValueType]
	internal static uint he;

	[FixedAddressValueType]
	internal static unsafe void** hf;

	[FixedAddressValueType]
	internal static unsafe void** hg;

	[FixedAddressValueType]
	internal static PostDllMain postDllMain;

	static Module1()
	{
		// Makes the runtime run the module constructor before any member of Module1 is used.
		RuntimeHelpers.RunModuleConstructor(GetThisModuleHandle());
	}

	[ModuleInitializer]
	[SecuritySafeCritical]
	internal static unsafe void ModuleConstructor()
	{
		LanguageSupport languageSupport;
		InitLanguageSupport(&languageSupport);
		try
		{
			Initialize(&languageSupport);
		}
		finally
		{
			// Runs even if Initialize throws, so the language support is always released.
			ReleaseLanguageSupport(&languageSupport);
		}
	}

	/// <summary>
	/// Both jw and jx return true, marshalled as a one-byte bool, so the guards in ko depend only
	/// on gu and gw.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool jw()
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool jx()
	{
		return true;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static unsafe void ko(LanguageSupport* e)
	{
		defaultDomainFlag = AppDomain.CurrentDomain.IsDefaultAppDomain();
		SetHandleMessage((bi*)e, "The C++ module failed to load during vtable initialization.\n");
		vtablesProgress = Progress.State.Started;
		vtablesProgress = Progress.State.Finished;
		if (NeedsNativeInitialization())
		{
			InitializeDefaultAppDomain(e);
		}
		SetHandleMessage((bi*)e, "The C++ module failed to load during native initialization.\n");
		nativeProgress = Progress.State.Started;
		if (jx() && !gw)
		{
			// Stops through _amsg_exit(33) when IsSafeForManagedCode is false or native startup is
			// already in the initializing state.
			if (!IsSafeForManagedCode() || __native_startup_state == __enative_startup_state.__initializing)
			{
				_amsg_exit(33);
			}
			// Here the state moves from uninitialized through initializing to initialized in one
			// step; any other state is left as it is.
			if (__native_startup_state == __enative_startup_state.__uninitialized)
			{
				__native_startup_state = __enative_startup_state.__initializing;
				__native_startup_state = __enative_startup_state.__initialized;
				ha = true;
			}
			gw = true;
			gv = true;
		}
		nativeProgress = Progress.State.Finished;
		SetHandleMessage((bi*)e, "The C++ module failed to load during process initialization.\n");
		perProcessProgress = Progress.State.Started;
		// gu is set only after the exit handler and raw DllMain hookup, so a second call skips
		// them. kr uses gu and gw to decide whether NativeExitCallback runs.
		if (jw() && !gu)
		{
			_initatexit_m();
			fixed (PostDllMain* p = &postDllMain)
			{
				InitPostDllMain(p);
			}
			RegisterExitHandler();
			AttachRawDllMain();
			gu = true;
		}
		perProcessProgress = Progress.State.Finished;
		SetHandleMessage((bi*)e, "The C++ module failed to load during appdomain initialization.\n");
		perAppDomainProgress = Progress.State.Started;
		// No flag guards this step, so it runs on each call of ko.
		_initatexit_app_domain();
		perAppDomainProgress = Progress.State.Finished;
		initializedFlag = 1;
		InitializeUninitializer(e);
	}

	[SecuritySafeCritical]
	internal static unsafe void ka()
	{
		DoNothing(null);
	}

	[SecurityCritical]
	internal static unsafe void kr()
	{
		if (gu || gw)
		{
			NativeExitCallback(null);
		}
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static unsafe void le(object value)
	{
		// Allocates a GCHandle so that value stays reachable and stores the handle as a raw
		// pointer; lf reads its target, and lg frees it.
		lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	[SecuritySafeCritical, DebuggerStepThrough]
	internal static object lf()
	{
		ValueType handle = GetLockHandle();
		// Returns null when GetLockHandle gives null; otherwise returns the handle's target.
		if (handle == null)
		{
			return null;
		}
		return ((GCHandle)handle).Target;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static unsafe void lg()
	{
		((GCHandle)GetLockHandle()).Free();
		lockHandle = null;
	}

	[SecurityCritical]
	internal static unsafe int _atexit_m(delegate*<void> func)
	{
		// Pins he, hg and hf so that _atexit_helper can update the count and both list bounds
		// through their addresses.
		fixed (uint* size = &he)
		fixed (void*** end = &hg, begin = &hf)
		{
			return _atexit_helper(func, size, end, begin);
		}
	}

	[SecurityCritical]
	internal static unsafe void _exit_callback()
	{
		// Runs the list only when he is non-zero, then zeroes it, so a second call does nothing.
		if (he != 0u)
		{
			_run_exit_list(hf, hg);
			he = 0u;
		}
	}

	[SecurityCritical]
	internal static unsafe void _app_exit_callback()
	{
		if (__exit_list_size_app_domain != 0u)
		{
			_run_exit_list(__onexitbegin_app_domain, __onexitend_app_domain);
			__exit_list_size_app_domain = 0u;
		}
	}

	[SecurityCritical]
	internal static unsafe void _run_exit_list(void** onexitbegin, void** onexitend)
	{
		void** begin = (void**)DecodePointer(onexitbegin);
		void** end = (void**)DecodePointer(onexitend);
		try
		{
			// Pre-decrementing end calls the entries from the last slot down to begin, so the most
			// recently added one runs first. An empty list, where end equals begin, calls nothing.
			while (--end >= begin)
			{
				((delegate*<void>)*end)();
			}
		}
		finally
		{
			Marshal.FreeHGlobal((IntPtr)begin);
			UninitializeLock();
		}
	}

	internal static unsafe void iy()
	{
		fixed (PostDllMain* p = &postDllMain)
		{
			ReleasePostDllMain(p);
		}
	}

	internal static unsafe void ja(ATL.COleDateTime* date, int year, int month, int day)
	{
		// Stores the date as an OLE Automation value; for example, 2000, 12, 25 gives 36885.0. An
		// invalid date makes the DateTime constructor throw before date is written.
		date->m_dt = new DateTime(year, month, day).ToOADate();
		date->m_status = 0;
	}
}
