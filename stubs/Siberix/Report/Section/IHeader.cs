// Stand-in for Siberix.Report.Section.IHeader (third-party Siberix report library): the header of a section.
namespace Siberix.Report.Section
{
    public interface IHeader
    {
        IFlow AddFlow(float x, float width);
    }
}
