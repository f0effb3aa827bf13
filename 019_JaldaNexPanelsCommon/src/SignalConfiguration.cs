/*
 * Identifies a bus signal as a symbol, qualified by message, node, database, network and channel.
 * Null names are stored as empty strings. The qualifier pairs 2 to 6 give each part a label and a
 * value for display, and QualifiedName joins the parts from the channel down to the signal.
 */
namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A signal of a message of a database, on a network and channel.
    /// </summary>
    public class SignalConfiguration : SymbolConfiguration
    {
        public SignalConfiguration(string signalName, string messageName, string nodeName, string databaseName, string networkName, string channelName, SymbolDataTypes symbolDataType, string methodType)
            : base(SymbolTypes.Signal, signalName, symbolDataType, methodType)
        {
            MessageName = messageName ?? "";
            NodeName = nodeName ?? "";
            DatabaseName = databaseName ?? "";
            NetworkName = networkName ?? "";
            ChannelName = channelName ?? "";
        }

        public string MessageName { get; private set; }
        public string NodeName { get; private set; }
        public string DatabaseName { get; private set; }
        public string NetworkName { get; private set; }
        public string ChannelName { get; private set; }

        public override string QualifiedName
        {
            // The order is channel, database, node, message and signal. The network name is not
            // part of it and appears only as qualifier 5.
            get { return Join(ChannelName, DatabaseName, NodeName, MessageName, SymbolName); }
        }

        /// <summary>
        /// Each Name and value pair labels one part for display, from Message in slot 2 to Channel
        /// in slot 6.
        /// </summary>
        public override string SymbolQualifier2Name { get { return "Message"; } }
        public override string SymbolQualifier2 { get { return MessageName; } }
        public override string SymbolQualifier3Name { get { return "Node"; } }
        public override string SymbolQualifier3 { get { return NodeName; } }
        public override string SymbolQualifier4Name { get { return "Database"; } }
        public override string SymbolQualifier4 { get { return DatabaseName; } }
        public override string SymbolQualifier5Name { get { return "Network"; } }
        public override string SymbolQualifier5 { get { return NetworkName; } }
        public override string SymbolQualifier6Name { get { return "Channel"; } }
        public override string SymbolQualifier6 { get { return ChannelName; } }
    }
}
