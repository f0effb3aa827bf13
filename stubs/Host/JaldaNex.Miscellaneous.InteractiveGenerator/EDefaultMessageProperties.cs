// Stand-in for the host's interactive generator message property keys (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    public enum EDefaultMessageProperties : uint
    {
        A429Channel,
        A429CanIdEncoded,
        A429Parity,
        A429RelativeGapTimeNano
    }
}
