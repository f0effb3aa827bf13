// Stand-in for Siberix.Report.FileFormat (third-party Siberix report library): the output formats.
namespace Siberix.Report
{
    public enum FileFormat
    {
        Pdf
    }
}
