// Stand-in for the host database COM interop type Vector.COMdbLib.IAFDXPDU.

namespace Vector.COMdbLib
{
    public interface IAFDXPDU : IFrameOrPDU
    {
        System.Collections.Generic.IEnumerable<IMappedSignal> MappedSignals { get; }

        void GetPDUStatus(out int status);
    }
}
