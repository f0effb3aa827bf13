/*
 * Holds a single bus-type setting for filtering predefined symbols, exposed only through the
 * BusType property, which stores and returns the value. Disposal releases nothing, because
 * Dispose(bool) has no body and Dispose() only suppresses finalization.
 */
using System;
using System.Runtime.ExceptionServices;

using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
  /// <summary>
  /// This class provides filtering possibilities.
  /// </summary>
  internal class VPredefinedSymbolFilter : IPredefinedSymbolFilter
  {
    private VBusType mBusType;

    #region Constructor

    /// <summary>
    /// Creates a PredefinedSymbolFilter object with default values.
    /// </summary>
    public VPredefinedSymbolFilter()
    {
      // kNotSet remains the value until a caller assigns BusType.
      mBusType = VBusType.kNotSet;
    }
    #endregion

    #region Constructor and destructor

    ~VPredefinedSymbolFilter()
    {
      Dispose(false);
    }

    #endregion

    #region IPredefinedSymbolFilter

    public virtual VBusType BusType
    {
      get
      {
        return mBusType;
      }
      set
      {
        mBusType = value;
      }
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
