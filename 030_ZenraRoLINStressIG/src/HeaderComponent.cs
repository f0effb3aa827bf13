/*
 * Holds one LIN header field: its type, whether it is sent, and an integer value. Host references
 * are attached later through SetHostReferences. The Value and IsToTransmit setters mark the host
 * IG dirty on a real change. A PID or parity change also makes the frame's HeaderSettings
 * recompute the other field, and those updates use the SetValueImplicitly overloads so they do not
 * call back into the setter. The range, IsStressed and text methods judge and convert values per
 * type. Most of them read mHostIG or mHostEntry without a null check, so host references must be
 * set first.
 */
using System;

namespace ZenraRo.LIN.StressIG
{
	// ----------------------------------------------
	// Class that defines a header component
	// ----------------------------------------------
	internal class HeaderComponent : IStressEntryBaseData
	{
		/// <summary>
		/// Both stay null after the value constructor until SetHostReferences runs; the copy
		/// constructor shares them with the source.
		/// </summary>
		private new StressIGData mHostIG;
		private new StressEntryData mHostEntry;
		private HeaderComponentType mType = HeaderComponentType.SyncBreak;
		private bool mIsToTransmit = false;
		private int mValue = 0;
		
		//--------------------------------------------------------------------
		
		public StressEntryData HostEntry
		{
			get { return mHostEntry; }
		}
		
		public StressIGData HostIG
		{
			get { return mHostIG; }
		}
		
		public void SetHostReferences(
			StressIGData hostIG,
			StressEntryData hostEntry)
		{
			mHostEntry = hostEntry;
			mHostIG = hostIG;
		}
		
		public HeaderComponentType ComponentType
		{
			get
			{
				return mType;
			}
		}

		/// <summary>
		/// Marks the host IG dirty only when the flag actually changes, so assigning the same value
		/// costs nothing; it needs mHostIG to be set.
		/// </summary>
		public bool IsToTransmit
		{
			set
			{
				if (value != mIsToTransmit)
				{
					mIsToTransmit = value;
					mHostIG.SetDirtyFlag();
				}
			}
			get
			{
				return mIsToTransmit;
			}
		}
		
		public int Value
		{
			get
			{
				return mValue;
			}
			set
			{
				// Dependent fields are recalculated only on a real change. For a PID byte, parity
				// is re-derived before the frame id is updated. For parity bits, the PID is
				// rebuilt: e.g. PID 0x3C with parity set to 2 becomes 0x3C | (2 << 6) = 0xBC.
				if (value != mValue)
				{
					mValue = value;

					// recalculate dependent information
					if (HeaderComponentType.PIDByte == mType)
					{
						mHostEntry.Frame.HeaderSettings.UpdateParityOnPIDChange();
						mHostEntry.Frame.UpdateFrameIdOnPIDChange();
					}
					else if (HeaderComponentType.ParityBits == mType)
					{
						mHostEntry.Frame.HeaderSettings.UpdatePIDOnParityChange();
					}
					
					// set dirty flag
					mHostIG.SetDirtyFlag();
				}
			}
		}
		
		/// <summary>
		/// Host references stay null here; call SetHostReferences before using the property setters
		/// or frame-dependent methods.
		/// </summary>
		public HeaderComponent( 
			HeaderComponentType	componentType,
			bool				isToTransmit,
			int					value)
		{
			mType = componentType;
			mIsToTransmit = isToTransmit;
			mValue = value;
		}
		
		public HeaderComponent(HeaderComponent orgData)
		{
			mHostIG = orgData.HostIG;
			mHostEntry = orgData.HostEntry;
			mType = orgData.ComponentType;
			mIsToTransmit = orgData.IsToTransmit;
			mValue = orgData.Value;
		}

		/// <summary>
		/// Writes both fields without the PID/parity recalculation of the Value setter. The dirty
		/// flag is raised only when requested and the host IG and its AppData exist, so this works
		/// during deserialization before host references are attached.
		/// </summary>
		public void SetValueImplicitly(bool isToTransmit, int value, bool isSetDirtyFlag)
		{
			mIsToTransmit = isToTransmit;
			mValue = value;

			if (isSetDirtyFlag && mHostIG != null && mHostIG.AppData != null)
			{
				mHostIG.SetDirtyFlag();
			}
		}
        public void SetValueImplicitly(bool isToTransmit, double value, bool isSetDirtyFlag)
        {
            mIsToTransmit = isToTransmit;
            // The cast truncates toward zero, e.g. 2.7 becomes 2.
            mValue = (int)value;

            if (isSetDirtyFlag && mHostIG != null && mHostIG.AppData != null)
            {
                mHostIG.SetDirtyFlag();
            }
        }
		/// <summary>
		/// Sets the value only, with no dirty flag and no dependent update. HeaderData uses it to
		/// keep PID and parity in step without looping back through the Value setter.
		/// </summary>
		public void SetValueImplicitly(int value)
		{
			mValue = value;
		}
        public void SetValueImplicitly(double value)
        {
            mValue = (int)value;
        }


	   //---------------------------------------------------------------------------
	   // Really static stuff
	   //---------------------------------------------------------------------------

		// get allowed value range for a header component type
		public static bool GetAllowedValueRange(HeaderComponentType componentType, out int minValue, out int maxValue)
		{
			// Type-wide limits that do not depend on the frame; GetNextAllowedValue clamps parsed
			// input to them.
			switch (componentType)
			{
				case HeaderComponentType.SyncBreak:
				case HeaderComponentType.SyncDel:
				case HeaderComponentType.SyncByte:
				case HeaderComponentType.Interbyte:
				case HeaderComponentType.PIDByte:
					minValue = 0;
					maxValue = 255;
					return true;

				case HeaderComponentType.ParityBits:
					minValue = 0;
					maxValue = 3;
					return true;

				default:
					minValue = 0;
					maxValue = 0;
					return false;
			}
		}

		// get the allowed value range for the current header state
		public bool GetValidValueRange(out int minValue, out int maxValue)
		{
			// Frame-dependent limits. The length limits reserve 20 bit times for the sync and PID
			// bytes (10 each, as counted in GetLengthInBitTimes) and need mHostEntry's frame.
			switch (mType)
			{
				case HeaderComponentType.SyncBreak:
					minValue = 13;						// leave room for minimal delimiter, sync byte and PID
					// With a 47.6 bit-time maximum: floor 47 - 1 - 20 = 26.
					maxValue = (int)Math.Floor(mHostEntry.Frame.HeaderSettings.GetMaximumHeaderLengthInBitTimes()) - 1 - 2 * 10;
					return true;

				case HeaderComponentType.SyncDel:
					minValue = 1;						// leave room for minimal break, sync byte and PID
					// With 47.6: 47 - 13 - 20 = 14, reserving the minimal 13-bit break.
					maxValue = (int)Math.Floor(mHostEntry.Frame.HeaderSettings.GetMaximumHeaderLengthInBitTimes()) - 13 - 2 * 10;
					return true;

				case HeaderComponentType.SyncByte:
					minValue = 0x55;
					maxValue = 0x55;
					return true;

				case HeaderComponentType.PIDByte:
					minValue = 0x00;
					maxValue = 0xff;
					return true;

				case HeaderComponentType.Interbyte:
					minValue = 0;
					// With 47.6: 47 - 13 - 1 - 20 = 13.
					maxValue = (int)Math.Floor(mHostEntry.Frame.HeaderSettings.GetMaximumHeaderLengthInBitTimes()) - 13 - 1 - 2 * 10;
					return true;

				case HeaderComponentType.ParityBits:
					minValue = 0;
					maxValue = 3;
					return true;

				default:
					minValue = 0;
					maxValue = 0;
					return false;
			}
		}
		
		// check whether header stuff is modified for a particular frame
		public bool IsStressed(HeaderComponentPart cmpPart)
		{
			// "IsToTransmit" flag
            if (cmpPart == HeaderComponentPart.TransmissionFlag)
            {
				// 'interbyte' must always be transmitted
				if (this.mType == HeaderComponentType.Interbyte)
				{
					// Dropping the interbyte space is never counted as stress on the transmission
					// flag.
					return false;
				}
				
				// A component that is not sent counts as stressed on the TransmissionFlag part.
				return (!mIsToTransmit);
			}
			
			// check value only for components that are transmitted
			if (!mIsToTransmit)
			{
				// From here on the Value part is judged, and the value of a component that is not
				// sent never counts.
				return false;
			}
			
			// for parity bit, check whether this is overridden
			if (mType == HeaderComponentType.ParityBits && !mHostEntry.Frame.HeaderSettings.GetHeaderComponent(HeaderComponentType.PIDByte).IsToTransmit)
			{
				// Parity bits are not judged when the PID byte itself is not sent.
				return false;
			}
			
			// check if value is in the valid range
			int minValue, maxValue;
            // The bool result is ignored; an unknown type yields 0..0, so any nonzero value counts
            // as stressed.
            GetValidValueRange(out minValue, out maxValue);
            if (mValue < minValue || mValue > maxValue)
			{
				return true;
			}
			
			// check if the parity is right
			if (HeaderComponentType.PIDByte == mType || HeaderComponentType.ParityBits == mType)
            {
				// Both the PID byte and the parity bits are judged against the parity component,
				// which the update methods keep equal to PID bits 6-7. E.g. frame id 0x10 expects
				// parity 1, so a parity value of 0 is stressed.
				int parity = HeaderData.FrameId2Parity(mHostEntry.Frame.Id);
				
				// decide whether we have to check the PID byte or the parity bits
				HeaderComponent parityComponent =
					(HeaderComponentType.ParityBits == mType)
					? this
                    : mHostEntry.Frame.HeaderSettings.GetHeaderComponent(HeaderComponentType.ParityBits);
				
				return (parity != parityComponent.Value);
			}
			return false;
		}
        public bool IsStressed()
        {
            // Stressed if either the transmission flag or the value is stressed.
            return (IsStressed(HeaderComponentPart.TransmissionFlag) ||
                    IsStressed(HeaderComponentPart.Value));
        }
		
		// convert input value to next allowed value
		public static int GetNextAllowedValue(HeaderComponentType componentType, int value)
		{
			int minValue, maxValue;
			// An unknown type gets range 0..0, so every input clamps to 0; otherwise e.g.
			// SyncBreak 300 becomes 255.
			GetAllowedValueRange(componentType, out minValue, out maxValue);
			if (value < minValue)
			{
				return minValue;
			}
			if (value > maxValue)
			{
				return maxValue;
			}
			return value;
		}

		// convert input string value to next allowed value
		public int GetValueFromText(string textValue)
		{
			// Length fields are parsed as decimal and clamped to the type-wide range, not the
			// frame-dependent one. Unparsable or overflowing text keeps the current value. A null
			// textValue throws at Trim.
			int nextValue = 0;
			switch (mType)
			{
				case HeaderComponentType.SyncBreak:
				case HeaderComponentType.SyncDel:
				case HeaderComponentType.Interbyte:
				{
					textValue = textValue.Trim();
					int inputValue;
					try
					{
						inputValue = int.Parse(textValue);
						nextValue = GetNextAllowedValue(mType, inputValue);
					}
					catch (System.FormatException eFormat)
					{
						eFormat.ToString();
						nextValue = mValue;
					}
					catch (System.OverflowException eOverflow)
					{
						eOverflow.ToString();
						nextValue = mValue;
					}
					break;
				}
				case HeaderComponentType.SyncByte:
				case HeaderComponentType.PIDByte:
				{
					// Parsing is delegated to AppData; a negative result keeps the current value.
					int inputValue = mHostIG.AppData.GetHexDecNumberFromText(textValue);
					if (inputValue >= 0)
					{
						return GetNextAllowedValue(mType, inputValue);
					}
					return mValue;
				}
				case HeaderComponentType.ParityBits:
				{
					textValue = textValue.Trim();
					// Only the two-digit binary forms written P1 then P0 are accepted, matching
					// GetParityValuAsText; any other text keeps the current value.
					if (textValue.CompareTo("00") == 0) return 0;
					if (textValue.CompareTo("01") == 0) return 1;
					if (textValue.CompareTo("10") == 0) return 2;
					if (textValue.CompareTo("11") == 0) return 3;
					return mValue;
				}
				default:
				{
					nextValue = mValue;
					break;
				}
			}
			return nextValue;
		}

		// get value as text
		public string GetValueAsText()
		{
			return GetValueAsText(mHostIG.AppData, mType, mValue);
		}
		public string GetValueAsText(int value)
		{
			return GetValueAsText(mHostIG.AppData, mType, value);
		}
		/// <summary>
		/// Lengths print in decimal, the sync and PID bytes through AppData's hex/dec formatting,
		/// and an unknown type prints an empty string.
		/// </summary>
		private static string GetValueAsText(ApplicationData appData, HeaderComponentType componentType, int value)
		{
			switch (componentType)
			{
				case HeaderComponentType.SyncBreak:
				case HeaderComponentType.SyncDel:
				case HeaderComponentType.Interbyte:
					return value.ToString();

				case HeaderComponentType.SyncByte:
				case HeaderComponentType.PIDByte:
					return appData.GetHexDecNumberAsText((uint)value);

				case HeaderComponentType.ParityBits:
					return GetParityValuAsText(value);

				default:
					return "";
			}
		}
		
		/// <summary>
		/// Only bits 0 and 1 are used, with P1 printed first: 2 gives "10" and 1 gives "01".
		/// </summary>
		public static string GetParityValuAsText(int value)
		{
			bool    bitP0 = (0 != (((byte)value) & 0x01));
			bool    bitP1 = (0 != (((byte)value) & 0x02));
			string  textParity = 
				(bitP1 ? "1" : "0") +
				(bitP0 ? "1" : "0");
			return textParity;			
		}
	}
	
}
