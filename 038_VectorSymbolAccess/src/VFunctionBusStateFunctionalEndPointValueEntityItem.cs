using System;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// Value entity of the state of a functional end point (an integer state value).
    /// </summary>
    internal class VFunctionBusStateFunctionalEndPointValueEntityItem : VFunctionBusFunctionalEndPointValueEntityItem
    {
        public VFunctionBusStateFunctionalEndPointValueEntityItem(IFunctionalEndPoint functionalEndPoint, string name, string path, VValueEntityType valueEntityType)
            : base(functionalEndPoint, name, path, valueEntityType)
        {
        }

        public override VVEDataType DataType
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException(this.GetType().Name);
                return VVEDataType.Integer;
            }
        }
    }
}
