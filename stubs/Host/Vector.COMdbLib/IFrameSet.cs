// Stand-in for the host database COM interop type Vector.COMdbLib.IFrameSet.
using System.Collections;
namespace Vector.COMdbLib
{
    public interface IFrameSet : IEnumerable
    {
        int Count { get; }

        IFrame GetFrameByName(string name);

        IFrame GetFrameByID(uint id);
    }
}
