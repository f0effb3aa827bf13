/*
 * Holds x-axis settings: range, reference date, display mode, scroll behavior and related options,
 * all as auto-properties.
 */
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.Graphic
{
    public class XAxisDataNet
    {
        public XAxisDataNet()
        {
            // Created here so ReferenceDate is not null on a new object; every other property
            // starts at its type's default.
            ReferenceDate = new VAbsoluteTime();
        }

        public long Min { get; set; }
        public long Max { get; set; }
        public long Length { get; set; }
        public VAbsoluteTime ReferenceDate { get; set; }
        public XAxisMode DisplayMode { get; set; }
        public bool SetTimeAxis { get; set; }
        public double SetTimeAxisTo { get; set; }
        public bool GetStoredYScalings { get; set; }
        public bool FitAtStop { get; set; }
        public bool RestrictData { get; set; }
        public double RestrictDataTo { get; set; }
        public EnumXScrollMode ScrollMode { get; set; }
        public long ShiftPercentage { get; set; }
        public double ShiftWhen { get; set; }
    }
}
