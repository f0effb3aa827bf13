// Host stand-in for part 008: the application object the CAN filter block gets; it is also the host's CAN service
// (filter block hooks, GMLan channels) and serves the database files given on the command line.
using System;
using System.Collections.Generic;
using HostStart.Afdx006;
using HostStart.Lin;
using JaldaNex;

namespace HostStart.CanFilter008
{
    [Serializable]
    public class CanApplication : HostApplicationBase, ICANApplication, IGMLanUtils, System.Runtime.Serialization.ISerializable
    {
        public CanApplication(int channels, IEnumerable<string> databaseFiles)
        {
            Options = new AfdxOptions();
            Configuration = new AfdxConfiguration(channels);
            Measurement = new AfdxMeasurement();
            ConfiguredEventFactory = new CanConfiguredEventFactory();
            Database = new HostDatabase(databaseFiles);
            Current = this;
        }

        public List<CanFilterBlockHook> Hooks { get; } = new List<CanFilterBlockHook>();

        public override JaldaNex.Database.IDatabase Database { get; }

        public override IOptions Options { get; }

        public override IConfiguration Configuration { get; }

        public override IConfiguredEventFactory ConfiguredEventFactory { get; }

        public override IMeasurement Measurement { get; }

        public IGMLanUtils GMLanUtils
        {
            get { return this; }
        }

        public bool IsGMLan(ushort channel)
        {
            return false;
        }

        public override object GetSymbolSelectionDialog()
        {
            return new Vector.SymbolSelection.Controls.SymbolSelectionDialog(new List<SymbolSelectionItem>());
        }

        public ICANFilterBlockHook CreateCANFilterBlockHook(object filterBlock)
        {
            CanFilterBlockHook hook = new CanFilterBlockHook();
            Hooks.Add(hook);
            return hook;
        }

        /// <summary>The running application (what a loaded configuration binds to).</summary>
        public static CanApplication Current { get; private set; }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.SetType(typeof(CanApplicationReference));
        }
    }
}
