namespace CANoe
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Test report members that TestReportClass declares. The interfaces between ITestReport2 and
    /// this one and its interface ID are not given by this code, so it stands alone and is not
    /// marked ComImport.
    /// </summary>
    public interface ITestReport5
    {
        [DispId(10)]
        void GenerateReport();

        [DispId(12)]
        void GenerateReportAsync();
    }
}
