/*
 * Registers 38 list types and then 42 object types of the SOMEIPBinding model for serialization,
 * one static call each, ending with DefaultSettings and SOMEIPBinding. The static constructor of
 * SOMEIPBindingTagModelFactory calls it, so the registration has run before the first factory
 * method returns an object.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// This class is only required for the .NET API. InitializeModule() must be called once
    /// before any archive is read; SOMEIPBindingTagModelFactory calls it.
    /// </summary>
    public class SOMEIPBindingTagInitializer
    {
        /// <summary>
        /// Runs once (the factory calls it), so every list and object type below is registered
        /// before any configuration is serialized or deserialized. A type left out of this list
        /// cannot take part in serialization.
        /// </summary>
        public static uint InitializeModule()
        {
            // The calls run in a plain sequence with no checks or error handling. An exception
            // from any RegisterForSerialization call ends the method before the remaining types
            // are registered.
            ServiceFEPList.RegisterForSerialization();
            SOMEIPBindingList.RegisterForSerialization();
            AEPProxyList.RegisterForSerialization();
            ClientFEPConfigList.RegisterForSerialization();
            ServerFEPConfigList.RegisterForSerialization();
            SignalPDUSenderFEPConfigList.RegisterForSerialization();
            SignalPDUReceiverFEPConfigList.RegisterForSerialization();
            NMPDUSenderFEPConfigList.RegisterForSerialization();
            NMPDUReceiverFEPConfigList.RegisterForSerialization();
            // In the factory, IPConfigList holds IIPConfig elements and NEPList holds INEP
            // elements. The concrete classes IPv4Config, IPv6Config, IPv4NEP and IPv6NEP are
            // registered on their own further down.
            IPConfigList.RegisterForSerialization();
            NEPList.RegisterForSerialization();
            MACList.RegisterForSerialization();
            EthernetSegmentList.RegisterForSerialization();
            AEPList.RegisterForSerialization();
            ServiceConfigList.RegisterForSerialization();
            MethodConfigList.RegisterForSerialization();
            EventConfigList.RegisterForSerialization();
            FieldConfigList.RegisterForSerialization();
            PDUConfigList.RegisterForSerialization();
            SecOCProfileList.RegisterForSerialization();
            SecOCConfigList.RegisterForSerialization();
            NMConfigList.RegisterForSerialization();
            SignalPDUConfigList.RegisterForSerialization();
            NMPDUConfigList.RegisterForSerialization();
            DataIdList.RegisterForSerialization();
            E2EProfileList.RegisterForSerialization();
            E2EConfigList.RegisterForSerialization();
            EventGroupConfigList.RegisterForSerialization();
            EventGroupMemberList.RegisterForSerialization();
            EventGroupFieldMemberList.RegisterForSerialization();
            EventGroupPDUMemberList.RegisterForSerialization();
            SDServerConfigList.RegisterForSerialization();
            SDClientConfigList.RegisterForSerialization();
            SerializationConfigList.RegisterForSerialization();
            TLVMethodConfigList.RegisterForSerialization();
            TLVStructConfigList.RegisterForSerialization();
            TLVDataTypeFieldConfigList.RegisterForSerialization();
            TLVParameterConfigList.RegisterForSerialization();
            // Object types follow. Some of them have no list registered above, such as the IPv4
            // and IPv6 variants, the two event-group subscription types and DefaultSettings.
            EthernetSegment.RegisterForSerialization();
            MAC.RegisterForSerialization();
            IPv4Config.RegisterForSerialization();
            IPv6Config.RegisterForSerialization();
            IPv6NEP.RegisterForSerialization();
            IPv4NEP.RegisterForSerialization();
            AEP.RegisterForSerialization();
            AEPProxy.RegisterForSerialization();
            ServerEventGroupSubscription.RegisterForSerialization();
            ClientServerEventGroupSubscription.RegisterForSerialization();
            ServerFEPConfig.RegisterForSerialization();
            ClientFEPConfig.RegisterForSerialization();
            SignalPDUSenderFEPConfig.RegisterForSerialization();
            SignalPDUReceiverFEPConfig.RegisterForSerialization();
            NMPDUSenderFEPConfig.RegisterForSerialization();
            NMPDUReceiverFEPConfig.RegisterForSerialization();
            MethodConfig.RegisterForSerialization();
            DataId.RegisterForSerialization();
            E2EProfile.RegisterForSerialization();
            E2EConfig.RegisterForSerialization();
            SecOCProfile.RegisterForSerialization();
            SecOCConfig.RegisterForSerialization();
            NMConfig.RegisterForSerialization();
            EventConfig.RegisterForSerialization();
            FieldConfig.RegisterForSerialization();
            PDUConfig.RegisterForSerialization();
            SignalPDUConfig.RegisterForSerialization();
            NMPDUConfig.RegisterForSerialization();
            EventGroupMember.RegisterForSerialization();
            EventGroupFieldMember.RegisterForSerialization();
            EventGroupPDUMember.RegisterForSerialization();
            EventGroupConfig.RegisterForSerialization();
            ServiceConfig.RegisterForSerialization();
            SDServerConfig.RegisterForSerialization();
            SDClientConfig.RegisterForSerialization();
            SerializationConfig.RegisterForSerialization();
            TLVParameterConfig.RegisterForSerialization();
            TLVDataTypeFieldConfig.RegisterForSerialization();
            TLVMethodConfig.RegisterForSerialization();
            TLVStructConfig.RegisterForSerialization();
            // DefaultSettings has no list counterpart in this sequence, so this is its only
            // registration.
            DefaultSettings.RegisterForSerialization();
            SOMEIPBinding.RegisterForSerialization();

            // The value is the constant 1 and reports nothing about the registrations; the
            // factory's static constructor discards it.
            return 1;
        }
    }
}
