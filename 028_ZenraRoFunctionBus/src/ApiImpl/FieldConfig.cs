/*
 * Groups the parts of one field: the field itself, an event configuration for notifications, and
 * method configurations for its getter and setter. Each part is a nested serializable object held
 * in a private field. It is exposed through an editable property, a Change method that writes
 * through that property, and a read-only interface property that returns the same object.
 * SerializeData writes the base data and then Field, Notification, Getter and Setter, and the
 * archive constructor reads them back in that order through the Set callbacks. UniqueClassId
 * returns null until RegisterForSerialization has run.
 */
using System;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
	/// <summary>
	/// FieldConfig class.
	/// </summary>
	internal class FieldConfig : ZenraRo.FunctionBus.ApiImpl.FunctionObject, 
		ZenraRo.FunctionBus.Editing.IFieldConfig
	{
		#region Variables
		private ZenraRo.FunctionBus.Editing.ICOField fField;
		private ZenraRo.FunctionBus.Editing.IEventConfig fNotification;
		/// <summary>
		/// Getter and Setter share one type; they are told apart only by their field and by their
		/// position in the archive.
		/// </summary>
		private ZenraRo.FunctionBus.Editing.IMethodConfig fGetter;
		private ZenraRo.FunctionBus.Editing.IMethodConfig fSetter;
		#endregion
		#region Properties
		ZenraRo.FunctionBus.ICOField ZenraRo.FunctionBus.IFieldConfig.Field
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
		ZenraRo.FunctionBus.IEventConfig ZenraRo.FunctionBus.IFieldConfig.Notification
		{
			get
			{
				return Notification;
			}
		}

		public virtual ZenraRo.FunctionBus.Editing.IEventConfig Notification
		{
			get
			{
				return fNotification;
			}
			set
			{
				fNotification = value;
			}
		}
		/// <summary>
		/// Replaces the whole notification object; the previous one is no longer referenced by this
		/// instance.
		/// </summary>
		public virtual void ChangeNotification(ZenraRo.FunctionBus.Editing.IEventConfig aIEventConfig)
		{
			Notification = aIEventConfig;
		}
		ZenraRo.FunctionBus.IMethodConfig ZenraRo.FunctionBus.IFieldConfig.Getter
		{
			get
			{
				return Getter;
			}
		}

		public virtual ZenraRo.FunctionBus.Editing.IMethodConfig Getter
		{
			get
			{
				return fGetter;
			}
			set
			{
				fGetter = value;
			}
		}
		public virtual void ChangeGetter(ZenraRo.FunctionBus.Editing.IMethodConfig aIMethodConfig)
		{
			Getter = aIMethodConfig;
		}
		ZenraRo.FunctionBus.IMethodConfig ZenraRo.FunctionBus.IFieldConfig.Setter
		{
			get
			{
				return Setter;
			}
		}

		public virtual ZenraRo.FunctionBus.Editing.IMethodConfig Setter
		{
			get
			{
				return fSetter;
			}
			set
			{
				fSetter = value;
			}
		}
		public virtual void ChangeSetter(ZenraRo.FunctionBus.Editing.IMethodConfig aIMethodConfig)
		{
			Setter = aIMethodConfig;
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
			return new FieldConfig(archive);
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
	    protected FieldConfig(BinaryReadArchive archive) : base(archive)
		{
			// Order matters here. Getter and Setter have the same type, so reading them swapped
			// would pass both casts and silently exchange the two.
			archive.GetSerializableObject(new Action<ISerializable>(SetField));
			archive.GetSerializableObject(new Action<ISerializable>(SetNotification));
			archive.GetSerializableObject(new Action<ISerializable>(SetGetter));
			archive.GetSerializableObject(new Action<ISerializable>(SetSetter));
		}

		public FieldConfig()
		{
		}

		/// <summary> 
		/// Overridden serialization method of the base class.
		/// This method serializes the interface data into a stream.
		/// </summary> 
		/// <param name="archive">the destination archive object</param> 
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			// Base data goes first because the constructor's base(archive) call reads it before
			// the fields below.
			base.SerializeData(archive);
			archive.AddSerializableObject(Field);
			archive.AddSerializableObject(Notification);
			archive.AddSerializableObject(Getter);
			archive.AddSerializableObject(Setter);
		}
		private void SetField(ISerializable loaded)
		{
			Field = (ZenraRo.FunctionBus.Editing.ICOField)loaded;
		}
		private void SetNotification(ISerializable loaded)
		{
			Notification = (ZenraRo.FunctionBus.Editing.IEventConfig)loaded;
		}
		private void SetGetter(ISerializable loaded)
		{
			// Casts to the editable interface; null is kept as null, and a wrong type throws
			// InvalidCastException.
			Getter = (ZenraRo.FunctionBus.Editing.IMethodConfig)loaded;
		}
		private void SetSetter(ISerializable loaded)
		{
			Setter = (ZenraRo.FunctionBus.Editing.IMethodConfig)loaded;
		}
		internal static void RegisterForSerialization()
		{
			// Registers the name with the factory CreateFromBinaryData and keeps the returned id
			// for UniqueClassId.
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("FieldConfig", new Func<BinaryReadArchive, ISerializable>(CreateFromBinaryData));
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
