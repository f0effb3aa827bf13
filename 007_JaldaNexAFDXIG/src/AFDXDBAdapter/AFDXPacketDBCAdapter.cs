/*
 * Wraps a database frame as an AFDX packet and builds its tree of FDS groups once, in the
 * constructor. Two database layouts are handled. With the PDU model, every mapped PDU contributes
 * its signals tagged with the PDU start bit, PDU status and PDU name, and the start bit decides
 * the FDS. Otherwise, each signal's FDS address attribute decides the FDS. The addressing
 * properties (IPs, ports, VLID, rate, port type) are not cached and query the database on every
 * read. Any failure in those reads is rethrown as a System.Exception whose message names the
 * attribute and the packet.
 */
namespace JaldaNex.AFDX.IG.AFDXDBAdapter
{
    using System.Collections.Generic;
    using System.Linq;
    using Vector.COMdbLib;
    using JaldaNex.AFDX.IG.COMdbAccess;

    public class AFDXPacketDBCAdapter
    {
        /// <summary>
        /// The underlying frame. The attribute getters read it on every access and the constructor
        /// reads it once.
        /// </summary>
        private IFrame mPacket;

        /// <summary>
        /// ID, Name and PayloadSize are copied from the frame here, so later changes to the frame
        /// do not show up in them. FDSs is filled by one of the two grouping branches below.
        /// </summary>
        public AFDXPacketDBCAdapter(string uID, IFrame afdxPacket)
        {
            this.UID = uID;
            this.mPacket = afdxPacket;
            this.ID = this.mPacket.ID;
            this.Name = this.mPacket.Name;
            this.PayloadSize = this.mPacket.Bytecount;
            this.FDSs = new List<FDSAdapter>();
            
            // group by FDS
            if (afdxPacket.DBNetwork.Database.SupportsPDUModel)
            {
                // new database!
                // group by PDUs first because the same signals are mapped for every PDU.
                List<System.Tuple<uint, uint, IMappedSignal, string>> fdsSignals = new List<System.Tuple<uint, uint, IMappedSignal, string>>();
                // This branch relies on the frame being an IAFDXFrame, since only that interface
                // exposes MappedPDUs.
                IAFDXFrame afdxFrame = afdxPacket as IAFDXFrame;

                foreach(IMappedPDU mPDU in afdxFrame.MappedPDUs) // same signals for every PDU, just different offsets.
                {
                    IAFDXPDU afdxPDU = mPDU.PDU as IAFDXPDU;
                    // The PDU status read here becomes Item2 of each tuple, which FDSAdapter uses
                    // as the FS key.
                    int afdxPduStatus = 0;
                    afdxPDU.GetPDUStatus(out afdxPduStatus);

                    foreach (IMappedSignal mSignal in afdxPDU.MappedSignals)
                    {
                        fdsSignals.Add(new System.Tuple<uint, uint, IMappedSignal, string>(mPDU.Startbit, (uint)afdxPduStatus, mSignal, mPDU.PDU.Name));
                    }
                }

                // GroupBy keeps the order in which keys first appear. For example, PDUs at start
                // bits 0, 0 and 256 give two FDS groups, with keys 0 and 256, in that order.
                var FDSgroups = fdsSignals.GroupBy(s => s.Item1);

                foreach (var fdsGroup in FDSgroups)
                {
                    this.FDSs.Add(new FDSAdapter(fdsGroup.Key, fdsGroup.ToList()));
                }
            }
            else
            {
                // old database! group the signals of the message by their FDS address
                List<IMappedSignal> fdsSignals = new List<IMappedSignal>();
                fdsSignals.AddRange(afdxPacket.MappedSignals);

                // All signals that share one FDS address attribute value form one FDS. The key is
                // cast to uint when the adapter is built.
                var FDSgroups = from sig in fdsSignals
                                group sig by COMdbAccessor.AttributeValueLookup(sig, AFDXDBConst.AttrFDSAddress) into FDSGroup
                                select new { FDSID = FDSGroup.Key, FDSSignals = FDSGroup };

                foreach (var fdsGroup in FDSgroups)
                {
                    this.FDSs.Add(new FDSAdapter((uint)fdsGroup.FDSID, fdsGroup.FDSSignals.ToList()));
                }
            }
        }

        /// <summary>
        /// True only when the message transmit rate attribute is greater than zero. A missing
        /// attribute throws rather than returning false.
        /// </summary>
        public bool Cyclic
        {
            get
            {
                try
                {
                    return 0 < COMdbAccessor.AttributeValueLookup(this.mPacket, AFDXDBConst.AttrMsgTxRate);
                }
                catch
                {
                    throw new System.Exception(string.Format(Properties.Resources.RID_STR_FMT_ERROR_MISSINGMSGATTR, AFDXDBConst.AttrMsgTxRate, this.mPacket.Name));
                }
            }
        }

        /// <summary>
        /// The raw transmit-rate attribute is cast to uint. MsgTxRate in AFDXPacketGridRow displays
        /// it only when Cyclic is true.
        /// </summary>
        public uint MsgTxRate
        {
            get
            {
                try
                {
                    return (uint)COMdbAccessor.AttributeValueLookup(this.mPacket, AFDXDBConst.AttrMsgTxRate);
                }
                catch
                {
                    throw new System.Exception(string.Format(Properties.Resources.RID_STR_FMT_ERROR_MISSINGMSGATTR, AFDXDBConst.AttrMsgTxRate, this.mPacket.Name));
                }
            }
        }

        /// <summary>
        /// The destination IP is stored as a string attribute and converted into a uint by StrToIP.
        /// It stays 0 unless the conversion writes a value.
        /// </summary>
        public uint DestIP
        {
            get
            {
                try
                {
                    uint destIP = 0;
                    COMdbAccessor.StrToIP(COMdbAccessor.AttributeStrValueLookup(this.mPacket, AFDXDBConst.AttrDestinationIP), ref destIP);

                    return destIP;
                }
                catch
                {
                    throw new System.Exception(string.Format(Properties.Resources.RID_STR_FMT_ERROR_MISSINGMSGATTR, AFDXDBConst.AttrDestinationIP, this.mPacket.Name));
                }
            }
        }

        public IList<FDSAdapter> FDSs { get; private set; }

        public uint ID { get; private set; }

        public string Name { get; private set; }

        public IFrame Packet
        {
            get { return this.mPacket; }
        }

        public uint PayloadSize { get; private set; }

        public uint SourceIP
        {
            get
            {
                try
                {
                    uint sourceIP = 0;
                    COMdbAccessor.StrToIP(COMdbAccessor.AttributeStrValueLookup(this.mPacket, AFDXDBConst.AttrSourceIP), ref sourceIP);
                    return sourceIP;
                }
                catch
                {
                    throw new System.Exception(string.Format(Properties.Resources.RID_STR_FMT_ERROR_MISSINGMSGATTR, AFDXDBConst.AttrSourceIP, this.mPacket.Name));
                }
            }
        }

        public ushort SourceUDPPort
        {
            get
            {
                try
                {
                    return (ushort)COMdbAccessor.AttributeValueLookup(this.mPacket, AFDXDBConst.AttrSourceUDPPort);
                }
                catch
                {
                    throw new System.Exception(string.Format(Properties.Resources.RID_STR_FMT_ERROR_MISSINGMSGATTR, AFDXDBConst.AttrSourceUDPPort, this.mPacket.Name));
                }
            }
        }

        public ushort DestinationUDPPort
        {
            get
            {
                try
                {
                    return (ushort)COMdbAccessor.AttributeValueLookup(this.mPacket, AFDXDBConst.AttrDestUDPPort);
                }
                catch
                {
                    throw new System.Exception(string.Format(Properties.Resources.RID_STR_FMT_ERROR_MISSINGMSGATTR, AFDXDBConst.AttrDestUDPPort, this.mPacket.Name));
                }
            }
        }

        /// <summary>
        /// Each operand is a separate database lookup that may throw. Because &amp;&amp;
        /// short-circuits, a zero SourceIP returns false without reading the ports or the
        /// destination IP.
        /// </summary>
        public bool Transmittable
        {
            get { return (this.SourceIP != 0) && (this.SourceUDPPort != 0) && (this.DestIP != 0) && (this.DestinationUDPPort != 0); }
        }

        public string UID { get; set; }

        public ushort VLID
        {
            get
            {
                try
                {
                    return (ushort)COMdbAccessor.AttributeValueLookup(this.mPacket, AFDXDBConst.AttrVLID);
                }
                catch
                {
                    throw new System.Exception(string.Format(Properties.Resources.RID_STR_FMT_ERROR_MISSINGMSGATTR, AFDXDBConst.AttrVLID, this.mPacket.Name));
                }
            }
        }

        /// <summary>
        /// True only when the VL port type enum attribute equals the SAP value. Any lookup failure
        /// becomes the missing-attribute exception.
        /// </summary>
        public bool IsSAPMessage
        {
            get
            {
                try
                {
                    if (COMdbAccessor.EnumAttributeEquals(Packet, AFDXDBConst.AttrVLPortType, AFDXDBConst.EnumValVLPortTypeSAP))
                    {
                        return true;
                    }
                    else
                    {
                        return false; 
                    }
                }
                catch
                {
                    throw new System.Exception(string.Format(Properties.Resources.RID_STR_FMT_ERROR_MISSINGMSGATTR, AFDXDBConst.AttrVLPortType, this.mPacket.Name));
                }
            }
        }
    }
}
