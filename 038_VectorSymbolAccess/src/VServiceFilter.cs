/*
 * Filter object for services that has no criteria and no members beyond disposal. Dispose(bool)
 * has no body, so Dispose() only suppresses finalization and the finalizer does nothing.
 */
using System;
using System.Runtime.ExceptionServices;

using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
  /// <summary>
  /// This class provides filtering possibilities for services.
  /// </summary>
  internal class VServiceFilter : IServiceFilter
  {
    #region Constructor and destructor

    ~VServiceFilter()
    {
      Dispose(false);
    }

    #endregion

    #region dispose

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion

  }
}
