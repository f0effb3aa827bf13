// Stand-in for the host's frame of a data exchange (namespace JaldaNex.DataExchange).
namespace JaldaNex.DataExchange
{
    public class FrameData
    {
        public byte[] Payload { get; set; }
    }
}
