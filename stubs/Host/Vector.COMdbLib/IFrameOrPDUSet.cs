// Stand-in for the host database COM interop type Vector.COMdbLib.IFrameOrPDUSet.
using System.Collections;
namespace Vector.COMdbLib
{
    public interface IFrameOrPDUSet : IEnumerable
    {
        IFrameOrPDU GetFrameOrPDUByName(string name);

        int Count { get; }

        IFrameOrPDU GetFrameOrPDUByID(uint id);
    }
}
