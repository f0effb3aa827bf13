// Stand-in for the host database COM interop interface Vector.COMdbLib.ITextualEncoding.
namespace Vector.COMdbLib
{
    public interface ITextualEncoding
    {
    }
}
