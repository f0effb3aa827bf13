/*
 * Stores NM settings as plain values: enable flags with positions for CBV and NID, a channel id
 * and active flag, and six time values held as doubles. Every setting has a virtual property and a
 * Change method that writes through it. No value is checked or converted, so any uint or double,
 * including zero or a negative time, is kept as given. Unlike the other configuration types here,
 * it holds no nested objects. SerializeData writes the twelve values directly after the base data,
 * and the archive constructor reads them back in the same sequence.
 */
using System;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.ApiImpl
{
	/// <summary>
	/// NMConfig class.
	/// </summary>
	internal class NMConfig : ZenraRo.FunctionBus.ApiImpl.FunctionBusObjectBase, 
		ZenraRo.FunctionBus.Editing.INMConfig
	{
		#region Variables
		/// <summary>
		/// Enable flag and position come in pairs for CBV and NID; a position is stored even while
		/// its matching flag is false.
		/// </summary>
		private  bool fCBVEnabled;
		private  uint fCBVPosition;
		private  bool fNIDEnabled;
		private  uint fNIDPosition;
		private  uint fChannelId;
		private  bool fChannelActive;
		/// <summary>
		/// Time values are stored and serialized exactly as set, with no unit conversion and no
		/// range check.
		/// </summary>
		private  double fMessageTimeoutTime;
		private  double fMsgCycleTime;
		private  double fNetworkTimeout;
		private  double fRemoteSleepIndicationTime;
		private  double fRepeatMessageTime;
		private  double fWaitBusSleepTime;
		#endregion
		#region Properties
		public virtual bool CBVEnabled
		{
			// U1 marshals the bool as a single byte across an interop boundary, instead of the
			// four-byte default.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return fCBVEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				fCBVEnabled = value;
			}
		}
		/// <summary>
		/// The parameter carries the same one-byte marshalling as the property, so both paths
		/// agree.
		/// </summary>
		public virtual void ChangeCBVEnabled([MarshalAs(UnmanagedType.U1)] bool value)
		{
			CBVEnabled = value;
		}		
		public virtual uint CBVPosition
		{
			get
			{
				return fCBVPosition;
			}
			set
			{
				fCBVPosition = value;
			}
		}
		public virtual void ChangeCBVPosition(uint value)
		{
			CBVPosition = value;
		}		
		public virtual bool NIDEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return fNIDEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				fNIDEnabled = value;
			}
		}
		public virtual void ChangeNIDEnabled([MarshalAs(UnmanagedType.U1)] bool value)
		{
			NIDEnabled = value;
		}		
		public virtual uint NIDPosition
		{
			get
			{
				return fNIDPosition;
			}
			set
			{
				fNIDPosition = value;
			}
		}
		public virtual void ChangeNIDPosition(uint value)
		{
			NIDPosition = value;
		}		
		public virtual uint ChannelId
		{
			get
			{
				return fChannelId;
			}
			set
			{
				fChannelId = value;
			}
		}
		public virtual void ChangeChannelId(uint value)
		{
			ChannelId = value;
		}		
		public virtual bool ChannelActive
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return fChannelActive;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				fChannelActive = value;
			}
		}
		public virtual void ChangeChannelActive([MarshalAs(UnmanagedType.U1)] bool value)
		{
			ChannelActive = value;
		}		
		public virtual double MessageTimeoutTime
		{
			get
			{
				return fMessageTimeoutTime;
			}
			set
			{
				fMessageTimeoutTime = value;
			}
		}
		public virtual void ChangeMessageTimeoutTime(double value)
		{
			MessageTimeoutTime = value;
		}		
		public virtual double MsgCycleTime
		{
			get
			{
				return fMsgCycleTime;
			}
			set
			{
				fMsgCycleTime = value;
			}
		}
		public virtual void ChangeMsgCycleTime(double value)
		{
			MsgCycleTime = value;
		}		
		public virtual double NetworkTimeout
		{
			get
			{
				return fNetworkTimeout;
			}
			set
			{
				fNetworkTimeout = value;
			}
		}
		public virtual void ChangeNetworkTimeout(double value)
		{
			NetworkTimeout = value;
		}		
		public virtual double RemoteSleepIndicationTime
		{
			get
			{
				return fRemoteSleepIndicationTime;
			}
			set
			{
				fRemoteSleepIndicationTime = value;
			}
		}
		public virtual void ChangeRemoteSleepIndicationTime(double value)
		{
			RemoteSleepIndicationTime = value;
		}		
		public virtual double RepeatMessageTime
		{
			get
			{
				return fRepeatMessageTime;
			}
			set
			{
				fRepeatMessageTime = value;
			}
		}
		public virtual void ChangeRepeatMessageTime(double value)
		{
			RepeatMessageTime = value;
		}		
		public virtual double WaitBusSleepTime
		{
			get
			{
				return fWaitBusSleepTime;
			}
			set
			{
				fWaitBusSleepTime = value;
			}
		}
		public virtual void ChangeWaitBusSleepTime(double value)
		{
			WaitBusSleepTime = value;
		}
		#endregion
		#region Methods
		#region Serialization
		
		/// <summary>
	    /// Creates an ISerializable object with the data from the BinaryReadArchive
	    /// </summary> 
	    /// <param name="archive">the archive object that contains the data</param>
	    /// <returns>the restored object</returns>
	    public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new NMConfig(archive);
		}
		
		/// <summary>
	    /// Returns the unique class Id
		/// </summary>
	    public override Uuid UniqueClassId
		{
			get
			{
				return sClassId;
			}
		}
		
		/// <summary>
	    /// Restores the object from the archive
	    /// </summary>
	    protected NMConfig(BinaryReadArchive archive) : base(archive)
		{
			// These locals start at zero or false only to satisfy definite assignment for ref.
			// Their declaration order is irrelevant, unlike the read order below.
			double lWaitBusSleepTime = 0.0;
			bool lChannelActive = false;
			double lMsgCycleTime = 0.0;
			double lNetworkTimeout = 0.0;
			double lRepeatMessageTime = 0.0;
			double lMessageTimeoutTime = 0.0;
			bool lNIDEnabled = false;
			uint lNIDPosition = 0;
			uint lChannelId = 0;
			bool lCBVEnabled = false;
			uint lCBVPosition = 0;
			double lRemoteSleepIndicationTime = 0.0;
			
			// Each read is followed at once by a property assignment, so this sequence must mirror
			// SerializeData field for field. A new value has to be added at the same position in
			// both methods, or every later value would be read from the wrong bytes.
			archive.Get(ref lCBVEnabled);
			CBVEnabled = lCBVEnabled;
			archive.Get(ref lCBVPosition);
			CBVPosition = lCBVPosition;
			archive.Get(ref lNIDEnabled);
			NIDEnabled = lNIDEnabled;
			archive.Get(ref lNIDPosition);
			NIDPosition = lNIDPosition;
			archive.Get(ref lChannelId);
			ChannelId = lChannelId;
			archive.Get(ref lChannelActive);
			ChannelActive = lChannelActive;
			// Six doubles follow in the order SerializeData writes them; reordering any two of
			// these same-typed reads would raise no error but would swap their values.
			archive.Get(ref lMessageTimeoutTime);
			MessageTimeoutTime = lMessageTimeoutTime;
			archive.Get(ref lMsgCycleTime);
			MsgCycleTime = lMsgCycleTime;
			archive.Get(ref lNetworkTimeout);
			NetworkTimeout = lNetworkTimeout;
			archive.Get(ref lRemoteSleepIndicationTime);
			RemoteSleepIndicationTime = lRemoteSleepIndicationTime;
			archive.Get(ref lRepeatMessageTime);
			RepeatMessageTime = lRepeatMessageTime;
			archive.Get(ref lWaitBusSleepTime);
			WaitBusSleepTime = lWaitBusSleepTime;
		}

		public NMConfig()
		{
		}

		/// <summary> 
		/// Overridden serialization method of the base class.
		/// This method serializes the interface data into a stream.
		/// </summary> 
		/// <param name="archive">the destination archive object</param> 
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			// Base data comes first, matching the base(archive) call that runs before the
			// constructor body reads these values.
			base.SerializeData(archive);
			archive.Add(CBVEnabled);
			archive.Add(CBVPosition);
			archive.Add(NIDEnabled);
			archive.Add(NIDPosition);
			archive.Add(ChannelId);
			archive.Add(ChannelActive);
			archive.Add(MessageTimeoutTime);
			archive.Add(MsgCycleTime);
			archive.Add(NetworkTimeout);
			archive.Add(RemoteSleepIndicationTime);
			archive.Add(RepeatMessageTime);
			archive.Add(WaitBusSleepTime);
		}
		internal static void RegisterForSerialization()
		{
			// Until this runs, sClassId and UniqueClassId stay null.
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("NMConfig", new Func<BinaryReadArchive, ISerializable>(CreateFromBinaryData));
		}
		#endregion

		#endregion
		#region static friends
		/// <summary>
		/// The ClassId as Uuid object
		/// </summary>
		internal static Uuid sClassId = null;
		#endregion
	}
}
