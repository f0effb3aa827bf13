/*
 * Holds refresh and accuracy settings. RefreshTime and its min and max bounds are stored
 * independently, with no check that RefreshTime falls between them.
 */
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.Graphic
{
    public class OptimizationDataNet
    {
        public OptimizationDataNet()
        {
        }

        public bool UserDefinedRefresh { get; set; }
        public long RefreshTime { get; set; }
        public long MinRefreshTime { get; set; }
        public long MaxRefreshTime { get; set; }
        public EnumAccuracy Accuracy { get; set; }
    }
}
