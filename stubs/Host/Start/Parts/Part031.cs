// Host stand-in for part 031: the node signal panel for the Tx node "Engine" of a small CAN database
// (Data/NodeSignalPanel031.txt, or the file given on the command line) on CAN channel 1; "bus" after the node opens
// it in bus context, with the Rx nodes to choose.
using System.IO;
using System.Windows.Forms;
using HostStart.Lin;
using HostStart.NodeSignalPanel031;
using JaldaNex;
using JaldaNex.DatabaseUtils;
using ZenraRo.NodeSignalPanel;

namespace HostStart.Parts
{
    public class Part031 : HostPart
    {
        public override string Number
        {
            get { return "031"; }
        }

        public override string Title
        {
            get { return "Node signal panel ([database.txt] [txNode] [bus])"; }
        }

        public override int Start(string[] args)
        {
            string database = args.Length > 0 ? args[0] : Path.Combine(Path.GetDirectoryName(typeof(Part031).Assembly.Location), "Data", "NodeSignalPanel031.txt");
            string txNode = args.Length > 1 ? args[1] : "Engine";
            VMainApplication panel = Create(database, txNode, new NodeSignalPanelHelper(), args.Length > 2 && args[2] == "bus");

            Form window = CreateWindow(panel.DefaultWindowTitle, 900, 500, panel.Control);
            Application.Run(window);
            return 0;
        }

        /// <summary>
        /// Loads the database on CAN channel 1 and creates the panel for the Tx node as the host does:
        /// properties, helper, Update.
        /// </summary>
        public static VMainApplication Create(string database, string txNode, INodeSignalPanelHelper helper)
        {
            return Create(database, txNode, helper, false);
        }

        /// <summary>
        /// The same in bus context (the panel of the whole bus, with the Rx nodes to choose) or node context.
        /// </summary>
        public static VMainApplication Create(string database, string txNode, INodeSignalPanelHelper helper, bool busContext)
        {
            DBLibManager.AddNetwork(CanNetwork.Read(database), Path.GetFileNameWithoutExtension(database), new ApplicationChannel(1, BusType.CAN));
            HostApplication app = new HostApplication();
            VMainApplication panel = new VMainApplication(app);
            panel.NodeSignalPanelHelper = helper;
            panel.AppChannel = 1;
            panel.BusType = BusType.CAN;
            panel.BusContext = busContext;
            panel.DatabaseName = Path.GetFileNameWithoutExtension(database);
            panel.TxECUName = txNode;
            panel.Activated = true;
            panel.Update();
            return panel;
        }
    }
}
