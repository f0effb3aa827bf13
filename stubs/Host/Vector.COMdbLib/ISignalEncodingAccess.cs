// Stand-in for the host's encoding of a service model data type (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// Encoding of a service model data type.
    /// </summary>
    public interface ISignalEncodingAccess
    {
        bool HasTextualEncodings { get; }

        ITextualEncodingAccess TextualEncodingAccess { get; }

        IValueConversion ValueConversion { get; }
    }
}
