// Stand-in for the database library's signal (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// A signal of a database.
    /// </summary>
    public interface ISignal
    {
        string Name { get; }

        /// <summary>
        /// Length in bits.
        /// </summary>
        int BitCount { get; }

        ulong InitialValue { get; }
    
        uint Bitcount { get; }

        double Min { get; }

        double Max { get; }

        RuntimeValueType ValueType { get; }

        IAttributeValueSet Attributes { get; }

        ITextualEncodingAccess TextualEncodingAccess { get; }

        string GetHeuristicalUnit();

        bool HasTextualEncodings { get; }

        IValueConversion ValueConversion { get; }
        /// <summary>
        /// The network (CAN bus, LIN bus, FlexRay or Ethernet cluster, AFDX bus) the signal belongs to.
        /// </summary>
        object DBNetwork { get; }

        bool IsSigned { get; }

        ISignalSpecialValues XMLSignalSpecialValues { get; }

        string Comment { get; }

        double GetHeuristicalFactor();

        double GetHeuristicalOffset();

        bool HasLinearEncodings { get; }

        ILinearEncodingAccess LinearEncodingAccess { get; }
        /// <summary>
        /// The nodes that send the signal.
        /// </summary>
        INodeSet TxNodes { get; }
    }
}
