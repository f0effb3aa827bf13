// Stand-in for the host's configured AFDX packet (namespace JaldaNex): what a filter condition passes or blocks.
using System;

namespace JaldaNex
{
    public interface IAFDXConfiguredPacket : IConfiguredEvent, IDisposable
    {
        ApplicationChannel AppChannel { get; set; }

        int DirFlag { get; set; }

        uint MsgID { get; set; }

        void SetCondition(uint flags, uint mask, uint minBAG, uint maxBAG, int operationMode);

        void ResetCondition();
    }
}
