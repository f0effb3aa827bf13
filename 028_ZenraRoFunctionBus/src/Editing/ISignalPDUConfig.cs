/*
 * Signal PDU settings repeating IPDUConfig's members: PDU, PDU id, SecOC and E2E references, E2E
 * start bit offset and header flag. It adds a Reliable flag and derives from IFBModelObject rather
 * than IProviderSpecificInfo.
 */
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.Editing
{
    public interface ISignalPDUConfig : ZenraRo.FunctionBus.ISignalPDUConfig, ZenraRo.FunctionBus.IFBModelObject 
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
			[return: MarshalAs (UnmanagedType.U1)]
			get; 
			[param: MarshalAs (UnmanagedType.U1)]
			set;			
		}
		
		void ChangeE2EHeaderSignals([MarshalAs (UnmanagedType.U1)] bool value);
		
		/// <summary>
		/// This is the only member not also declared in IPDUConfig, and it is marshaled as one byte
		/// like the other flags.
		/// </summary>
		bool Reliable
		{ 
			[return: MarshalAs (UnmanagedType.U1)]
			get; 
			[param: MarshalAs (UnmanagedType.U1)]
			set;			
		}
		
		void ChangeReliable([MarshalAs (UnmanagedType.U1)] bool value);
	}
}
