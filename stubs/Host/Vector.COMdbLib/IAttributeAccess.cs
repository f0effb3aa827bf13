// Stand-in for the host database COM interop type Vector.COMdbLib.IAttributeAccess: the attributes of a database object.
namespace Vector.COMdbLib
{
    public interface IAttributeAccess
    {
        AttributeResult GetStringValue(string name, ref string value);

        AttributeResult GetNumberValue(string name, ref double value);

        /// <summary>
        /// True when the object has no value of its own for the attribute (its definition's default applies).
        /// </summary>
        bool IsAttributeDefault(string name);

        IAttributeDefinitionSet AllAttributeDefinitions { get; }

        IAttributeValueSet AttributeValues { get; }
    }
}
