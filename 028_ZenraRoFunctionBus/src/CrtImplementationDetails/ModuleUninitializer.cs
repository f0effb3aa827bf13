/*
 * Runs registered cleanup handlers when the application domain unloads or the process exits. The
 * single shared instance, built by the static constructor, subscribes to both events; AddHandler
 * pushes each handler under the lock that SingletonDomainUnload also holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;

namespace CrtImplementationDetails
{
	internal class ModuleUninitializer : Stack
	{
		private static object @lock;

		internal static ModuleUninitializer _ModuleUninitializer;

		[SecurityCritical]
		[PrePrepareMethod]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			lock (@lock)
			{
				// A Stack enumerates from top to bottom, so the newest handler runs first; if a
				// handler throws, the later ones are skipped.
				foreach (object item in this)
				{
					((EventHandler)item).Invoke(source, arguments);
				}
			}
		}

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			lock (@lock)
			{
				RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			@lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler handler = SingletonDomainUnload;
			AppDomain.CurrentDomain.DomainUnload += handler;
			AppDomain.CurrentDomain.ProcessExit += handler;
		}
	}
}
