/*
 * Owns a LIN header's six HeaderComponents and its BaudrateData for one stress entry, and
 * serializes them by indexed keys. It derives the PID and parity bits from a frame id and computes
 * the header length in bit times and milliseconds. It also decides whether the header is stressed,
 * first per component and then by total length. Constructors build the components before applying
 * defaults. SetHostReferences must pass the IG and entry down before anything needs AppData, the
 * channel or the frame. HeaderComponent's Value setter calls UpdatePIDOnParityChange and
 * UpdateParityOnPIDChange here to keep PID bits 6-7 and the parity component equal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;
using JaldaNex.Serialization;

namespace ZenraRo.LIN.StressIG
{
	// Class that defines header settings
	[Serializable]
	[Versionable(1, 0, 0)]
	internal class HeaderData : ISerializable, IStressEntryBaseData
	{
		private		new StressIGData	mHostIG;
		private		new StressEntryData	mHostEntry;
		private		BaudrateData		mBaudrate;
		/// <summary>
		/// Order is fixed by InitializeComponents; lookups by type return the first match.
		/// </summary>
		private		List<HeaderComponent>	mComponents;
		
		//--------------------------------------------------------------------
		// raw initialisation

		public StressEntryData HostEntry
		{
			get { return mHostEntry; }
		}
		
		public StressIGData HostIG
		{
			get { return mHostIG; }
		}
		
		public void SetHostReferences(StressIGData hostIG, StressEntryData hostEntry)
		{
			// Propagates the references to every component and the baudrate so their dirty-flag
			// and frame lookups work.
			mHostEntry = hostEntry;
			mHostIG = hostIG;
			
			foreach (HeaderComponent component in mComponents)
			{
				component.SetHostReferences(hostIG, hostEntry);
			}
			mBaudrate.SetHostReferences(hostIG, hostEntry);
		}
		
		//--------------------------------------------------------------------
		
		// access sub-structures
		public BaudrateData Baudrate
		{
			get
			{
				return mBaudrate;
			}
		}
		
		public List<HeaderComponent> Components
		{
			get
			{
				return mComponents;
			}
		}

		// set default values 
		public HeaderData(int frameId)
		{
			// Components and the baudrate must exist before SetDefaults, which finds components by
			// type and calls mBaudrate.SetDefaults.
			InitializeComponents();
			mBaudrate = new BaudrateData();
			
			SetDefaults(frameId, false);
		}
		
		// copy constructor for clone operations
		public HeaderData(HeaderData orgData) 
		{
			mHostIG = orgData.HostIG;
			mHostEntry = orgData.HostEntry;
			
			// Components are deep-copied, while the host references are shared with the original.
			mComponents = new List<HeaderComponent>();
			foreach (HeaderComponent component in orgData.Components)
			{
				mComponents.Add(new HeaderComponent(component));
			}

			mBaudrate = new BaudrateData(orgData.Baudrate);
		}

		//--------------------------------------------------------------------
		// Serialization support
		//--------------------------------------------------------------------
		public HeaderData(SerializationInfo info, StreamingContext context)
		{
			// Defaults are created first so stored entries overwrite them by type; types absent
			// from the stream keep their defaults.
			InitializeComponents();
			try
			{
				// version of stored binary
				SerializationVersion   binaryVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
				if (!binaryVersion.IsGreaterOrEqualTo(1, 0, 0))
				{
					// incompatible structure version
					mBaudrate = new BaudrateData();
					// Older data falls back to defaults for frame id 60 (0x3C), which gives PID
					// 0x3C and parity 0.
					SetDefaults(60, false);
				}
				else
				{	// load header component data
					mBaudrate = (BaudrateData)info.GetValue("Baudrate", typeof(BaudrateData));
					if (mBaudrate == null) {
						mBaudrate = new BaudrateData();
					}
					int numComponents = info.GetInt32("ComponentNumber");
					for (int i = 0; i < numComponents; ++i)
					{
						// Types are stored as Int16; a type not in the list makes
						// SetHeaderComponentValue return false, and the entry is skipped.
						HeaderComponentType cmpType = (HeaderComponentType) info.GetInt16("mHeaderComponentType" + i.ToString());
						
						// Interbyte is stored as a double value
						if (cmpType != HeaderComponentType.Interbyte) {
							SetHeaderComponentValue(
								cmpType,
								info.GetBoolean("mIsToTransmit" + i.ToString()),
								info.GetInt32("mValue" + i.ToString()),
								false);
						}
						else {
							// Interbyte is read as a double and truncated to int.
							SetHeaderComponentValue(
								cmpType,
								info.GetBoolean("mIsToTransmit" + i.ToString()),
								info.GetDouble("mValue" + i.ToString()),
								false);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any failure shows a message box and leaves the object partly loaded instead of
				// rethrowing.
				MessageBox.Show("Exception: " + e.ToString());
			}
		}

		/// <summary>
		/// Key names and value types must match the deserialization constructor.
		/// </summary>
		public void GetObjectData(SerializationInfo info,StreamingContext context)
		{
			info.AddValue("Baudrate", mBaudrate);
		
			// store header components
			info.AddValue("ComponentNumber", mComponents.Count);
			int idx = 0;
			foreach (HeaderComponent component in mComponents)
			{
				info.AddValue("mHeaderComponentType" + idx.ToString(),	(Int16) ((int) component.ComponentType) );
				info.AddValue("mIsToTransmit" + idx.ToString(),		component.IsToTransmit);

				// Interbyte is stored as a double value
				if (component.ComponentType != HeaderComponentType.Interbyte) {
					info.AddValue("mValue" + idx.ToString(),				component.Value);
				}
				else {
					info.AddValue("mValue" + idx.ToString(),				(double) component.Value);
				}
				
				++idx;
			}
		}
		
		//--------------------------------------------------------------------

		// create default components
		private void InitializeComponents()
		{
			mComponents = new List<HeaderComponent>();
			mComponents.Add(new HeaderComponent(HeaderComponentType.SyncBreak,	true,	18));
			mComponents.Add(new HeaderComponent(HeaderComponentType.SyncDel,	true,	2));
			mComponents.Add(new HeaderComponent(HeaderComponentType.SyncByte,	true,	0x55));
			mComponents.Add(new HeaderComponent(HeaderComponentType.Interbyte,	true,	0));
			mComponents.Add(new HeaderComponent(HeaderComponentType.PIDByte,	true,	0x3C));
			mComponents.Add(new HeaderComponent(HeaderComponentType.ParityBits,	true,	0));
		}

		// to get a header component by type
		public HeaderComponent GetHeaderComponent(HeaderComponentType componentType)
		{
			foreach (HeaderComponent component in mComponents)
			{
				if (component.ComponentType == componentType)
				{
					return component;
				}
			}
			return null;
		}
		// to get a header component by 'componentType' as int
		public HeaderComponent GetHeaderComponent(int componentType)
		{
			// Only integers 0 to 5 are cast to the enum; anything else returns null.
			if ( (componentType >= 0) && (componentType <=5) )
			{
				return GetHeaderComponent((HeaderComponentType) componentType);
			}
			
			return null;
		}

		// set component value
		public bool SetHeaderComponentValue(HeaderComponentType componentType, bool isToTransmit, int value, bool isSetDirtyFlag)
		{
			HeaderComponent hdrCmp = GetHeaderComponent(componentType);
			if (null == hdrCmp)
			{
				return false;
			}
			
			// Goes through SetValueImplicitly, so PID and parity are not synced here; callers such
			// as SetDefaults pass both values derived from the same frame id.
			hdrCmp.SetValueImplicitly(isToTransmit, value, isSetDirtyFlag);
			return true;
		}
        public bool SetHeaderComponentValue(HeaderComponentType componentType, bool isToTransmit, double value, bool isSetDirtyFlag)
        {
            HeaderComponent hdrCmp = GetHeaderComponent(componentType);
            if (null == hdrCmp)
            {
                return false;
            }

            hdrCmp.SetValueImplicitly(isToTransmit, value, isSetDirtyFlag);
            return true;
        }

        /// <summary>
        /// E.g. frame id 0x3C gives break 18, delimiter 2, sync 0x55, interbyte 0, PID 0x3C and
        /// parity 0.
        /// </summary>
        public void SetDefaults(int frameId, bool isSetDirtyFlag)
		{
			SetHeaderComponentValue(HeaderComponentType.SyncBreak,	true, 18, isSetDirtyFlag);
			SetHeaderComponentValue(HeaderComponentType.SyncDel,	true, 2, isSetDirtyFlag);
			SetHeaderComponentValue(HeaderComponentType.SyncByte,	true, 0x55, isSetDirtyFlag);
			SetHeaderComponentValue(HeaderComponentType.Interbyte,	true, 0, isSetDirtyFlag);

			SetHeaderComponentValue(HeaderComponentType.PIDByte,	
				true, 
				FrameId2PID(frameId), 
				isSetDirtyFlag);

			SetHeaderComponentValue(HeaderComponentType.ParityBits, 
				true, 
				HeaderData.FrameId2Parity(frameId), 
				isSetDirtyFlag);

			mBaudrate.SetDefaults();
		}

		public void ResolveAutomaticSettings()
		{
			mBaudrate.ResolveAutomaticSettings();
		}

		// update children when new frame id is assigned
		public void UpdateComponentsForFrameId(int frameId)
		{
			// Unlike SetDefaults, this always asks for the dirty flag.
			SetHeaderComponentValue(HeaderComponentType.PIDByte,	
				true, 
				HeaderData.FrameId2PID(frameId), 
				true
				);

			SetHeaderComponentValue(HeaderComponentType.ParityBits, 
				true, 
				HeaderData.FrameId2Parity(frameId), 
				true
				);
		}
		
		// update PID component when parity bits have changed
		public void UpdatePIDOnParityChange()
		{
			HeaderComponent pidComponent = GetHeaderComponent(HeaderComponentType.PIDByte);
			HeaderComponent parityComponent = GetHeaderComponent(HeaderComponentType.ParityBits);
			if (null == pidComponent || null == parityComponent)
			{
				throw (new ApplicationException("Header components cannot be found"));
			}
			// Keeps the six frame-id bits of the current PID and replaces bits 6-7 with the
			// parity, e.g. 0x3C with parity 2 gives 0xBC.
			pidComponent.SetValueImplicitly((int)HeaderData.Parity2PID((byte)parityComponent.Value, pidComponent.Value ));
		}

		// update parity component when PID has changed
		public void UpdateParityOnPIDChange()
		{
			HeaderComponent parityComponent = GetHeaderComponent(HeaderComponentType.ParityBits);
			HeaderComponent pidComponent = GetHeaderComponent(HeaderComponentType.PIDByte);
			if (null == pidComponent || null == parityComponent)
			{
				throw (new ApplicationException("Header components cannot be found"));
			}
			// The top two PID bits become the parity, e.g. 0xBC gives 2.
			parityComponent.SetValueImplicitly(PID2Parity(pidComponent.Value));
		}

		// calculate header length
		public double GetLengthInBitTimes()
		{
			// Only sent components count. Break, delimiter and interbyte add their values; sync
			// and PID add 10 bit times each whatever their values; parity bits add nothing.
			// Defaults give 18 + 2 + 10 + 0 + 10 = 40.
			double length = 0;
			
			foreach (HeaderComponent hdrCmp in mComponents)
			{
				if (hdrCmp.IsToTransmit)
				{
					switch (hdrCmp.ComponentType)
					{
						case HeaderComponentType.SyncBreak:
						case HeaderComponentType.SyncDel:
						    length += hdrCmp.Value;
						    break;

						case HeaderComponentType.SyncByte:
						case HeaderComponentType.PIDByte:
						    length += 10 * 1;
						    break;

						case HeaderComponentType.Interbyte:
							length += hdrCmp.Value;
							break;
					}
				}
			}
			
			return length;
		}

		// calculate header length
		public string GetLengthInBitTimesAsText()
		{
			// Truncates, e.g. 40.9 prints "40".
			return ((int)GetLengthInBitTimes()).ToString();
		}

		// get header length in milliseconds
		public double GetLengthInMilliseconds()
		{
			double oneBitInMSec = mBaudrate.GetOneBitTimeInMilliseconds();
			return oneBitInMSec * GetLengthInBitTimes();
		}

		// get header length as text in milliseconds
		public string GetLengthInMillisecondsAsText()
		{
			// Three decimal places using StressIG.kNumFormatEn_Us.
			return GetLengthInMilliseconds().ToString("F3", StressIG.kNumFormatEn_Us);
		}
		
		// get maximum allowed header length in bit times
		public double GetMaximumHeaderLengthInBitTimes()
        {
            // The limit depends on the channel's protocol version; missing channel data or an
            // unlisted version falls back to 47.6. Needs both host references.
            ChannelData chData =  mHostIG.AppData.GetChannelData(mHostEntry.ChannelIndex);
            if (chData != null)
            {
                switch (chData.ProtocolVersion)
                {
                    case LinProtocolVersionType.LIN_1_x:
                        return 49;
                    case LinProtocolVersionType.LIN_2_x:
                        return 47.6;
                    case LinProtocolVersionType.J2602:
                        return 48;
                }
            }
            return 47.6;
        }
		
		// check whether header values are stressed
		public bool IsStressed()
		{
			// Any stressed component wins before the total length is checked.
			foreach (HeaderComponent hdrCmp in mComponents)
			{
				if (hdrCmp.IsStressed())
				{
					return true;
				}
			}

			if (HeaderLengthStress.NotStressed != IsHeaderLengthStressed())
			{
				return true;
			}


			return false;
		}
		
		// check whether the header length is too short or too long
		public HeaderLengthStress IsHeaderLengthStressed()
		{
			// the length is not checked if a variable-length component is stressed
			// or if SyncByte or PIDbyte is not transmitted
			foreach (HeaderComponent hdrCmp in mComponents)
			{
				// Length is not judged when a length component is already stressed or the sync or
				// PID byte is missing.
				switch (hdrCmp.ComponentType)
				{
                    case HeaderComponentType.SyncBreak:
                    case HeaderComponentType.SyncDel:
                    case HeaderComponentType.Interbyte:
                        if (hdrCmp.IsStressed())
                        {
                            return HeaderLengthStress.NotStressed;
                        }
                        break;

                    case HeaderComponentType.PIDByte:
                    case HeaderComponentType.SyncByte:
					    if (!hdrCmp.IsToTransmit)
                        {
						    return HeaderLengthStress.NotStressed;
					    }						
					    break;
				}
			}

			// ok, now check header stuff
			double lengthInBitTimes = GetLengthInBitTimes();
			double maxLengthInBitTimes = GetMaximumHeaderLengthInBitTimes();
			// 34 equals the minimal break 13, delimiter 1 and two 10-bit bytes; the default 40
			// lies within 34..47.6.
			if (lengthInBitTimes < 34)
			{
				return HeaderLengthStress.TooShort;
			}
			if (lengthInBitTimes > maxLengthInBitTimes)
			{
				return HeaderLengthStress.TooLong;
			}

			return HeaderLengthStress.NotStressed;
		}

		//---------------------------------------------------------------------------
		// Really static stuff
		//---------------------------------------------------------------------------
		
		// convert frame id to PID
		public static byte FrameId2PID(int frameId)
		{
			// Out-of-range ids assert in debug builds and are returned truncated, without parity
			// bits.
			if (frameId > FrameData.kMaxFrameId || frameId < 0)
			{
				// ID out of range - should never happen
				System.Diagnostics.Debug.Assert(false);
				return (byte)frameId;
			}
			
			byte idByte = (byte)frameId;
			// Parity goes into bits 6 and 7 above the six id bits.
			byte pidByte = (byte)FrameId2ParityAsMSB(idByte);
			pidByte |= idByte;
			
			return pidByte;
		}
		
		// there's definitely a cheaper way of doing this :-)
		private static int FrameId2ParityAsMSB(int frameId)
		{
			// P0 is the XOR of id bits 0, 1, 2 and 4, placed at bit 6. P1 is the inverted XOR of
			// bits 1, 3, 4 and 5, placed at bit 7. E.g. 0x10 has P0 1 and P1 0, giving PID 0x50.
			byte id = (byte) frameId;
			int bit0 = ((id & 0x01) == 0 ? 0 : 1);
			int bit1 = ((id & 0x02) == 0 ? 0 : 1);
			int bit2 = ((id & 0x04) == 0 ? 0 : 1);
			int bit4 = ((id & 0x10) == 0 ? 0 : 1);
			int parity0 = (bit0 + bit1 + bit2 + bit4) % 2 == 1 ? (0x01 << 6) : 0; 

			int bit1_2 = ((id & 0x02) == 0 ? 0 : 1);
			int bit3 = ((id & 0x08) == 0 ? 0 : 1);
			int bit4_2 = ((id & 0x10) == 0 ? 0 : 1);
			int bit5 = ((id & 0x20) == 0 ? 0 : 1);
			int parity1 = (bit1_2 + bit3 + bit4_2 + bit5) % 2 != 1 ? (0x01 << 7) : 0;
			
			return (parity0 | parity1);
		}

		// convert frame id to parity
		public static int FrameId2Parity(int frameId)
		{
			int resultMSB = HeaderData.FrameId2ParityAsMSB(frameId);
			// Shifts the two bits down to a 0..3 value, e.g. 0x40 becomes 1.
			return resultMSB >> 6;
		}
		
		// convert PID to frame id
		public static byte PID2FrameId(int PID)
		{
			byte pidByte = (byte) PID;
			// The low six bits are the frame id.
			return (byte)(pidByte & 0x3f);
		}
		
		// convert PID to parity
		public static int PID2Parity(int PID)
		{
			// The top two bits are the parity, giving 0..3.
			int pidMSB = (PID & 0xc0);
			return (pidMSB >> 6);
		}
		
		// convert parity to PID
		public static byte Parity2PID(byte newParity, int oldPID)
		{
			byte    frameID = HeaderData.PID2FrameId(oldPID);
			return (byte)(frameID | (newParity << 6));
		}
	}
}
