/*
 * Editable endpoint base holding a MAC and an Ethernet segment reference, each with its own Change
 * method.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface INEP : ZenraRo.FunctionBus.INEP, IFunctionBusObject 
    {		
		IMAC MAC
		{ 
			get; 
			set;			
		}
		
		void ChangeMAC(IMAC aIMAC);
		
		IEthernetSegment EthernetSegment
		{ 
			get; 
			set;			
		}
		
		void ChangeEthernetSegment(IEthernetSegment aIEthernetSegment);
	}
}
