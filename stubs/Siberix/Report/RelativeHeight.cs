// Stand-in for Siberix.Report.RelativeHeight (third-party Siberix report library): a height in percent.
namespace Siberix.Report
{
    public class RelativeHeight
    {
        public RelativeHeight(float percent)
        {
            Percent = percent;
        }

        public float Percent { get; }
    }
}
