// Stand-in for the host database COM interop type Vector.COMdbLib.IAFDXFrame.
using System.Collections;
namespace Vector.COMdbLib
{
    public interface IAFDXFrame : IFrame
    {
        IEnumerable MappedPDUs { get; }
    }
}
