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
    ///  FunctionBus ValuePort value entity.
    /// </summary>
    internal class VFunctionBusValuePortValueEntityItem : VFunctionBusPortValueEntityItemBase,
        IFunctionBusValuePortValueEntityItem
    {
        /// <summary>
        ///  Creates a new instance of this object.
        /// </summary>
        /// <param name="dataType">The FUNCTIONBUS DataType.</param>
        /// <param name="port">The FUNCTIONBUS Port.</param>
        /// <param name="parameter">The FUNCTIONBUS Parameter.</param>
        /// <param name="name">The name of the value entity.</param>
        /// <param name="path">The path of the value entity.</param>
        /// <param name="valueEntityType">The type of the value entity.</param>
        public VFunctionBusValuePortValueEntityItem(
            IDataType dataType,
            IPort port,
            IParameter parameter,
            string name,
            string path,
            VValueEntityType valueEntityType) :
            base(port, name, path, valueEntityType)
        {
            // The base constructor has already run with the port by the time these fields are
            // assigned; only the data type and the parameter are checked below.
            mFunctionBusDataType = dataType;
            mFunctionBusParameter = parameter;
            // Directions start as None and stay so until a caller sets ParameterDirections.
            mParameterDirections = VParameterDirections.None;

            // Check the parameters
            if (dataType == null)
            {
                // ERROR: THIS ENTITY MUST NOT BE NULL
                throw new System.ArgumentNullException("dataType");
            }
            // The port is not checked in this constructor, unlike the simple-port variant; the
            // name getter dereferences it later.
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

                // The stored data type is cleared on disposal, so this call is only valid while
                // the disposed check above passes.
                return VSymbolAccessUtils.TranslateDataType(mFunctionBusDataType.TypeTag);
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
        ///  Gets the FunctionBus DataType.
        /// </summary>
        /// <returns>The FunctionBus DataType.</returns>
        internal virtual IDataType GetFunctionBusDataType()
        {
            return this.mFunctionBusDataType;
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
                    this.mFunctionBusDataType = null;
                }
                finally
                {
                    // Putting the base call in finally guarantees the base class is disposed even
                    // if clearing the field throws.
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
        ///  Holds the FunctionBus DataType.
        /// </summary>
        private IDataType mFunctionBusDataType;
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
