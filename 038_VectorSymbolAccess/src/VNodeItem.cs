/*
 * Wraps a native node pointer as an INodeItem, reports kNode as its symbol type and hands the
 * pointer to the assembly through GetNodeItem. Dispose() routes to DisposeItem and suppresses
 * finalization, while a finalizer run routes to FinalizeItem, so one object takes only one of the
 * two cleanup paths.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;

using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
	internal partial class VNodeItem : INodeItem
	{
    private bool mIsDisposed;
    private IntPtr mNode;

    ~VNodeItem()
    {
      Dispose(false);
    }

    #region INodeItem member

    public virtual VSymbolType SymbolType
		{
			get{ return VSymbolType.kNode; }
		}

    public virtual Icon Icon
    {
      get{ return null; }
    }

    public virtual Type InterfaceType
    {
      get { return typeof(INodeItem); }
    }

    #endregion

    internal virtual IntPtr GetNodeItem()
		{
			return mNode;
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
