// Stand-in for Siberix.Report.Section.FlowElement (third-party Siberix report library): a row of texts.
using System.Drawing;
using Siberix.Report.Text;

namespace Siberix.Report.Section
{
    public class FlowElement : Element, IFlow
    {
        private sealed class Column : IFlowColumn
        {
            public Alignment Alignment { get; } = new Alignment();
        }

        public IFlowColumn AddColumn()
        {
            return new Column();
        }

        public IText AddText()
        {
            return Add(new TextElement());
        }

        public IPageNumber AddPageNumber()
        {
            return Add(new PageNumberElement());
        }

        /// <summary>One line of 12 pt text.</summary>
        public SizeF Measure()
        {
            return new SizeF(0, 16);
        }
    }
}
