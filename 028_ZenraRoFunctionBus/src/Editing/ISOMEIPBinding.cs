/*
 * Root editable binding holding twenty-four get-only lists of model objects. They run from MACs,
 * segments and endpoints through FEP, PDU, NM, SD, serialization and TLV configs. It also holds
 * two scalar settings, a uint SimulationChannel and a DefaultSettings reference, each with a
 * setter and a Change method. Every list has a paired Add and Remove method taking the element
 * object itself. The list properties have no setter, so a caller cannot swap in a new list
 * instance through this interface.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface ISOMEIPBinding : ZenraRo.FunctionBus.ISOMEIPBinding, IProviderSpecificInfo 
    {		
		/// <summary>
		/// This is a plain uint with no range declared. It is set through the setter or
		/// ChangeSimulationChannel.
		/// </summary>
		uint SimulationChannel
		{ 
			get; 
			set;			
		}
		
		void ChangeSimulationChannel(uint value);
		
		/// <summary>
		/// This property is get-only, so callers always see the same list instance. AddMAC and
		/// RemoveMAC are the declared way to change what it holds.
		/// </summary>
		IEditableList<IMAC> MACs
		{ 
			get; 
		}
						
		/// <summary>
		/// Add and Remove take the object, not an index or id, so removal is by reference. Behavior
		/// on duplicates or unknown items rests with the implementation.
		/// </summary>
		void AddMAC(IMAC aMAC);
						
		void RemoveMAC(IMAC aMAC);
		
		IEditableList<IEthernetSegment> EthernetSegments
		{ 
			get; 
		}
						
		void AddEthernetSegment(IEthernetSegment aEthernetSegment);
						
		void RemoveEthernetSegment(IEthernetSegment aEthernetSegment);
		
		IEditableList<IIPConfig> IPConfigs
		{ 
			get; 
		}
						
		void AddIPConfig(IIPConfig aIPConfig);
						
		void RemoveIPConfig(IIPConfig aIPConfig);
		
		IEditableList<INEP> NEPs
		{ 
			get; 
		}
						
		void AddNEP(INEP aNEP);
						
		void RemoveNEP(INEP aNEP);
		
		IEditableList<IAEP> AEPs
		{ 
			get; 
		}
						
		void AddAEP(IAEP aAEP);
						
		void RemoveAEP(IAEP aAEP);
		
		IEditableList<IAEPProxy> AEPProxies
		{ 
			get; 
		}
						
		/// <summary>
		/// These are the Add and Remove members for the AEPProxies list, named as they stand.
		/// </summary>
		void AddAEPProxie(IAEPProxy aAEPProxy);
						
		void RemoveAEPProxie(IAEPProxy aAEPProxy);
		
		IEditableList<IClientFEPConfig> ClientFEPConfigs
		{ 
			get; 
		}
						
		void AddClientFEPConfig(IClientFEPConfig aClientFEPConfig);
						
		void RemoveClientFEPConfig(IClientFEPConfig aClientFEPConfig);
		
		IEditableList<IServerFEPConfig> ServerFEPConfigs
		{ 
			get; 
		}
						
		void AddServerFEPConfig(IServerFEPConfig aServerFEPConfig);
						
		void RemoveServerFEPConfig(IServerFEPConfig aServerFEPConfig);
		
		IEditableList<ISignalPDUSenderFEPConfig> SignalPDUSenderFEPConfigs
		{ 
			get; 
		}
						
		void AddSignalPDUSenderFEPConfig(ISignalPDUSenderFEPConfig aSignalPDUSenderFEPConfig);
						
		void RemoveSignalPDUSenderFEPConfig(ISignalPDUSenderFEPConfig aSignalPDUSenderFEPConfig);
		
		IEditableList<ISignalPDUReceiverFEPConfig> SignalPDUReceiverFEPConfigs
		{ 
			get; 
		}
						
		void AddSignalPDUReceiverFEPConfig(ISignalPDUReceiverFEPConfig aSignalPDUReceiverFEPConfig);
						
		void RemoveSignalPDUReceiverFEPConfig(ISignalPDUReceiverFEPConfig aSignalPDUReceiverFEPConfig);
		
		IEditableList<INMPDUSenderFEPConfig> NMPDUSenderFEPConfigs
		{ 
			get; 
		}
						
		void AddNMPDUSenderFEPConfig(INMPDUSenderFEPConfig aNMPDUSenderFEPConfig);
						
		void RemoveNMPDUSenderFEPConfig(INMPDUSenderFEPConfig aNMPDUSenderFEPConfig);
		
		IEditableList<INMPDUReceiverFEPConfig> NMPDUReceiverFEPConfigs
		{ 
			get; 
		}
						
		void AddNMPDUReceiverFEPConfig(INMPDUReceiverFEPConfig aNMPDUReceiverFEPConfig);
						
		void RemoveNMPDUReceiverFEPConfig(INMPDUReceiverFEPConfig aNMPDUReceiverFEPConfig);
		
		/// <summary>
		/// This is the only collection in the binding typed IEditableObjectList rather than
		/// IEditableList.
		/// </summary>
		IEditableObjectList<IServiceConfig> ServiceConfigs
		{ 
			get; 
		}
						
		void AddServiceConfig(IServiceConfig aServiceConfig);
						
		void RemoveServiceConfig(IServiceConfig aServiceConfig);
		
		IEditableList<ISecOCProfile> SecOCProfiles
		{ 
			get; 
		}
						
		void AddSecOCProfile(ISecOCProfile aSecOCProfile);
						
		void RemoveSecOCProfile(ISecOCProfile aSecOCProfile);
		
		IEditableList<IE2EProfile> E2EProfiles
		{ 
			get; 
		}
						
		void AddE2EProfile(IE2EProfile aE2EProfile);
						
		void RemoveE2EProfile(IE2EProfile aE2EProfile);
		
		IEditableList<INMConfig> NMConfigs
		{ 
			get; 
		}
						
		void AddNMConfig(INMConfig aNMConfig);
						
		void RemoveNMConfig(INMConfig aNMConfig);
		
		/// <summary>
		/// This list and SignalPDUConfigs further down both hold ISignalPDUConfig, each with its
		/// own Add/Remove pair. Code must call the pair matching the list it means to change.
		/// </summary>
		IEditableList<ISignalPDUConfig> ISignalPDUConfigs
		{ 
			get; 
		}
						
		void AddISignalPDUConfig(ISignalPDUConfig aSignalPDUConfig);
						
		void RemoveISignalPDUConfig(ISignalPDUConfig aSignalPDUConfig);
		
		IEditableList<INMPDUConfig> NMPDUConfigs
		{ 
			get; 
		}
						
		void AddNMPDUConfig(INMPDUConfig aNMPDUConfig);
						
		void RemoveNMPDUConfig(INMPDUConfig aNMPDUConfig);
		
		IEditableList<ISDServerConfig> SDServerConfigs
		{ 
			get; 
		}
						
		void AddSDServerConfig(ISDServerConfig aSDServerConfig);
						
		void RemoveSDServerConfig(ISDServerConfig aSDServerConfig);
		
		IEditableList<ISDClientConfig> SDClientConfigs
		{ 
			get; 
		}
						
		void AddSDClientConfig(ISDClientConfig aSDClientConfig);
						
		void RemoveSDClientConfig(ISDClientConfig aSDClientConfig);
		
		IEditableList<ISerializationConfig> SerializationConfigs
		{ 
			get; 
		}
						
		void AddSerializationConfig(ISerializationConfig aSerializationConfig);
						
		void RemoveSerializationConfig(ISerializationConfig aSerializationConfig);
		
		IEditableList<ITLVMethodConfig> TLVMethodConfigs
		{ 
			get; 
		}
						
		void AddTLVMethodConfig(ITLVMethodConfig aTLVMethodConfig);
						
		void RemoveTLVMethodConfig(ITLVMethodConfig aTLVMethodConfig);
		
		IEditableList<ITLVStructConfig> TLVStructConfigs
		{ 
			get; 
		}
						
		void AddTLVStructConfig(ITLVStructConfig aTLVStructConfig);
						
		void RemoveTLVStructConfig(ITLVStructConfig aTLVStructConfig);
		
		/// <summary>
		/// Besides SimulationChannel, this is the binding's only single-value member. It can be
		/// replaced via the setter or ChangeDefaultSettings.
		/// </summary>
		IDefaultSettings DefaultSettings
		{ 
			get; 
			set;			
		}
		
		void ChangeDefaultSettings(IDefaultSettings aIDefaultSettings);
		
		/// <summary>
		/// This is the second list of ISignalPDUConfig; see ISignalPDUConfigs above.
		/// </summary>
		IEditableList<ISignalPDUConfig> SignalPDUConfigs
		{ 
			get; 
		}
						
		void AddSignalPDUConfig(ISignalPDUConfig aSignalPDUConfig);
						
		void RemoveSignalPDUConfig(ISignalPDUConfig aSignalPDUConfig);
	}
}
