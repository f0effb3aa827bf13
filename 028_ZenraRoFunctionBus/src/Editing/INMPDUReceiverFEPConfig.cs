/*
 * Receiver-side PDU endpoint config adding a uint NodeId with ChangeNodeId. FEP and AEPProxy hide
 * the IPDUFEPConfig members.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface INMPDUReceiverFEPConfig : ZenraRo.FunctionBus.INMPDUReceiverFEPConfig, IPDUFEPConfig 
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
		
		uint NodeId
		{ 
			get; 
			set;			
		}
		
		void ChangeNodeId(uint value);
	}
}
