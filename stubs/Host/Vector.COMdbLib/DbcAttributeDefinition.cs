// Stand-in for the database library's attribute definition (namespace Vector.COMdbLib): an attribute a CAN database
// file defines, with the kind of object it is for and its default.
namespace Vector.COMdbLib
{
    public class DbcAttributeDefinition : IAttributeDefinition
    {
        public DbcAttributeDefinition(string name, COMdbLibObjectType objectType)
        {
            Name = name;
            ObjectType = objectType;
        }

        public string Name { get; private set; }

        public COMdbLibObjectType ObjectType { get; private set; }

        public string Default { get; set; }

        public ITextualEncodingAccess TextualEncodingAccess
        {
            get { return null; }
        }

        public COMdbLibDataType DataType { get; set; }
    }
}
