// Stand-in for the host database COM interop type Vector.COMdbLib.COMdbLibObjectType: the kind of object an attribute is defined for.
namespace Vector.COMdbLib
{
    public enum COMdbLibObjectType
    {
        aotBusDB = 0,
        aotNode = 1,
        aotMessage = 2,
        COMdbLibObjectType_Network = aotBusDB,
        COMdbLibObjectType_Node = aotNode,
        COMdbLibObjectType_Message = aotMessage,
        COMdbLibObjectType_Signal = 3,
    }
}
