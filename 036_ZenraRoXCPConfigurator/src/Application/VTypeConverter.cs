/*
 * Maps the A2L reader's axis types onto the configurator's public AxisType through one shared
 * instance. Standard, Fixed and Shared map to their counterparts.
 */
using Vector.McModule;

namespace ZenraRo.XCPConfigurator.Application
{
    /// <summary>
    /// Converts the A2L reader's types into the configurator's public ones.
    /// </summary>
    internal class VTypeConverter
    {
        private static VTypeConverter sInstance = new VTypeConverter();

        public static VTypeConverter Instance
        {
            get { return sInstance; }
        }

        public Public.AxisType ConvertAxisType(EnumAxisType axisType)
        {
            switch (axisType)
            {
                case EnumAxisType.Standard: return Public.AxisType.kStandard;
                case EnumAxisType.Fixed: return Public.AxisType.kFixed;
                case EnumAxisType.Shared: return Public.AxisType.kShared;
                // Any value without its own case falls back to kNone instead of throwing.
                default: return Public.AxisType.kNone;
            }
        }
    }
}
