/*
 * Represents a port member typed by a semantic data type as a value entity. The base class keeps
 * the port, name, path and entity type, and this class adds the data type and a fixed direction of
 * None. The fully qualified name joins the port path and the entity path with a '#'. Disposal
 * clears the semantic type and then always runs the base disposal.
 */
using System;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// Value entity of a port member typed by a semantic data type.
    /// </summary>
    internal class VFunctionBusSemanticDataTypeValueEntityItem : VFunctionBusPortValueEntityItemBase, IFunctionBusSemanticDataTypeValueEntityItem
    {
        private ISemanticDataType mFunctionBusSemanticDataType;

        public VFunctionBusSemanticDataTypeValueEntityItem(ISemanticDataType semanticDataType, IPort port, string name, string path, VValueEntityType valueEntityType)
            : base(port, name, path, valueEntityType)
        {
            mFunctionBusSemanticDataType = semanticDataType;
            if (semanticDataType == null)
            {
                // The base constructor has already run, so the base is disposed before the
                // exception leaves the constructor.
                base.Dispose(true);
                throw new ArgumentNullException("semanticDataType");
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
                // For a port path "P" and a member path "s.x", the result is "P#s.x".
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
                return VSymbolAccessUtils.TranslateDataType(mFunctionBusSemanticDataType.DataType.TypeTag);
            }
        }

        public virtual VParameterDirections ParameterDirections
        {
            // Always None, which sets these members apart from parameters and return values.
            get { return VParameterDirections.None; }
        }

        internal virtual ISemanticDataType GetFunctionBusSemanticDataType()
        {
            return mFunctionBusSemanticDataType;
        }

        /// <summary>
        /// The semantic type is cleared only on explicit disposal, and the finally block guarantees
        /// that the base disposal still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    mFunctionBusSemanticDataType = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
