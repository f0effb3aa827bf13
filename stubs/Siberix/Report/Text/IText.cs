// Stand-in for Siberix.Report.Text.IText (third-party Siberix report library): a paragraph.
namespace Siberix.Report.Text
{
    public interface IText
    {
        Style Style { get; set; }
        TextAlignment Alignment { get; set; }
        Spacings Spacings { get; }
        string Id { get; set; }
        void AddContent(string text);
    }
}
