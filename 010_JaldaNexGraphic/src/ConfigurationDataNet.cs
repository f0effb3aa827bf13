/*
 * Groups the graphic's settings into one object with seven sub-objects. Each is created when the
 * object is constructed, so none of the fields starts as null.
 */
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.Graphic
{
    public class ConfigurationDataNet
    {
        public SignalsYAxisDataNet mSignalsYAxisData = new SignalsYAxisDataNet();
        public YAxisAppearanceDataNet mYAxisAppearanceData = new YAxisAppearanceDataNet();
        public XAxisDataNet mXAxisData = new XAxisDataNet();
        public XAxisModeDataNet mXAxisModeData = new XAxisModeDataNet();
        public DiagramDataNet mDiagramData = new DiagramDataNet();
        public LegendDataNet mLegendData = new LegendDataNet();
        public OptimizationDataNet mOptimizationData = new OptimizationDataNet();
    }
}
