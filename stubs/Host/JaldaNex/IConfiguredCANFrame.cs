// Stand-in for the host's configured CAN frame (namespace JaldaNex): a frame (from the database or a raw ID) the host filters on.
namespace JaldaNex
{
    public interface IConfiguredCANFrame : IConfiguredValueObject, IConfiguredEvent
    {
        uint ID { get; set; }

        uint ChannelNumber { get; set; }

        string Name { get; }

        string SendNode { get; }

        string DatabaseName { get; }

        bool HasDBConnection { get; }

        int DLC { get; }

        uint DirFlags { get; set; }

        uint DataFieldFlags { get; set; }

        uint Priority { get; set; }

        uint SourceID { get; set; }

        void ResetDataField();
    }
}
