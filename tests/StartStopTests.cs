/*
 * Checks the module's startup state after the assembly loads, and its shutdown and failure paths
 * inside separate AppDomains. ChildDomain runs Module1 calls inside a child domain and reports
 * back through a Recorder, which crosses the domain boundary by reference, so its list stays
 * readable in the parent after the child is unloaded.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

public class StartStopTests
{
	[Fact]
	public void LoadingTheAssemblyStartsTheModule()
	{
		Assert.Equal(Progress.State.Finished, Module1.vtablesProgress);
		Assert.Equal(Progress.State.Finished, Module1.nativeProgress);
		Assert.Equal(Progress.State.Finished, Module1.perProcessProgress);
		Assert.Equal(Progress.State.Finished, Module1.perAppDomainProgress);
		Assert.Equal(1, Module1.initializedFlag);
		Assert.Equal(__enative_startup_state.__initialized, Module1.__native_startup_state);
		Assert.True(Module1.IsLockInitialized());
	}

	[Fact]
	public void UnloadingADomainRunsItsExitFunctionsLastFirstAndFreesTheLock()
	{
		Recorder recorder = new Recorder();
		AppDomain domain = AppDomain.CreateDomain("child", null, AppDomain.CurrentDomain.SetupInformation);
		ChildDomain child = (ChildDomain)domain.CreateInstanceAndUnwrap(typeof(ChildDomain).Assembly.FullName, typeof(ChildDomain).FullName);
		Assert.Equal(40, child.RegisterExitFunctions(recorder, 40));
		AppDomain.Unload(domain);
		Assert.Equal(41, recorder.Calls.Count);
		Assert.Equal("first", recorder.Calls[39]);
		Assert.Equal(39, recorder.Calls.FindAll(c => c == "other").Count);
		Assert.Equal("lock freed", recorder.Calls[40]);
	}

	[Fact]
	public void AStageThatThrowsEndsInModuleLoadExceptionWithItsMessage()
	{
		AppDomain domain = AppDomain.CreateDomain("child", null, AppDomain.CurrentDomain.SetupInformation);
		ChildDomain child = (ChildDomain)domain.CreateInstanceAndUnwrap(typeof(ChildDomain).Assembly.FullName, typeof(ChildDomain).FullName);
		// The object behind this handle is not the module's lock. The test expects Initialize to
		// fail on it with ModuleLoadException.
		GCHandle foreignLock = GCHandle.Alloc(new object());
		string failure = child.StartAgainWithLock(GCHandle.ToIntPtr(foreignLock));
		foreignLock.Free();
		AppDomain.Unload(domain);
		Assert.Equal("ModuleLoadException: The C++ module failed to load during appdomain initialization.\n", failure);
	}

	[Fact]
	public void TheLockIsKeptWhileAReferenceRemains()
	{
		Assert.True(Module1.InitializeLock());
		Assert.True(Module1.TryEnterLock());
		// lf is expected to return the object the monitor was entered on.
		Assert.True(Monitor.IsEntered(Module1.lf()));
		Assert.True(Module1.TryExitLock());
		// Loading the assembly already holds a reference, so releasing this one leaves the lock
		// initialized.
		Module1.UninitializeLock();
		Assert.True(Module1.IsLockInitialized());
	}
}

public class Recorder : MarshalByRefObject
{
	public List<string> Calls = new List<string>();

	public void Add(string call)
	{
		Calls.Add(call);
	}
}

public class ChildDomain : MarshalByRefObject
{
	private static Recorder recorder;

	private static void First()
	{
		recorder.Add("first");
	}

	private static void Other()
	{
		recorder.Add("other");
	}

	public unsafe int RegisterExitFunctions(Recorder calls, int count)
	{
		recorder = calls;
		// A return of 0 from _atexit_m counts as one registration, so a full run returns count.
		int registered = Module1._atexit_m(&First) == 0 ? 1 : 0;
		for (int i = 1; i < count; i++)
		{
			registered += Module1._atexit_m(&Other) == 0 ? 1 : 0;
		}
		// At unload the handler reports "lock freed" only if the handle is null and the lock can
		// no longer be entered.
		AppDomain.CurrentDomain.DomainUnload += (s, e) => recorder.Add(Module1.lockHandle == null && !Module1.TryEnterLock() ? "lock freed" : "lock kept");
		return registered;
	}

	public unsafe string StartAgainWithLock(IntPtr handle)
	{
		void* moduleLock = Module1.lockHandle;
		// The module's real lock handle is saved and swapped for the caller's handle. The finally
		// block restores it and releases the language support, whether or not Initialize throws.
		Module1.lockHandle = handle.ToPointer();
		LanguageSupport languageSupport;
		Module1.InitLanguageSupport(&languageSupport);
		try
		{
			Module1.Initialize(&languageSupport);
			return "started";
		}
		catch (Exception exception)
		{
			return exception.GetType().Name + ": " + exception.Message;
		}
		finally
		{
			Module1.ReleaseLanguageSupport(&languageSupport);
			Module1.lockHandle = moduleLock;
		}
	}
}
