/*
 * Wraps Function Bus simple and float data type objects as items, and each level keeps its own
 * typed reference next to whatever the base class holds. Each constructor passes the item to its
 * base first, then rejects null; if that check fails, it disposes the base before the exception
 * leaves. Dispose runs from the most derived class down. Each level clears its own reference and
 * then calls its base in a finally block, so the chain reaches VFunctionBusDataTypeItem even if
 * clearing throws. After disposal the typed getters return null.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
   /// <summary>
   /// Common base class of all simple data type items.
   /// </summary>
   internal abstract class VFunctionBusSimpleDataTypeItem : VFunctionBusDataTypeItem, IFunctionBusSimpleDataTypeItem
   {
      #region Private Members
      /// <summary>
      /// Typed view of the wrapped object, kept so callers get an ISimpleDataType without casting;
      /// it is set to null on managed disposal.
      /// </summary>
      private ISimpleDataType mFunctionBusSimpleDataType = null;
      #endregion

      /// <summary>
      /// Initialize a new instance of <see cref="VFunctionBusSimpleDataTypeItem"/>.
      /// </summary>
      public VFunctionBusSimpleDataTypeItem(ISimpleDataType item)
         : base(item)
      {
         // base(item) has already run with the same object before this body starts.
         this.mFunctionBusSimpleDataType = item;

         // Stays false when the null check throws, so the finally block below releases the base
         // before the ArgumentNullException propagates.
         Boolean success = false;

         try
         {
            if (null == item)
            {
               throw new ArgumentNullException("item");
            }
        
            success = (null != this.mFunctionBusSimpleDataType);
         }
         finally
         {
            if (false == success)
            {
               // No instance reaches the caller on this path, so the base must be released here
               // with disposing set to true.
               base.Dispose(true);
            }
         }
      }

      #region IDisposable implementation


      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
      {
         // With disposing true, this level's managed reference is cleared first. With false, only
         // the unmanaged hook runs, which is empty here. Either way the base is then called with
         // the same flag.
         if (disposing)
         {
            try
            {
               this.DisposeManagedResourcesImpl();
            }
            finally
            {
               // In a finally block so the base still disposes if clearing the field throws.
               base.Dispose(true);
            }
         }
         else
         {
            try
            {
               this.DisposeUnmanagedResourcesImpl();
            }
            finally
            {
               base.Dispose(false);
            }
         }
      }

      private void DisposeManagedResourcesImpl()
      {
         // After this, GetFunctionBusSimpleDataType returns null.
         this.mFunctionBusSimpleDataType = null;
      }

      private void DisposeUnmanagedResourcesImpl()
      {
      }

      #endregion

      #region Protected Operations

      /// <summary>
      /// Virtual, so a derived item may return a different object. The base implementation returns
      /// null once the item is disposed.
      /// </summary>
      internal virtual ISimpleDataType GetFunctionBusSimpleDataType()
      {
         return this.mFunctionBusSimpleDataType;
      }

      #endregion
   }

   /// <summary>
   /// Represents a float data type item.
   /// </summary>
   internal class VFunctionBusFloatDataTypeItem : VFunctionBusSimpleDataTypeItem, IFunctionBusFloatDataTypeItem
   {
      #region Private Members
      private IFloatDataType mFunctionBusFloatDataType = null;
      #endregion

      /// <summary>
      /// Initialize a new instance of <see cref="VFunctionBusFloatDataTypeItem"/>.
      /// </summary>
      public VFunctionBusFloatDataTypeItem(IFloatDataType item)
         : base(item)
      {
         // The simple base constructor has already run with this item and rejects null there, so
         // this body sees the same object.
         this.mFunctionBusFloatDataType = item;

         Boolean success = false;

         try
         {
            if (null == item)
            {
               throw new ArgumentNullException("item");
            }

            success = (null != this.mFunctionBusFloatDataType);
         }
         finally
         {
            if (false == success)
            {
               base.Dispose(true);
            }
         }
      }

      #region IDisposable implementation


      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
      {
         if (disposing)
         {
            try
            {
               // Clears the float reference first, then the call below lets the simple level clear
               // its reference and continue down the chain.
               this.DisposeManagedResourcesImpl();
            }
            finally
            {
               base.Dispose(true);
            }
         }
         else
         {
            try
            {
               this.DisposeUnmanagedResourcesImpl();
            }
            finally
            {
               base.Dispose(false);
            }
         }
      }

      private void DisposeManagedResourcesImpl()
      {
         this.mFunctionBusFloatDataType = null;
      }

      private void DisposeUnmanagedResourcesImpl()
      {
      }

      #endregion

      #region Protected Operations

      /// <summary>
      /// Returns null after managed disposal because the field is cleared above.
      /// </summary>
      internal virtual IFloatDataType GetFunctionBusFloatDataType()
      {
         return this.mFunctionBusFloatDataType;
      }

      #endregion
   }
}
