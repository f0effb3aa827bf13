using System;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
  /// <summary>
  /// Wrapper for a FUNCTION BUS object of type ISignalFEP.
  /// </summary>
  internal class VFunctionBusSignalFunctionalEndPointItem : VFunctionBusFunctionalEndPointItem, IFunctionBusSignalFunctionalEndPointItem
  {
    /// <summary>
    /// Cleared to null on disposal; the getter returns null afterwards.
    /// </summary>
    private ISignalFEP mFunctionBusSignalFunctionalEndPoint;

    /// <summary>
    /// Initializes a new instance of the <see cref="VFunctionBusSignalFunctionalEndPointItem"/> class.
    /// </summary>
    /// <param name="item">A reference to a FUNCTION BUS object API object of type ISignalFEP.</param>
    public VFunctionBusSignalFunctionalEndPointItem(ISignalFEP item)
      : base(item)
    {
      // Stored before validation; when item is null the base has already been built with it.
      this.mFunctionBusSignalFunctionalEndPoint = item;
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
        // False only after the null check threw, so the base is disposed before the exception
        // leaves.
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
          // mIsDisposed keeps repeated managed disposal from clearing state again; the base call
          // still runs each time.
          if (!this.mIsDisposed)
          {
            this.mFunctionBusSignalFunctionalEndPoint = null;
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
          // Finalizer path: managed references are not touched, only base cleanup runs.
          base.Dispose(false);
        }
      }
    }

    #region public members

    /// <summary>
    /// Returns null after disposal.
    /// </summary>
    internal virtual ISignalFEP GetFunctionBusSignalFunctionalEndPoint()
    {
      return this.mFunctionBusSignalFunctionalEndPoint;
    }

    #endregion
  }
}
