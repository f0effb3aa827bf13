/*
 * Filters parameters by direction. Accept passes a parameter whose Direction is In, Out or InOut
 * when the matching bit is set in ParameterDirections, and it always rejects null. The mask starts
 * with all three bits set, so by default any non-null parameter with one of these directions
 * passes. Disposal releases nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using ZenraRo.FunctionBus;


namespace Vector.SymbolAccess
{
  /// <summary>
  /// This class provides filtering possibilities for parameters.
  /// </summary>
  internal class VFunctionBusParameterFilter : IFunctionBusParameterFilter
  {
    /// <summary>
    /// The default mask enables all three directions until a caller assigns ParameterDirections.
    /// </summary>
    private VParameterDirections mParameterDirections = VParameterDirections.In | VParameterDirections.Out | VParameterDirections.InOut;

    #region Constructor and destructor

    ~VFunctionBusParameterFilter()
    {
      Dispose(false);
    }

    #endregion

    #region GetItemMethod

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool Accept(IParameter item)
    {
      if (item == null)
      {
        return false;
      }

      // For example, with a mask of In | Out and item.Direction = InOut, the first two tests miss
      // on direction, the third misses on the mask, and the method returns false.
      if ((item.Direction == ParameterDirection.In) && ((ParameterDirections & VParameterDirections.In) > 0))
      {
        return true;
      }

      if ((item.Direction == ParameterDirection.Out) && ((ParameterDirections & VParameterDirections.Out) > 0))
      {
        return true;
      }

      if ((item.Direction == ParameterDirection.InOut) && ((ParameterDirections & VParameterDirections.InOut) > 0))
      {
        return true;
      }

      return false;
    }
    #endregion

    public virtual VParameterDirections ParameterDirections
    {
      get
      {
        return mParameterDirections; 
      }
      set
      {
        mParameterDirections = value;
      }
    }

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
