/*
 * Base PDU endpoint config binding an IPDUFEP to an IAEPProxy. The NM and signal PDU sender and
 * receiver configs derive from it.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface IPDUFEPConfig : ZenraRo.FunctionBus.IPDUFEPConfig, ZenraRo.FunctionBus.IFBModelObject 
    {		
		IPDUFEP FEP
		{ 
			get; 
			set;			
		}
		
		void ChangeFEP(IPDUFEP aIPDUFEP);
		
		IAEPProxy AEPProxy
		{ 
			get; 
			set;			
		}
		
		void ChangeAEPProxy(IAEPProxy aIAEPProxy);
	}
}
