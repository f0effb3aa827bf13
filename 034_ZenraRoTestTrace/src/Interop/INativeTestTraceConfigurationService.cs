using System.Collections.Generic;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// The settings of the test trace window. Implemented by the host.
    /// </summary>
    public interface INativeTestTraceConfigurationService
    {
        TestTraceSettings GetTestTraceSettings();

        void SetTestTraceSettings(TestTraceSettings settings);

        /// <summary>
        /// Adds the configuration pages of the native side, by title.
        /// </summary>
        void GetNativeConfigurationPages(IDictionary<string, INativeConfigurationPageHolder> pages);
    }
}
