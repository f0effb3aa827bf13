// Stand-in for the database library's kind of database object an attribute belongs to (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    public enum COMdbLibObjectType
    {
        COMdbLibObjectType_Network = 0,
        COMdbLibObjectType_Node = 1,
        COMdbLibObjectType_Message = 2,
        COMdbLibObjectType_Signal = 3
    }
}
