/*
 * Holds two legend display flags, both false until set.
 */
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.Graphic
{
    public class LegendDataNet
    {
        public LegendDataNet()
        {
        }

        public bool ShowDetailsInNameColumn { get; set; }
        public bool ShowMeasurementColumnAlways { get; set; }
    }
}
