/*
 * Represents the return value of a function port as a value entity. Its name and path are both
 * fixed to PathSeparators.cReturnValueMemberName, and its data type comes from the semantic data
 * type passed in. The fully qualified name joins the port path and that fixed member name with a
 * '#'. Its direction is always Out.
 */
using System;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// Value entity of the return value of a function port, named after the return value member.
    /// </summary>
    internal class VFunctionBusReturnValueValueEntityItem : VFunctionBusPortValueEntityItemBase, IFunctionBusReturnValueValueEntityItem
    {
        private ISemanticDataType mFunctionBusSemanticDataType;

        /// <summary>
        /// Only the port and the entity type vary between return value items; the name and path are
        /// the same constant for every instance.
        /// </summary>
        public VFunctionBusReturnValueValueEntityItem(ISemanticDataType semanticDataType, IPort port, VValueEntityType valueEntityType)
            : base(port, PathSeparators.cReturnValueMemberName, PathSeparators.cReturnValueMemberName, valueEntityType)
        {
            mFunctionBusSemanticDataType = semanticDataType;
            if (semanticDataType == null)
            {
                // The base is already constructed, so it is disposed before throwing on a null
                // type.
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
                // With a port path "P", the result is "P#" followed by the return value member
                // name.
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
                // The type tag of the semantic type's underlying data type is mapped to
                // VVEDataType.
                return VSymbolAccessUtils.TranslateDataType(mFunctionBusSemanticDataType.DataType.TypeTag);
            }
        }

        public virtual VParameterDirections ParameterDirections
        {
            // Fixed to Out, because a return value only flows back to the caller.
            get { return VParameterDirections.Out; }
        }

        internal virtual ISemanticDataType GetFunctionBusSemanticDataType()
        {
            return mFunctionBusSemanticDataType;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The reference is cleared only when disposing is true, and the base disposal runs
                // in every case.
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
