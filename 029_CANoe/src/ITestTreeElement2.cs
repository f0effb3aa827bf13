namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Test tree element as TestUnitClass implements it explicitly. Neither a DispId nor the
    /// interface ID is given by this code, so the interface is not marked ComImport.
    /// </summary>
    public interface ITestTreeElement2
    {
        bool ContainsId([In, MarshalAs(UnmanagedType.BStr)] string Id);
    }
}
