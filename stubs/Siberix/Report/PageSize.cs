// Stand-in for Siberix.Report.PageSize (third-party Siberix report library): a page size in points.
namespace Siberix.Report
{
    public class PageSize
    {
        public PageSize(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; }
        public float Height { get; }
    }
}
