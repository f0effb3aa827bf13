// Stand-in for the host database COM interop type Vector.COMdbLib.ITextualEncoding.

namespace Vector.COMdbLib
{
    public interface ITextualEncoding
    {
        long UpperBound { get; }

        string Text { get; }

        long LowerBound { get; }
    }
}
