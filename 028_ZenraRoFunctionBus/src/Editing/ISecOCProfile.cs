/*
 * Reusable SecOC parameter set, stored in the binding's SecOCProfiles list and referenced by
 * ISecOCConfig.Profile. It holds an algorithm name string, five uint length, retry and factor
 * values, and a timestamp flag. Each of these has a Change method.
 */
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.Editing
{
    public interface ISecOCProfile : ZenraRo.FunctionBus.ISecOCProfile, IFunctionBusObject 
    {		
		string AuthAlgorithm
		{ 
			get; 
			set;			
		}
		
		void ChangeAuthAlgorithm(string value);
		
		uint AuthInfoTxLength
		{ 
			get; 
			set;			
		}
		
		void ChangeAuthInfoTxLength(uint value);
		
		uint AuthenticationRetries
		{ 
			get; 
			set;			
		}
		
		void ChangeAuthenticationRetries(uint value);
		
		uint FreshnessTimeStampTimePeriodFactor
		{ 
			get; 
			set;			
		}
		
		void ChangeFreshnessTimeStampTimePeriodFactor(uint value);
		
		/// <summary>
		/// FreshnessValueLength and FreshnessValueTxLength are separate uints. The contract does
		/// not tie one to the other.
		/// </summary>
		uint FreshnessValueLength
		{ 
			get; 
			set;			
		}
		
		void ChangeFreshnessValueLength(uint value);
		
		uint FreshnessValueTxLength
		{ 
			get; 
			set;			
		}
		
		void ChangeFreshnessValueTxLength(uint value);
		
		bool UseFreshnessTimeStamp
		{ 
			[return: MarshalAs (UnmanagedType.U1)]
			get; 
			[param: MarshalAs (UnmanagedType.U1)]
			set;			
		}
		
		void ChangeUseFreshnessTimeStamp([MarshalAs (UnmanagedType.U1)] bool value);
	}
}
