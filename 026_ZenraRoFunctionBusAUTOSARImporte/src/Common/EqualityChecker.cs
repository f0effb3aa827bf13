/*
 * Decides whether two FunctionBus editing-model objects agree in content, through one extension
 * overload per model interface. Every overload returns false when the second argument is null; the
 * first argument must be non-null because its members are read directly. Most overloads AND
 * together field comparisons with ==, and the && chain stops at the first mismatch. Nested objects
 * are tested first by == and then through the overload for their type, so a sender-FEP check
 * descends through the AEP proxy, its AEPs, their NEP and that NEP's MAC and Ethernet segment.
 * Collections are matched by equal size plus membership of each element in the other collection.
 */
using System;
using System.Linq;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Common
{
    using ZenraRo.FunctionBus.Editing;
    internal static class EqualityChecker
    {
        /// <summary>
        /// Only the service name and its interface's name are compared, so two services with the
        /// same names match even when their interface objects are different instances.
        /// </summary>
        internal static bool Compare(this IService a, IService b)
        {
            if (b == null) return false;

            return
                a.Name == b.Name &&
                a.Interface.Name == b.Interface.Name;
        }

        internal static bool Compare(this IPDU a, IPDU b)
        {
            if (b == null) return false;

            // The data type matches either when both PDUs reference the same object or when the
            // inner DataType values of the two objects are equal.
            return
                a.Name == b.Name &&
                (a.DataType == b.DataType ||
                 a.DataType.DataType == b.DataType.DataType);
        }

        internal static bool Compare(this IInitialValue a, IInitialValue b)
        {
            if (b == null) return false;

            // MemberPath must match exactly, and the values are then compared by content through
            // the Variant overload.
            return
                a.MemberPath == b.MemberPath &&
                Compare(a.Value, b.Value);
        }

        internal static bool Compare(this Variant a, Variant b)
        {
            // Differing ValueTypes fail here, so the switch below only ever compares the same
            // field on both sides, for example Int32Value against Int32Value.
            if (b == null || b.ValueType != a.ValueType) return false;

            switch (a.ValueType)
            {
                case VariantType.Binary:
                    // Arrays compare by content, so two separately created arrays with the
                    // same bytes are equal.
                    return a.ByteArrayValue == b.ByteArrayValue ||
                           (a.ByteArrayValue != null && b.ByteArrayValue != null &&
                            a.ByteArrayValue.SequenceEqual(b.ByteArrayValue));
                // Plain == is used, so a value of NaN on both sides compares unequal.
                case VariantType.Double:
                    return a.DoubleValue == b.DoubleValue;
                case VariantType.Int32:
                    return a.Int32Value == b.Int32Value;
                case VariantType.Int64:
                    return a.Int64Value == b.Int64Value;
                // A None variant carries no value, so any two None variants are equal.
                case VariantType.None:
                    return true;
                case VariantType.String:
                    return a.StringValue == b.StringValue;
                case VariantType.UInt32:
                    return a.UInt32Value == b.UInt32Value;
                case VariantType.UInt64:
                    return a.UInt64Value == b.UInt64Value;
                // Value types not listed above are treated as equal once their ValueType matches.
                default:
                    return true;
            }
        }

        internal static bool Compare(this IAutosarImporterProvider a, IAutosarImporterProvider b)
        {
            if (b == null) return false;

            // Both members are compared with ==, not through any structural overload in this
            // class.
            return
                a.AutosarInfo == b.AutosarInfo &&
                a.Creator == b.Creator;
        }

        internal static bool Compare(this ISignal a, ISignal b)
        {
            if (b == null) return false;

            // The size check comes first, so collections of different lengths fail before the
            // per-element search begins.
            return
                a.Name == b.Name &&
                a.UsageType == b.UsageType &&
                a.CommunicationType == b.CommunicationType &&
                a.InitialValues.Size == b.InitialValues.Size &&
                a.InitialValues.All(i => b.InitialValues.Any(i2 => Compare(i2, i)));
        }

        internal static bool Compare(this ICOPDUMapping a, ICOPDUMapping b)
        {
            if (b == null) return false;

            // The communication object, the PDU and the data type field are compared with == and
            // not by content.
            return
                a.CommunicationObject == b.CommunicationObject &&
                a.Name == b.Name &&
                a.PDU == b.PDU &&
                a.DataTypeField == b.DataTypeField;
        }

        internal static bool Compare(this IPDUFEP a, IPDUFEP b)
        {
            if (b == null) return false;

            // The data type check works as in the IPDU overload, accepting either the same object
            // or equal inner DataType values.
            return
                a.Name == b.Name &&
                a.IsSourceFEP == b.IsSourceFEP &&
                (a.DataType == b.DataType ||
                 a.DataType.DataType == b.DataType.DataType) &&
                a.State == b.State &&
                a.Provider == b.Provider;
        }

        internal static bool Compare(this ITextualEncodings a, ITextualEncodings b)
        {
            if (b == null) return false;

            return
                a.Name == b.Name &&
                a.Encodings.Size == b.Encodings.Size &&
                a.Encodings.All(e => b.Encodings.Any(e2 => Compare(e2, e)));
        }

        /// <summary>
        /// Same as Compare for textual encoding sets, except that the set name is ignored, so two
        /// differently named sets with matching entries are equal.
        /// </summary>
        internal static bool CompareWithoutName(this ITextualEncodings a, ITextualEncodings b)
        {
            if (b == null) return false;

            return
                a.Encodings.Size == b.Encodings.Size &&
                a.Encodings.All(e => b.Encodings.Any(e2 => Compare(e2, e)));
        }

        internal static bool Compare(this ITextualEncoding a, ITextualEncoding b)
        {
            if (b == null) return false;

            // Bounds are variants: when both are the same object or both are null, they match
            // immediately. Otherwise they are compared by type and value.
            return
                a.DisplayValue == b.DisplayValue &&
                a.TextualValue == b.TextualValue &&
                (a.LowerBound == b.LowerBound || Compare(a.LowerBound, b.LowerBound)) &&
                (a.UpperBound == b.UpperBound || Compare(a.UpperBound, b.UpperBound));
        }

        internal static bool Compare(this ILinearEncodings a, ILinearEncodings b)
        {
            if (b == null) return false;

            return
                a.Name == b.Name &&
                a.Encodings.Size == b.Encodings.Size &&
                a.Encodings.All(e => b.Encodings.Any(e2 => Compare(e2, e)));
        }

        /// <summary>
        /// Same as Compare for linear encoding sets but without the name, so only the count and the
        /// content of the entries decide.
        /// </summary>
        internal static bool CompareWithoutName(this ILinearEncodings a, ILinearEncodings b)
        {
            if (b == null) return false;

            return
                a.Encodings.Size == b.Encodings.Size &&
                a.Encodings.All(e => b.Encodings.Any(e2 => Compare(e2, e)));
        }

        internal static bool Compare(this ILinearEncoding a, ILinearEncoding b)
        {
            if (b == null) return false;

            // Factor, offset and unit must match exactly, and the bounds are compared as in the
            // textual encoding overload.
            return
                a.Factor == b.Factor &&
                a.Offset == b.Offset &&
                a.Unit == b.Unit &&
                (a.LowerBound == b.LowerBound || Compare(a.LowerBound, b.LowerBound)) &&
                (a.UpperBound == b.UpperBound || Compare(a.UpperBound, b.UpperBound));
        }

        internal static bool Compare(this IE2EProfile a, IE2EProfile b)
        {
            if (b == null) return false;

            // Every listed profile parameter must be equal. The profile's Name and its ProfileName
            // are checked separately.
            return
                a.Name == b.Name &&
                a.CounterOffset == b.CounterOffset &&
                a.CRCOffset == b.CRCOffset &&
                a.DataIdMode == b.DataIdMode &&
                a.DataIdNibbleOffset == b.DataIdNibbleOffset &&
                a.MaxDeltaCounter == b.MaxDeltaCounter &&
                a.MaxErrorStateInit == b.MaxErrorStateInit &&
                a.MinOkStateInit == b.MinOkStateInit &&
                a.Offset == b.Offset &&
                a.ProfileBehavior == b.ProfileBehavior &&
                a.ProfileName == b.ProfileName &&
                a.WindowSize == b.WindowSize &&
                a.MaxNoNewOrRepeatedData == b.MaxNoNewOrRepeatedData &&
                a.SyncCounterInit == b.SyncCounterInit &&
                a.WindowSize == b.WindowSize;
        }

        internal static bool Compare(this ISecOCProfile a, ISecOCProfile b)
        {
            if (b == null) return false;

            return
                a.AuthAlgorithm == b.AuthAlgorithm &&
                a.AuthenticationRetries == b.AuthenticationRetries &&
                a.AuthInfoTxLength == b.AuthInfoTxLength &&
                a.FreshnessTimeStampTimePeriodFactor == b.FreshnessTimeStampTimePeriodFactor &&
                a.FreshnessValueLength == b.FreshnessValueLength &&
                a.FreshnessValueTxLength == b.FreshnessValueTxLength &&
                a.UseFreshnessTimeStamp == b.UseFreshnessTimeStamp;
        }

        internal static bool Compare(this IEventConfig a, IEventConfig b)
        {
            if (b == null) return false;

            // Event and EventId are compared with ==, while the optional E2E and SecOC
            // configurations are compared by content unless both are the same object or both are
            // null.
            return
                a.Event == b.Event &&
                a.EventId == b.EventId &&
                (a.E2E == b.E2E || Compare(a.E2E, b.E2E)) &&
                (a.SecOC == b.SecOC || Compare(a.SecOC, b.SecOC));
        }

        internal static bool Compare(this IDataId a, IDataId b)
        {
            if (b == null) return false;
            // Data ids are equal when their Value members are equal under ==.
            return a.Value == b.Value;
        }

        internal static bool Compare(this IE2EConfig a, IE2EConfig b)
        {
            if (b == null) return false;

            // DataIds are counted with LINQ Count(), which may enumerate the sequence. The
            // membership test below then runs a search of b for each id in a.
            return
                a.DataLength == b.DataLength &&
                a.MaxDataLength == b.MaxDataLength &&
                a.MinDataLength == b.MinDataLength &&
                a.DataIds.Count() == b.DataIds.Count() &&
                a.DataIds.All(i => b.DataIds.Any(i2 => Compare(i2, i))) &&
                (a.Profile == b.Profile || (a.Profile != null && Compare(a.Profile, b.Profile)));
        }

        internal static bool Compare(this ISecOCConfig a, ISecOCConfig b)
        {
            if (b == null) return false;

            // DataId and FreshnessValueId are compared with ==. The profile uses the same null
            // handling as the E2E configuration.
            return
                a.DataId == b.DataId &&
                a.FreshnessValueId == b.FreshnessValueId &&
                (a.Profile == b.Profile || (a.Profile != null && Compare(a.Profile, b.Profile)));

        }

        internal static bool Compare(this IMAC a, IMAC b)
        {
            if (b == null) return false;

            // Two MAC entries match when their Address values are equal under ==.
            return a.Address == b.Address;
        }

        internal static bool Compare(this IEthernetSegment a, IEthernetSegment b)
        {
            if (b == null) return false;

            // A segment is identified by its name together with its VLAN id, so the same name on
            // different VLANs does not match.
            return
                a.Name == b.Name &&
                a.VLANId == b.VLANId;
        }

        internal static bool Compare(this IAEP a, IAEP b)
        {
            if (b == null) return false;

            // Name, port and protocol must be equal. The NEP is compared by content, which in turn
            // checks its MAC and Ethernet segment.
            return
                a.Name == b.Name &&
                a.Port == b.Port &&
                a.Protocol == b.Protocol &&
                (a.NEP == b.NEP || Compare(a.NEP, b.NEP));
        }

        internal static bool Compare(this INEP a, INEP b)
        {
            if (b == null) return false;

            // The MAC and the Ethernet segment are compared by content unless both sides hold the
            // same reference.
            return
                a.Name == b.Name &&
                (a.MAC == b.MAC || Compare(a.MAC, b.MAC)) &&
                (a.EthernetSegment == b.EthernetSegment || Compare(a.EthernetSegment, b.EthernetSegment));
        }

        internal static bool Compare(this INMPDUSenderFEPConfig a, INMPDUSenderFEPConfig b)
        {
            if (b == null) return false;

            // The node id must match and the AEP proxy and FEP are compared by content. The
            // message cycle offset applies only to senders, so the receiver overload has no
            // counterpart to it.
            return
                a.NodeId == b.NodeId &&
                (a.AEPProxy == b.AEPProxy || Compare(a.AEPProxy, b.AEPProxy)) &&
                (a.FEP == b.FEP || Compare(a.FEP, b.FEP)) &&
                a.MsgCycleOffset == b.MsgCycleOffset;
        }

        internal static bool Compare(this INMPDUReceiverFEPConfig a, INMPDUReceiverFEPConfig b)
        {
            if (b == null) return false;

            // The fields are the same as in the sender overload, minus MsgCycleOffset.
            return
                a.NodeId == b.NodeId &&
                (a.AEPProxy == b.AEPProxy || Compare(a.AEPProxy, b.AEPProxy)) &&
                (a.FEP == b.FEP || Compare(a.FEP, b.FEP));
        }

        internal static bool Compare(this IAEPProxy a, IAEPProxy b)
        {
            if (b == null) return false;

            // Each of the three AEP roles is compared separately through the AEP overload, so a
            // proxy matches only when its multicast, reliable and unreliable endpoints all match.
            return
                a.Name == b.Name &&
                (a.MulticastAEP == b.MulticastAEP || Compare(a.MulticastAEP, b.MulticastAEP)) &&
                (a.ReliableAEP == b.ReliableAEP || Compare(a.ReliableAEP, b.ReliableAEP)) &&
                (a.UnreliableAEP == b.UnreliableAEP || Compare(a.UnreliableAEP, b.UnreliableAEP));
        }

        internal static bool Compare(this ISerializationConfig a, ISerializationConfig b)
        {
            if (b == null) return false;

            // Every layout setting must be equal, including byte order and the sizes of all length
            // and selector fields.
            return
                a.Name == b.Name &&
                a.Alignment == b.Alignment &&
                a.ArrayLengthFieldSize == b.ArrayLengthFieldSize &&
                a.ByteOrder == b.ByteOrder &&
                a.LengthFieldBitLength == b.LengthFieldBitLength &&
                a.StructLengthFieldSize == b.StructLengthFieldSize &&
                a.UnionLengthFieldSize == b.UnionLengthFieldSize &&
                a.UnionSelectorFieldSize == b.UnionSelectorFieldSize;
        }
    }
}
