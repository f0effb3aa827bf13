namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Channel mapping as ChannelMappingClass declares it. No interface ID is given by this code,
    /// so the interface is not marked ComImport.
    /// </summary>
    public interface IChannelMapping
    {
        [DispId(3)]
        int Get([In] int src);

        [DispId(4)]
        void Put([In] int src, [In] int dst);
    }
}
