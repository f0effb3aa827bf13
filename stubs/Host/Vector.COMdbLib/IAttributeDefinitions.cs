// Stand-in for the database library's attribute definitions of a database (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IAttributeDefinitions
    {
        IAttributeDefinition GetAttributeDefinitionByName(string name);
    }
}
