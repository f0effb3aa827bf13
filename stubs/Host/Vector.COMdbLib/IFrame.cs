// Stand-in for the host database COM interop type Vector.COMdbLib.IFrame.

namespace Vector.COMdbLib
{
    public interface IFrame
    {
        string Name { get; }

        uint ID { get; }

        uint Bytecount { get; }

        IDBNetwork DBNetwork { get; }

        System.Collections.Generic.IEnumerable<IMappedSignal> MappedSignals { get; }

        IAttributeValueSet Attributes { get; }
    }
}
