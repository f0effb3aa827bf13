// Host stand-in for part 034: the settings of the native trace, in memory.
using System.Collections.Generic;
using ZenraRo.TestTrace;

namespace HostStart.TestTrace034
{
    /// <summary>
    /// Hands out copies of the settings, takes changed ones back and applies them to the trace; offers one
    /// native configuration page.
    /// </summary>
    public class TestTraceConfigurationService : INativeTestTraceConfigurationService
    {
        private readonly NativeTestTraceControl mTrace;
        private readonly NativeOutputPage mOutputPage;

        public TestTraceConfigurationService(NativeTestTraceControl trace)
        {
            mTrace = trace;
            mOutputPage = new NativeOutputPage(trace);
            ColumnLayout defaultLayout = new ColumnLayout("Default", 0, 1);
            string[] names = { "Marker", "Time", "Type", "Name", "Verdict", "Comment" };
            for (int i = 0; i < names.Length; i++)
            {
                defaultLayout.Columns.Add(new Column(names[i], false, i, 100));
            }
            TestTraceLayoutSettings layout = new TestTraceLayoutSettings();
            layout.DefaultLayout = defaultLayout;
            Settings = new TestTraceSettings(new TestTraceGeneralSettings(true), new TestTraceViewSettings(),
                new TestTraceBufferSettings(false, 1, 0, 20000, 5000, 1000), layout);
        }

        /// <summary>
        /// The settings in force.
        /// </summary>
        public TestTraceSettings Settings { get; private set; }

        public TestTraceSettings GetTestTraceSettings()
        {
            TestTraceBufferSettings buffer = Settings.BufferSettings;
            TestTraceLayoutSettings layout = new TestTraceLayoutSettings();
            layout.DefaultLayout = Settings.LayoutSettings.DefaultLayout;
            layout.OwnLayout = Settings.LayoutSettings.OwnLayout;
            return new TestTraceSettings(new TestTraceGeneralSettings(Settings.GeneralSettings.AbsoluteTimeMode), new TestTraceViewSettings(),
                new TestTraceBufferSettings(buffer.HighPrioritySBClient, buffer.SBMemoryMode, buffer.SBSwapFileMode, buffer.MaxHistorySize, buffer.ViewBufferSize, buffer.NPBufferSize),
                layout);
        }

        public void SetTestTraceSettings(TestTraceSettings settings)
        {
            Settings = settings;
            mTrace.ApplySettings(settings);
        }

        public void GetNativeConfigurationPages(IDictionary<string, INativeConfigurationPageHolder> pages)
        {
            pages["Output"] = mOutputPage;
        }
    }
}
