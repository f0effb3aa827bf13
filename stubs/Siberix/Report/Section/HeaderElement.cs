// Stand-in for Siberix.Report.Section.HeaderElement (third-party Siberix report library): the header of a section.
namespace Siberix.Report.Section
{
    public class HeaderElement : Element, IHeader
    {
        public IFlow AddFlow(float x, float width)
        {
            return Add(new FlowElement());
        }
    }
}
