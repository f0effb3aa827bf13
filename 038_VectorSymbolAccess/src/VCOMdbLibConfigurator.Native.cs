/*
 * Keeps the set of opened databases in memory and records which network names each database path
 * is assigned to. Opening a database loads it through Database.Load and builds one network item
 * from it, with nodes, frames, signals and environment variables below. Nodes are built first so
 * that frames, signals and environment variables can resolve node names against them. The network
 * list and the path-to-names table are shared state: opening or closing a path updates both.
 * Changed is raised only when the network list really changes. The methods return COM-style status
 * codes instead of throwing for the cases they check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JaldaNex.DataAccessLayer.NET;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VCOMdbLibConfigurator: the opened databases are read through the host's database
    /// access layer and kept in memory as one network item each, with its nodes, frames, signals and environment
    /// variables below it.
    /// </summary>
    internal partial class VCOMdbLibConfigurator
    {
        private const int S_OK = 0;
        /// <summary>
        /// The hex value exceeds int.MaxValue, so unchecked is needed to store it as a negative
        /// int.
        /// </summary>
        private const int E_FAIL = unchecked((int)0x80004005);

        private readonly List<VNativeItem> mNetworks = new List<VNativeItem>();
        /// <summary>
        /// Paths are compared without regard to case, matching the comparison CloseDatabase uses,
        /// so "A.dbc" and "a.dbc" share one entry.
        /// </summary>
        private readonly Dictionary<string, List<string>> mNetworkNames = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Raised when a database was opened or closed.
        /// </summary>
        internal event EventHandler Changed;

        /// <summary>
        /// The networks of the opened databases.
        /// </summary>
        internal IList<VNativeItem> Networks
        {
            get { return mNetworks; }
        }

        /// <summary>
        /// The names of the networks the database at the path is assigned to.
        /// </summary>
        internal IList<string> NetworkNamesOf(string path)
        {
            List<string> names;
            // A null path is mapped to the empty key because Dictionary rejects null keys. An
            // unknown path gets a fresh empty list that is not stored, so adding to that list
            // registers nothing. A known path returns the stored list itself.
            return mNetworkNames.TryGetValue(path ?? string.Empty, out names) ? names : new List<string>();
        }

        public virtual int OpenDatabase(string path, string alias, IList<string> networkNames)
        {
            // The names are added only after a successful open. This order matters: opening calls
            // CloseDatabase, which drops the path's earlier names, so adding them first would lose
            // them.
            int result = OpenDatabase(path, alias);
            if (result == S_OK && networkNames != null)
            {
                foreach (string networkName in networkNames)
                {
                    AddNetworkName(path, networkName);
                }
            }
            return result;
        }

        public virtual int OpenDatabase(string path, string alias)
        {
            // A missing path or file returns E_FAIL before any state is touched.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return E_FAIL;
            }
            // Closing first makes a reopen replace the network instead of adding a duplicate. A
            // reopen can therefore raise Changed twice, once here and once after the add. If Load
            // then throws, the old network is already gone.
            CloseDatabase(path);
            Database database = Database.Load(path, alias);
            mNetworks.Add(CreateNetwork(database));
            OnChanged();
            return S_OK;
        }

        public virtual int CloseDatabase(string path)
        {
            // Matches against the "Path" stored on each network, ignoring case. The method returns
            // S_OK even when nothing matched.
            int removed = mNetworks.RemoveAll(n => string.Equals(n.Get<string>("Path"), path, StringComparison.OrdinalIgnoreCase));
            mNetworkNames.Remove(path ?? string.Empty);
            if (removed > 0)
            {
                OnChanged();
            }
            return S_OK;
        }

        public virtual int CloseDatabases()
        {
            // The names are cleared whether or not any network was open, but Changed fires only if
            // networks were removed.
            bool any = mNetworks.Count > 0;
            mNetworks.Clear();
            mNetworkNames.Clear();
            if (any)
            {
                OnChanged();
            }
            return S_OK;
        }

        public virtual int AddNetworkName(string path, string networkName)
        {
            List<string> names;
            // A null path throws here, because Dictionary rejects null keys.
            if (!mNetworkNames.TryGetValue(path, out names))
            {
                mNetworkNames[path] = names = new List<string>();
            }
            // List.Contains compares case-sensitively, so "Net" and "net" are both kept, while an
            // exact repeat is skipped.
            if (!names.Contains(networkName))
            {
                names.Add(networkName);
            }
            return S_OK;
        }

        public virtual int RemoveNetworkName(string path, string networkName)
        {
            List<string> names;
            // Returns E_FAIL when the path has no entry or the name is not in its list.
            return mNetworkNames.TryGetValue(path, out names) && names.Remove(networkName) ? S_OK : E_FAIL;
        }

        public virtual int RemoveNetworkNames(string path)
        {
            mNetworkNames.Remove(path);
            return S_OK;
        }

        public virtual int RemoveNetworkNames()
        {
            mNetworkNames.Clear();
            return S_OK;
        }

        private void OnChanged()
        {
            // Copying the delegate first means a handler that unsubscribes between the null check
            // and the call cannot cause a null invocation.
            EventHandler handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private static VNativeItem CreateNetwork(Database database)
        {
            // The database name serves as both name and key, and every item built below is given
            // the CAN bus type.
            VNativeItem network = new VNativeItem(VSymbolType.kNetwork, database.Name, database.Name);
            network["Path"] = database.Path;
            network["BusType"] = VBusType.kCAN;
            network["NetworkName"] = database.Name;
            network["LongName"] = database.Name;
            network["SupportsPDUModel"] = false;
            // Uses the default case-sensitive comparer. If two nodes share a name, both are added
            // to the network, but the later one wins in this lookup.
            Dictionary<string, VNativeItem> nodes = new Dictionary<string, VNativeItem>();
            foreach (string nodeName in database.Nodes)
            {
                VNativeItem node = network.Add(new VNativeItem(VSymbolType.kNode, nodeName, database.Name + "::" + nodeName));
                node["BusType"] = VBusType.kCAN;
                node["NetworkName"] = database.Name;
                node["LongName"] = nodeName;
                nodes[nodeName] = node;
            }
            foreach (DatabaseFrame dbFrame in database.Frames)
            {
                // The key is "database::frame"; for example, database "Body" and frame "Door" give
                // "Body::Door".
                VNativeItem frame = network.Add(new VNativeItem(VSymbolType.kFrame, dbFrame.Name, database.Name + "::" + dbFrame.Name));
                frame["BusType"] = VBusType.kCAN;
                frame["ID"] = dbFrame.ID;
                frame["ByteCount"] = dbFrame.ByteCount;
                frame["NetworkName"] = database.Name;
                frame["LongName"] = dbFrame.Name;
                frame["Transmitter"] = dbFrame.Transmitter;
                // The raw Transmitter is always kept. The text form, TxNode and TxNodes only name
                // it when it is a known node, and give empty, null or an empty list otherwise.
                frame["TxNodesText"] = nodes.ContainsKey(dbFrame.Transmitter) ? dbFrame.Transmitter : string.Empty;
                frame["TxNode"] = nodes.ContainsKey(dbFrame.Transmitter) ? new VNodeItem(nodes[dbFrame.Transmitter]) : null;
                frame["TxNodes"] = NodeItems(nodes, new[] { dbFrame.Transmitter });
                // One wrapper is made per frame and handed to all of that frame's signals as
                // FrameOrPDU.
                VFrameItem frameItem = new VFrameItem(frame);
                frame["ArrayIndex"] = -1;
                foreach (DatabaseSignal dbSignal in dbFrame.Signals)
                {
                    // The key extends the frame's key, for example "Body::Door::Lock".
                    VNativeItem signal = frame.Add(new VNativeItem(VSymbolType.kSignal, dbSignal.Name, database.Name + "::" + dbFrame.Name + "::" + dbSignal.Name));
                    signal["BusType"] = VBusType.kCAN;
                    signal["NetworkName"] = database.Name;
                    signal["LongName"] = dbSignal.Name;
                    signal["BitCount"] = (uint)dbSignal.Length;
                    signal["GetStartBit"] = (uint)dbSignal.StartBit;
                    signal["IsMotorola"] = dbSignal.IsMotorola;
                    // "M" marks a multiplexor and a value starting with lowercase "m", such as
                    // "m3", marks a multiplexed signal. An empty value is neither.
                    signal["IsMultiplexor"] = dbSignal.Multiplex == "M";
                    signal["IsMultiplexed"] = dbSignal.Multiplex.StartsWith("m", StringComparison.Ordinal);
                    signal["Factor"] = dbSignal.Factor;
                    signal["Offset"] = dbSignal.Offset;
                    signal["Minimum"] = dbSignal.Minimum;
                    signal["Maximum"] = dbSignal.Maximum;
                    signal["Unit"] = dbSignal.Unit;
                    signal["Transmitter"] = dbFrame.Transmitter;
                    signal["TxNodesText"] = frame["TxNodesText"];
                    signal["Receivers"] = dbSignal.Receivers;
                    // The text joins all receivers with commas, for example "ECU1,ECU2", while
                    // RxNodes below keeps only names that match a node.
                    signal["RxNodesText"] = string.Join(",", dbSignal.Receivers);
                    signal["FrameOrPDU"] = frameItem;
                    signal["TxNode"] = frame["TxNode"];
                    signal["TxNodes"] = frame["TxNodes"];
                    signal["RxNodes"] = NodeItems(nodes, dbSignal.Receivers);
                    signal["ArrayIndex"] = -1;
                }
            }
            foreach (DatabaseEnvVar dbEnvVar in database.EnvVars)
            {
                // Unlike frames and signals, the key is the bare name without the database prefix.
                VNativeItem envVar = network.Add(new VNativeItem(VSymbolType.kEnvVar, dbEnvVar.Name, dbEnvVar.Name));
                envVar["BusType"] = VBusType.kCAN;
                envVar["Unit"] = dbEnvVar.Unit;
                envVar["MinValue"] = dbEnvVar.Minimum;
                envVar["MaxValue"] = dbEnvVar.Maximum;
                envVar["AccessNodes"] = dbEnvVar.Nodes;
                envVar["Nodes"] = NodeItems(nodes, dbEnvVar.Nodes);
            }
            return network;
        }

        private static IList<INodeItem> NodeItems(Dictionary<string, VNativeItem> nodes, IEnumerable<string> names)
        {
            // The result follows the order of the names given, and names with no node are dropped.
            // For example, {"A","X"} with only A defined gives one entry. Each call builds new
            // VNodeItem wrappers, so separate calls never return the same wrapper objects.
            List<INodeItem> items = new List<INodeItem>();
            foreach (string name in names)
            {
                VNativeItem node;
                if (nodes.TryGetValue(name, out node))
                {
                    items.Add(new VNodeItem(node));
                }
            }
            return items;
        }
    }
}
