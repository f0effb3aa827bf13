// Stand-in for Siberix.Report.Text.PageNumberElement (third-party Siberix report library): the page number; the report fills it in when it writes the page.
using System.Collections.Generic;

namespace Siberix.Report.Text
{
    public class PageNumberElement : Element, IPageNumber
    {
        public string Template { get; set; }
        public NumberAlignment Alignment { get; set; }
        public Style Style { get; set; }

        public override IEnumerable<string> Lines()
        {
            yield return "\u0001" + (Template ?? string.Empty);
        }
    }
}
