/*
 * Represents one element of an array-typed value reached through a functional end point, adding
 * the array type, an element index and a settable parameter direction to the end-point base item.
 * The base constructor rejects a null end point before this constructor rejects a null array type.
 * Role and the orientation flags come from the base class. FullyQualifiedName is built from the
 * end point's path, and DataType reports the array's element type. Dispose clears the array type,
 * then lets the base class clear the end point and set the inherited disposed flag.
 */
namespace Vector.SymbolAccess
{
    using System;
    using ZenraRo.FunctionBus;

    internal class VFunctionBusArrayFunctionalEndPointValueEntityItem : VFunctionBusFunctionalEndPointValueEntityItemBase, IFunctionBusArrayParameterValueEntityItem
    {
        private IArrayDataType mFunctionBusArrayDataType;
        private VParameterDirections mParameterDirections;
        private int mIndex;

        public VFunctionBusArrayFunctionalEndPointValueEntityItem(IArrayDataType arrayDataType, IFunctionalEndPoint functionalEndPoint, string name, string path, int index, VValueEntityType valueEntityType)
            : base(functionalEndPoint, name, path, valueEntityType)
        {
            mFunctionBusArrayDataType = arrayDataType;
            mParameterDirections = VParameterDirections.None;
            mIndex = index;
            // If the null check throws, success stays false and the finally calls the base
            // Dispose(true) directly, not this override, before the ArgumentNullException
            // propagates.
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
            // Built the same way as the port variants: end point path, '#', Path, and a trailing
            // '#' when IsPDUSignal holds. For end point 'E' and Path 'x[0]' this gives 'E#x[0]' or
            // 'E#x[0]#'.
            get { return GetFunctionBusFunctionalEndPoint().Path + "#" + Path + (VSymbolAccessUtils.IsPDUSignal(ValueEntityType) ? "#" : string.Empty); }
        }

        public override VVEDataType DataType
        {
            get
            {
                // This is the base class's flag, which its Dispose sets after this override has
                // already cleared the array type.
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }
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

        /// <summary>
        /// The array type is released only on the disposing path; the base class then clears the
        /// end point.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    //
                    // remove all references
                    //
                    mFunctionBusArrayDataType = null;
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
