/*
 * Identifies a parameter of a service interface method as a symbol. The symbol name holds the
 * parameter path, and the channel, database, interface and method name qualify it. Null strings
 * become empty, so the joined names never contain null. The path can be edited later through
 * ParameterAndPathChanged, which also clears the stored serialization string.
 */
namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A parameter of a method of a service interface (service signal), on a network and channel.
    /// </summary>
    public class ServiceSignalConfiguration : SymbolConfiguration
    {
        public ServiceSignalConfiguration(string parameterAndPath, string methodName, int serviceInstanceID, int instanceID, string serviceInterfaceAndPackage, string databaseName, string networkName, string channelName, SymbolDataTypes symbolDataType, int majorVersion, string methodType)
            : base(SymbolTypes.ServiceSignal, parameterAndPath, symbolDataType, methodType)
        {
            MethodName = methodName ?? "";
            ServiceInstanceID = serviceInstanceID;
            InstanceID = instanceID;
            // Index carries the instance id as well as InstanceID.
            Index = instanceID;
            ServiceInterfaceAndPackage = serviceInterfaceAndPackage ?? "";
            DatabaseName = databaseName ?? "";
            NetworkName = networkName ?? "";
            ChannelName = channelName ?? "";
            MajorVersion = majorVersion;
        }

        public string ParameterAndPath
        {
            get { return SymbolName; }
        }

        public string MethodName { get; private set; }
        public int ServiceInstanceID { get; private set; }
        public int InstanceID { get; private set; }
        public string ServiceInterfaceAndPackage { get; private set; }
        public string DatabaseName { get; private set; }
        public string NetworkName { get; private set; }
        public string ChannelName { get; private set; }
        public int MajorVersion { get; private set; }

        /// <summary>
        /// Whether the parameter path selects array elements (it holds an index such as [2]).
        /// </summary>
        public bool IsArray()
        {
            // Any '[' anywhere in the path counts. For example, Param.Items[2] is an array path,
            // while Param.Items is not.
            return ParameterAndPath.Contains("[");
        }

        /// <summary>
        /// Takes the edited display name (only its array indices differ from DisplaySymbolName);
        /// the configuration is serialized anew from then on.
        /// </summary>
        public void ParameterAndPathChanged(string displaySymbolName)
        {
            string prefix = Join(ChannelName, DatabaseName, ServiceInterfaceAndPackage, MethodName);
            // The edited name can arrive fully qualified. If it starts with the joined channel,
            // database, interface and method followed by '::', that prefix is cut off so only the
            // parameter path is stored. For example, with prefix P the name 'P::Param[3]' becomes
            // 'Param[3]'. A name without the prefix is stored as it is.
            if (prefix != "" && displaySymbolName.StartsWith(prefix + "::"))
            {
                displaySymbolName = displaySymbolName.Substring(prefix.Length + 2);
            }
            SymbolName = displaySymbolName;
            SerializationString = "";
        }

        public override string QualifiedName
        {
            // Runs from the channel first to the parameter path last. The first four parts are the
            // same prefix that ParameterAndPathChanged strips.
            get { return Join(ChannelName, DatabaseName, ServiceInterfaceAndPackage, MethodName, ParameterAndPath); }
        }

        public override string SymbolQualifier2Name { get { return "Method"; } }
        public override string SymbolQualifier2 { get { return MethodName; } }
        public override string SymbolQualifier3Name { get { return "Service interface"; } }
        public override string SymbolQualifier3 { get { return ServiceInterfaceAndPackage; } }
        public override string SymbolQualifier4Name { get { return "Database"; } }
        public override string SymbolQualifier4 { get { return DatabaseName; } }
    }
}
