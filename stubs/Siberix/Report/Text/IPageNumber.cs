// Stand-in for Siberix.Report.Text.IPageNumber (third-party Siberix report library): the page number of a header.
namespace Siberix.Report.Text
{
    public interface IPageNumber
    {
        string Template { get; set; }
        NumberAlignment Alignment { get; set; }
        Spacings Spacings { get; }
        Style Style { get; set; }
    }
}
