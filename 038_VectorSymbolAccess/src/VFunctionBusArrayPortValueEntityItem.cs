/*
 * Represents one element of an array-typed function bus parameter reached through a port. It holds
 * the array type, the parameter, an element index and a settable parameter direction on top of the
 * port-based base item. The base constructor rejects a null port; this constructor then rejects a
 * null array type and a null parameter, in that order. Role, the orientation flags and the
 * disposed flag live in the base class. DataType reports the array's element type, and
 * FullyQualifiedName combines the port path with this item's path.
 */
namespace Vector.SymbolAccess
{
    using System;
    using ZenraRo.FunctionBus;

    internal class VFunctionBusArrayPortValueEntityItem : VFunctionBusPortValueEntityItemBase, IFunctionBusArrayParameterValueEntityItem
    {
        private IArrayDataType mFunctionBusArrayDataType;
        private IParameter mFunctionBusParameter;
        private VParameterDirections mParameterDirections;
        private int mIndex;

        public VFunctionBusArrayPortValueEntityItem(IArrayDataType arrayDataType, IPort port, IParameter parameter, string name, string path, int index, VValueEntityType valueEntityType)
            : base(port, name, path, valueEntityType)
        {
            mFunctionBusArrayDataType = arrayDataType;
            mFunctionBusParameter = parameter;
            mParameterDirections = VParameterDirections.None;
            mIndex = index;
            // Both checks share one success flag. Whichever check throws first leaves it false, so
            // the finally runs the base Dispose(true) directly instead of this override, and the
            // exception then propagates. A null array type is reported before a null parameter.
            var success = false;
            try
            {
                if (arrayDataType == null)
                {
                    throw new ArgumentNullException("arrayDataType");
                }
                if (parameter == null)
                {
                    throw new ArgumentNullException("parameter");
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
            // Port path, '#', Path, plus a trailing '#' when IsPDUSignal holds for the value
            // entity type. Port 'P' with Path 'v[1]' gives 'P#v[1]' or 'P#v[1]#'.
            get { return GetFunctionBusPort().Path + "#" + Path + (VSymbolAccessUtils.IsPDUSignal(ValueEntityType) ? "#" : string.Empty); }
        }

        public override VVEDataType DataType
        {
            get
            {
                // Reads the flag inherited from VFunctionBusPortValueEntityItemBase, which the
                // base Dispose sets after this class has dropped its array type.
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }
                // Uses the element (BaseType) type's tag, not the array's own type.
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

        internal virtual IParameter GetFunctionBusParameter()
        {
            return mFunctionBusParameter;
        }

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
