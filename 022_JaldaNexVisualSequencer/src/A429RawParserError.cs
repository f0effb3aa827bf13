/*
 * Error codes for an A429 raw parser; NoError is the default value 0.
 */
namespace JaldaNex.VisualSequencer
{
    enum A429RawParserError
    {
        NoError,
        Unknown,
        SyntaxError,
        InvalidSyntaxType,
        InvalidChannel,
        InvalidLabel,
        InvalidByteIndex,
        InvalidGap,
    }
}
