/*
 * Represents a single, non-array value behind a function bus port parameter, keeping the data type
 * and the parameter together with a settable parameter direction. The base constructor rejects a
 * null port, then this constructor rejects a null data type and then a null parameter. DataType
 * translates the stored type's own tag directly, whereas the array items use their element type.
 * Dispose drops the data type before the base class clears the port and sets the inherited
 * disposed flag.
 */
namespace Vector.SymbolAccess
{
    using System;
    using ZenraRo.FunctionBus;

    internal class VFunctionBusBehaviorPortValueEntityItem : VFunctionBusPortValueEntityItemBase, IFunctionBusBehaviorPortValueEntityItem
    {
        private IDataType mFunctionBusDataType;
        private IParameter mFunctionBusParameter;
        private VParameterDirections mParameterDirections;

        public VFunctionBusBehaviorPortValueEntityItem(IDataType dataType, IPort port, IParameter parameter, string name, string path, VValueEntityType valueEntityType)
            : base(port, name, path, valueEntityType)
        {
            mFunctionBusDataType = dataType;
            mFunctionBusParameter = parameter;
            mParameterDirections = VParameterDirections.None;
            // Either null check leaves success false, so the finally runs the base Dispose(true)
            // directly instead of this override, and the ArgumentNullException then propagates to
            // the caller.
            var success = false;
            try
            {
                if (dataType == null)
                {
                    throw new ArgumentNullException("dataType");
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
            // Port path, '#', Path, and a trailing '#' when IsPDUSignal holds. For port 'P' and
            // Path 'speed' this gives 'P#speed' or 'P#speed#'.
            get { return GetFunctionBusPort().Path + "#" + Path + (VSymbolAccessUtils.IsPDUSignal(ValueEntityType) ? "#" : string.Empty); }
        }

        public override VVEDataType DataType
        {
            get
            {
                // The inherited flag is set once Dispose has run, and by then the data type field
                // has been set to null, so this check stops the getter from dereferencing it.
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }
                return VSymbolAccessUtils.TranslateDataType(mFunctionBusDataType.TypeTag);
            }
        }

        public virtual VParameterDirections ParameterDirections
        {
            get { return mParameterDirections; }
            set { mParameterDirections = value; }
        }

        internal virtual IDataType GetFunctionBusDataType()
        {
            return mFunctionBusDataType;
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
                    mFunctionBusDataType = null;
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
