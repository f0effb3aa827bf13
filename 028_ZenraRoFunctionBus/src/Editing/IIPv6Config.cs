/*
 * Editable IPv6 subnet settings: the subnet address and a uint prefix with Change methods, plus
 * settable multicast endpoint and segment references.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface IIPv6Config : ZenraRo.FunctionBus.IIPv6Config, IIPConfig 
    {		
		IAEP SDMulticastAEP
		{ 
			get; 
			set;			
		}		
		
		IAEP MulticastAEP
		{ 
			get; 
			set;			
		}		
		
		IEthernetSegment EthernetSegment
		{ 
			get; 
			set;			
		}
		
		string SubNetAddress
		{ 
			get; 
			set;			
		}
		
		void ChangeSubNetAddress(string value);
		
		uint Prefix
		{ 
			get; 
			set;			
		}
		
		void ChangePrefix(uint value);
	}
}
