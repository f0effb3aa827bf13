namespace Vector.SymbolAccess
{
    using ZenraRo.FunctionBus;

    /// <summary>
    /// The rest of VSymbolAccessUtils: the state and kind of end points.
    /// </summary>
    internal static partial class VSymbolAccessUtils
    {
        /// <summary>
        /// Real, Simulated and VTT pass through; any other state is None.
        /// </summary>
        public static VFEPState GetFEPState(FEPState value)
        {
            switch (value)
            {
                case FEPState.Real:
                    return VFEPState.Real;
                case FEPState.Simulated:
                    return VFEPState.Simulated;
                case FEPState.VTT:
                    return VFEPState.VTT;
            }
            return VFEPState.None;
        }

        /// <summary>
        /// Whether the communication object belongs to a service (event, field, method or PDU of a service).
        /// </summary>
        public static bool IsServiceOriented(ICommunicationObject item)
        {
            if (item == null)
                return false;
            return item.IsServiceOriented;
        }

        /// <summary>
        /// The kind of end point follows the kind of its communication object.
        /// </summary>
        public static VFEPType GetFEPType(ICommunicationObject item)
        {
            if (item == null)
                return VFEPType.None;

            switch (item.ObjectType)
            {
                case COType.Signal:
                    return VFEPType.Signal;
                case COType.PDU:
                    return VFEPType.PDU;
                case COType.Function:
                    return VFEPType.Function;
                case COType.Field:
                    return VFEPType.Field;
                case COType.Service:
                    return VFEPType.Service;
            }
            return VFEPType.None;
        }

        /// <summary>
        /// The value entity data type of a communication object: a signal or PDU reports its semantic data type, a
        /// function Function, anything else None.
        /// </summary>
        public static VVEDataType GetVEDataType(ICommunicationObject item)
        {
            ISignal signal = item as ISignal;
            if (signal != null && signal.DataType != null && signal.DataType.DataType != null)
                return TranslateDataType(signal.DataType.DataType.TypeTag);
            if (item is IPDU)
                return VVEDataType.PDU;
            if (item is IFunction)
                return VVEDataType.Function;
            return VVEDataType.None;
        }
    }
}
