// Host stand-in for part 005: the application object the A429 interactive generator gets: 013's application (options,
// measurement, help, saved as a reference) with a configuration of A429 channels and the symbol selection dialog over
// the words of the A429 networks the host loaded (DBLibManager.AddNetwork).
using System;
using System.Collections.Generic;
using HostStart.J1587Filter013;
using JaldaNex;
using JaldaNex.DatabaseUtils;
using Vector.COMdbLib;

namespace HostStart.A429IG005
{
    [Serializable]
    public class A429Application : J1587Application
    {
        public A429Application(int channels)
            : base(channels, new string[0])
        {
            Configuration = new J1587Configuration(channels, BusType.A429);
        }

        public override IConfiguration Configuration { get; }

        /// <summary>
        /// The symbol selection dialog listing the words of the networks on the A429 channels.
        /// </summary>
        public override object GetSymbolSelectionDialog()
        {
            List<SymbolSelectionItem> items = new List<SymbolSelectionItem>();
            using (DBLibManager manager = new DBLibManager(Database))
            {
                for (uint channel = 1; channel <= Configuration.GetChannels(BusType.A429); channel++)
                {
                    foreach (IDBNetwork network in manager.GetAllNetworksForAppChannel(new ApplicationChannel(channel, BusType.A429)))
                    {
                        string databaseName = manager.GetNetworkName(network);
                        foreach (IFrameOrPDU word in network.FrameOrPDUs)
                        {
                            items.Add(new SymbolSelectionItem { BusType = BusType.A429, ItemType = SymbolItemType.Message, DatabaseName = databaseName,
                                NodeName = word.TxNodes.Count > 0 ? word.TxNodes[0].Name : "", MessageName = word.Name, Name = word.Name,
                                FullName = databaseName + "::" + word.Name, NetworkName = "" });
                        }
                    }
                }
            }
            return new Vector.SymbolSelection.Controls.SymbolSelectionDialog(items);
        }
    }
}
