// Stand-in for the host's frame of a data exchange (namespace JaldaNex.DataExchange).
namespace JaldaNex.DataExchange
{
    public class FrameData
    {
        public byte[] Payload { get; set; }

        /// <summary>The frame's handle (database reference) as bytes; null for raw bus data.</summary>
        public byte[] FrameHandle { get; set; }
    }
}
