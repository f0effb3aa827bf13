// Stand-in for the host database COM interop type Vector.COMdbLib.IFlexRayPDUSet: the FlexRay PDUs of a cluster.

namespace Vector.COMdbLib
{
    public interface IFlexRayPDUSet : System.Collections.Generic.IEnumerable<IFlexRayPDU>
    {
        IFlexRayPDU GetFlexRayPDUByName(string name);
    }
}
