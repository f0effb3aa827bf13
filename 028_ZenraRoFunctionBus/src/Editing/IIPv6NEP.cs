/*
 * Editable IPv6 endpoint adding a settable address string and IPv6 config, each with a Change
 * method; MAC and EthernetSegment hide INEP's.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface IIPv6NEP : ZenraRo.FunctionBus.IIPv6NEP, INEP 
    {		
		IMAC MAC
		{ 
			get; 
			set;			
		}		
		
		IEthernetSegment EthernetSegment
		{ 
			get; 
			set;			
		}
		
		string IPv6Address
		{ 
			get; 
			set;			
		}
		
		void ChangeIPv6Address(string value);
		
		IIPv6Config IPv6Config
		{ 
			get; 
			set;			
		}
		
		void ChangeIPv6Config(IIPv6Config aIIPv6Config);
	}
}
