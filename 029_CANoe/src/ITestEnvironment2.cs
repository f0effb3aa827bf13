namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Follows ITestEnvironment like the other numbered interfaces follow theirs, redeclaring its
    /// members and adding StopSequence, as TestEnvironmentClass declares them. No interface ID is
    /// given by this code, so the interface is not marked ComImport.
    /// </summary>
    public interface ITestEnvironment2 : ITestEnvironment
    {
        [DispId(7)]
        new void ExecuteAll();

        [DispId(11)]
        new void Save([In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object Name, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object promptUser);

        [DispId(12)]
        new void SaveAs([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] int major, [In()] int minor, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object promptUser);

        [DispId(15)]
        void StopSequence();
    }
}
