// Stand-in for the host database COM interop type Vector.COMdbLib.IAttributeDefinition.

namespace Vector.COMdbLib
{
    public interface IAttributeDefinition
    {
        ITextualEncodingAccess TextualEncodingAccess { get; }

        COMdbLibObjectType ObjectType { get; }

        COMdbLibDataType DataType { get; }
    }
}
