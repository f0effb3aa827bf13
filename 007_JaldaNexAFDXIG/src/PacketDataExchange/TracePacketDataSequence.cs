/*
 * An ordered, list-based collection of trace packet entries with no behaviour beyond List.
 */
using System.Collections.Generic;
using JaldaNex.AFDX.IG.COMdbAccess;

namespace JaldaNex.AFDX.IG.PacketDataExchange
{
    public class TracePacketDataSequence: List<TracePacketData>
    {
        public TracePacketDataSequence() : base()
        {

        }
    }
}
