using System;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
  /// <summary>
  /// Wrapper for a FUNCTION BUS object of type IService.
  /// </summary>
  internal class VFunctionBusServiceCommunicationObjectItem : VFunctionBusCommunicationObjectItem, IFunctionBusServiceCommunicationObjectItem
  {
    /// <summary>
    /// Cleared to null on disposal, so callers of the getter must handle null after Dispose.
    /// </summary>
    private IService mFunctionBusService;

    /// <summary>
    /// Initializes a new instance of the <see cref="VFunctionBusServiceCommunicationObjectItem"/> class.
    /// </summary>
    /// <param name="item">A reference to a FUNCTION BUS object API object of type IService.</param>
    /// <param name="role">The role of the CO in its network interface.</param>
    /// <param name="side">The side of the CO in its network interface.</param>
    public VFunctionBusServiceCommunicationObjectItem(IService item, VCORole role, VCOSide side)
      : base(item, role, side)
    {
      // Assigned before the null check; when item is null the field stays null and the base is
      // disposed before the exception leaves the constructor.
      this.mFunctionBusService = item;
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
        // Only an exception from the try block leaves this false, so the base object is released
        // when construction fails.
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
          this.mFunctionBusService = null;
        }
        finally
        {
          // Runs in finally so the base is disposed even if clearing the field throws.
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
          // Finalizer path: no managed reference is touched, only the base's own cleanup runs.
          base.Dispose(false);
        }
      }
    }

    #region public members

    /// <summary>
    /// Returns null once the object has been disposed.
    /// </summary>
    internal virtual IService GetFunctionBusService()
    {
      return this.mFunctionBusService;
    }

    #endregion

  }
}
