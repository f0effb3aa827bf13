/*
 * Wraps a native frame-or-PDU pointer as an IFrameOrPDUItem and hands that pointer to the assembly
 * through GetFrameOrPDUItem. It also keeps two node lists, mTxNodes and mRxNodes. Dispose() routes
 * to DisposeItem and suppresses finalization, while a finalizer run routes to FinalizeItem, so one
 * object takes only one of the two cleanup paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.ExceptionServices;

using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
  internal partial class VFrameOrPDUItem : IFrameOrPDUItem
  {
    protected bool mIsDisposed;
    private IntPtr mFrameOrPDU;
    private List<INodeItem> mTxNodes;
    private List<INodeItem> mRxNodes;

    ~VFrameOrPDUItem()
    {
      Dispose(false);
    }

    #region IFrameOrPDUItem member

    public virtual Icon Icon
    {
      get { return null; }
    }

    public virtual Type InterfaceType
    {
      get { return typeof(IFrameOrPDUItem); }
    }
    #endregion

    internal virtual IntPtr GetFrameOrPDUItem()
    {
      return mFrameOrPDU;
    }

    #region dispose

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        DisposeItem();
      }
      else
      {
        FinalizeItem();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

   #endregion

  }
}
