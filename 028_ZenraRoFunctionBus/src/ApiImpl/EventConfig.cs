/*
 * Holds the settings that tie one signal to an event: the signal, a numeric event id, and optional
 * SecOC and E2E configuration objects. Each setting has three ways in: an editable property, a
 * Change method, and a read-only interface view. SerializeData writes the base data, then the
 * signal, the id, SecOC and E2E in that order. The archive constructor reads them back in the same
 * order and routes each nested object through a private Set callback. RegisterForSerialization
 * records the factory under a class name and stores the returned id, which UniqueClassId reports.
 */
using System;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
	/// <summary>
	/// EventConfig class.
	/// </summary>
	internal class EventConfig : ZenraRo.FunctionBus.ApiImpl.FunctionObject, 
		ZenraRo.FunctionBus.Editing.IEventConfig
	{
		#region Variables
		private ZenraRo.FunctionBus.Editing.ISignal fEvent;
		private  uint fEventId;
		private ZenraRo.FunctionBus.Editing.ISecOCConfig fSecOC;
		private ZenraRo.FunctionBus.Editing.IE2EConfig fE2E;
		#endregion
		#region Properties
		/// <summary>
		/// This read-only interface view returns the same object as the editable Event property, so
		/// both views always see one field.
		/// </summary>
		ZenraRo.FunctionBus.ISignal ZenraRo.FunctionBus.IEventConfig.Event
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
		/// <summary>
		/// Goes through the virtual Event setter rather than the field, so a subclass override of
		/// that setter also runs for Change calls.
		/// </summary>
		public virtual void ChangeEvent(ZenraRo.FunctionBus.Editing.ISignal aISignal)
		{
			Event = aISignal;
		}		
		public virtual uint EventId
		{
			get
			{
				return fEventId;
			}
			set
			{
				fEventId = value;
			}
		}
		public virtual void ChangeEventId(uint value)
		{
			EventId = value;
		}
		ZenraRo.FunctionBus.ISecOCConfig ZenraRo.FunctionBus.IEventConfig.SecOC
		{
			get
			{
				return SecOC;
			}
		}

		public virtual ZenraRo.FunctionBus.Editing.ISecOCConfig SecOC
		{
			get
			{
				return fSecOC;
			}
			set
			{
				fSecOC = value;
			}
		}
		public virtual void ChangeSecOC(ZenraRo.FunctionBus.Editing.ISecOCConfig aISecOCConfig)
		{
			SecOC = aISecOCConfig;
		}
		ZenraRo.FunctionBus.IE2EConfig ZenraRo.FunctionBus.IEventConfig.E2E
		{
			get
			{
				return E2E;
			}
		}

		public virtual ZenraRo.FunctionBus.Editing.IE2EConfig E2E
		{
			get
			{
				return fE2E;
			}
			set
			{
				fE2E = value;
			}
		}
		public virtual void ChangeE2E(ZenraRo.FunctionBus.Editing.IE2EConfig aIE2EConfig)
		{
			E2E = aIE2EConfig;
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
			return new EventConfig(archive);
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
	    protected EventConfig(BinaryReadArchive archive) : base(archive)
		{
			// Must be initialised because C# requires definite assignment before a variable is
			// passed by ref.
			uint lEventId = 0;
			
			// The reads must follow the exact order of SerializeData; swapping two of these lines
			// would hand the data written for one field to another.
			archive.GetSerializableObject(new Action<ISerializable>(SetEvent));
			archive.Get(ref lEventId);
			EventId = lEventId;
			archive.GetSerializableObject(new Action<ISerializable>(SetSecOC));
			archive.GetSerializableObject(new Action<ISerializable>(SetE2E));
		}

		public EventConfig()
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
			archive.Add(EventId);
			archive.AddSerializableObject(SecOC);
			archive.AddSerializableObject(E2E);
		}
		private void SetEvent(ISerializable loaded)
		{
			// A null from the archive is stored as null; an object of another type makes the cast
			// throw InvalidCastException.
			Event = (ZenraRo.FunctionBus.Editing.ISignal)loaded;
		}
		private void SetSecOC(ISerializable loaded)
		{
			SecOC = (ZenraRo.FunctionBus.Editing.ISecOCConfig)loaded;
		}
		private void SetE2E(ISerializable loaded)
		{
			E2E = (ZenraRo.FunctionBus.Editing.IE2EConfig)loaded;
		}
		internal static void RegisterForSerialization()
		{
			// Until this runs, sClassId and therefore UniqueClassId stay null.
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("EventConfig", new Func<BinaryReadArchive, ISerializable>(CreateFromBinaryData));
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
