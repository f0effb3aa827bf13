/*
 * Represents one element of an array-typed value reached through a function bus port, adding the
 * array type, an element index and a settable parameter direction to the port-based base item. The
 * base constructor rejects a null port first, and this constructor then rejects a null array type.
 * FullyQualifiedName and DataType throw once disposed, and DataType reports the array's element
 * type rather than the array itself. Dispose clears the array type and marks this class disposed
 * before the base class clears the port.
 */
namespace Vector.SymbolAccess
{
    using System;
    using ZenraRo.FunctionBus;

    internal class VFunctionBusArrayDataTypeValueEntityItem : VFunctionBusPortValueEntityItemBase, IFunctionBusArrayDataTypeValueEntityItem
    {
        /// <summary>
        /// Hides the base class's protected flag of the same name. This class's getters read this
        /// copy, which only this class's Dispose sets. Base members such as Role read the base
        /// copy, which the base Dispose sets.
        /// </summary>
        protected new bool mIsDisposed;
        private IArrayDataType mFunctionBusArrayDataType;
        private VParameterDirections mParameterDirections;
        private int mIndex;

        public VFunctionBusArrayDataTypeValueEntityItem(IArrayDataType arrayDataType, IPort port, string name, string path, int index, VValueEntityType valueEntityType)
            : base(port, name, path, valueEntityType)
        {
            mIsDisposed = false;
            mFunctionBusArrayDataType = arrayDataType;
            mParameterDirections = VParameterDirections.None;
            mIndex = index;
            // If the null check throws, success stays false and the finally calls
            // base.Dispose(true), which runs the base implementation directly rather than this
            // override; the ArgumentNullException then still reaches the caller.
            var success = false;
            try
            {
                if (arrayDataType == null)
                {
                    throw new ArgumentNullException("arrayDataType");
                }
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        public override string FullyQualifiedName
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }
                // Joins the port path, a '#', and this item's Path, and adds a trailing '#' when
                // IsPDUSignal holds for the value entity type. For port path 'P' and Path 'a[2]'
                // this gives 'P#a[2]' or 'P#a[2]#'.
                return GetFunctionBusPort().Path + "#" + Path + (VSymbolAccessUtils.IsPDUSignal(ValueEntityType) ? "#" : string.Empty);
            }
        }

        public override VVEDataType DataType
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }
                // Takes the tag of the array's BaseType, meaning the element type and not the
                // array type, and translates it through VSymbolAccessUtils.
                return VSymbolAccessUtils.TranslateDataType(mFunctionBusArrayDataType.BaseType.DataType.TypeTag);
            }
        }

        public virtual VParameterDirections ParameterDirections
        {
            get { return mParameterDirections; }
            set { mParameterDirections = value; }
        }

        public virtual int Index
        {
            get { return mIndex; }
        }

        internal virtual IArrayDataType GetFunctionBusArrayDataType()
        {
            return mFunctionBusArrayDataType;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dropping the reference and setting the flag inside try means the base Dispose in
                // finally still runs if either step throws.
                try
                {
                    //
                    // remove all references
                    //
                    mFunctionBusArrayDataType = null;
                    mIsDisposed = true;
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
                    mIsDisposed = true;
                    //
                    // do not access managed resources!
                    //
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
