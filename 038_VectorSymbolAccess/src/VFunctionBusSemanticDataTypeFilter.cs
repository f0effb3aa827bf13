/*
 * Semantic-data-type filter with no configurable criteria: Accept passes every non-null item and
 * rejects null. Dispose(bool) has no body, so neither Dispose() nor the finalizer releases
 * anything, and Dispose() only suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
  /// <summary>
  /// This class provides filtering possibilities to filter semantic data types.
  /// </summary>
  internal class VFunctionBusSemanticDataTypeFilter : IFunctionBusSemanticDataTypeFilter
  {
    #region Constructor and destructor

    ~VFunctionBusSemanticDataTypeFilter()
    {
      Dispose(false);
    }

    #endregion

    #region GetItemMethod

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool Accept(ISemanticDataType item)
    {
      return (item != null) ? true : false;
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
