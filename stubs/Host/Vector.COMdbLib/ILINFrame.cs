// Stand-in for the database library's LIN frame (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// A LIN frame of a database.
    /// </summary>
    public interface ILINFrame : ICOMdbLibObject
    {
        uint ID { get; }

        string Name { get; }

        /// <summary>
        /// Data length in bytes.
        /// </summary>
        uint Size { get; }

        LINFrameType FrameType { get; }

        /// <summary>
        /// True for the diagnostic frames (master request, slave response).
        /// </summary>
        bool IsDiagnostic { get; }

        LinChecksumModel CSModel { get; }

        IMappedSignalSet MappedSignals { get; }

        uint Bytecount { get; }
    }
}
