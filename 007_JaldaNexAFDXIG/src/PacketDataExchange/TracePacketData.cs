/*
 * Pairs a captured packet payload with a link to a database symbol and checks whether that symbol
 * resolves to a message with an AFDX model. The check goes from the link's database name to its
 * network messages, then to the frame named by the link. It then hands that frame and the default
 * source IP to AFDXIGBlock for the decision.
 */
using JaldaNex.AFDX.IG.COMdbAccess;
using Vector.COMdbLib;
using JaldaNex;

namespace JaldaNex.AFDX.IG.PacketDataExchange
{
    public class TracePacketData
    {
        public TracePacketData()
        {

        }

        public byte[] PacketPayload { get; set; }
        
        public SymbolSelectionItem PacketSymLink { get; set; }

        public bool IsAfdxMessageModelAvailable(AFDXDatabase databaseProvider, uint defaultSrcIP)
        {
            if (PacketSymLink == null)
            {
                return false;
            }


            #region Check Applicability
            SymbolItemType type = PacketSymLink.ItemType;

            // Any link type other than Message returns false without querying the database.
            if (type == SymbolItemType.Message)
            {
                IFrameSet databasePackets = databaseProvider.GetNetworkMessages(PacketSymLink.DatabaseName);

                if (databasePackets != null)
                {
                    IFrame packetMessage = databasePackets.GetFrameByName(PacketSymLink.MessageName);
                    if (packetMessage != null)
                    {
                        return AFDXIGBlock.IsAfdxMessageModelAvailable(packetMessage, defaultSrcIP);
                    }
                }
            }

            #endregion

            return false;
        }
    }
}
