using System.Collections.Generic;

namespace JaldaNex.Trace
{
    /// <summary>
    /// The settings of the native trace window and the configuration pages it adds to the
    /// configuration dialog (by button text).
    /// </summary>
    public interface INativeTraceConfigurationService
    {
        TraceSettings GetTraceSettings();
        void SetTraceSettings(TraceSettings settings);
        void GetNativeConfigurationPages(IDictionary<string, INativeConfigurationPageHolder> pageHolders);
    }
}
