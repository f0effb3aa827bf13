using System;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// Value entity of a port as a whole (its value, call, return or state), named and pathed by the factory.
    /// </summary>
    internal class VFunctionBusPortValueEntityItem : VFunctionBusPortValueEntityItemBase, IFunctionBusPortValueEntityItem
    {
        private VParameterDirections mParameterDirections;

        public VFunctionBusPortValueEntityItem(IPort port, string name, string path, VValueEntityType valueEntityType)
            : base(port, name, path, valueEntityType)
        {
            mParameterDirections = VParameterDirections.None;
        }

        public override string FullyQualifiedName
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException(GetType().Name);
                }
                return Path;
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
                return VSymbolAccessUtils.GetVEDataType(GetFunctionBusPort().CommunicationObject);
            }
        }

        /// <summary>
        /// The parameter directions the entity stands for (the call of a function: In and InOut).
        /// </summary>
        public virtual VParameterDirections ParameterDirections
        {
            get { return mParameterDirections; }
            set { mParameterDirections = value; }
        }
    }
}
