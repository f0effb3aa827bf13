/*
 * Static factory that hands out new instances of the ApiImpl list and object classes of the
 * SOMEIPBinding model, typed as interfaces of the Editing namespace. Its static constructor calls
 * SOMEIPBindingTagInitializer.InitializeModule, so every type is registered for serialization
 * before the first Create call returns, without callers doing it themselves. Each Create method
 * only constructs one ApiImpl object, so every call yields a distinct instance that the caller
 * owns.
 */
using System.Runtime.CompilerServices;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.Editing
{
    /// <summary>
    /// Sealed with a private constructor, so the class has only static members and no instance can
    /// be created outside it.
    /// </summary>
    public sealed class SOMEIPBindingTagModelFactory
    {
        private SOMEIPBindingTagModelFactory()
        {
        }

        /// <summary>
        /// The runtime runs this once, before the first static member is used. If InitializeModule
        /// throws, the runtime wraps the exception in a TypeInitializationException, and every
        /// later use of the factory fails the same way.
        /// </summary>
        static SOMEIPBindingTagModelFactory()
        {
            ApiImpl.SOMEIPBindingTagInitializer.InitializeModule();
        }

        /// <summary>
        /// Because this class is declared in the Editing namespace, the unqualified element
        /// interfaces resolve to the Editing ones (Editing.IServiceFEP, not
        /// ZenraRo.FunctionBus.IServiceFEP), so callers receive editable views. ServiceFEP,
        /// ServiceConfig and EventGroupConfig lists come back as IEditableObjectList; all other
        /// lists come back as IEditableList.
        /// </summary>
        public static IEditableObjectList<IServiceFEP> CreateServiceFEPList()
        {
            return new ApiImpl.ServiceFEPList();
        }

        /// <summary>
        /// The 38 list creators appear in the same order as the list registrations in
        /// SOMEIPBindingTagInitializer, one to one. Keep the two in step when adding a type.
        /// </summary>
        public static IEditableList<ISOMEIPBinding> CreateSOMEIPBindingList()
        {
            return new ApiImpl.SOMEIPBindingList();
        }

        public static IEditableList<IAEPProxy> CreateAEPProxyList()
        {
            return new ApiImpl.AEPProxyList();
        }

        public static IEditableList<IClientFEPConfig> CreateClientFEPConfigList()
        {
            return new ApiImpl.ClientFEPConfigList();
        }

        public static IEditableList<IServerFEPConfig> CreateServerFEPConfigList()
        {
            return new ApiImpl.ServerFEPConfigList();
        }

        public static IEditableList<ISignalPDUSenderFEPConfig> CreateSignalPDUSenderFEPConfigList()
        {
            return new ApiImpl.SignalPDUSenderFEPConfigList();
        }

        public static IEditableList<ISignalPDUReceiverFEPConfig> CreateSignalPDUReceiverFEPConfigList()
        {
            return new ApiImpl.SignalPDUReceiverFEPConfigList();
        }

        public static IEditableList<INMPDUSenderFEPConfig> CreateNMPDUSenderFEPConfigList()
        {
            return new ApiImpl.NMPDUSenderFEPConfigList();
        }

        public static IEditableList<INMPDUReceiverFEPConfig> CreateNMPDUReceiverFEPConfigList()
        {
            return new ApiImpl.NMPDUReceiverFEPConfigList();
        }

        /// <summary>
        /// The element type is IIPConfig. The separate methods CreateIPv4Config and
        /// CreateIPv6Config further down create IPv4 and IPv6 configurations.
        /// </summary>
        public static IEditableList<IIPConfig> CreateIPConfigList()
        {
            return new ApiImpl.IPConfigList();
        }

        /// <summary>
        /// The element type is INEP. The IPv4NEP and IPv6NEP objects have their own creators below.
        /// </summary>
        public static IEditableList<INEP> CreateNEPList()
        {
            return new ApiImpl.NEPList();
        }

        public static IEditableList<IMAC> CreateMACList()
        {
            return new ApiImpl.MACList();
        }

        public static IEditableList<IEthernetSegment> CreateEthernetSegmentList()
        {
            return new ApiImpl.EthernetSegmentList();
        }

        public static IEditableList<IAEP> CreateAEPList()
        {
            return new ApiImpl.AEPList();
        }

        /// <summary>
        /// The second of the three lists typed as IEditableObjectList rather than IEditableList.
        /// </summary>
        public static IEditableObjectList<IServiceConfig> CreateServiceConfigList()
        {
            return new ApiImpl.ServiceConfigList();
        }

        public static IEditableList<IMethodConfig> CreateMethodConfigList()
        {
            return new ApiImpl.MethodConfigList();
        }

        public static IEditableList<IEventConfig> CreateEventConfigList()
        {
            return new ApiImpl.EventConfigList();
        }

        public static IEditableList<IFieldConfig> CreateFieldConfigList()
        {
            return new ApiImpl.FieldConfigList();
        }

        public static IEditableList<IPDUConfig> CreatePDUConfigList()
        {
            return new ApiImpl.PDUConfigList();
        }

        public static IEditableList<ISecOCProfile> CreateSecOCProfileList()
        {
            return new ApiImpl.SecOCProfileList();
        }

        public static IEditableList<ISecOCConfig> CreateSecOCConfigList()
        {
            return new ApiImpl.SecOCConfigList();
        }

        public static IEditableList<INMConfig> CreateNMConfigList()
        {
            return new ApiImpl.NMConfigList();
        }

        public static IEditableList<ISignalPDUConfig> CreateSignalPDUConfigList()
        {
            return new ApiImpl.SignalPDUConfigList();
        }

        public static IEditableList<INMPDUConfig> CreateNMPDUConfigList()
        {
            return new ApiImpl.NMPDUConfigList();
        }

        public static IEditableList<IDataId> CreateDataIdList()
        {
            return new ApiImpl.DataIdList();
        }

        public static IEditableList<IE2EProfile> CreateE2EProfileList()
        {
            return new ApiImpl.E2EProfileList();
        }

        public static IEditableList<IE2EConfig> CreateE2EConfigList()
        {
            return new ApiImpl.E2EConfigList();
        }

        /// <summary>
        /// EventGroupConfig lists are the third IEditableObjectList. The member lists just below
        /// use IEditableList again.
        /// </summary>
        public static IEditableObjectList<IEventGroupConfig> CreateEventGroupConfigList()
        {
            return new ApiImpl.EventGroupConfigList();
        }

        public static IEditableList<IEventGroupMember> CreateEventGroupMemberList()
        {
            return new ApiImpl.EventGroupMemberList();
        }

        public static IEditableList<IEventGroupFieldMember> CreateEventGroupFieldMemberList()
        {
            return new ApiImpl.EventGroupFieldMemberList();
        }

        public static IEditableList<IEventGroupPDUMember> CreateEventGroupPDUMemberList()
        {
            return new ApiImpl.EventGroupPDUMemberList();
        }

        public static IEditableList<ISDServerConfig> CreateSDServerConfigList()
        {
            return new ApiImpl.SDServerConfigList();
        }

        public static IEditableList<ISDClientConfig> CreateSDClientConfigList()
        {
            return new ApiImpl.SDClientConfigList();
        }

        public static IEditableList<ISerializationConfig> CreateSerializationConfigList()
        {
            return new ApiImpl.SerializationConfigList();
        }

        public static IEditableList<ITLVMethodConfig> CreateTLVMethodConfigList()
        {
            return new ApiImpl.TLVMethodConfigList();
        }

        public static IEditableList<ITLVStructConfig> CreateTLVStructConfigList()
        {
            return new ApiImpl.TLVStructConfigList();
        }

        public static IEditableList<ITLVDataTypeFieldConfig> CreateTLVDataTypeFieldConfigList()
        {
            return new ApiImpl.TLVDataTypeFieldConfigList();
        }

        public static IEditableList<ITLVParameterConfig> CreateTLVParameterConfigList()
        {
            return new ApiImpl.TLVParameterConfigList();
        }

        /// <summary>
        /// The 42 single-object creators start here, in the same order as the object registrations
        /// in SOMEIPBindingTagInitializer, from EthernetSegment through SOMEIPBinding.
        /// </summary>
        public static IEthernetSegment CreateEthernetSegment()
        {
            return new ApiImpl.EthernetSegment();
        }

        public static IMAC CreateMAC()
        {
            return new ApiImpl.MAC();
        }

        public static IIPv4Config CreateIPv4Config()
        {
            return new ApiImpl.IPv4Config();
        }

        public static IIPv6Config CreateIPv6Config()
        {
            return new ApiImpl.IPv6Config();
        }

        /// <summary>
        /// IPv6NEP is created before IPv4NEP, the reverse of the config pair above; each method
        /// stands alone, so the order has no effect on results.
        /// </summary>
        public static IIPv6NEP CreateIPv6NEP()
        {
            return new ApiImpl.IPv6NEP();
        }

        public static IIPv4NEP CreateIPv4NEP()
        {
            return new ApiImpl.IPv4NEP();
        }

        public static IAEP CreateAEP()
        {
            return new ApiImpl.AEP();
        }

        public static IAEPProxy CreateAEPProxy()
        {
            return new ApiImpl.AEPProxy();
        }

        /// <summary>
        /// The two subscription kinds have only object creators; this factory offers no list of
        /// them.
        /// </summary>
        public static IServerEventGroupSubscription CreateServerEventGroupSubscription()
        {
            return new ApiImpl.ServerEventGroupSubscription();
        }

        public static IClientServerEventGroupSubscription CreateClientServerEventGroupSubscription()
        {
            return new ApiImpl.ClientServerEventGroupSubscription();
        }

        /// <summary>
        /// Server and client FEP configs also have list creators above, returning IEditableList of
        /// these same Editing interfaces.
        /// </summary>
        public static IServerFEPConfig CreateServerFEPConfig()
        {
            return new ApiImpl.ServerFEPConfig();
        }

        public static IClientFEPConfig CreateClientFEPConfig()
        {
            return new ApiImpl.ClientFEPConfig();
        }

        public static ISignalPDUSenderFEPConfig CreateSignalPDUSenderFEPConfig()
        {
            return new ApiImpl.SignalPDUSenderFEPConfig();
        }

        public static ISignalPDUReceiverFEPConfig CreateSignalPDUReceiverFEPConfig()
        {
            return new ApiImpl.SignalPDUReceiverFEPConfig();
        }

        public static INMPDUSenderFEPConfig CreateNMPDUSenderFEPConfig()
        {
            return new ApiImpl.NMPDUSenderFEPConfig();
        }

        public static INMPDUReceiverFEPConfig CreateNMPDUReceiverFEPConfig()
        {
            return new ApiImpl.NMPDUReceiverFEPConfig();
        }

        public static IMethodConfig CreateMethodConfig()
        {
            return new ApiImpl.MethodConfig();
        }

        public static IDataId CreateDataId()
        {
            return new ApiImpl.DataId();
        }

        public static IE2EProfile CreateE2EProfile()
        {
            return new ApiImpl.E2EProfile();
        }

        public static IE2EConfig CreateE2EConfig()
        {
            return new ApiImpl.E2EConfig();
        }

        public static ISecOCProfile CreateSecOCProfile()
        {
            return new ApiImpl.SecOCProfile();
        }

        public static ISecOCConfig CreateSecOCConfig()
        {
            return new ApiImpl.SecOCConfig();
        }

        public static INMConfig CreateNMConfig()
        {
            return new ApiImpl.NMConfig();
        }

        public static IEventConfig CreateEventConfig()
        {
            return new ApiImpl.EventConfig();
        }

        public static IFieldConfig CreateFieldConfig()
        {
            return new ApiImpl.FieldConfig();
        }

        public static IPDUConfig CreatePDUConfig()
        {
            return new ApiImpl.PDUConfig();
        }

        public static ISignalPDUConfig CreateSignalPDUConfig()
        {
            return new ApiImpl.SignalPDUConfig();
        }

        public static INMPDUConfig CreateNMPDUConfig()
        {
            return new ApiImpl.NMPDUConfig();
        }

        public static IEventGroupMember CreateEventGroupMember()
        {
            return new ApiImpl.EventGroupMember();
        }

        public static IEventGroupFieldMember CreateEventGroupFieldMember()
        {
            return new ApiImpl.EventGroupFieldMember();
        }

        public static IEventGroupPDUMember CreateEventGroupPDUMember()
        {
            return new ApiImpl.EventGroupPDUMember();
        }

        public static IEventGroupConfig CreateEventGroupConfig()
        {
            return new ApiImpl.EventGroupConfig();
        }

        /// <summary>
        /// ServiceConfig objects belong in the IEditableObjectList that CreateServiceConfigList
        /// returns.
        /// </summary>
        public static IServiceConfig CreateServiceConfig()
        {
            return new ApiImpl.ServiceConfig();
        }

        public static ISDServerConfig CreateSDServerConfig()
        {
            return new ApiImpl.SDServerConfig();
        }

        public static ISDClientConfig CreateSDClientConfig()
        {
            return new ApiImpl.SDClientConfig();
        }

        public static ISerializationConfig CreateSerializationConfig()
        {
            return new ApiImpl.SerializationConfig();
        }

        public static ITLVParameterConfig CreateTLVParameterConfig()
        {
            return new ApiImpl.TLVParameterConfig();
        }

        public static ITLVDataTypeFieldConfig CreateTLVDataTypeFieldConfig()
        {
            return new ApiImpl.TLVDataTypeFieldConfig();
        }

        public static ITLVMethodConfig CreateTLVMethodConfig()
        {
            return new ApiImpl.TLVMethodConfig();
        }

        public static ITLVStructConfig CreateTLVStructConfig()
        {
            return new ApiImpl.TLVStructConfig();
        }

        /// <summary>
        /// Like the subscriptions, DefaultSettings has only an object creator and no list creator
        /// here.
        /// </summary>
        public static IDefaultSettings CreateDefaultSettings()
        {
            return new ApiImpl.DefaultSettings();
        }

        /// <summary>
        /// The binding object itself. CreateSOMEIPBindingList above builds a list of these, and the
        /// initializer registers both types, this one last.
        /// </summary>
        public static ISOMEIPBinding CreateSOMEIPBinding()
        {
            return new ApiImpl.SOMEIPBinding();
        }

    }

}
