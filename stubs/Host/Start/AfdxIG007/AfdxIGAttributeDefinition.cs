// Host stand-in for part 007: an attribute definition of the AFDX database (enum attributes carry their texts).
using Vector.COMdbLib;

namespace HostStart.AfdxIG007
{
    public class AfdxIGAttributeDefinition : IAttributeDefinition
    {
        public AfdxIGAttributeDefinition(COMdbLibObjectType objectType, params string[] enumTexts)
        {
            ObjectType = objectType;
            TextualEncodingAccess = new AfdxIGEncodings(enumTexts);
        }

        public ITextualEncodingAccess TextualEncodingAccess { get; private set; }

        public COMdbLibObjectType ObjectType { get; private set; }

        public COMdbLibDataType DataType
        {
            get { return default(COMdbLibDataType); }
        }
    }
}
