/*
 * Editable NM settings: three bool switches, three uint values for positions and channel id, and
 * six double timing values. The contract declares two write paths for every one of these twelve
 * values, a property setter and a Change method taking the same type. Units of the doubles are not
 * given here.
 */
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.Editing
{
    public interface INMConfig : ZenraRo.FunctionBus.INMConfig, IFunctionBusObject 
    {		
		bool CBVEnabled
		{ 
			// U1 passes this bool to unmanaged code as one byte instead of the default four-byte
			// Win32 BOOL. The setter and the Change method use the same one-byte form.
			[return: MarshalAs (UnmanagedType.U1)]
			get; 
			[param: MarshalAs (UnmanagedType.U1)]
			set;			
		}
		
		void ChangeCBVEnabled([MarshalAs (UnmanagedType.U1)] bool value);
		
		/// <summary>
		/// Being uint, a position can never be negative. No upper bound is declared.
		/// </summary>
		uint CBVPosition
		{ 
			get; 
			set;			
		}
		
		void ChangeCBVPosition(uint value);
		
		bool NIDEnabled
		{ 
			[return: MarshalAs (UnmanagedType.U1)]
			get; 
			[param: MarshalAs (UnmanagedType.U1)]
			set;			
		}
		
		void ChangeNIDEnabled([MarshalAs (UnmanagedType.U1)] bool value);
		
		uint NIDPosition
		{ 
			get; 
			set;			
		}
		
		void ChangeNIDPosition(uint value);
		
		uint ChannelId
		{ 
			get; 
			set;			
		}
		
		void ChangeChannelId(uint value);
		
		bool ChannelActive
		{ 
			[return: MarshalAs (UnmanagedType.U1)]
			get; 
			[param: MarshalAs (UnmanagedType.U1)]
			set;			
		}
		
		void ChangeChannelActive([MarshalAs (UnmanagedType.U1)] bool value);
		
		/// <summary>
		/// The six double members below carry no unit in their types, so callers and implementation
		/// must agree on one.
		/// </summary>
		double MessageTimeoutTime
		{ 
			get; 
			set;			
		}
		
		void ChangeMessageTimeoutTime(double value);
		
		double MsgCycleTime
		{ 
			get; 
			set;			
		}
		
		void ChangeMsgCycleTime(double value);
		
		double NetworkTimeout
		{ 
			get; 
			set;			
		}
		
		void ChangeNetworkTimeout(double value);
		
		double RemoteSleepIndicationTime
		{ 
			get; 
			set;			
		}
		
		void ChangeRemoteSleepIndicationTime(double value);
		
		double RepeatMessageTime
		{ 
			get; 
			set;			
		}
		
		void ChangeRepeatMessageTime(double value);
		
		double WaitBusSleepTime
		{ 
			get; 
			set;			
		}
		
		void ChangeWaitBusSleepTime(double value);
	}
}
