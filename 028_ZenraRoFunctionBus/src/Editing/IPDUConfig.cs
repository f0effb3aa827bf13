/*
 * Per-PDU settings: the PDU reference, a uint PDU id, SecOC and E2E config references, the E2E
 * start bit offset and a header-signals flag. Every member has both a setter and a Change method.
 */
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.Editing
{
    public interface IPDUConfig : ZenraRo.FunctionBus.IPDUConfig, IProviderSpecificInfo 
    {		
		IPDU PDU
		{ 
			get; 
			set;			
		}
		
		void ChangePDU(IPDU aIPDU);
		
		uint PDUId
		{ 
			get; 
			set;			
		}
		
		void ChangePDUId(uint value);
		
		ISecOCConfig SecOC
		{ 
			get; 
			set;			
		}
		
		void ChangeSecOC(ISecOCConfig aISecOCConfig);
		
		IE2EConfig E2E
		{ 
			get; 
			set;			
		}
		
		void ChangeE2E(IE2EConfig aIE2EConfig);
		
		uint E2EStartBitOffset
		{ 
			get; 
			set;			
		}
		
		void ChangeE2EStartBitOffset(uint value);
		
		bool E2EHeaderSignals
		{ 
			// Marshaled as one byte, like the other bool members in these interfaces.
			[return: MarshalAs (UnmanagedType.U1)]
			get; 
			[param: MarshalAs (UnmanagedType.U1)]
			set;			
		}
		
		void ChangeE2EHeaderSignals([MarshalAs (UnmanagedType.U1)] bool value);
	}
}
