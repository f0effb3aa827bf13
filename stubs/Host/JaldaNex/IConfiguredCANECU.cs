// Stand-in for the host's configured CAN ECU (namespace JaldaNex): the frames a database node sends, which the host filters on.
namespace JaldaNex
{
    public interface IConfiguredCANECU : IConfiguredValueObject, IConfiguredEvent
    {
        string Name { get; }

        string DatabaseName { get; }

        uint ChannelNumber { get; set; }

        bool HasDBConnection { get; }

        uint DirFlags { get; set; }

        uint DataFieldFlags { get; set; }

        uint Message { get; set; }

        uint Diagnostics { get; set; }

        void ResetDataField();
    }
}
