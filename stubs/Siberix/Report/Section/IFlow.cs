// Stand-in for Siberix.Report.Section.IFlow (third-party Siberix report library): a row of texts in a header.
using System.Drawing;
using Siberix.Report.Text;

namespace Siberix.Report.Section
{
    public interface IFlow
    {
        IFlowColumn AddColumn();
        IText AddText();
        IPageNumber AddPageNumber();
        SizeF Measure();
    }
}
