// Stand-in for the host's AFDX runtime that sends the packets of the interactive generator
// (namespace JaldaNex.AFDX): there is no bus here, so it keeps the packets it is handed.
using System.Collections.Generic;

namespace JaldaNex.AFDX
{
    /// <summary>
    /// Takes the packets a generator sends.
    /// </summary>
    public class AFDXIGRuntime
    {
        /// <summary>
        /// One packet as it was handed to the runtime.
        /// </summary>
        public class SentPacket
        {
            public string Name;
            public uint SourceIP;
            public uint DestIP;
            public uint VLID;
            public uint Channel;
            public int CycleCmd;
            public int Line;
            public byte[] Payload;
            public bool SingleShot;
        }

        private readonly List<SentPacket> mSent = new List<SentPacket>();

        public IList<SentPacket> Sent
        {
            get { return mSent; }
        }

        public bool Send(SentPacket packet)
        {
            mSent.Add(packet);
            return true;
        }
    }
}
