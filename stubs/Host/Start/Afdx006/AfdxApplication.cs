// Host stand-in for part 006: the application object the AFDX filter block gets; it is also the host's AFDX
// service (filter block hooks, the IP token manager of a channel) and records the help topics and symbol picks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using AFDXDataModel.NET;
using JaldaNex;
using JaldaNex.IP;
using JaldaNex.IP.Protocols;
using Vector.SymbolSelection.Controls;

namespace HostStart.Afdx006
{
    [Serializable]
    public class AfdxApplication : HostApplicationBase, IAFDXApplication, ISerializable
    {
        private readonly TokenManager mTokenManager = new TokenManager(
            new TokenDefinition("eth.source", "Ethernet source", TokenFormat.MacId),
            new TokenDefinition("eth.destination", "Ethernet destination", TokenFormat.MacId),
            new TokenDefinition("ipv4.source", "IPv4 source", TokenFormat.AddressIPv4),
            new TokenDefinition("ipv4.destination", "IPv4 destination", TokenFormat.AddressIPv4));

        public AfdxApplication(int channels)
        {
            Options = new AfdxOptions();
            Configuration = new AfdxConfiguration(channels);
            Measurement = new AfdxMeasurement();
            ConfiguredEventFactory = new AfdxConfiguredEventFactory();
            Current = this;
        }

        /// <summary>The running application (what a loaded configuration binds to).</summary>
        public static AfdxApplication Current { get; private set; }

        /// <summary>The hooks handed out, in order.</summary>
        public List<AfdxFilterBlockHook> Hooks { get; } = new List<AfdxFilterBlockHook>();

        /// <summary>The symbols the next symbol dialog returns as chosen (by message name), none by default.</summary>
        public List<string> SymbolPicks { get; } = new List<string>();

        public override IOptions Options { get; }

        public override IConfiguration Configuration { get; }

        public override IConfiguredEventFactory ConfiguredEventFactory { get; }

        public override IMeasurement Measurement { get; }

        /// <summary>
        /// The symbol dialog over the messages of the AFDX network.
        /// </summary>
        public override object GetSymbolSelectionDialog()
        {
            List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();
            foreach (IMessage message in CSystemFactory.Instance.ActualSystem.Messages.Values)
            {
                items.Add(new SymbolSelectionItem
                {
                    ItemType = SymbolItemType.Message,
                    BusType = BusType.BusType_AFDX,
                    DatabaseName = "AFDX",
                    MessageName = message.Name,
                    Name = message.Name,
                    ID = (int)message.DBCIdentifier
                });
            }
            SymbolSelectionDialog dialog = new SymbolSelectionDialog(items);
            if (SymbolPicks.Count > 0)
            {
                dialog.Shown += delegate
                {
                    ListBox list = dialog.Controls.OfType<ListBox>().First();
                    for (int i = 0; i < list.Items.Count; i++)
                    {
                        list.SetSelected(i, SymbolPicks.Contains(((SymbolSelectionItem)list.Items[i]).MessageName));
                    }
                    dialog.DialogResult = DialogResult.OK;
                };
            }
            return dialog;
        }

        public IAFDXFilterBlockHook CreateAFDXFilterBlockHook(IAFDXFilterBlock filterBlock)
        {
            AfdxFilterBlockHook hook = new AfdxFilterBlockHook();
            Hooks.Add(hook);
            return hook;
        }

        public object GetTokenManager(ApplicationChannel appChannel)
        {
            return mTokenManager;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.SetType(typeof(AfdxApplicationReference));
        }
    }
}
