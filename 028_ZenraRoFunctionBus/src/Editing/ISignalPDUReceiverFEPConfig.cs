/*
 * Signal PDU receiver config that only redeclares FEP and AEPProxy, hiding the IPDUFEPConfig
 * members.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface ISignalPDUReceiverFEPConfig : ZenraRo.FunctionBus.ISignalPDUReceiverFEPConfig, IPDUFEPConfig 
    {		
		IPDUFEP FEP
		{ 
			get; 
			set;			
		}		
		
		IAEPProxy AEPProxy
		{ 
			get; 
			set;			
		}		
	}
}
