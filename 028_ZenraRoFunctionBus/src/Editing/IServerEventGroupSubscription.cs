/*
 * Server-side event group subscription state: a one-byte IsActive flag and a list of statically
 * subscribed client endpoints.
 */
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.Editing
{
    public interface IServerEventGroupSubscription : ZenraRo.FunctionBus.IServerEventGroupSubscription, ZenraRo.FunctionBus.IFBModelObject 
    {		
		bool IsActive
		{ 
			[return: MarshalAs (UnmanagedType.U1)]
			get; 
			[param: MarshalAs (UnmanagedType.U1)]
			set;			
		}
		
		void ChangeIsActive([MarshalAs (UnmanagedType.U1)] bool value);
		
		/// <summary>
		/// This list is get-only and typed IEditableObjectList. Clients enter or leave it one
		/// IServiceFEP at a time through the Add and Remove methods below.
		/// </summary>
		IEditableObjectList<IServiceFEP> StaticallySubscribedClients
		{ 
			get; 
		}
						
		void AddStaticallySubscribedClient(IServiceFEP aServiceFEP);
						
		void RemoveStaticallySubscribedClient(IServiceFEP aServiceFEP);
	}
}
