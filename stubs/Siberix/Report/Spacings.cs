// Stand-in for Siberix.Report.Spacings (third-party Siberix report library): the spacings (or paddings) around an element.
namespace Siberix.Report
{
    public class Spacings
    {
        public float Left { get; set; }
        public float Right { get; set; }
        public float Top { get; set; }
        public float Bottom { get; set; }

        public float All
        {
            set { Left = Right = Top = Bottom = value; }
        }
    }
}
