// Host stand-in for part 036: the application object the XCP configurator gets (measurement, configuration,
// options, used files, write window, GUI timers); it records the help topics shown.
using System;
using HostStart.Lin;
using HostStart.StateMonitor021;
using JaldaNex;

namespace HostStart.Xcp036
{
    [Serializable]
    public class XcpApplication : HostApplicationBase
    {
        private readonly XcpMeasurement mMeasurement = new XcpMeasurement();
        private readonly XcpConfiguration mConfiguration = new XcpConfiguration();
        private readonly XcpOptions mOptions = new XcpOptions();
        private readonly XcpUsedFiles mUsedFiles = new XcpUsedFiles();
        [NonSerialized]
        private HostWriteWindow mWriteWindow;

        public XcpMeasurement XcpMeasurement { get { return mMeasurement; } }
        public XcpConfiguration XcpConfiguration { get { return mConfiguration; } }
        public XcpOptions XcpOptions { get { return mOptions; } }
        public XcpUsedFiles XcpUsedFiles { get { return mUsedFiles; } }
        public HostWriteWindow HostWriteWindow { get { return mWriteWindow ?? (mWriteWindow = new HostWriteWindow()); } }

        public override IOptions Options { get { return mOptions; } }
        public override IConfiguration Configuration { get { return mConfiguration; } }
        public override IWriteWindow WriteWindow { get { return HostWriteWindow; } }
        public override IMeasurement Measurement { get { return mMeasurement; } }
        public override bool IsMeasurementRunning { get { return mMeasurement.Running; } }
        public override JaldaNex.IUsedFiles UsedFiles { get { return mUsedFiles; } }
        public override ITimer CreateAnlyzTimer() { return new HostTimer(); }
        public override ITimer CreateGUITimer() { return new HostTimer(); }
        public override void StopMeasurement() { mMeasurement.End(); }
        public override void WriteToTrcWin(string text) { Console.WriteLine(text); }
    }
}
