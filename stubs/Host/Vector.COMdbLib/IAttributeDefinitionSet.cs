// Stand-in for the host database COM interop type Vector.COMdbLib.IAttributeDefinitionSet.

namespace Vector.COMdbLib
{
    public interface IAttributeDefinitionSet
    {
        IAttributeDefinition GetAttributeDefinitionByName(string name);
    }
}
