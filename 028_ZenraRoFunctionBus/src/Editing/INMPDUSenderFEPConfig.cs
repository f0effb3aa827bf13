/*
 * Sender-side PDU endpoint config adding NodeId and a double MsgCycleOffset, each with a Change
 * method. FEP and AEPProxy hide the IPDUFEPConfig members.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface INMPDUSenderFEPConfig : ZenraRo.FunctionBus.INMPDUSenderFEPConfig, IPDUFEPConfig 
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
		
		double MsgCycleOffset
		{ 
			get; 
			set;			
		}
		
		void ChangeMsgCycleOffset(double value);
		
		uint NodeId
		{ 
			get; 
			set;			
		}
		
		void ChangeNodeId(uint value);
	}
}
