// Stand-in for the host database COM interop type Vector.COMdbLib.IAttributeValueSet.

namespace Vector.COMdbLib
{
    public interface IAttributeValueSet : IAttributeAccess
    {
        AttributeResult GetStringValue(string name, ref string value);

        AttributeResult GetNumberValue(string name, ref double value);

        IAttributeDefinitionSet AttributeDefinitionsOfObject { get; }

        IAttributeValue GetAttributeValueByName(string name);
    }
}
