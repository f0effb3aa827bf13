using System;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
  /// <summary>
  /// Wrapper for a FUNCTION BUS object of type ISignal.
  /// </summary>
  internal class VFunctionBusSignalCommunicationObjectItem : VFunctionBusCommunicationObjectItem, IFunctionBusSignalCommunicationObjectItem
  {
    /// <summary>
    /// Cleared to null on disposal, so the getter returns null afterwards.
    /// </summary>
    private ISignal mFunctionBusSignal;

    /// <summary>
    /// Initializes a new instance of the <see cref="VFunctionBusSignalCommunicationObjectItem"/> class.
    /// </summary>
    /// <param name="item">A reference to a FUNCTION BUS object API object of type ISignal.</param>
    /// <param name="role">The role of the CO in its network interface.</param>
    /// <param name="side">The side of the CO in its network interface.</param>
    public VFunctionBusSignalCommunicationObjectItem(ISignal item, VCORole role, VCOSide side)
      : base(item, role, side)
    {
      // Assigned before the null check; the base constructor has already received the possibly
      // null item.
      this.mFunctionBusSignal = item;
      bool isInitCompleted = false;
      try
      {
        if (item == null)
        {
          // The text passed here becomes the exception's parameter name, not its message.
          throw new ArgumentNullException("SignalCommunicationObject is NULL.");
        }

        isInitCompleted = true;
      }
      finally
      {
        // Reached false only when the null check threw; the base is disposed so the failed
        // instance holds nothing.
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
          this.mFunctionBusSignal = null;
        }
        finally
        {
          // In finally so the base is disposed even if clearing the field throws.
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
          // Finalizer path: only the base's own cleanup runs.
          base.Dispose(false);
        }
      }
    }

    #region public members

    /// <summary>
    /// Returns null once disposed.
    /// </summary>
    internal virtual ISignal GetFunctionBusSignal()
    {
      return this.mFunctionBusSignal;
    }

    #endregion

  }
}
