/*
 * Error codes for a CAN raw parser; NoError is the default value 0.
 */
namespace JaldaNex.VisualSequencer
{
    enum CanRawParserError
    {
        NoError,
        Unknown,
        SyntaxError,
        InvalidSyntaxType,
        InvalidChannel,
        InvalidCanId,
        InvalidByteIndex,
    }
}
