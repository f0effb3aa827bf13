using System;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
	/// <summary>
	/// EventGroupMember class.
	/// </summary>
	internal class EventGroupMember : ZenraRo.FunctionBus.ApiImpl.HandledSerializableObject2, 
		ZenraRo.FunctionBus.Editing.IEventGroupMember
	{
		#region Variables
		private ZenraRo.FunctionBus.Editing.ISignal fEvent;
		#endregion
		#region Properties
		ZenraRo.FunctionBus.ISignal ZenraRo.FunctionBus.IEventGroupMember.Event
		{
			get
			{
				return Event;
			}
		}

		public virtual ZenraRo.FunctionBus.Editing.ISignal Event
		{
			get
			{
				return fEvent;
			}
			set
			{
				fEvent = value;
			}
		}
		public virtual void ChangeEvent(ZenraRo.FunctionBus.Editing.ISignal aISignal)
		{
			Event = aISignal;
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
			return new EventGroupMember(archive);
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
	    protected EventGroupMember(BinaryReadArchive archive) : base(archive)
		{
			// The only payload read here is the Event reference, which must match the single
			// AddSerializableObject call in SerializeData.
			archive.GetSerializableObject(new Action<ISerializable>(SetEvent));
		}

		public EventGroupMember()
		{
		}

		/// <summary> 
		/// Overridden serialization method of the base class.
		/// This method serializes the interface data into a stream.
		/// </summary> 
		/// <param name="archive">the destination archive object</param> 
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.AddSerializableObject(Event);
		}
		private void SetEvent(ISerializable loaded)
		{
			Event = (ZenraRo.FunctionBus.Editing.ISignal)loaded;
		}
		/// <summary>
		/// Each member class registers under its own name, so the three member kinds get distinct
		/// class identifiers even though their layouts look alike.
		/// </summary>
		internal static void RegisterForSerialization()
		{
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("EventGroupMember", new Func<BinaryReadArchive, ISerializable>(CreateFromBinaryData));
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
	/// <summary>
	/// EventGroupFieldMember class.
	/// </summary>
	internal class EventGroupFieldMember : ZenraRo.FunctionBus.ApiImpl.HandledSerializableObject2, 
		ZenraRo.FunctionBus.Editing.IEventGroupFieldMember
	{
		#region Variables
		private ZenraRo.FunctionBus.Editing.ICOField fField;
		#endregion
		#region Properties
		ZenraRo.FunctionBus.ICOField ZenraRo.FunctionBus.IEventGroupFieldMember.Field
		{
			get
			{
				return Field;
			}
		}

		public virtual ZenraRo.FunctionBus.Editing.ICOField Field
		{
			get
			{
				return fField;
			}
			set
			{
				fField = value;
			}
		}
		public virtual void ChangeField(ZenraRo.FunctionBus.Editing.ICOField aICOField)
		{
			Field = aICOField;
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
			return new EventGroupFieldMember(archive);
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
	    protected EventGroupFieldMember(BinaryReadArchive archive) : base(archive)
		{
			// The loaded object is cast to ICOField in SetField; an object of another type at this
			// position throws.
			archive.GetSerializableObject(new Action<ISerializable>(SetField));
		}

		public EventGroupFieldMember()
		{
		}

		/// <summary> 
		/// Overridden serialization method of the base class.
		/// This method serializes the interface data into a stream.
		/// </summary> 
		/// <param name="archive">the destination archive object</param> 
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.AddSerializableObject(Field);
		}
		private void SetField(ISerializable loaded)
		{
			Field = (ZenraRo.FunctionBus.Editing.ICOField)loaded;
		}
		internal static void RegisterForSerialization()
		{
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("EventGroupFieldMember", new Func<BinaryReadArchive, ISerializable>(CreateFromBinaryData));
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
	/// <summary>
	/// EventGroupPDUMember class.
	/// </summary>
	internal class EventGroupPDUMember : ZenraRo.FunctionBus.ApiImpl.HandledSerializableObject2, 
		ZenraRo.FunctionBus.Editing.IEventGroupPDUMember
	{
		#region Variables
		private ZenraRo.FunctionBus.Editing.IPDU fPDU;
		#endregion
		#region Properties
		ZenraRo.FunctionBus.IPDU ZenraRo.FunctionBus.IEventGroupPDUMember.PDU
		{
			get
			{
				return PDU;
			}
		}

		public virtual ZenraRo.FunctionBus.Editing.IPDU PDU
		{
			get
			{
				return fPDU;
			}
			set
			{
				fPDU = value;
			}
		}
		public virtual void ChangePDU(ZenraRo.FunctionBus.Editing.IPDU aIPDU)
		{
			PDU = aIPDU;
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
			return new EventGroupPDUMember(archive);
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
	    protected EventGroupPDUMember(BinaryReadArchive archive) : base(archive)
		{
			// The read here must pair with the single AddSerializableObject call in SerializeData;
			// adding data requires the same change on both sides.
			archive.GetSerializableObject(new Action<ISerializable>(SetPDU));
		}

		public EventGroupPDUMember()
		{
		}

		/// <summary> 
		/// Overridden serialization method of the base class.
		/// This method serializes the interface data into a stream.
		/// </summary> 
		/// <param name="archive">the destination archive object</param> 
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.AddSerializableObject(PDU);
		}
		private void SetPDU(ISerializable loaded)
		{
			PDU = (ZenraRo.FunctionBus.Editing.IPDU)loaded;
		}
		internal static void RegisterForSerialization()
		{
			// Until this runs, sClassId stays null and UniqueClassId returns null for every
			// instance.
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("EventGroupPDUMember", new Func<BinaryReadArchive, ISerializable>(CreateFromBinaryData));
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
