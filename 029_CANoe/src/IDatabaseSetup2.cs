namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Database setup as DatabaseSetupClass declares it. No interface ID is given by this code,
    /// so the interface is not marked ComImport.
    /// </summary>
    public interface IDatabaseSetup2
    {
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCODMFiles([In, MarshalAs(UnmanagedType.BStr)] string expectedFormatVersion, out bool clientIsFileOwner);
    }
}
