using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus
{
	/// <summary>
	/// Describes the possible byte order of serialized content
	/// </summary>
	public enum ByteOrderType
	{
		/// <summary>
		/// Undefined is the default value, so a configuration that never sets a byte order reports
		/// Undefined rather than a real order.
		/// </summary>
		Undefined,
		MostSignificantFirst,
		MostSignificantLast
	}

	/// <summary>
	/// Describes an IP transport protocol endpoint. It is described by a protocol (UDP or TCP) and a port number. It is used for SERVICE, EVENTGROUP and METHOD message endpoints.
	/// </summary>
	public interface IAEP : IFunctionBusObject
	{
		/// <summary>
		/// The transport layer protocol of the AEP.
		/// </summary>
		string Protocol
		{
			get;
		}

		/// <summary>
		/// Port number for the given Protocol.
		/// </summary>
		uint Port
		{
			get;
		}

		/// <summary>
		/// Network End Point of the AEP.
		/// </summary>
		INEP NEP
		{
			get;
		}
	}

	/// <summary>
	/// Container object for endpoints, which can be used by clients and servers to reach a service.
	/// </summary>
	public interface IAEPProxy : IFunctionBusObject
	{
		/// <summary>
		/// returns the reference to the reliable AEP
		/// </summary>
		IAEP ReliableAEP
		{
			get;
		}

		/// <summary>
		/// returns the reference to the unreliable AEP
		/// </summary>
		IAEP UnreliableAEP
		{
			get;
		}

		/// <summary>
		/// returns the reference to the multicast AEP
		/// </summary>
		IAEP MulticastAEP
		{
			get;
		}
	}

	/// <summary>
	/// Describes the configuration of a client FEP..
	/// </summary>
	public interface IClientFEPConfig : IFEPConfig
	{
		IClientServerEventGroupSubscription ClientServerEventGroupSubscription
		{
			get;
		}

		/// <summary>
		/// Identification number of a client.
		/// </summary>
		uint ClientId
		{
			get;
		}
	}

	/// <summary>
	/// Describes the subscription behaviour of a client for a service instance.
	/// </summary>
	public interface IClientServerEventGroupSubscription : IFBModelObject
	{
		/// <summary>
		/// True if the client participates in subscribing to the EventGroup that is configured in this service instance.
		/// If true, the client has to subscribe to the configured event groups.
		/// </summary>
		bool IsActive
		{
			// Marshalled as a single byte, matching a one-byte native boolean instead of the
			// default four-byte BOOL.
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		/// <summary>
		/// EventGroups to which the client subscribes to.
		/// </summary>
		IObjectList<IEventGroupConfig> SubscribedEventGroups
		{
			get;
		}
	}

	/// <summary>
	/// Defines a binding of a communication object to a serialization data context and one or more serialization or IP end-points.
	/// </summary>
	public interface IContextConfig : IFunctionBusObject
	{
		/// <summary>
		/// The used data type of the communication object which can be e.g. an event, a field or a method.
		/// </summary>
		IDataType DataType
		{
			get;
		}

		/// <summary>
		/// The reference to the communication object.
		/// </summary>
		ICommunicationObject CO
		{
			get;
		}

		/// <summary>
		/// The used functional endpoint.
		/// </summary>
		IFunctionalEndPoint FEP
		{
			get;
		}
	}

	/// <summary>
	/// Describes the data identifier (DataId) of the profile 01 etc.
	/// </summary>
	public interface IDataId : IFBModelObject
	{
		/// <summary>
		/// The value of the current data id.
		/// </summary>
		uint Value
		{
			get;
		}
	}

	/// <summary>
	/// Default settings such as e.g. SDServerConfig, SDClientConfig, SerializationConfig etc.
	/// </summary>
	public interface IDefaultSettings : IFBModelObject
	{
		/// <summary>
		/// Default SDServerConfig to be used.
		/// </summary>
		ISDServerConfig SDServerConfig
		{
			get;
		}

		/// <summary>
		/// Default SDClientConfig to be used.
		/// </summary>
		ISDClientConfig SDClientConfig
		{
			get;
		}

		/// <summary>
		/// Default SerializationConfig to be used.
		/// </summary>
		ISerializationConfig SerializationConfig
		{
			get;
		}
	}

	/// <summary>
	/// Describe the configuration to be used with end-to-end protection.
	/// </summary>
	public interface IE2EConfig : IFBModelObject
	{
		/// <summary>
		/// The profile to be used on E2E-PDUs.
		/// </summary>
		IE2EProfile Profile
		{
			get;
		}

		/// <summary>
		/// Net size of end-to-end protected data in bytes.
		/// </summary>
		uint DataLength
		{
			get;
		}

		/// <summary>
		/// Max size of end-to-end protected data in bytes
		/// </summary>
		uint MaxDataLength
		{
			get;
		}

		/// <summary>
		/// Min size of end-to-end protected data in bytes
		/// </summary>
		uint MinDataLength
		{
			get;
		}

		/// <summary>
		/// The list of data ids for the current end-to-end configuration.
		/// </summary>
		IList<IDataId> DataIds
		{
			get;
		}
	}

	/// <summary>
	/// Describes the end-to-end protection profile, e.g. profile 01, 02 etc.
	/// </summary>
	public interface IE2EProfile : IFunctionBusObject
	{
		/// <summary>
		/// Start bit of the E2E counter field in bits.
		/// </summary>
		uint CounterOffset
		{
			get;
		}

		/// <summary>
		/// Start bit of the DataID in bits.
		/// </summary>
		uint CRCOffset
		{
			get;
		}

		/// <summary>
		/// Defines how the data id is calculated by the implementation.
		/// </summary>
		string DataIdMode
		{
			get;
		}

		/// <summary>
		/// unknown definition
		/// </summary>
		uint DataIdNibbleOffset
		{
			get;
		}

		/// <summary>
		/// Maximum allowed counter delta.
		/// </summary>
		uint MaxDeltaCounter
		{
			get;
		}

		/// <summary>
		/// Maximum threshold to enter Error state from Init.
		/// </summary>
		uint MaxErrorStateInit
		{
			get;
		}

		/// <summary>
		/// Maximum threshold to enter Error state from Invalid.
		/// </summary>
		uint MaxErrorStateInvalid
		{
			get;
		}

		/// <summary>
		/// Maximum threshold to enter Error state from Valid.
		/// </summary>
		uint MaxErrorStateValid
		{
			get;
		}

		/// <summary>
		///  Maximum number of successive sample without new or repeated data.
		/// </summary>
		uint MaxNoNewOrRepeatedData
		{
			get;
		}

		/// <summary>
		///  Minimum threshold to activate OK state from Init.
		/// </summary>
		uint MinOkStateInit
		{
			get;
		}

		/// <summary>
		/// Minimum threshold to activate OK state from Invalid.
		/// </summary>
		uint MinOkStateInvalid
		{
			get;
		}

		/// <summary>
		///  Minimum threshold to activate OK state from Valid.
		/// </summary>
		uint MinOkStateValid
		{
			get;
		}

		/// <summary>
		/// unknown definition.
		/// </summary>
		uint Offset
		{
			get;
		}

		/// <summary>
		/// unknown definition.
		/// </summary>
		string ProfileBehavior
		{
			get;
		}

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
		string ProfileName
		{
			get;
		}

		/// <summary>
		/// unknown definition.
		/// </summary>
		uint SyncCounterInit
		{
			get;
		}

		/// <summary>
		/// unknown definition.
		/// </summary>
		uint UpperHeaderBitsToShift
		{
			get;
		}

		/// <summary>
		/// Size of window for Profile 06.
		/// </summary>
		uint WindowSize
		{
			get;
		}
	}

	/// <summary>
	/// Encapsulates one or more EthernetSegments.
	/// </summary>
	public interface IEthernetSegment : IFunctionBusObject
	{
		/// <summary>
		/// VLAN of the encapsulated TCP/UDP segment.
		/// </summary>
		uint VLANId
		{
			get;
		}
	}

	/// <summary>
	/// Describes a configuration of an event.
	/// </summary>
	public interface IEventConfig : IProviderSpecificInfo
	{
		/// <summary>
		/// Reference to the event.
		/// </summary>
		ISignal Event
		{
			get;
		}

		/// <summary>
		/// Identification number of the event.
		/// </summary>
		uint EventId
		{
			get;
		}

		/// <summary>
		/// Reference to the Secure Onboard Communication (SecOC) configuration which has been found in the loaded settings.
		/// </summary>
		ISecOCConfig SecOC
		{
			get;
		}

		/// <summary>
		///  Reference to the E2E Protection configuration which has been found in the loaded settings.
		/// </summary>
		IE2EConfig E2E
		{
			get;
		}
	}

	/// <summary>
	/// Describes the configuration of an event group.
	/// </summary>
	public interface IEventGroupConfig : IFunctionBusObject
	{
		/// <summary>
		/// Identification number of event group.
		/// </summary>
		uint EventGroupId
		{
			get;
		}

		/// <summary>
		/// Events which are contained in a event group.
		/// </summary>
		IList<IEventGroupMember> EventGroupMembers
		{
			get;
		}

		/// <summary>
		/// Fields which are contained in a FieldEventGroup.
		/// </summary>
		IList<IEventGroupFieldMember> EventGroupFieldMembers
		{
			get;
		}

		/// <summary>
		///  PDUs which are contained in a PDUEventGroup.
		/// </summary>
		IList<IEventGroupPDUMember> EventGroupPDUMembers
		{
			get;
		}

		/// <summary>
		/// Static threshold to switch from unicast to multicast messaging.
		/// </summary>
		uint MulticastThreshold
		{
			get;
		}

		IServerEventGroupSubscription ServerEventGroupSubscription
		{
			get;
		}
	}

	/// <summary>
	/// Describes a member Field in an EventGroup.
	/// </summary>
	public interface IEventGroupFieldMember : IFBModelObject
	{
		/// <summary>
		/// Reference to the Field that is a member of this EventGroup.
		/// </summary>
		ICOField Field
		{
			get;
		}
	}

	/// <summary>
	/// Describes an Event member in an EventGroup.
	/// </summary>
	public interface IEventGroupMember : IFBModelObject
	{
		/// <summary>
		/// Reference to the Event that is a member of this EventGroup. The Event can or can not be reliable.
		/// </summary>
		ISignal Event
		{
			get;
		}
	}

	/// <summary>
	/// Describes a PDU member in an EventGroup.
	/// </summary>
	public interface IEventGroupPDUMember : IFBModelObject
	{
		/// <summary>
		/// The PDU that is a member of the current EventGroup.
		/// </summary>
		IPDU PDU
		{
			get;
		}
	}

	/// <summary>
	/// Describes a Functional Endpoint configuration.
	/// </summary>
	public interface IFEPConfig : IFBModelObject
	{
		/// <summary>
		/// The functional Endpoint of a service instance.
		/// </summary>
		IServiceFEP FEP
		{
			get;
		}

		/// <summary>
		/// The AEPProxy of a service instance.
		/// </summary>
		IAEPProxy AEPProxy
		{
			get;
		}
	}

	/// <summary>
	/// Describes the configuration of a field object in a service instance.
	/// </summary>
	public interface IFieldConfig : IProviderSpecificInfo
	{
		/// <summary>
		/// The configured Field.
		/// </summary>
		ICOField Field
		{
			get;
		}

		/// <summary>
		/// The methodId for this field's notification.
		/// </summary>
		IEventConfig Notification
		{
			get;
		}

		/// <summary>
		/// The methodId for this field's getter.
		/// </summary>
		IMethodConfig Getter
		{
			get;
		}

		/// <summary>
		/// The methodId for this field's setter.
		/// </summary>
		IMethodConfig Setter
		{
			get;
		}
	}

	/// <summary>
	/// Describes the network layer configuration on IP level.
	/// </summary>
	public interface IIPConfig : IFunctionBusObject
	{
		/// <summary>
		/// A UDP AEP for multicast communication to the SD protocol data unit.
		/// </summary>
		IAEP SDMulticastAEP
		{
			get;
		}

		/// <summary>
		/// The AEP for multicast of Events and PDUs.
		/// </summary>
		IAEP MulticastAEP
		{
			get;
		}

		/// <summary>
		/// Reference to the EthernetSegment for this IP configuration.
		/// </summary>
		IEthernetSegment EthernetSegment
		{
			get;
		}
	}

	/// <summary>
	/// Extends IPConfig. Describes the ipv4 specific network layer configuration.
	/// </summary>
	public interface IIPv4Config : IIPConfig
	{
		/// <summary>
		/// The subnet address for IPv4.
		/// </summary>
		string SubNetAddress
		{
			get;
		}

		/// <summary>
		/// The subnet mask for IPv4.
		/// </summary>
		string SubNetMask
		{
			get;
		}
	}

	/// <summary>
	/// Extends NEP. Describes the ipv4-specific network endpoint
	/// </summary>
	public interface IIPv4NEP : INEP
	{
		/// <summary>
		/// Holds the IP address associated with an endpoint.
		/// </summary>
		string IPv4Address
		{
			get;
		}

		/// <summary>
		/// Holds the IPv4 configuration of an endpoint.
		/// </summary>
		IIPv4Config IPv4Config
		{
			get;
		}
	}

	/// <summary>
	/// Extends the IIPConfig interface. Describes the ipv6-specific network layer configuration.
	/// </summary>
	public interface IIPv6Config : IIPConfig
	{
		/// <summary>
		/// The subnet address for IPv6.
		/// </summary>
		string SubNetAddress
		{
			get;
		}

		/// <summary>
		/// The subnet prefix for IPv6.
		/// </summary>
		uint Prefix
		{
			get;
		}
	}

	/// <summary>
	/// Extends NEP. Describes the ipv6-specific network endpoint.
	/// </summary>
	public interface IIPv6NEP : INEP
	{
		/// <summary>
		/// Holds the IP address associated with an endpoint.
		/// </summary>
		string IPv6Address
		{
			get;
		}

		/// <summary>
		/// Holds the IPv6 configuration of an endpoint.
		/// </summary>
		IIPv6Config IPv6Config
		{
			get;
		}
	}

	/// <summary>
	/// Describes the contained MAC address.
	/// </summary>
	public interface IMAC : IFunctionBusObject
	{
		/// <summary>
		/// The MAC address.
		/// </summary>
		string Address
		{
			get;
		}
	}

	/// <summary>
	/// Describes the configuration of a method object in a service instance.
	/// </summary>
	public interface IMethodConfig : IProviderSpecificInfo
	{
		/// <summary>
		/// Reference to the method of the service instance.
		/// </summary>
		IFunction Method
		{
			get;
		}

		/// <summary>
		/// Identification number of the method.
		/// </summary>
		uint MethodId
		{
			get;
		}
	}

	/// <summary>
	/// Describes a network end point. It describes how to send UDP datagrams or TCP segments over a specific Ethernet Segment using IP.
	/// </summary>
	public interface INEP : IFunctionBusObject
	{
		/// <summary>
		/// MAC address
		/// </summary>
		IMAC MAC
		{
			get;
		}

		/// <summary>
		/// Next higher abstraction layer.
		/// </summary>
		IEthernetSegment EthernetSegment
		{
			get;
		}
	}

	/// <summary>
	/// Describes the user data of an NMPDU.
	/// </summary>
	public interface INMConfig : IFunctionBusObject
	{
		/// <summary>
		/// True if the Control Bit Vector is supported.
		/// </summary>
		bool CBVEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		/// <summary>
		/// The position of the Control Bit Vector.
		/// </summary>
		uint CBVPosition
		{
			get;
		}

		/// <summary>
		/// True if the Node Identifier shall be contained in the message.
		/// </summary>
		bool NIDEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		/// <summary>
		/// The position of the Node Identifier.
		/// </summary>
		uint NIDPosition
		{
			get;
		}

		/// <summary>
		/// If the ChannelActive is set to true, the function bus transmits all NM PDUs for this ChannelActive.
		/// </summary>
		uint ChannelId
		{
			// Its summary refers to ChannelActive; the value itself is a channel number.
			get;
		}

		/// <summary>
		/// True if SOME/IP function bus PDU error detection shall be activated.
		/// </summary>
		bool ChannelActive
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		/// <summary>
		/// Minimum time delay (in seconds) before leaving the Ring Mode after the last received NM Message.
		/// </summary>
		double MessageTimeoutTime
		{
			get;
		}

		/// <summary>
		/// Transmission cycle (in seconds) of the network management in Ring Mode.
		/// </summary>
		double MsgCycleTime
		{
			get;
		}

		/// <summary>
		/// Timeout parameter for timer activation.
		/// </summary>
		double NetworkTimeout
		{
			get;
		}

		/// <summary>
		/// the Target Time (in seconds) for the switch to Bus Sleep Mode after the activation of the timer by evaluating a ‘Remote Sleep Indication’ Control Bit.
		/// </summary>
		double RemoteSleepIndicationTime
		{
			get;
		}

		/// <summary>
		/// Minimum time delay (in seconds) of the first immediate Message transmission in Ring Mode.
		/// </summary>
		double RepeatMessageTime
		{
			get;
		}

		/// <summary>
		/// Time span (in seconds) during which the Network Management (NM) retains in Bus Sleep Mode after leaving it.
		/// </summary>
		double WaitBusSleepTime
		{
			get;
		}
	}

	/// <summary>
	/// Defines the concrete NM PDU as part of the communication interface definition.
	/// </summary>
	public interface INMPDUConfig : IFBModelObject
	{
		/// <summary>
		/// Reference to the PDU.
		/// </summary>
		IPDU PDU
		{
			get;
		}

		/// <summary>
		/// Reference to the NM configuration for the PDU.
		/// </summary>
		INMConfig NMConfig
		{
			get;
		}
	}

	/// <summary>
	/// Describes a functional endpoint for an PDU NM receiver.
	/// </summary>
	public interface INMPDUReceiverFEPConfig : IPDUFEPConfig
	{
		/// <summary>
		/// the Networkmanagement Node Hdentifier (NNID)
		/// </summary>
		uint NodeId
		{
			get;
		}
	}

	/// <summary>
	/// Describes a functional endpoint for an PDU NM sender.
	/// </summary>
	public interface INMPDUSenderFEPConfig : IPDUFEPConfig
	{
		/// <summary>
		/// Network management message cycle offset.
		/// </summary>
		double MsgCycleOffset
		{
			get;
		}

		/// <summary>
		/// the Networkmanagement Node Hdentifier (NNID)
		/// </summary>
		uint NodeId
		{
			get;
		}
	}

	/// <summary>
	/// Describes the configuration of a PDU object in a FEP.
	/// </summary>
	public interface IPDUConfig : IProviderSpecificInfo
	{
		/// <summary>
		/// Reference to the PDU.
		/// </summary>
		IPDU PDU
		{
			get;
		}

		/// <summary>
		/// Identification number of the PDU.
		/// </summary>
		uint PDUId
		{
			get;
		}

		/// <summary>
		///  Reference to the Secure Onboard Communication (SecOC) configuration which has been found in the loaded settings.
		/// </summary>
		ISecOCConfig SecOC
		{
			get;
		}

		/// <summary>
		/// Reference to the E2E Protection configuration which has been found in the loaded settings.
		/// </summary>
		IE2EConfig E2E
		{
			get;
		}

		/// <summary>
		/// Start position of the E2E field in bits
		/// </summary>
		uint E2EStartBitOffset
		{
			get;
		}

		/// <summary>
		/// True if at least one signal in the current PDU is configured as a E2E header signal.
		/// </summary>
		bool E2EHeaderSignals
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}
	}

	/// <summary>
	/// Describes a functional endpoint for an PDU.
	/// </summary>
	public interface IPDUFEPConfig : IFBModelObject
	{
		/// <summary>
		/// The pdu functional Endpoint.
		/// </summary>
		IPDUFEP FEP
		{
			get;
		}

		/// <summary>
		/// The AEPProxy of a pdu functional endpoint.
		/// </summary>
		IAEPProxy AEPProxy
		{
			get;
		}
	}

	/// <summary>
	/// Common settings both for the serverand the client.
	/// </summary>
	public interface ISDConfig : IFunctionBusObject
	{
		/// <summary>
		/// The time to live value to be send with the SD-datagram
		/// </summary>
		uint TTL
		{
			get;
		}

		/// <summary>
		/// Min delay before answering
		/// </summary>
		double ResponseDelayMin
		{
			get;
		}

		/// <summary>
		/// Max delay before answering
		/// </summary>
		double ResponseDelayMax
		{
			get;
		}

		/// <summary>
		/// Min initial delay (in seconds).
		/// </summary>
		double InitialDelayMin
		{
			get;
		}

		/// <summary>
		/// Max initial delay (in seconds).
		/// </summary>
		double InitialDelayMax
		{
			get;
		}

		/// <summary>
		/// base Base Value for Exponential Backoff
		/// </summary>
		double InitialRepetitionsBaseDelay
		{
			get;
		}

		/// <summary>
		/// Maximum Number of Repetitions
		/// </summary>
		uint InitialRepetitionsMax
		{
			get;
		}
	}

	/// <summary>
	/// Describes the service discovery configuration of a client.
	/// </summary>
	public interface ISDClientConfig : ISDConfig
	{
	}

	/// <summary>
	/// Describes a functional endpoint for a signal PDU sender.
	/// </summary>
	public interface ISignalPDUSenderFEPConfig : IPDUFEPConfig
	{
	}

	/// <summary>
	/// Describes a functional endpoint for a signal PDU receiver.
	/// </summary>
	public interface ISignalPDUReceiverFEPConfig : IPDUFEPConfig
	{
	}

	/// <summary>
	/// Describes the concrete SD configuration of a server
	/// </summary>
	public interface ISDServerConfig : ISDConfig
	{
		/// <summary>
		/// Repetition interval of periodic offers be. May be 0, if offers are not sent periodically.
		/// </summary>
		double OfferCycleTime
		{
			get;
		}
	}

	/// <summary>
	/// Holds all information about the SOME/IP binding of a network for System Integrators.
	/// </summary>
	public interface ISOMEIPBinding : IProviderSpecificInfo
	{
		/// <summary>
		/// Represents the channel, the SOME/IP bus simulation is connected to.
		/// </summary>
		uint SimulationChannel
		{
			get;
		}

		/// <summary>
		/// The list of MAC addresses for the current bus configuration.
		/// </summary>
		IList<IMAC> MACs
		{
			get;
		}

		/// <summary>
		/// The ethernet segments list for the current bus configuration.
		/// </summary>
		IList<IEthernetSegment> EthernetSegments
		{
			get;
		}

		/// <summary>
		/// The IP configs list for the current bus configuration.
		/// </summary>
		IList<IIPConfig> IPConfigs
		{
			get;
		}

		/// <summary>
		/// The NEP list for the current bus configuration.
		/// </summary>
		IList<INEP> NEPs
		{
			get;
		}

		/// <summary>
		/// The AEP list for the current bus configuration.
		/// </summary>
		IList<IAEP> AEPs
		{
			get;
		}

		/// <summary>
		/// The AEPProxy list for the current bus configuration.
		/// </summary>
		IList<IAEPProxy> AEPProxies
		{
			get;
		}

		/// <summary>
		/// The ClientFEPConfig list for the current SOMEIP bus configuration.
		/// </summary>
		IList<IClientFEPConfig> ClientFEPConfigs
		{
			get;
		}

		/// <summary>
		/// The ServerFEPConfig list for the current SOMEIP bus configuration.
		/// </summary>
		IList<IServerFEPConfig> ServerFEPConfigs
		{
			get;
		}

		/// <summary>
		/// The PDUSenderFEPConfig list for the current SOMEIP bus configuration.
		/// </summary>
		IList<ISignalPDUSenderFEPConfig> SignalPDUSenderFEPConfigs
		{
			get;
		}

		/// <summary>
		/// The PDUReceiverFEPConfig list for the current SOMEIP bus configuration.
		/// </summary>
		IList<ISignalPDUReceiverFEPConfig> SignalPDUReceiverFEPConfigs
		{
			get;
		}

		/// <summary>
		/// The NM PDUSenderFEPConfig list for the current SOMEIP bus configuration.
		/// </summary>
		IList<INMPDUSenderFEPConfig> NMPDUSenderFEPConfigs
		{
			get;
		}

		/// <summary>
		/// NM The PDUReceiverFEPConfig list for the current SOMEIP bus configuration.
		/// </summary>
		IList<INMPDUReceiverFEPConfig> NMPDUReceiverFEPConfigs
		{
			get;
		}

		/// <summary>
		/// The ServiceConfig list for the current SOMEIP bus configuration.
		/// </summary>
		IObjectList<IServiceConfig> ServiceConfigs
		{
			get;
		}

		/// <summary>
		/// The SecOCProfiles list for the current SOMEIP bus configuration.
		/// </summary>
		IList<ISecOCProfile> SecOCProfiles
		{
			get;
		}

		/// <summary>
		/// The E2EProfiles list for the current SOMEIP bus configuration.
		/// </summary>
		IList<IE2EProfile> E2EProfiles
		{
			get;
		}

		/// <summary>
		/// The NMConfigs list for the current SOMEIP bus configuration.
		/// </summary>
		IList<INMConfig> NMConfigs
		{
			get;
		}

		/// <summary>
		/// The ISignalPDUConfigs (function bus PDUs) list for the current SOMEIP bus configuration.
		/// </summary>
		IList<ISignalPDUConfig> ISignalPDUConfigs
		{
			get;
		}

		/// <summary>
		/// The NMPDUConfigs list for the current SOMEIP bus configuration.
		/// </summary>
		IList<INMPDUConfig> NMPDUConfigs
		{
			get;
		}

		/// <summary>
		/// The SDServerConfigs list for the current SOMEIP bus configuration.
		/// </summary>
		IList<ISDServerConfig> SDServerConfigs
		{
			get;
		}

		/// <summary>
		/// The SDClientConfigs list for the current SOMEIP bus configuration.
		/// </summary>
		IList<ISDClientConfig> SDClientConfigs
		{
			get;
		}

		/// <summary>
		/// Reference to Serialization Configs to be used for serialization/deserialization of E2EPDUs and PDUs.
		/// </summary>
		IList<ISerializationConfig> SerializationConfigs
		{
			get;
		}

		/// <summary>
		/// The TLVMethodConfigs list for the current SOMEIP bus configuration.
		/// </summary>
		IList<ITLVMethodConfig> TLVMethodConfigs
		{
			get;
		}

		/// <summary>
		/// The TLVStructConfigs list for the current SOMEIP bus configuration.
		/// </summary>
		IList<ITLVStructConfig> TLVStructConfigs
		{
			get;
		}

		/// <summary>
		/// Contains default settings which are used if no other settings were defined.
		/// </summary>
		IDefaultSettings DefaultSettings
		{
			get;
		}

		/// <summary>
		/// Contains all defined Function Bus PDUs
		/// </summary>
		IList<ISignalPDUConfig> SignalPDUConfigs
		{
			get;
		}
	}

	/// <summary>
	/// Describes the configuration of the secured onboard communication (e.g freshness value id, algorithm etc).
	/// </summary>
	public interface ISecOCConfig : IFBModelObject
	{
		/// <summary>
		/// Reference to SecOC profile
		/// </summary>
		ISecOCProfile Profile
		{
			get;
		}

		/// <summary>
		/// unknown definition
		/// </summary>
		uint DataId
		{
			get;
		}

		/// <summary>
		/// Reference to Freshness Value ID
		/// </summary>
		uint FreshnessValueId
		{
			get;
		}
	}

	/// <summary>
	/// Describes the secure onboard communication profile.
	/// </summary>
	public interface ISecOCProfile : IFunctionBusObject
	{
		/// <summary>
		/// Configuration parameter of CMAC algorithm which must be used for authentication values calculation (CMAC implementation may use different lengths of AES keys)
		/// </summary>
		string AuthAlgorithm
		{
			get;
		}

		/// <summary>
		/// TX length of Authenticator field
		/// </summary>
		uint AuthInfoTxLength
		{
			get;
		}

		/// <summary>
		/// How many retries should be performed if authentication of received secured onboard Pdu fails.
		/// </summary>
		uint AuthenticationRetries
		{
			get;
		}

		/// <summary>
		/// unknown definition
		/// </summary>
		uint FreshnessTimeStampTimePeriodFactor
		{
			get;
		}

		/// <summary>
		/// unknown definition
		/// </summary>
		uint FreshnessValueLength
		{
			get;
		}

		/// <summary>
		/// TX length of Freshness Value field
		/// </summary>
		uint FreshnessValueTxLength
		{
			get;
		}

		/// <summary>
		/// True if a 64 bit timestamp shall be used as freshness value elements.
		/// </summary>
		bool UseFreshnessTimeStamp
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}
	}

	/// <summary>
	/// Holds configuration for the serialization and deserialization of the communication objects.
	/// </summary>
	public interface ISerializationConfig : IContextConfig
	{
		/// <summary>
		/// Length of LengthField in bit.
		/// </summary>
		uint LengthFieldBitLength
		{
			get;
		}

		/// <summary>
		/// Field size of the array length value: 1, 2, 3, or 4 bytes.
		/// </summary>
		uint ArrayLengthFieldSize
		{
			get;
		}

		/// <summary>
		/// Field size of the struct length value: 1, 2, 3, or 4 bytes.
		/// </summary>
		uint StructLengthFieldSize
		{
			get;
		}

		/// <summary>
		/// Field size of the union length value: 1, 2, 3, or 4 bytes.
		/// </summary>
		uint UnionLengthFieldSize
		{
			get;
		}

		/// <summary>
		/// Field size of the string length value: 1, 2, 3, or 4 bytes.
		/// </summary>
		uint StringLengthFieldSize
		{
			get;
		}

		/// <summary>
		/// Alignment: 1, 2, 3, or 4 bytes.
		/// </summary>
		uint Alignment
		{
			get;
		}

		/// <summary>
		/// Selector for byte order of value serialization.
		/// </summary>
		ByteOrderType ByteOrder
		{
			get;
		}

		/// <summary>
		/// Selector for union type data selector field size: 1, 2, 3 or 4 bytes.
		/// </summary>
		uint UnionSelectorFieldSize
		{
			get;
		}

		/// <summary>
		/// Switch for byte order mark.
		/// </summary>
		bool BOM
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}
	}

	/// <summary>
	/// Describes the server's subscription behaviour for a service instance.
	/// </summary>
	public interface IServerEventGroupSubscription : IFBModelObject
	{
		/// <summary>
		/// True if the server participates in subscribing to the EventGroup that is configured in this service instance.
		/// If false, no event of this service is sent to subscribed clients.
		/// </summary>
		bool IsActive
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		/// <summary>
		/// Clients to which the server shall send events.
		/// </summary>
		IObjectList<IServiceFEP> StaticallySubscribedClients
		{
			get;
		}
	}

	/// <summary>
	/// Describes the configuration of a server in a service instance.
	/// </summary>
	public interface IServerFEPConfig : IFEPConfig
	{
		/// <summary>
		/// Identification number to be used to distinguish different service instances of the same service.
		/// </summary>
		uint InstanceId
		{
			get;
		}

		IServerEventGroupSubscription ServerEventGroupSubscription
		{
			get;
		}
	}

	/// <summary>
	/// Defines the concrete service as part of the communication interface definition.
	/// </summary>
	public interface IServiceConfig : IFunctionBusObject
	{
		/// <summary>
		/// The service to be used.
		/// </summary>
		IService Service
		{
			get;
		}

		/// <summary>
		/// The service id.
		/// </summary>
		uint ServiceId
		{
			get;
		}

		/// <summary>
		/// The major version number.
		/// </summary>
		uint MajorVersion
		{
			get;
		}

		/// <summary>
		/// The minor version number.
		/// </summary>
		uint MinorVersion
		{
			get;
		}

		/// <summary>
		/// True if methods are sent via TCP.
		/// </summary>
		bool ReliableMethods
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		/// <summary>
		/// True if events are sent via TCP.
		/// </summary>
		bool ReliableEvents
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		/// <summary>
		/// Reference to the concrete configurations of methods, e.g. the used method-Ids.
		/// </summary>
		IList<IMethodConfig> MethodConfigs
		{
			get;
		}

		/// <summary>
		/// Reference to the concrete configurations of events, e.g. the used event-Ids.
		/// </summary>
		IList<IEventConfig> EventConfigs
		{
			get;
		}

		/// <summary>
		/// Reference to the concrete configurations of Fields (e.g. notify, getter and/or setter methods ids.
		/// </summary>
		IList<IFieldConfig> FieldConfigs
		{
			get;
		}

		/// <summary>
		/// Reference to the concrete configurations of PDUs, e.g. the used pdu-Ids.
		/// </summary>
		IList<IPDUConfig> PDUConfigs
		{
			get;
		}

		/// <summary>
		/// The list of EventGroups attached to the current service configuration.
		/// </summary>
		IObjectList<IEventGroupConfig> EventGroupConfigs
		{
			get;
		}

		IClientServerEventGroupSubscription ClientServerEventGroupSubscription
		{
			get;
		}

		IServerEventGroupSubscription ServerEventGroupSubscription
		{
			get;
		}
	}

	/// <summary>
	/// Describes a function bus PDU configuration for a client or a server.
	/// </summary>
	public interface ISignalPDUConfig : IFBModelObject
	{
		/// <summary>
		/// Reference to the used PDU.
		/// </summary>
		IPDU PDU
		{
			get;
		}

		/// <summary>
		/// Identification number of the PDU.
		/// </summary>
		uint PDUId
		{
			get;
		}

		/// <summary>
		/// Reference to the Secure Onboard Communication (SecOC) configuration which has been found in the loaded settings.
		/// </summary>
		ISecOCConfig SecOC
		{
			get;
		}

		/// <summary>
		/// Reference to the E2E Protection configuration which has been found in the loaded settings.
		/// </summary>
		IE2EConfig E2E
		{
			get;
		}

		/// <summary>
		/// Start position of the E2E field in bits
		/// </summary>
		uint E2EStartBitOffset
		{
			get;
		}

		/// <summary>
		/// True if at least one signal in the current PDU is configured as a E2E header signal.
		/// </summary>
		bool E2EHeaderSignals
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}

		/// <summary>
		/// True if the PDU shall be transmitted reliable, using TCP.
		/// </summary>
		bool Reliable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get;
		}
	}

	/// <summary>
	/// Describes a TLV-serialized IDataTypeField configuration.
	/// </summary>
	public interface ITLVDataTypeFieldConfig : IFunctionBusObject
	{
		/// <summary>
		/// The configured data field.
		/// </summary>
		IDataTypeField DataTypeField
		{
			get;
		}

		/// <summary>
		/// Unambiguous number by which a TLV-field can be identified within a message
		/// </summary>
		uint Tag
		{
			get;
		}
	}

	/// <summary>
	/// Describes a TLV-serialized method configuration.
	/// </summary>
	public interface ITLVMethodConfig : IContextConfig
	{
		/// <summary>
		/// The configured data tags to be serialized.
		/// </summary>
		IList<ITLVParameterConfig> Tags
		{
			get;
		}
	}

	/// <summary>
	/// Describes a TLV-serialized configuration of a sequence of fields (IDataTypeFieldConstraint objects).
	/// </summary>
	public interface ITLVParameterConfig : IFunctionBusObject
	{
		/// <summary>
		/// Reference to the parameter for which TLV serialization is configured.
		/// </summary>
		IParameter Parameter
		{
			get;
		}

		/// <summary>
		/// Unambiguous number by which a TLV-field can be identified within a message.
		/// </summary>
		uint Tag
		{
			get;
		}
	}

	/// <summary>
	/// Describes a TLV-serialized struct configuration.
	/// </summary>
	public interface ITLVStructConfig : IContextConfig
	{
		/// <summary>
		/// The configured tags to be serialized.
		/// </summary>
		IList<ITLVDataTypeFieldConfig> Tags
		{
			get;
		}
	}
}
