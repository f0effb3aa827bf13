namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The read-only test unit properties that TestUnitClass implements explicitly. Neither
    /// DispIds nor the interface ID are given by this code, so the interface is not marked
    /// ComImport.
    /// </summary>
    public interface ITestUnit
    {
        object Application
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        object Parent
        {
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        bool Enabled
        {
            get;
        }

        string Name
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        eVerdictState Verdict
        {
            get;
        }

        ITestUnitReport Report
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
