/*
 * Keeps per-node traffic statistics built from successive DeviceStatistic samples. Update copies
 * each sample's latest frame, packet and MHP connection counts as they are, and adds frame and
 * packet counts, payloads and retries into running totals. An instance is bound to one node
 * address, fixed at construction, and Update rejects samples for any other node. Reset clears
 * every counter, while ResetNonAccumulatedValues clears only the latest-sample values so the
 * totals keep growing.
 */
namespace JaldaNex.MOST.SystemViewer.Model
{
    internal class DeviceStatisticExt
    {
        public DeviceStatisticExt(DeviceStatistic deviceStatistic)
        {
            // NodeAddress is set before Update so its address check passes and the first sample
            // seeds the totals from zero.
            this.NodeAddress = deviceStatistic.NodeAddress;
            Update(deviceStatistic);
        }

        public DeviceStatisticExt()
        {
            // With address 0, Update only accepts samples whose NodeAddress is also 0.
            this.NodeAddress = 0L;
            Reset();
        }

        public void Reset()
        {
            this.CtrlTxFrames = 0;
            this.CtrlTxFramesTotal = 0;
            this.CtrlTxPayload = 0;
            this.CtrlRetriesExecuted = 0;

            this.CtrlRxFrames = 0;
            this.CtrlRxFramesTotal = 0;
            this.CtrlRxPayload = 0;
            this.CtrlRetriesCaused = 0;

            this.AsyncTxPackets = 0;
            this.AsyncTxPacketsTotal = 0;
            this.AsyncTxPayload = 0;

            this.AsyncRxPackets = 0;
            this.AsyncRxPacketsTotal = 0;
            this.AsyncRxPayload = 0;

            this.MHPConnectionsTx = 0;
            this.MHPConnectionsRx = 0;
        }

        /// <summary>
        /// Clears only the fields Update overwrites, leaving totals, payloads and retry counts to
        /// keep accumulating.
        /// </summary>
        public void ResetNonAccumulatedValues()
        {
            this.CtrlTxFrames = 0;
            this.CtrlRxFrames = 0;

            this.AsyncTxPackets = 0;
            this.AsyncRxPackets = 0;

            this.MHPConnectionsTx = 0;
            this.MHPConnectionsRx = 0;
        }

        /// <summary>
        /// Updating the structure if the node address is the same
        /// </summary>
        /// <param name="deviceStatistic"><see cref="DeviceStatistic"/></param>
        /// <returns>If the node address is different returning false otherwise true</returns>
        public bool Update(DeviceStatistic deviceStatistic)
        {
            // A mismatch returns before any field changes, so a rejected sample leaves the object
            // untouched.
            if (this.NodeAddress != deviceStatistic.NodeAddress)
            {
                return false;
            }

            // Control transmit pipe

            this.CtrlTxFrames = deviceStatistic.CtrlTxFrames;
            // Samples with 10 and then 4 transmitted frames leave CtrlTxFrames at 4 and
            // CtrlTxFramesTotal at 14.
            this.CtrlTxFramesTotal += deviceStatistic.CtrlTxFrames;
            this.CtrlTxPayload += deviceStatistic.CtrlTxPayload;
            this.CtrlRetriesExecuted += deviceStatistic.CtrlRetriesExecuted;

            // Control receive pipe

            this.CtrlRxFrames = deviceStatistic.CtrlRxFrames;
            this.CtrlRxFramesTotal += deviceStatistic.CtrlRxFrames;
            this.CtrlRxPayload += deviceStatistic.CtrlRxPayload;
            this.CtrlRetriesCaused += deviceStatistic.CtrlRetriesCaused;

            // Async transmit pipe

            this.AsyncTxPackets = deviceStatistic.AsyncTxPackets;
            this.AsyncTxPacketsTotal += deviceStatistic.AsyncTxPackets;
            this.AsyncTxPayload += deviceStatistic.AsyncTxPayload;

            // Async receive pipe

            this.AsyncRxPackets = deviceStatistic.AsyncRxPackets;
            this.AsyncRxPacketsTotal += deviceStatistic.AsyncRxPackets;
            this.AsyncRxPayload += deviceStatistic.AsyncRxPayload;

            // MHP

            this.MHPConnectionsTx = deviceStatistic.MhpConnectionsTx;
            this.MHPConnectionsRx = deviceStatistic.MhpConnectionsRx;

            return true;
        }

        /// <summary>
        /// Only the constructors set this, so it cannot change during an instance's life.
        /// </summary>
        public long NodeAddress{ get; private set;}

        // Control transmit pipe

        public long CtrlTxFrames { get; private set; }
        public long CtrlTxFramesTotal { get; private set; }
        public long CtrlTxPayload { get; private set; }
        public long CtrlRetriesExecuted { get; private set; }

        // Control receive pipe

        public long CtrlRxFrames { get; private set;}
        public long CtrlRxFramesTotal { get; private set;}
        public long CtrlRxPayload { get; private set;}
        public long CtrlRetriesCaused { get; private set;}

        // Async transmit pipe

        public long AsyncTxPackets { get; private set;}
        public long AsyncTxPacketsTotal { get; private set;}
        public long AsyncTxPayload { get; private set;}

        // Async receive pipe

        public long AsyncRxPackets { get; private set;}
        public long AsyncRxPacketsTotal { get; private set;}
        public long AsyncRxPayload { get; private set;}

        // MHP

        public long MHPConnectionsTx { get; private set;}
        public long MHPConnectionsRx { get; private set;}

    }
}
