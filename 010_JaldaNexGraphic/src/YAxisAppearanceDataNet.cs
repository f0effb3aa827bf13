/*
 * Holds three y-axis display settings, all at their type defaults until set.
 */
namespace JaldaNex.Graphic
{
    public class YAxisAppearanceDataNet
    {
        public YAxisAppearanceDataNet()
        {
        }

        public bool ShowYAxes { get; set; }
        public EnumYAxisMode YAxisMode { get; set; }
        public EnumCaptionMode CaptionMode { get; set; }
    }
}
