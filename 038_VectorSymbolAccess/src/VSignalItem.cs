/*
 * Wraps a native signal pointer as an ISignalItem, reports kSignal as its symbol type and hands
 * the pointer to the assembly through GetSignalItem. It also keeps a value-table accessor, a list
 * of multiplexor value ranges, two node lists and the flag mDisposeNativeResources. Dispose()
 * routes to DisposeItem and suppresses finalization, while a finalizer run routes to FinalizeItem.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.ExceptionServices;

using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
  internal partial class VSignalItem : ISignalItem
  {
    private bool mIsDisposed;
    private IntPtr mSignal;
    private IValueTableAccess mValueTableAccess;
    private List<IMultiplexorValueRange> mMultiplexorValueRanges;
    private List<INodeItem> mTxNodes;
    private List<INodeItem> mRxNodes;
    private bool mDisposeNativeResources;

    ~VSignalItem()
    {
      Dispose(false);
    }

    #region ISignalItem member

    public virtual VSymbolType SymbolType
    {
      get{ return VSymbolType.kSignal; }
    }

    public virtual Icon Icon
    {
      get { return null; }
    }

    public virtual Type InterfaceType
    {
      get { return typeof(ISignalItem); }
    }


    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]    
    public virtual bool HasChildren(VSymbolType type)
    {
      // A signal reports no children of any symbol type, and the argument is not read.
      return false;
    }

    #endregion

    internal virtual IntPtr GetSignalItem()
    {
      return mSignal;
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
