// Stand-in for the host database COM interop type Vector.COMdbLib.IDatabaseObject.

namespace Vector.COMdbLib
{
    public interface IDatabaseObject
    {
        bool SupportsPDUModel { get; }

        string Name { get; }

        IAttributeDefinitions AttributeDefinitions { get; }
    }
}
