/*
 * Supplies supporting types for module load and unload. These are a ModuleInitializerAttribute in
 * System.Runtime.CompilerServices and the load exception types. There is also ModuleUninitializer,
 * a single lock-guarded stack of handlers that runs when the application domain unloads or the
 * process exits.
 */
using System;
using System.Collections.Generic;

namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// Declaring it under this namespace lets the compiler treat methods marked with it, such as
	/// Module1.ModuleConstructor, as module initializers.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}

internal class ThisModule
{
}

internal class ModuleLoadException : Exception
{
	internal ModuleLoadException(string message) : base(message)
	{
	}

	internal ModuleLoadException(string message, Exception innerException) : base(message, innerException)
	{
	}
}

internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
	/// <summary>
	/// Keeps a third exception in NestedException, next to the inner one.
	/// </summary>
	internal ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
	{
		NestedException = nestedException;
	}

	internal Exception NestedException { get; }
}

internal class ModuleUninitializer : Stack<EventHandler>
{
	internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

	private ModuleUninitializer()
	{
		AppDomain.CurrentDomain.DomainUnload += SingletonDomainUnload;
		AppDomain.CurrentDomain.ProcessExit += SingletonDomainUnload;
	}

	internal void AddHandler(EventHandler handler)
	{
		lock (this)
		{
			Push(handler);
		}
	}

	/// <summary>
	/// Stack enumeration starts at the top, so handlers run in the reverse of the order AddHandler
	/// pushed them.
	/// </summary>
	private void SingletonDomainUnload(object source, EventArgs arguments)
	{
		lock (this)
		{
			foreach (EventHandler handler in this)
			{
				handler(source, arguments);
			}
		}
	}
}
