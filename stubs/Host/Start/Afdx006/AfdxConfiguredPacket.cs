// Host stand-in for part 006: a configured AFDX packet (message ID or flags/BAG condition, channel, direction).
using JaldaNex;

namespace HostStart.Afdx006
{
    /// <summary>
    /// Holds an AFDX packet's channel, direction, ID and flags/BAG condition; ResetCondition clears
    /// only HasCondition, keeping the old values.
    /// </summary>
    public class AfdxConfiguredPacket : IAFDXConfiguredPacket
    {
        public ApplicationChannel AppChannel { get; set; }

        public int DirFlag { get; set; }

        public uint MsgID { get; set; }

        public bool HasCondition { get; private set; }

        public uint Flags { get; private set; }

        public uint Mask { get; private set; }

        public uint MinBAG { get; private set; }

        public uint MaxBAG { get; private set; }

        public int OperationMode { get; private set; }

        public void SetCondition(uint flags, uint mask, uint minBAG, uint maxBAG, int operationMode)
        {
            HasCondition = true;
            Flags = flags;
            Mask = mask;
            MinBAG = minBAG;
            MaxBAG = maxBAG;
            OperationMode = operationMode;
        }

        public void ResetCondition()
        {
            HasCondition = false;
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
