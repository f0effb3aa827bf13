using System;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The rest of VFunctionBusFunctionalEndPointValueEntityItem: the data type of the end point's object.
    /// </summary>
    internal partial class VFunctionBusFunctionalEndPointValueEntityItem
    {
        public override VVEDataType DataType
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException(this.GetType().Name);
                return VSymbolAccessUtils.GetVEDataType(GetFunctionBusFunctionalEndPoint().CommunicationObject);
            }
        }
    }
}
