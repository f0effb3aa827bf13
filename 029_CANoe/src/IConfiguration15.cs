namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Configuration members that ConfigurationClass declares. Neither the interface ID nor the
    /// interfaces between IConfiguration3 and this one are given by this code, so it stands alone
    /// and is not marked ComImport.
    /// </summary>
    public interface IConfiguration15
    {
        [DispId(13)]
        void Save([In, Optional, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional] bool promptUser);

        [DispId(14)]
        void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] int major, [In] int minor, [In, Optional] bool promptUser);

        [DispId(17)]
        void CompileAndVerify();
    }
}
