// Stand-in for Siberix.Report.Text.TextElement (third-party Siberix report library): a paragraph of a report.
using System.Collections.Generic;

namespace Siberix.Report.Text
{
    public class TextElement : Element, IText
    {
        private readonly List<string> mContent = new List<string>();

        public Style Style { get; set; }
        public TextAlignment Alignment { get; set; }

        public void AddContent(string text)
        {
            mContent.Add(text);
        }

        public override IEnumerable<string> Lines()
        {
            yield return string.Concat(mContent);
        }
    }
}
