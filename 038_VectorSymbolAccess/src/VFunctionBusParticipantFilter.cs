/*
 * Participant filter with no configurable criteria: Accept passes every non-null participant and
 * rejects null. Dispose(bool) has no body, so neither Dispose() nor the finalizer releases
 * anything, and Dispose() only suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
  /// <summary>
  /// This class provides filtering possibilities for participants.
  /// </summary>
  internal class VFunctionBusParticipantFilter : IFunctionBusParticipantFilter
  {
    #region Constructor and destructor

    ~VFunctionBusParticipantFilter()
    {
      Dispose(false);
    }

    #endregion

    #region GetItemMethod

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool Accept(IParticipant item)
    {
      return (item != null) ? true : false;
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
