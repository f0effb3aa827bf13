using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.Editing
{
	/// <summary>
	/// Describes the possible byte order of serialized content
	/// </summary>
	public enum ByteOrderType
	{
		Undefined,
		MostSignificantFirst,
		MostSignificantLast
	}

	/// <summary>
	/// Describes an IP transport protocol endpoint. It is described by a protocol (UDP or TCP) and a port number. It is used for SERVICE, EVENTGROUP and METHOD message endpoints.
	/// </summary>
	public interface IAEP : ZenraRo.FunctionBus.IAEP, IFunctionBusObject
	{
		/// <summary>
		/// The transport layer protocol of the AEP.
		/// </summary>
		new string Protocol
		{
			get;
			set;
		}

		/// <summary>
		/// change protocol
		/// </summary>
		void ChangeProtocol(string value);

		/// <summary>
		/// Port number for the given Protocol.
		/// </summary>
		new uint Port
		{
			get;
			set;
		}

		/// <summary>
		/// change port
		/// </summary>
		void ChangePort(uint value);

		/// <summary>
		/// Network End Point of the AEP.
		/// </summary>
		new INEP NEP
		{
			get;
			set;
		}

		/// <summary>
		/// change the NEP
		/// </summary>
		void ChangeNEP(INEP aINEP);
	}

	/// <summary>
	/// Container object for endpoints, which can be used by clients and servers to reach a service.
	/// </summary>
	public interface IAEPProxy : ZenraRo.FunctionBus.IAEPProxy, IFunctionBusObject
	{
		/// <summary>
		/// returns the reference to the reliable AEP
		/// </summary>
		new IAEP ReliableAEP
		{
			get;
			set;
		}

		/// <summary>
		/// change the reliable AEP
		/// </summary>
		void ChangeReliableAEP(IAEP aIAEP);

		/// <summary>
		/// returns the reference to the unreliable AEP
		/// </summary>
		new IAEP UnreliableAEP
		{
			get;
			set;
		}

		/// <summary>
		/// change the unreliable AEP
		/// </summary>
		void ChangeUnreliableAEP(IAEP aIAEP);

		/// <summary>
		/// returns the reference to the multicast AEP
		/// </summary>
		new IAEP MulticastAEP
		{
			get;
			set;
		}

		/// <summary>
		/// change the multicast AEP
		/// </summary>
		void ChangeMulticastAEP(IAEP aIAEP);
	}

	/// <summary>
	/// Describes the configuration of a client FEP..
	/// </summary>
	public interface IClientFEPConfig : ZenraRo.FunctionBus.IClientFEPConfig, IFEPConfig
	{
		new IServiceFEP FEP
		{
			get;
			set;
		}

		new IAEPProxy AEPProxy
		{
			get;
			set;
		}

		new IClientServerEventGroupSubscription ClientServerEventGroupSubscription
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the ClientServerEventGroupSubscription of the client config and sets it to the value of the parameter.
		/// </summary>
		void ChangeClientServerEventGroupSubscription(IClientServerEventGroupSubscription aIClientServerEventGroupSubscription);

		/// <summary>
		/// Identification number of a client.
		/// </summary>
		new uint ClientId
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the ClientId of the client config and sets it to the value of the parameter.
		/// </summary>
		void ChangeClientId(uint value);
	}

	/// <summary>
	/// Describes the subscription behaviour of a client for a service instance.
	/// </summary>
	public interface IClientServerEventGroupSubscription : ZenraRo.FunctionBus.IClientServerEventGroupSubscription, ZenraRo.FunctionBus.IFBModelObject
	{
		/// <summary>
		/// True if the client participates in subscribing to the EventGroup that is configured in this service instance.
		/// If true, the client has to subscribe to the configured event groups.
		/// </summary>
		new bool IsActive
		{
			// Both getter and setter are marshalled as one byte, so a native side must use a
			// one-byte boolean in both directions.
			[return: MarshalAs(UnmanagedType.U1)]
			get;
			[param: MarshalAs(UnmanagedType.U1)]
			set;
		}

		/// <summary>
		/// Changes the IsActive of the client subscription and sets it to the value of the parameter.
		/// </summary>
		void ChangeIsActive([MarshalAs(UnmanagedType.U1)] bool value);

		/// <summary>
		/// EventGroups to which the client subscribes to.
		/// </summary>
		new IEditableObjectList<IEventGroupConfig> SubscribedEventGroups
		{
			get;
		}

		/// <summary>
		/// Adds the parameter value to the list of the client's subscribed EventGroups
		/// </summary>
		void AddSubscribedEventGroup(IEventGroupConfig aEventGroupConfig);

		/// <summary>
		/// Removes the parameter value from the list of the client's subscribed EventGroups
		/// </summary>
		void RemoveSubscribedEventGroup(IEventGroupConfig aEventGroupConfig);
	}

	/// <summary>
	/// Defines a binding of a communication object to a serialization data context and one or more serialization or IP end-points.
	/// </summary>
	public interface IContextConfig : ZenraRo.FunctionBus.IContextConfig, IFunctionBusObject
	{
		/// <summary>
		/// The used data type of the communication object which can be e.g. an event, a field or a method.
		/// </summary>
		new IDataType DataType
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the Datatype of this context and sets it to the value of the parameter.
		/// </summary>
		void ChangeDataType(IDataType aIDataType);

		/// <summary>
		/// The reference to the communication object.
		/// </summary>
		new ICommunicationObject CO
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the CommunicationObject of this context and sets it to the value of the parameter.
		/// </summary>
		void ChangeCO(ICommunicationObject aICommunicationObject);

		/// <summary>
		/// The used functional endpoint.
		/// </summary>
		new IFunctionalEndPoint FEP
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the FunctionalEndPoint of this context and sets it to the value of the parameter.
		/// </summary>
		void ChangeFEP(IFunctionalEndPoint aIFunctionalEndPoint);
	}

	/// <summary>
	/// Describes the data identifier (DataId) of the profile 01 etc.
	/// </summary>
	public interface IDataId : ZenraRo.FunctionBus.IDataId, ZenraRo.FunctionBus.IFBModelObject
	{
		/// <summary>
		/// The value of the current data id.
		/// </summary>
		new uint Value
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the DataId of this dataId and sets it to the value of the parameter.
		/// </summary>
		void ChangeValue(uint value);
	}

	/// <summary>
	/// Default settings such as e.g. SDServerConfig, SDClientConfig, SerializationConfig etc.
	/// </summary>
	public interface IDefaultSettings : ZenraRo.FunctionBus.IDefaultSettings, ZenraRo.FunctionBus.IFBModelObject
	{
		/// <summary>
		/// Default SDServerConfig to be used.
		/// </summary>
		new ISDServerConfig SDServerConfig
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the SDServerConfig of the defaultConfigs and sets it to the value of the parameter.
		/// </summary>
		void ChangeSDServerConfig(ISDServerConfig aISDServerConfig);

		/// <summary>
		/// Default SDClientConfig to be used.
		/// </summary>
		new ISDClientConfig SDClientConfig
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the SDClientConfig of the defaultConfigs and sets it to the value of the parameter.
		/// </summary>
		void ChangeSDClientConfig(ISDClientConfig aISDClientConfig);

		/// <summary>
		/// Default SerializationConfig to be used.
		/// </summary>
		new ISerializationConfig SerializationConfig
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the SerializationConfig of the defaultConfigs and sets it to the value of the parameter.
		/// </summary>
		void ChangeSerializationConfig(ISerializationConfig aISerializationConfig);
	}

	/// <summary>
	/// Describe the configuration to be used with end-to-end protection.
	/// </summary>
	public interface IE2EConfig : ZenraRo.FunctionBus.IE2EConfig, ZenraRo.FunctionBus.IFBModelObject
	{
		/// <summary>
		/// The profile to be used on E2E-PDUs.
		/// </summary>
		new IE2EProfile Profile
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the E2E profile and sets it to the value of the parameter.
		/// </summary>
		void ChangeProfile(IE2EProfile aIE2EProfile);

		/// <summary>
		/// Net size of end-to-end protected data in bytes.
		/// </summary>
		new uint DataLength
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the DataLength of this e2edconfig and sets it to the value of the parameter.
		/// </summary>
		void ChangeDataLength(uint value);

		/// <summary>
		/// Max size of end-to-end protected data in bytes
		/// </summary>
		new uint MaxDataLength
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the MaxDataLength of this e2edconfig and sets it to the value of the parameter.
		/// </summary>
		void ChangeMaxDataLength(uint value);

		/// <summary>
		/// Min size of end-to-end protected data in bytes
		/// </summary>
		new uint MinDataLength
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the MinDataLength of this e2edconfig and sets it to the value of the parameter.
		/// </summary>
		void ChangeMinDataLength(uint value);

		/// <summary>
		/// The list of data ids for the current end-to-end configuration.
		/// </summary>
		new IEditableList<IDataId> DataIds
		{
			get;
		}

		/// <summary>
		/// Adds the parameter value to the list of the dataIds.
		/// </summary>
		void AddDataId(IDataId aDataId);

		/// <summary>
		/// Removes the parameter value from the list of the dataIds.
		/// </summary>
		void RemoveDataId(IDataId aDataId);
	}

	/// <summary>
	/// Describes the end-to-end protection profile, e.g. profile 01, 02 etc.
	/// </summary>
	public interface IE2EProfile : ZenraRo.FunctionBus.IE2EProfile, IFunctionBusObject
	{
		/// <summary>
		/// Start bit of the E2E counter field in bits.
		/// </summary>
		new uint CounterOffset
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the CounterOffset and sets it to the value of the parameter.
		/// </summary>
		void ChangeCounterOffset(uint value);

		/// <summary>
		/// Start bit of the DataID in bits.
		/// </summary>
		new uint CRCOffset
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the CRCOffset and sets it to the value of the parameter.
		/// </summary>
		void ChangeCRCOffset(uint value);

		/// <summary>
		/// Defines how the data id is calculated by the implementation.
		/// </summary>
		new string DataIdMode
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the DataIdMode and sets it to the value of the parameter.
		/// </summary>
		void ChangeDataIdMode(string value);

		/// <summary>
		/// unknown definition
		/// </summary>
		new uint DataIdNibbleOffset
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the DataIdNibbleOffset and sets it to the value of the parameter.
		/// </summary>
		void ChangeDataIdNibbleOffset(uint value);

		/// <summary>
		/// Maximum allowed counter delta.
		/// </summary>
		new uint MaxDeltaCounter
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the MaxDeltaCounter and sets it to the value of the parameter.
		/// </summary>
		void ChangeMaxDeltaCounter(uint value);

		/// <summary>
		/// Maximum threshold to enter Error state from Init.
		/// </summary>
		new uint MaxErrorStateInit
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the MaxErrorStateInit and sets it to the value of the parameter.
		/// </summary>
		void ChangeMaxErrorStateInit(uint value);

		/// <summary>
		/// Maximum threshold to enter Error state from Invalid.
		/// </summary>
		new uint MaxErrorStateInvalid
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the MaxErrorStateInvalid and sets it to the value of the parameter.
		/// </summary>
		void ChangeMaxErrorStateInvalid(uint value);

		/// <summary>
		/// Maximum threshold to enter Error state from Valid.
		/// </summary>
		new uint MaxErrorStateValid
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the MaxErrorStateValid and sets it to the value of the parameter.
		/// </summary>
		void ChangeMaxErrorStateValid(uint value);

		/// <summary>
		///  Maximum number of successive sample without new or repeated data.
		/// </summary>
		new uint MaxNoNewOrRepeatedData
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the MaxNoNewOrRepeatedData and sets it to the value of the parameter.
		/// </summary>
		void ChangeMaxNoNewOrRepeatedData(uint value);

		/// <summary>
		///  Minimum threshold to activate OK state from Init.
		/// </summary>
		new uint MinOkStateInit
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the MinOkStateInit and sets it to the value of the parameter.
		/// </summary>
		void ChangeMinOkStateInit(uint value);

		/// <summary>
		/// Minimum threshold to activate OK state from Invalid.
		/// </summary>
		new uint MinOkStateInvalid
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the MinOkStateInvalid and sets it to the value of the parameter.
		/// </summary>
		void ChangeMinOkStateInvalid(uint value);

		/// <summary>
		///  Minimum threshold to activate OK state from Valid.
		/// </summary>
		new uint MinOkStateValid
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the MinOkStateValid and sets it to the value of the parameter.
		/// </summary>
		void ChangeMinOkStateValid(uint value);

		/// <summary>
		/// unknown definition.
		/// </summary>
		new uint Offset
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the Offset and sets it to the value of the parameter.
		/// </summary>
		void ChangeOffset(uint value);

		/// <summary>
		/// unknown definition.
		/// </summary>
		new string ProfileBehavior
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the ProfileBehavior and sets it to the value of the parameter.
		/// </summary>
		void ChangeProfileBehavior(string value);

		/// <summary>
		/// Name of the profile.
		///  	In AUTOSAR 4.0
		///  		a) profiles are standardized (i.e. pre-built into the RTE)
		///  		b) the name of the standardized E2EProfile shall not contain any '_E2EProfile.'
		///  
		///  	In AUTOSAR 4.1
		///  		a) built-in E2E Library profiles: pre-built into the RTE: The profile name shall have the following format: (L|M|N)_D.(A|B).P<x>
		///  		b) user defined libra1ry profiles. The profile name shall have the following format: (L|M|N)_D.(A|B).U<hex>
		/// </summary>
		new string ProfileName
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the ProfileName and sets it to the value of the parameter.
		/// </summary>
		void ChangeProfileName(string value);

		/// <summary>
		/// unknown definition.
		/// </summary>
		new uint SyncCounterInit
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the SyncCounterInit and sets it to the value of the parameter.
		/// </summary>
		void ChangeSyncCounterInit(uint value);

		/// <summary>
		/// unknown definition.
		/// </summary>
		new uint UpperHeaderBitsToShift
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the UpperHeaderBitsToShift and sets it to the value of the parameter.
		/// </summary>
		void ChangeUpperHeaderBitsToShift(uint value);

		/// <summary>
		/// Size of window for Profile 06.
		/// </summary>
		new uint WindowSize
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the WindowSize and sets it to the value of the parameter.
		/// </summary>
		void ChangeWindowSize(uint value);
	}

	/// <summary>
	/// Encapsulates one or more EthernetSegments.
	/// </summary>
	public interface IEthernetSegment : ZenraRo.FunctionBus.IEthernetSegment, IFunctionBusObject
	{
		/// <summary>
		/// VLAN of the encapsulated TCP/UDP segment.
		/// </summary>
		new uint VLANId
		{
			get;
			set;
		}

		/// <summary>
		/// change the VLANId
		/// </summary>
		void ChangeVLANId(uint value);
	}

	/// <summary>
	/// Describes a configuration of an event.
	/// </summary>
	public interface IEventConfig : ZenraRo.FunctionBus.IEventConfig, IProviderSpecificInfo
	{
		/// <summary>
		/// Reference to the event.
		/// </summary>
		new ISignal Event
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the signal and sets it to the value of the parameter.
		/// </summary>
		void ChangeEvent(ISignal aISignal);

		/// <summary>
		/// Identification number of the event.
		/// </summary>
		new uint EventId
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the EventId of this EventConfig and sets it to the value of the parameter.
		/// </summary>
		void ChangeEventId(uint value);

		/// <summary>
		/// Reference to the Secure Onboard Communication (SecOC) configuration which has been found in the loaded settings.
		/// </summary>
		new ISecOCConfig SecOC
		{
			get;
			set;
		}

		/// <summary>
		/// change the reference to the SecOC configuration
		/// </summary>
		void ChangeSecOC(ISecOCConfig aISecOCConfig);

		/// <summary>
		///  Reference to the E2E Protection configuration which has been found in the loaded settings.
		/// </summary>
		new IE2EConfig E2E
		{
			get;
			set;
		}

		/// <summary>
		/// change the reference to the E2E configuration
		/// </summary>
		void ChangeE2E(IE2EConfig aIE2EConfig);
	}

	/// <summary>
	/// Describes the configuration of an event group.
	/// </summary>
	public interface IEventGroupConfig : ZenraRo.FunctionBus.IEventGroupConfig, IFunctionBusObject
	{
		/// <summary>
		/// Identification number of event group.
		/// </summary>
		new uint EventGroupId
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the id of the event group.
		/// </summary>
		void ChangeEventGroupId(uint value);

		/// <summary>
		/// Events which are contained in a event group.
		/// </summary>
		new IEditableList<IEventGroupMember> EventGroupMembers
		{
			get;
		}

		/// <summary>
		/// Adds an event member to the list.
		/// </summary>
		void AddEventGroupMember(IEventGroupMember aEventGroupMember);

		/// <summary>
		/// Removes a member from the list.
		/// </summary>
		void RemoveEventGroupMember(IEventGroupMember aEventGroupMember);

		/// <summary>
		/// Fields which are contained in a FieldEventGroup.
		/// </summary>
		new IEditableList<IEventGroupFieldMember> EventGroupFieldMembers
		{
			get;
		}

		/// <summary>
		/// Adds a field member to the list.
		/// </summary>
		void AddEventGroupFieldMember(IEventGroupFieldMember aEventGroupFieldMember);

		/// <summary>
		/// Removes a field member from the list.
		/// </summary>
		void RemoveEventGroupFieldMember(IEventGroupFieldMember aEventGroupFieldMember);

		/// <summary>
		///  PDUs which are contained in a PDUEventGroup.
		/// </summary>
		new IEditableList<IEventGroupPDUMember> EventGroupPDUMembers
		{
			get;
		}

		/// <summary>
		/// Adds a PDU to the list.
		/// </summary>
		void AddEventGroupPDUMember(IEventGroupPDUMember aEventGroupPDUMember);

		/// <summary>
		/// Removes a PDU from the list.
		/// </summary>
		void RemoveEventGroupPDUMember(IEventGroupPDUMember aEventGroupPDUMember);

		/// <summary>
		/// Static threshold to switch from unicast to multicast messaging.
		/// </summary>
		new uint MulticastThreshold
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the MulticastThreshold of this eventgroupconfig and sets it to the value of the parameter.
		/// </summary>
		void ChangeMulticastThreshold(uint value);

		new IServerEventGroupSubscription ServerEventGroupSubscription
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the ServerEventGroupSubscription of this eventgroupconfig and sets it to the value of the parameter.
		/// </summary>
		void ChangeServerEventGroupSubscription(IServerEventGroupSubscription aIServerEventGroupSubscription);
	}

	/// <summary>
	/// Describes a member Field in an EventGroup.
	/// </summary>
	public interface IEventGroupFieldMember : ZenraRo.FunctionBus.IEventGroupFieldMember, ZenraRo.FunctionBus.IFBModelObject
	{
		/// <summary>
		/// Reference to the Field that is a member of this EventGroup.
		/// </summary>
		new ICOField Field
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the Field and sets it to the value of the parameter.
		/// </summary>
		void ChangeField(ICOField aICOField);
	}

	/// <summary>
	/// Describes an Event member in an EventGroup.
	/// </summary>
	public interface IEventGroupMember : ZenraRo.FunctionBus.IEventGroupMember, ZenraRo.FunctionBus.IFBModelObject
	{
		/// <summary>
		/// Reference to the Event that is a member of this EventGroup. The Event can or can not be reliable.
		/// </summary>
		new ISignal Event
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the Event and sets it to the value of the parameter.
		/// </summary>
		void ChangeEvent(ISignal aISignal);
	}

	/// <summary>
	/// Describes a PDU member in an EventGroup.
	/// </summary>
	public interface IEventGroupPDUMember : ZenraRo.FunctionBus.IEventGroupPDUMember, ZenraRo.FunctionBus.IFBModelObject
	{
		/// <summary>
		/// The PDU that is a member of the current EventGroup.
		/// </summary>
		new IPDU PDU
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the PDU and sets it to the value of the parameter.
		/// </summary>
		void ChangePDU(IPDU aIPDU);
	}

	/// <summary>
	/// Describes a Functional Endpoint configuration.
	/// </summary>
	public interface IFEPConfig : ZenraRo.FunctionBus.IFEPConfig, ZenraRo.FunctionBus.IFBModelObject
	{
		/// <summary>
		/// The functional Endpoint of a service instance.
		/// </summary>
		new IServiceFEP FEP
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the FEP and sets it to the value of the parameter.
		/// </summary>
		void ChangeFEP(IServiceFEP aIServiceFEP);

		/// <summary>
		/// The AEPProxy of a service instance.
		/// </summary>
		new IAEPProxy AEPProxy
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the AEPProxy and sets it to the value of the parameter.
		/// </summary>
		void ChangeAEPProxy(IAEPProxy aIAEPProxy);
	}

	/// <summary>
	/// Describes the configuration of a field object in a service instance.
	/// </summary>
	public interface IFieldConfig : ZenraRo.FunctionBus.IFieldConfig, IProviderSpecificInfo
	{
		/// <summary>
		/// The configured Field.
		/// </summary>
		new ICOField Field
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the Fields and sets it to the value of the parameter.
		/// </summary>
		void ChangeField(ICOField aICOField);

		/// <summary>
		/// The methodId for this field's notification.
		/// </summary>
		new IEventConfig Notification
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the notification Id and sets it to the value of the parameter.
		/// </summary>
		void ChangeNotification(IEventConfig aIEventConfig);

		/// <summary>
		/// The methodId for this field's getter.
		/// </summary>
		new IMethodConfig Getter
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the getter Id and sets it to the value of the parameter.
		/// </summary>
		void ChangeGetter(IMethodConfig aIMethodConfig);

		/// <summary>
		/// The methodId for this field's setter.
		/// </summary>
		new IMethodConfig Setter
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the setter Id and sets it to the value of the parameter.
		/// </summary>
		void ChangeSetter(IMethodConfig aIMethodConfig);
	}

	/// <summary>
	/// Describes the network layer configuration on IP level.
	/// </summary>
	public interface IIPConfig : ZenraRo.FunctionBus.IIPConfig, IFunctionBusObject
	{
		/// <summary>
		/// A UDP AEP for multicast communication to the SD protocol data unit.
		/// </summary>
		new IAEP SDMulticastAEP
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the SDMulticastAEP of this IPconfig and sets it to the value of the parameter.
		/// </summary>
		void ChangeSDMulticastAEP(IAEP aIAEP);

		/// <summary>
		/// The AEP for multicast of Events and PDUs.
		/// </summary>
		new IAEP MulticastAEP
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the MulticastAEP of this IPconfig and sets it to the value of the parameter.
		/// </summary>
		void ChangeMulticastAEP(IAEP aIAEP);

		/// <summary>
		/// Reference to the EthernetSegment for this IP configuration.
		/// </summary>
		new IEthernetSegment EthernetSegment
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the EthernetSegment of this IPconfig and sets it to the value of the parameter.
		/// </summary>
		void ChangeEthernetSegment(IEthernetSegment aIEthernetSegment);
	}

	/// <summary>
	/// Describes the ipv4 specific network layer configuration.
	/// </summary>
	public interface IIPv4Config : ZenraRo.FunctionBus.IIPv4Config, IIPConfig
	{
		/// <summary>
		/// A UDP AEP for multicast communication to the SD protocol data unit.
		/// </summary>
		new IAEP SDMulticastAEP
		{
			get;
			set;
		}

		/// <summary>
		/// The AEP for multicast of Events and PDUs.
		/// </summary>
		new IAEP MulticastAEP
		{
			get;
			set;
		}

		/// <summary>
		/// Reference to the EthernetSegment for this IP configuration.
		/// </summary>
		new IEthernetSegment EthernetSegment
		{
			get;
			set;
		}

		/// <summary>
		/// The subnet address for IPv4.
		/// </summary>
		new string SubNetAddress
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the SubNetAddress of this ipv4 config and sets it to the value of the parameter.
		/// </summary>
		void ChangeSubNetAddress(string value);

		/// <summary>
		/// The subnet mask for IPv4.
		/// </summary>
		new string SubNetMask
		{
			get;
			set;
		}

		/// <summary>
		/// Changes the SubNetMask of this ipv4 config and sets it to the value of the parameter.
		/// </summary>
		void ChangeSubNetMask(string value);
	}
}
