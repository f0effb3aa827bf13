/*
 * Server endpoint config adding a uint InstanceId and an IServerEventGroupSubscription reference,
 * both with Change methods. FEP, typed IServiceFEP, and AEPProxy have only get/set here.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface IServerFEPConfig : ZenraRo.FunctionBus.IServerFEPConfig, IFEPConfig 
    {		
		IServiceFEP FEP
		{ 
			get; 
			set;			
		}		
		
		IAEPProxy AEPProxy
		{ 
			get; 
			set;			
		}		
		
		uint InstanceId
		{ 
			get; 
			set;			
		}
		
		void ChangeInstanceId(uint value);
		
		IServerEventGroupSubscription ServerEventGroupSubscription
		{ 
			get; 
			set;			
		}
		
		void ChangeServerEventGroupSubscription(IServerEventGroupSubscription aIServerEventGroupSubscription);
	}
}
