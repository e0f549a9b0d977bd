using System;
using System.Collections.Generic;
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
}
