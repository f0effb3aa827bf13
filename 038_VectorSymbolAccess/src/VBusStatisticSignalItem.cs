/*
 * Wraps a native bus-statistic-signal pointer as an IBusStatisticSignalItem. It reports a fixed
 * symbol type and interface type, and hands the raw pointer to other classes in the assembly
 * through GetBusStatisticSignalItem. The constructor rejects a zero pointer, so every constructed
 * instance holds a non-zero handle. Dispose() runs DisposeItem and then suppresses finalization. A
 * finalizer run passes false, which skips DisposeItem entirely.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;

using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
	internal partial class VBusStatisticSignalItem : IBusStatisticSignalItem
	{
    private bool mIsDisposed;
    private IntPtr mBusStatisticSignal;

    public VBusStatisticSignalItem(IntPtr busStatisticSignal)
    {
      mIsDisposed     = false;
      mBusStatisticSignal = busStatisticSignal;

      // A zero pointer throws a plain Exception before any instance can be used.
      if (mBusStatisticSignal == IntPtr.Zero)
      {
        throw new Exception("BusStatisticSignal is NULL.");
      }
    }

    ~VBusStatisticSignalItem()
    {
      Dispose(false);
    }

    #region IBusStatisticSignalItem member

    public virtual VSymbolType SymbolType
		{
			get{ return VSymbolType.kBusStatisticSignal; }
		}

    public virtual Icon Icon
    {
      get { return null; }
    }

    public virtual Type InterfaceType
    {
      get { return typeof(IBusStatisticSignalItem); }
    }

    #endregion

    internal virtual IntPtr GetBusStatisticSignalItem()
		{
			return mBusStatisticSignal;
		}

    #region dispose

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        DisposeItem();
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
