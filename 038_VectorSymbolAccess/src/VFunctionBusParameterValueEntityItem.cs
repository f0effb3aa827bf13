/*
 * Represents one parameter of a function port as a value entity. The port, name, path and entity
 * type go to the base class, and the parameter supplies the data type and direction. The fully
 * qualified name joins the port path and the entity path with a '#'. Disposal clears the parameter
 * reference and then always runs the base disposal.
 */
using System;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// Value entity of one parameter of a function port's call, return or defaults.
    /// </summary>
    internal class VFunctionBusParameterValueEntityItem : VFunctionBusPortValueEntityItemBase, IFunctionBusParameterValueEntityItem
    {
        private IParameter mFunctionBusParameter;

        public VFunctionBusParameterValueEntityItem(IParameter parameter, IPort port, string name, string path, VValueEntityType valueEntityType)
            : base(port, name, path, valueEntityType)
        {
            mFunctionBusParameter = parameter;
            // The base constructor has already run by this point, so the base is disposed before
            // throwing, which releases whatever it set up.
            if (parameter == null)
            {
                base.Dispose(true);
                throw new ArgumentNullException("parameter");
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
                // For a port path "P" and an entity path "a", the result is "P#a".
                return GetFunctionBusPort().Path + "#" + Path;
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
                // The type tag is taken from the parameter's data type and mapped to VVEDataType.
                return VSymbolAccessUtils.TranslateDataType(mFunctionBusParameter.DataType.DataType.TypeTag);
            }
        }

        public virtual VParameterDirections ParameterDirections
        {
            get { return VSymbolAccessUtils.Translate(mFunctionBusParameter.Direction); }
        }

        internal virtual IParameter GetFunctionBusParameter()
        {
            return mFunctionBusParameter;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The parameter reference is cleared only on explicit disposal, and the finally
                // block runs the base disposal even if this step throws.
                if (disposing)
                {
                    mFunctionBusParameter = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
