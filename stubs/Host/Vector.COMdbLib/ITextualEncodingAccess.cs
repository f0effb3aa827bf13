// Stand-in for the host database COM interop type Vector.COMdbLib.ITextualEncodingAccess.

namespace Vector.COMdbLib
{
    public interface ITextualEncodingAccess
    {
        ITextualEncodingSet TextualEncodings { get; }

        AttributeResult GetTextualValueIndex(string text, ref long index);
    

        EncodingResult GetTextualValue(long rawValue, out string text);
    }
}
