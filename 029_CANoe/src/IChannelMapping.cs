namespace CANoe
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Channel mapping as ChannelMappingClass declares it. No interface ID is given by this code,
    /// so the interface is not marked ComImport.
    /// </summary>
    public interface IChannelMapping
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        int Get([In] int src);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Put([In] int src, [In] int dst);
    }
}
