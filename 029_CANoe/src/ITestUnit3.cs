namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Test unit members that TestUnitClass declares publicly, with their DispIds. No interface
    /// ID is given by this code, so the interface is not marked ComImport.
    /// </summary>
    public interface ITestUnit3
    {
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetVariant([In, MarshalAs(UnmanagedType.BStr)] string Name);

        [DispId(12)]
        void SetVariant([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object val);

        [DispId(19)]
        bool ContainsId([In, MarshalAs(UnmanagedType.BStr)] string Id);
    }
}
