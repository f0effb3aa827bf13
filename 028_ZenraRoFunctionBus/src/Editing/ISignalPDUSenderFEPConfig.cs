/*
 * Signal PDU sender config that only redeclares FEP and AEPProxy, hiding the IPDUFEPConfig
 * members.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface ISignalPDUSenderFEPConfig : ZenraRo.FunctionBus.ISignalPDUSenderFEPConfig, IPDUFEPConfig 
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
