// Stand-in for the database library's members of a complex data type (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public interface IComplexDataTypeMembers
    {
        IComplexDataTypeMember GetComplexDataTypeMemberByName(string name);
    }
}
