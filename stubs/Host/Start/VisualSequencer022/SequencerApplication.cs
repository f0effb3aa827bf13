// Host stand-in: the application object the visual sequencer is created with: the host application of the other
// windows (options, the databases named at the start, system variables, help) with the symbol access over its system variables, the sequence service, its channel configuration, the
// global GUI lock, the replay helpers and the configured events of symbols. IsCANoePex (the edition with a read-only configuration) is the host's
// edition and is set by whoever runs it.
using System;
using JaldaNex;

namespace HostStart.VisualSequencer022
{
    [Serializable]
    public class SequencerApplication : Lin.HostApplication, JaldaNex.IApplication, ZenraRo.IApplication
    {
        public SequencerApplication(params string[] databasePaths)
            : base(databasePaths)
        {
            SequencerConfiguration = new SequencerConfiguration(Database);
            Service = new VisualSequencerService();
            Lock = new StartValues020.HostGlobalGUILock();
            Replay = new ReplayUtilities();
            EventFactory = new SequencerEventFactory();
            SymbolAccess = SymbolAccessHost.Create(null, null, SystemVariables);
        }

        public override Vector.SymbolAccess.ISymbolAccess SymbolAccess { get; }

        public SequencerConfiguration SequencerConfiguration { get; private set; }

        public VisualSequencerService Service { get; private set; }

        public StartValues020.HostGlobalGUILock Lock { get; private set; }

        public ReplayUtilities Replay { get; private set; }

        public SequencerEventFactory EventFactory { get; private set; }

        public new IConfiguredEventFactory ConfiguredEventFactory
        {
            get { return EventFactory; }
        }

        public new IConfiguration Configuration
        {
            get { return SequencerConfiguration; }
        }

        public new JaldaNex.VisualSequencerServices.IVisualSequencerService VisualSequencerService
        {
            get { return Service; }
        }

        public new IGlobalGUILock GlobalGUILock
        {
            get { return Lock; }
        }

        public new IReplayUtilities ReplayUtilities
        {
            get { return Replay; }
        }
    }
}
