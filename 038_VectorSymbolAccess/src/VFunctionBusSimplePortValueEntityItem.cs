using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

// Import VECTOR FUNCTIONBUS communication objects
using ZenraRo.FunctionBus;

/// <summary>
///  Namespace for FUNCTIONBUS symbol access facilities.
/// </summary>
namespace Vector.SymbolAccess
{
    /// <summary>
    ///  FunctionBus SimplePort value entity.
    /// </summary>
    internal class VFunctionBusSimplePortValueEntityItem : VFunctionBusPortValueEntityItemBase,
        IFunctionBusSimpleParameterValueEntityItem
    {
        /// <summary>
        ///  Creates a new instance of this object.
        /// </summary>
        /// <param name="simpleDataType">The FUNCTIONBUS SimpleDataType.</param>
        /// <param name="port">The FUNCTIONBUS Port.</param>
        /// <param name="parameter">The FUNCTIONBUS Parameter.</param>
        /// <param name="name">The name of the value entity.</param>
        /// <param name="path">The path of the value entity.</param>
        /// <param name="valueEntityType">The type of the value entity.</param>
        public VFunctionBusSimplePortValueEntityItem(
            ISimpleDataType simpleDataType,
            IPort port,
            IParameter parameter,
            string name,
            string path,
            VValueEntityType valueEntityType) :
            base(port, name, path, valueEntityType)
        {
            // The base constructor has already run with the same port by the time these fields are
            // assigned, so any use of the port inside the base constructor happens before the null
            // check below.
            mFunctionBusSimpleDataType = simpleDataType;
            mFunctionBusParameter = parameter;
            // Directions start as None and stay so until a caller sets ParameterDirections;
            // nothing in this class derives them from the parameter.
            mParameterDirections = VParameterDirections.None;

            // Check the parameters
            if (simpleDataType == null)
            {
                // ERROR: THIS ENTITY MUST NOT BE NULL
                throw new System.ArgumentNullException("simpleDataType");
            }
            // This check comes only after the base constructor has received the port, so it guards
            // this class's later use of the port, not the base class's.
            if (port == null)
            {
                // ERROR: THIS ENTITY MUST NOT BE NULL
                throw new System.ArgumentNullException("port");
            }
            if (parameter == null)
            {
                // ERROR: THIS ENTITY MUST NOT BE NULL
                throw new System.ArgumentNullException("parameter");
            }
        }

        /// <summary>
        ///  Gets the fully qualified name of the value entity item;
        ///  this is the object path plus the value entity path for FUNCTIONBUS
        ///  value entities.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">If the object is already disposed.</exception>
        public override string FullyQualifiedName
        {
            get
            {
                // Every read of the name fails once the item is disposed, even though the path
                // strings themselves are never cleared here.
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException(this.GetType().Name);
                }

                string optIndicator;
                // PDU signals get a second trailing "#", so a port path "P" with entity path "S"
                // yields "P#S#" for a PDU signal and "P#S" otherwise.
                if (VSymbolAccessUtils.IsPDUSignal(this.ValueEntityType))
                {
                    optIndicator = "#";
                }
                else
                {
                    optIndicator = string.Empty;
                }

                // The port comes from the base class; this getter relies on it being non-null,
                // which the constructor enforces.
                return this.GetFunctionBusPort().Path + "#"
                    + this.Path + optIndicator;
            }
        }

        /// <summary>
        ///  Gets the datatype of the value entity; for composite value entities
        ///  (structures, tables) this property is void.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">If the object is already disposed.</exception>
        public override VVEDataType DataType
        {
            get
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException(this.GetType().Name);
                }

                // The stored simple data type is cleared on disposal, so this call is only valid
                // while the disposed check above passes.
                return VSymbolAccessUtils.TranslateDataType(mFunctionBusSimpleDataType.TypeTag);
            }
        }

        /// <summary>
        ///  Gets/Sets the parameter directions of the value entity.
        /// </summary>
        public virtual VParameterDirections ParameterDirections
        {
            get
            {
                // This property has no disposed check and keeps working after disposal.
                return this.mParameterDirections;
            }
            set
            {
                this.mParameterDirections = value;
            }
        }

        /// <summary>
        ///  Gets the FunctionBus SimpleDataType.
        /// </summary>
        /// <returns>The FunctionBus SimpleDataType.</returns>
        internal virtual ISimpleDataType GetFunctionBusSimpleDataType()
        {
            return this.mFunctionBusSimpleDataType;
        }

        /// <summary>
        ///  Gets the FunctionBus Parameter.
        /// </summary>
        /// <returns>The FunctionBus Parameter.</returns>
        internal virtual IParameter GetFunctionBusParameter()
        {
            return this.mFunctionBusParameter;
        }

        /// <summary>
        ///  Dispose the local managed variables. Each derived class is
        ///  responsible for disposal of their local objects.
        /// </summary>
        /// <param name="disposing">True, if called from Dispose(), otherwhise no.</param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)]  bool disposing)
        {
            // Only the data type reference is cleared; the parameter reference stays set after
            // disposal.
            if (disposing)
            {
                try
                {
                    // Set the managed objects to null
                    this.mFunctionBusSimpleDataType = null;
                }
                finally
                {
                    // The base call sits in a finally block so the base class is disposed even if
                    // clearing the field throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    // On the finalizer path no fields are touched; only the base class is
                    // disposed.
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        ///  Holds the FunctionBus SimpleDataType.
        /// </summary>
        private ISimpleDataType mFunctionBusSimpleDataType;
        /// <summary>
        ///  Holds the FunctionBus Parameter.
        /// </summary>
        private IParameter mFunctionBusParameter;
        /// <summary>
        ///  Holds the ParameterDirections of this value entity. If unknown then None.
        /// </summary>
        private VParameterDirections mParameterDirections;
    }
}
