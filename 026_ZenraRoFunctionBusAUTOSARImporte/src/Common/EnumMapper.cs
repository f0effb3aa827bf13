
/*
 * Translates enum values from the data server interface (aliased Ds) into the corresponding
 * editing-model enums, and produces display names for data server enum values. All members are
 * stateless static methods, so they can be called in any order; each mapper returns a fallback
 * value instead of throwing when a value matches none of its cases.
 */
namespace ZenraRo.FunctionBus.AUTOSARImporter.Common
{
    using ZenraRo.FunctionBus.Editing;
    using Ds = GenTool_CsDataServerDomAsr4.Iface;

    internal class EnumMapper
    {
        public static DataFilterTypeEnum MapDataFilterType(Ds.DataFilterTypeEnum dsDataFilterType)
        {
            switch (dsDataFilterType)
            {
                case Ds.DataFilterTypeEnum.always:
                    return DataFilterTypeEnum.Always;
                case Ds.DataFilterTypeEnum.mask:
                    return DataFilterTypeEnum.Mask;
                case Ds.DataFilterTypeEnum.never:
                    return DataFilterTypeEnum.Never;
                case Ds.DataFilterTypeEnum.oneEveryN:
                    return DataFilterTypeEnum.OneEveryN;
                case Ds.DataFilterTypeEnum.maskedNewDifferentSet:
                    return DataFilterTypeEnum.MaskedNewDifferentSet;
                case Ds.DataFilterTypeEnum.maskedNewEqualSet:
                    return DataFilterTypeEnum.MaskedNewEqualSet;
                case Ds.DataFilterTypeEnum.maskedOldEqualSet:
                    return DataFilterTypeEnum.MaskedOldEqualSet;
                case Ds.DataFilterTypeEnum.maskedOldDifferentSet:
                    return DataFilterTypeEnum.MaskedOldDifferentSet;
                // Any value not listed yields the zero value of DataFilterTypeEnum, so callers
                // cannot tell an unmapped filter from whichever member has value zero.
                default:
                    return default(DataFilterTypeEnum);
            }
        }

        public static ParameterDirection MapParameterDirection(Ds.ArgumentDirectionEnum argumentDirection)
        {
            switch (argumentDirection)
            {
                case Ds.ArgumentDirectionEnum.inout:
                    return ParameterDirection.InOut;
                case Ds.ArgumentDirectionEnum.@out:
                    return ParameterDirection.Out;
                case Ds.ArgumentDirectionEnum.@in:
                    return ParameterDirection.In;
                // Unlisted directions are treated exactly like an explicit in-direction.
                default:
                    return ParameterDirection.In;
            }
        }

        public static ByteOrderType MapByteOrder(Ds.ByteOrderEnum byteOrder)
        {
            switch (byteOrder)
            {
                case Ds.ByteOrderEnum.mostSignificantByteFirst:
                    return ByteOrderType.MostSignificantFirst;
                case Ds.ByteOrderEnum.mostSignificantByteLast:
                    return ByteOrderType.MostSignificantLast;
                // Every value other than the two byte-order cases maps to Undefined rather than
                // failing.
                default:
                    return ByteOrderType.Undefined;
            }
        }

        public static string GetDsEnumDisplayName(System.Enum e)
        {
            // An undefined numeric value renders as digits, which never start with "e" and so pass
            // through unchanged.
            string name = e.ToString();
            //Data Server Enums start with a lowercase e (eg. eIncomingMessageEvent stands for incomingMessageEvent)
            if (name.StartsWith("e"))
            {
                // Drops only the first character, e.g. "eIncomingMessageEvent" becomes
                // "IncomingMessageEvent"; a name that is just "e" becomes an empty string.
                name = name.Substring(1, name.Length - 1);
            }
            return name;
        }
    }
}
