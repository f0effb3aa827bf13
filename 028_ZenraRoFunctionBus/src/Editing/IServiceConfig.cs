/*
 * Per-service settings: the IService reference, a uint service id, major and minor version
 * numbers, and two one-byte reliability flags. It also has five get-only lists of method, event,
 * field, PDU and event group configs, plus client-server and server event group subscription
 * references. Every scalar and reference member has both a setter and a Change method, while each
 * list is changed through its Add/Remove pair.
 */
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.Editing
{
    public interface IServiceConfig : ZenraRo.FunctionBus.IServiceConfig, IFunctionBusObject 
    {		
		IService Service
		{ 
			get; 
			set;			
		}
		
		void ChangeService(IService aIService);
		
		uint ServiceId
		{ 
			get; 
			set;			
		}
		
		void ChangeServiceId(uint value);
		
		/// <summary>
		/// Major and minor are independent uints. Nothing here orders or combines them.
		/// </summary>
		uint MajorVersion
		{ 
			get; 
			set;			
		}
		
		void ChangeMajorVersion(uint value);
		
		uint MinorVersion
		{ 
			get; 
			set;			
		}
		
		void ChangeMinorVersion(uint value);
		
		/// <summary>
		/// Methods and events each get their own flag, so the two can be set independently.
		/// </summary>
		bool ReliableMethods
		{ 
			[return: MarshalAs (UnmanagedType.U1)]
			get; 
			[param: MarshalAs (UnmanagedType.U1)]
			set;			
		}
		
		void ChangeReliableMethods([MarshalAs (UnmanagedType.U1)] bool value);
		
		bool ReliableEvents
		{ 
			[return: MarshalAs (UnmanagedType.U1)]
			get; 
			[param: MarshalAs (UnmanagedType.U1)]
			set;			
		}
		
		void ChangeReliableEvents([MarshalAs (UnmanagedType.U1)] bool value);
		
		/// <summary>
		/// This list cannot be replaced. Add and Remove take the config object itself, not an index
		/// or id.
		/// </summary>
		IEditableList<IMethodConfig> MethodConfigs
		{ 
			get; 
		}
						
		void AddMethodConfig(IMethodConfig aMethodConfig);
						
		void RemoveMethodConfig(IMethodConfig aMethodConfig);
		
		IEditableList<IEventConfig> EventConfigs
		{ 
			get; 
		}
						
		void AddEventConfig(IEventConfig aEventConfig);
						
		void RemoveEventConfig(IEventConfig aEventConfig);
		
		IEditableList<IFieldConfig> FieldConfigs
		{ 
			get; 
		}
						
		void AddFieldConfig(IFieldConfig aFieldConfig);
						
		void RemoveFieldConfig(IFieldConfig aFieldConfig);
		
		IEditableList<IPDUConfig> PDUConfigs
		{ 
			get; 
		}
						
		void AddPDUConfig(IPDUConfig aPDUConfig);
						
		void RemovePDUConfig(IPDUConfig aPDUConfig);
		
		/// <summary>
		/// Typed IEditableObjectList, unlike the four lists above it.
		/// </summary>
		IEditableObjectList<IEventGroupConfig> EventGroupConfigs
		{ 
			get; 
		}
						
		void AddEventGroupConfig(IEventGroupConfig aEventGroupConfig);
						
		void RemoveEventGroupConfig(IEventGroupConfig aEventGroupConfig);
		
		IClientServerEventGroupSubscription ClientServerEventGroupSubscription
		{ 
			get; 
			set;			
		}
		
		void ChangeClientServerEventGroupSubscription(IClientServerEventGroupSubscription aIClientServerEventGroupSubscription);
		
		/// <summary>
		/// IServerFEPConfig also declares a property of this same type.
		/// </summary>
		IServerEventGroupSubscription ServerEventGroupSubscription
		{ 
			get; 
			set;			
		}
		
		void ChangeServerEventGroupSubscription(IServerEventGroupSubscription aIServerEventGroupSubscription);
	}
}
