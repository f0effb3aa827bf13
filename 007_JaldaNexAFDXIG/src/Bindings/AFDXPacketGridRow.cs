/*
 * Holds one row of the packet grid. It keeps the editable channel and transmit state, and records
 * the value each had before its last assignment so callers can compare old and new. The display
 * strings are formatted as uppercase hex or as decimal, depending on the global AFDXIGBlock.IsHex
 * flag. They are computed from the packet adapter and are null when no adapter is attached.
 */
namespace JaldaNex.AFDX.IG.Bindings
{
    using JaldaNex.AFDX.IG.AFDXDBAdapter;
    using Vector.COMdbLib;

    public class AFDXPacketGridRow
    {
        private bool mTransmit;
        private uint packetID;
        private uint mAfdxChannel;

        public AFDXPacketGridRow(
            string uid,
            uint idx,
            uint packetID,
            eLineCmd line,
            uint afdxChannel,
            bool signalUpdate,
            string description,
            bool transmit,
            AFDXPacketDBCAdapter packet)
        {
            this.KeyUID = uid;
            this.KeyIdx = idx;
            this.packetID = packetID;
            this.Line = line;
            this.mAfdxChannel = afdxChannel;
            // The setter copies mAfdxChannel, which was already set above, into PrevAfdxChannel.
            // The next line assigns it again, so the previous and current channel start out equal.
            this.AfdxChannel = afdxChannel;
            this.PrevAfdxChannel = afdxChannel;
            this.SignalUpdate = signalUpdate;
            this.PacketDescription = description;
            // The setter stores the still-default mTransmit (false) into PrevTransmitState. So the
            // previous transmit state starts false whatever transmit is.
            this.Transmit = transmit;
            this.DbcPacket = packet;
        }

        public uint AfdxChannel
        {
            get
            {
                return this.mAfdxChannel;
            }

            // Every assignment overwrites PrevAfdxChannel, even when the same value is set again.
            set
            {
                this.PrevAfdxChannel = this.mAfdxChannel;
                this.mAfdxChannel = value;
            }
        }

        public AFDXPacketDBCAdapter DbcPacket { get; private set; }

        public uint KeyIdx { get; private set; }

        public string KeyUID { get; private set; }

        public eLineCmd Line { get; set; }

        public string PacketDescription { get; set; }

        public string PacketID
        {
            get
            {
                // The "X" format gives uppercase hex and "g" gives plain decimal. For example, 255
                // becomes "FF" or "255".
                return this.packetID.ToString(AFDXIGBlock.IsHex ? "X" : "g");
            }
        }

        public string PacketLength
        {
            get
            {
                if (this.DbcPacket != null)
                {
                    uint intValue = this.DbcPacket.PayloadSize;

                    return intValue.ToString(AFDXIGBlock.IsHex ? "X" : "g");
                }
                else
                {
                    return null;
                }
            }
        }

        public string PacketName
        {
            get
            {
                if (this.DbcPacket != null)
                {
                    return this.DbcPacket.Name;
                }
                else
                {
                    // Without a packet adapter, the name falls back to the formatted packet ID.
                    return this.PacketID;
                }
            }
        }

        public uint PrevAfdxChannel { get; set; }

        public bool SingleShotPending { get; set; }

        public bool Transmit
        {
            get
            {
                return this.mTransmit;
            }

            // Every assignment shifts the current value into PrevTransmitState, so only the last
            // change is remembered.
            set
            {
                this.PrevTransmitState = this.mTransmit;
                this.mTransmit = value;
            }
        }

        public bool PrevTransmitState { get; set; }

        public string VLNumber
        {
            get
            {
                if (this.DbcPacket != null)
                {
                    // VLID reads a database attribute and throws the adapter's missing-attribute
                    // exception when it is absent.
                    ushort intValue = this.DbcPacket.VLID;

                    return intValue.ToString(AFDXIGBlock.IsHex ? "X" : "g");
                }
                else
                {
                    return null;
                }
            }
        }

        public bool SignalUpdate { get; set; }

        public string MsgTxRate
        {
            get
            {
                if (this.DbcPacket != null)
                {
                    // A non-cyclic packet gives an empty string, while a row without an adapter
                    // gives null. For a cyclic rate of 10, "#.0" yields "10.0".
                    if (this.DbcPacket.Cyclic)
                    {
                        return this.DbcPacket.MsgTxRate.ToString("#.0");
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        public string ErrorDescription { get; set; }
    }
}
