// Host stand-in for part 040: the trace window's settings (kept in memory) and its own configuration page.
using System.Collections.Generic;
using JaldaNex.Trace;

namespace HostStart.Trace040
{
    public class TraceConfigurationService040 : INativeTraceConfigurationService
    {
        private TraceSettings mSettings;

        public TraceConfigurationService040()
        {
            var layouts = new TraceLayoutSettings(0);
            var standard = new ColumnLayout("Standard", 0, 1);
            standard.Columns.Add(new Column("Time", false, 0, 100));
            standard.Columns.Add(new Column("Event", false, 1, 160));
            standard.Columns.Add(new Column("Data", false, 2, 300));
            layouts.OwnLayouts.Add(standard);
            layouts.DefaultLayout = standard;
            mSettings = new TraceSettings(new TraceGeneralSettings(false, true, 0, true, false, true, true),
                new TraceViewSettings(false), new TraceBufferSettings(false, 0, 0, 1000, 100, 10), layouts);
        }

        public TraceConfigurationPage040 Page { get; } = new TraceConfigurationPage040();

        /// <summary>The settings the window stored last.</summary>
        public TraceSettings Settings
        {
            get { return mSettings; }
        }

        public TraceSettings GetTraceSettings()
        {
            return mSettings;
        }

        public void SetTraceSettings(TraceSettings settings)
        {
            mSettings = settings;
        }

        public void GetNativeConfigurationPages(IDictionary<string, INativeConfigurationPageHolder> pageHolders)
        {
            pageHolders["Host page"] = Page;
        }
    }
}
