// Stand-in for the host's configured CAN ID range (namespace JaldaNex): the frames with IDs ID1..ID2 the host filters on.
namespace JaldaNex
{
    public interface IConfiguredCANIDRange : IConfiguredValueObject, IConfiguredEvent
    {
        uint ID1 { get; }

        uint ID2 { get; }

        uint ChannelNumber { get; set; }

        uint DirFlags { get; set; }

        uint DataFieldFlags { get; set; }

        void SetIDRange(uint id1, uint id2);

        void ResetDataField();
    }
}
