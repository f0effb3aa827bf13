// Host stand-in for part 006: a configured IP packet (a condition on IP/Ethernet fields, channel, direction).
using System;
using System.Runtime.Serialization;
using JaldaNex;
using JaldaNex.IP;

namespace HostStart.Afdx006
{
    /// <summary>
    /// SetCondition stores any condition and returns true; GetObjectData writes nothing.
    /// </summary>
    public class IPConfiguredPacket : IConfiguredPacket
    {
        public ApplicationChannel AppChannel { get; set; }

        public int DirFlag { get; set; }

        public Condition Condition { get; private set; }

        public bool SetCondition(Condition condition)
        {
            Condition = condition;
            return true;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        public void Dispose()
        {
        }

        public SymbolSelectionItem GetSymbolicData()
        {
            return null;
        }
    }
}
