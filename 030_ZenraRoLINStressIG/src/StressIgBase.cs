using System.Collections.Generic;

namespace ZenraRo.LIN.StressIG {

    /// <summary>
    /// Access to the data field of a frame and its signals.
    /// </summary>
    internal interface ILINDatafieldContainer {
        List<byte> Datafiled { get; }
        List<string> SignalNames { get; }
        List<ulong> RawValues { get; }
        List<double> PhysValues { get; }
    }

    /// <summary>
    /// Base data of a stress entry with references to its hosts.
    /// </summary>
    internal interface IStressEntryBaseData {
        /// <summary>
        /// Both hosts are set only through SetHostReferences.
        /// </summary>
        StressEntryData HostEntry { get; }
        StressIGData HostIG { get; }
        /// <summary>
        /// Sets both host references in one call, so the entry and its IG stay in step.
        /// </summary>
        void SetHostReferences(StressIGData hostIG, StressEntryData hostEntry);
    }
}
