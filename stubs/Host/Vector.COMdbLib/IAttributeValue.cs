// Stand-in for the host database COM interop type Vector.COMdbLib.IAttributeValue.
namespace Vector.COMdbLib
{
    public interface IAttributeValue
    {
        double NumberValue { get; }
    }
}
