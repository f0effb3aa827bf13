// Stand-in for the host database COM interop interface Vector.COMdbLib.IAttributeDefinition.
namespace Vector.COMdbLib
{
    public interface IAttributeDefinition
    {
    }
}
