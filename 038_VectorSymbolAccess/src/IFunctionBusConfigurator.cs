/*
 * Disposable configurator that takes a function bus library as an untyped object.
 */
using System;

namespace Vector.SymbolAccess
{
	public interface IFunctionBusConfigurator : System.IDisposable
	{
        int SetFunctionBusLibrary(object functionBusLibrary);
	}
}
