// Host stand-in for part 007: the application object the AFDX interactive generator gets: AFDX channels, the write
// window, help, the databases (whose change it tells), the AFDX runtime that keeps the packets the block sends, and
// the symbol selection dialog over the packets and signals of the configuration's AFDX networks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using JaldaNex;
using JaldaNex.AFDX;
using Vector.SymbolSelection.Controls;

namespace HostStart.AfdxIG007
{
    [Serializable]
    public class AfdxIGApplication : HostApplicationBase, IAFDXIGApplication, ISerializable
    {
        public AfdxIGApplication(int channels, params AfdxIGNetwork[] networks)
        {
            Configuration = new HostStart.Afdx006.AfdxConfiguration(channels);
            Options = new HostStart.Afdx006.AfdxOptions();
            Measurement = new HostStart.Afdx006.AfdxMeasurement();
            WriteWindow = new HostStart.Lin.HostWriteWindow();
            Networks = new List<AfdxIGNetwork>(networks);
            Database = new HostStart.Lin.HostDatabase(new string[0]);
            Current = this;
        }

        /// <summary>The running application (what a loaded configuration binds to).</summary>
        public static AfdxIGApplication Current { get; private set; }

        public AFDXIGRuntime IGRuntime { get; } = new AFDXIGRuntime();

        public override JaldaNex.Database.IDatabase Database { get; }

        public List<AfdxIGNetwork> Networks { get; private set; }

        /// <summary>The symbols the next symbol dialog returns as chosen (by name), none by default.</summary>
        public List<string> SymbolPicks { get; } = new List<string>();

        public override IOptions Options { get; }

        public override IConfiguration Configuration { get; }

        public override IWriteWindow WriteWindow { get; }

        public override IMeasurement Measurement { get; }

        /// <summary>
        /// The symbol dialog over the packets and signals of the AFDX networks.
        /// </summary>
        public override object GetSymbolSelectionDialog()
        {
            List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();
            foreach (AfdxIGNetwork network in Networks)
            {
                foreach (AfdxIGPacket packet in network.Packets)
                {
                    items.Add(new SymbolSelectionItem
                    {
                        ItemType = SymbolItemType.Message, BusType = BusType.BusType_AFDX, DatabaseName = network.Name,
                        NetworkName = network.Name, MessageName = packet.Name, Name = packet.Name, ID = (int)packet.ID
                    });
                    foreach (AfdxIGSignal signal in packet.Signals)
                    {
                        items.Add(new SymbolSelectionItem
                        {
                            ItemType = SymbolItemType.Signal, BusType = BusType.BusType_AFDX, DatabaseName = network.Name,
                            NetworkName = network.Name, MessageName = packet.Name, SignalName = signal.Name, Name = signal.Name,
                            FullName = network.Name + "::" + packet.Name + "::" + signal.Name
                        });
                    }
                }
            }
            SymbolSelectionDialog dialog = new SymbolSelectionDialog(items);
            if (SymbolPicks.Count > 0)
            {
                dialog.Shown += delegate
                {
                    ListBox list = dialog.Controls.OfType<ListBox>().First();
                    for (int i = 0; i < list.Items.Count; i++)
                    {
                        list.SetSelected(i, SymbolPicks.Contains(((SymbolSelectionItem)list.Items[i]).Name));
                    }
                    dialog.DialogResult = DialogResult.OK;
                };
            }
            return dialog;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.SetType(typeof(AfdxIGApplicationReference));
        }
    }
}
