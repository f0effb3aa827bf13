using System;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
  /// <summary>
  /// Wrapper for a FUNCTION BUS object of type IServiceFEP.
  /// </summary>
  internal class VFunctionBusServiceFunctionalEndPointItem : VFunctionBusFunctionalEndPointItem, IFunctionBusServiceFunctionalEndPointItem
  {
    /// <summary>
    /// Cleared to null on disposal; the getter returns null afterwards.
    /// </summary>
    private IServiceFEP mFunctionBusServiceFunctionalEndPoint;

    /// <summary>
    /// Initializes a new instance of the <see cref="VFunctionBusServiceFunctionalEndPointItem"/> class.
    /// </summary>
    /// <param name="item">A reference to a FUNCTION BUS object API object of type IServiceFEP.</param>
    public VFunctionBusServiceFunctionalEndPointItem(IServiceFEP item)
      : base(item)
    {
      // Stored before validation; a null item throws only after the base constructor has already
      // run.
      this.mFunctionBusServiceFunctionalEndPoint = item;
      bool isInitCompleted = false;
      try
      {
        if (item == null)
        {
          throw new ArgumentNullException("item");
        }

        isInitCompleted = true;
      }
      finally
      {
        // False only when the null check threw, so the partially built base is disposed before the
        // exception propagates.
        if (!isInitCompleted)
        {
          // if the constructor is not exited normally call Dispose of the base class
          base.Dispose(true);
        }
      }
    }

    /// <summary>
    /// Releases the unmanaged resources and disposes of the managed resources used by the VObject.
    /// </summary>
    /// <param name="disposing">true to release managed and unmanaged resources; false to release only unmanaged resources.</param>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          // mIsDisposed guards against a second managed disposal clearing state twice; the base is
          // still called every time.
          if (!this.mIsDisposed)
          {
            this.mFunctionBusServiceFunctionalEndPoint = null;
            this.mIsDisposed = true;
          }
        }
        finally
        {
          // In finally so base disposal happens even if the guarded block throws.
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
        }
        finally
        {
          // Finalizer path: only the base's cleanup runs, managed references are left alone.
          base.Dispose(false);
        }
      }
    }

    #region public members

    /// <summary>
    /// Returns null after disposal.
    /// </summary>
    internal virtual IServiceFEP GetFunctionBusServiceFunctionalEndPoint()
    {
      return this.mFunctionBusServiceFunctionalEndPoint;
    }

    #endregion
  }
}
