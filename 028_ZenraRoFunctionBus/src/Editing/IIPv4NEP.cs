/*
 * Editable IPv4 endpoint adding a settable address string and IPv4 config, each with a Change
 * method; MAC and EthernetSegment hide INEP's.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface IIPv4NEP : ZenraRo.FunctionBus.IIPv4NEP, INEP 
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
		
		string IPv4Address
		{ 
			get; 
			set;			
		}
		
		void ChangeIPv4Address(string value);
		
		IIPv4Config IPv4Config
		{ 
			get; 
			set;			
		}
		
		void ChangeIPv4Config(IIPv4Config aIIPv4Config);
	}
}
