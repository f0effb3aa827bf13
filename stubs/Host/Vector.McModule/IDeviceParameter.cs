// Stand-in for the maker's A2L (ASAP2) reader library: an extended device parameter with its texts (namespace Vector.McModule).
namespace Vector.McModule
{
    public interface IDeviceParameter
    {
        string Name { get; }
        string Description { get; }
        int Index { get; }
        ushort Size { get; }

        string GetText(ushort index);
    }
}
