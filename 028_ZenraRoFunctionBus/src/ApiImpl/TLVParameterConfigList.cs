/*
 * Implements serializable model objects for a network binding: a TLV parameter config list,
 * Ethernet segments, MAC entries, IPv4 and IPv6 configs, IPv4 and IPv6 NEPs, and AEPs. Each
 * concrete class registers a factory with ClassRegistry under a fixed name and keeps the returned
 * id in a static sClassId, which WriteToBinary writes ahead of the object's data. Saving runs
 * SerializeData down the inheritance chain with base fields first. Loading runs the archive-taking
 * constructors in the same base-to-derived order, so every level must write and read the same
 * fields in the same sequence. Each object carries a 64-bit handle that is newly created for fresh
 * objects and restored from the archive on load. References between objects, such as an AEP's NEP,
 * are written with AddSerializableObject and handed back on load to a private setter callback.
 */
#pragma warning disable 1591
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace ZenraRo.FunctionBus.ApiImpl
{
	/// <summary>
	/// Keeps the elements in one list and exposes them through both the editing and the non-editing
	/// ITLVParameterConfig enumerable interfaces. The list stores the editing interface type, so
	/// both views see the same items in insertion order.
	/// </summary>
	internal abstract class TLVParameterConfigContainer : SerializableBase, IEnumerable<ITLVParameterConfig>, IEnumerable<ZenraRo.FunctionBus.Editing.ITLVParameterConfig>
	{

		#region IEnumerable<ZenraRo.FunctionBus.Editing.ITLVParameterConfig> Members

		/// <summary>
		/// Element count cast to uint; an empty list gives 0.
		/// </summary>
		public virtual uint Size
		{
		   get { return (uint) mElements.Count; }
		}

		/// <summary>
		/// Indexes the backing list directly after a cast to int, so an index equal to or beyond
		/// Size throws ArgumentOutOfRangeException. For example, index 3 on a three-element list
		/// fails, and in an unchecked context index 4294967295 becomes -1, which also throws.
		/// </summary>
		public virtual ZenraRo.FunctionBus.Editing.ITLVParameterConfig GetElement(uint index)
		{
		   return mElements[(int) index];
		}


		/// <summary>
		/// Empties the list in place; the handle and other state of derived objects are untouched.
		/// </summary>
		public virtual void Clear()
		{
		   mElements.Clear();
		}


		/// <summary>
		/// Appends without any duplicate or null check, so the same element can appear more than
		/// once.
		/// </summary>
		public virtual void AddElement(ZenraRo.FunctionBus.Editing.ITLVParameterConfig element)
		{
		   mElements.Add(element);
		}

		/// <summary>
		/// List.Remove drops only the first element equal to the argument and does nothing when
		/// none matches, so an element added twice needs two calls.
		/// </summary>
		public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.ITLVParameterConfig element)
		{
		   mElements.Remove(element);
		}


		/// <summary>
		/// Returns the editing enumerator built over this container; the non-generic
		/// IEnumerable.GetEnumerator below forwards here.
		/// </summary>
		public virtual IEnumerator<ZenraRo.FunctionBus.Editing.ITLVParameterConfig> GetEnumerator()
		{
		   return new EditingTlvParameterConfigEnumerator(this);
		}

		#endregion

		/// <summary>
		/// Loading constructor that reads the element list itself, which mirrors SerializeData
		/// adding the list before derived classes append their fields.
		/// </summary>
		protected TLVParameterConfigContainer(BinaryReadArchive archive)
		{
		   archive.Get(ref mElements);
		}

		/// <summary>
		/// Fresh containers start with an empty list rather than null, so Size, GetElement and
		/// enumeration work at once.
		/// </summary>
		protected TLVParameterConfigContainer()
		{
		   mElements = new List<ZenraRo.FunctionBus.Editing.ITLVParameterConfig>();
		}

		/// <summary>
		/// Single backing store for both interface views; TLVParameterConfigListBase reads it
		/// directly for the non-editing GetElement.
		/// </summary>
		protected List<ZenraRo.FunctionBus.Editing.ITLVParameterConfig> mElements;

		/// <summary>
		/// Writes only the list; HandledSerializableObject appends the handle after it, which is
		/// the order its loading constructor reads them back.
		/// </summary>
		protected override void SerializeData(BinaryWriteArchive archive)
		{
		   archive.Add(mElements);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

        /// <summary>
        /// Explicit implementation for the non-editing interface returns a separate enumerator type
        /// over the same container.
        /// </summary>
        IEnumerator<ZenraRo.FunctionBus.ITLVParameterConfig> IEnumerable<ZenraRo.FunctionBus.ITLVParameterConfig>.GetEnumerator()
        {
            return new TlvParameterConfigEnumerator(this);
        }

    }
	/// <summary>
	/// Adds the class id, the persistent handle and the save hooks on top of the element container.
	/// FunctionBusObjectBase, IPConfigObject and NEPObject repeat the same pattern for their own
	/// hierarchies.
	/// </summary>
	internal abstract class HandledSerializableObject : TLVParameterConfigContainer, ISerializable, SOMEIPBindingTag, IFunctionObjectBase
	{
		#region IFunctionBusList Members

		/// <summary>
		/// Supplied by each concrete class from its static sClassId, which holds whatever
		/// RegisterForSerialization stored.
		/// </summary>
		public abstract Uuid UniqueClassId
		{
			get;
		}

		/// <summary>
		/// Identity that survives a save and load: new objects draw it from HandleCreator, and
		/// loaded ones read it back from the archive.
		/// </summary>
		public virtual ulong Handle
		{
		   get { return mHandle; }
		}
		#endregion

		#region SerializableBase Members
		/// <summary>
		/// Writes the class id before the data so that the record starts with its type.
		/// PreSerialization and PostSerialization bracket the whole record and write nothing by
		/// default.
		/// </summary>
		public virtual void WriteToBinary(BinaryWriteArchive archive)
		{
			PreSerialization(archive);
			archive.Add(UniqueClassId);
			SerializeData(archive);
			PostSerialization(archive);
		}

		#endregion

		#region IPostDeserializable Members

		/// <summary>
		/// No-op hook; this class has nothing to fix up after loading.
		/// </summary>
		public virtual void PostDeserialization()
		{
		}

		#endregion

		#region IFunctionBusObjectImpl Members
		/// <summary>
		/// Reports no implementation cache; MarshalAs U1 makes the bool cross interop as a single
		/// byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasImplCache()
		{
			return false;
		}
		/// <summary>
		/// Nothing to refill, consistent with HasImplCache returning false.
		/// </summary>
		public virtual void RefillImplCache()
		{
			//empty
		}

		#endregion

		/// <summary>
		/// The base constructor reads the element list first, and then the handle is read here, the
		/// same order SerializeData writes them.
		/// </summary>
		protected HandledSerializableObject(BinaryReadArchive archive):base(archive)
		{
			archive.Get(ref mHandle);
		}

		/// <summary>
		/// Every new object gets a fresh handle at construction, including the shared sEmptyList
		/// instance.
		/// </summary>
		protected HandledSerializableObject()
		{
			mHandle = HandleCreator.CreateObjectHandle();
		}

		/// <summary>
		/// Readonly and set only by one of the two constructors, so a handle never changes for the
		/// life of the object.
		/// </summary>
		private readonly ulong mHandle;

		/// <summary>
		/// Base list first, then the handle; derived overrides must call this before adding their
		/// own fields to keep the record in read order.
		/// </summary>
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.Add(mHandle);
		}

		/// <summary>
		/// Runs before the class id is written; empty by default.
		/// </summary>
		protected virtual void PreSerialization(BinaryWriteArchive archive)
		{
		}

		protected virtual void PostSerialization(BinaryWriteArchive archive)
		{
		}

	}

	/// <summary>
	/// Joins the element container with the handle base and adds the non-editing GetElement, which
	/// indexes the same backing list as the editing one.
	/// </summary>
	internal abstract class TLVParameterConfigListBase : HandledSerializableObject, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ITLVParameterConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ITLVParameterConfig>, ListImplTagForCounting
	{
		protected TLVParameterConfigListBase(BinaryReadArchive archive):base(archive)
		{
		}

        protected TLVParameterConfigListBase()
        {
        }

        /// <summary>
        /// Same cast and bounds behaviour as the editing GetElement: an out-of-range or too-large
        /// index throws.
        /// </summary>
        ZenraRo.FunctionBus.ITLVParameterConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ITLVParameterConfig>.GetElement(uint index)
		{
			return mElements[(int)index];
		}
	}
	/// <summary>
	/// Concrete list type that adds no fields, so its record is the class id, the element list and
	/// the handle.
	/// </summary>
	internal class TLVParameterConfigList : TLVParameterConfigListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ITLVParameterConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ITLVParameterConfig>
	{
		/// <summary>
		/// Set by RegisterForSerialization; until that runs it holds the default Uuid value, and
		/// UniqueClassId returns that value.
		/// </summary>
		internal static Uuid sClassId;
		#region static class members
		/// <summary>
		/// Factory handed to ClassRegistry; builds a list by running the loading constructor chain
		/// over the archive.
		/// </summary>
		public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new TLVParameterConfigList(archive);
		}


		#endregion

		#region IFunctionBusObject implementation

		public override Uuid UniqueClassId
		{ get { return sClassId; } }
		#endregion

		protected TLVParameterConfigList(BinaryReadArchive archive):base(archive)
		{
		}

		public TLVParameterConfigList():base()
		{
		}

		/// <summary>
		/// Returns the single instance created by the static initializer; every call gets the same
		/// object.
		/// </summary>
		public static TLVParameterConfigList EmptyList
		{ get { return sEmptyList; } }

		// internal routines
		internal static void RegisterForSerialization()
		{
			// Registers the factory under this name and keeps the returned id. If no list is
			// written until this has run, WriteToBinary writes the registered id rather than the
			// default.
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::TLVParameterConfigList", CreateFromBinaryData);
		}
		// attributes -----------------
		internal static TLVParameterConfigList sEmptyList = new TLVParameterConfigList();
	}
	/// <summary>
	/// Base for named model objects: holds an id, name, path and comment, and persists them in that
	/// order. Namespace and IsHidden stay in memory only.
	/// </summary>
	internal abstract class NamedFunctionBusObject : SerializableBase, ZenraRo.FunctionBus.Editing.IFunctionBusObject, SOMEIPBindingTag
	{
		/// <summary>
		/// Plain backing fields; the setters below store values as given, with no validation or
		/// change notification.
		/// </summary>
		private ulong mId;
		private string mName;
		private string mPath;
		private string mComment;

		#region SOMEIPBindingTag Members

		/// <summary>
		/// New objects start with Id 0; nothing in this class assigns a different one.
		/// </summary>
		public virtual ulong Id
		{
			get
			{
				return mId;
			}
			set
			{
				mId = value;
			}
		}

		public virtual string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}

		public virtual string Path
		{
			get
			{
				return mPath;
			}
			set
			{
				mPath = value;
			}
		}

		public virtual string Comment
		{
			get
			{
				return mComment;
			}
			set
			{
				mComment = value;
			}
		}

		/// <summary>
		/// Namespace and hidden flag of the model object (IFunctionBusObject); they are not written
		/// to the archive.
		/// </summary>
		public virtual ZenraRo.FunctionBus.Editing.INamespace Namespace { get; set; }
		/// <summary>
		/// Non-editing view of the same Namespace value.
		/// </summary>
		ZenraRo.FunctionBus.INamespace ZenraRo.FunctionBus.IFunctionBusObject.Namespace { get { return Namespace; } }
		public virtual bool IsHidden { get; set; }

		#endregion
		/// <summary>
		/// Runs the SerializableBase loading constructor first, then reads id, name, path and
		/// comment in the order SerializeData writes them. The locals are initialised first because
		/// Get takes them by ref.
		/// </summary>
		protected NamedFunctionBusObject(BinaryReadArchive archive):base(archive)
		{
			ulong id = 0;
			string comment, path;string name=null;
			path = null;
            comment = null;
			archive.Get(ref id);
			Id = id;
			archive.Get(ref name);
			Name = name;
			archive.Get(ref path);
			Path = path;
			archive.Get(ref comment);
			Comment = comment;
		}

		/// <summary>
		/// New objects start with empty strings rather than null for the three text fields; Id
		/// stays 0.
		/// </summary>
		protected NamedFunctionBusObject()
		{
			Name = string.Empty;
			Path = string.Empty;
			Comment = string.Empty;
		}

		/// <summary>
		/// Base data first, then the four fields; the loading constructor's reads must stay in
		/// exactly this order.
		/// </summary>
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.Add(Id);
			archive.Add(Name);
			archive.Add(Path);
			archive.Add(Comment);
		}
	}
	/// <summary>
	/// Named object with a class id, a handle and save hooks. The handle is written after the four
	/// named fields, so subclass fields follow it in the record.
	/// </summary>
	internal abstract class FunctionBusObjectBase : NamedFunctionBusObject, ISerializable, SOMEIPBindingTag, IFunctionObjectBase
	{
		#region IFunctionBusObject Members

		public abstract Uuid UniqueClassId
		{
			get;
		}

		public virtual ulong Handle
		{
		   get { return mHandle; }
		}
		#endregion

		#region SerializableBase Members
		/// <summary>
		/// Record layout: hook output, class id, the SerializeData field chain, then hook output
		/// again.
		/// </summary>
		public virtual void WriteToBinary(BinaryWriteArchive archive)
		{
			PreSerialization(archive);
			archive.Add(UniqueClassId);
			SerializeData(archive);
			PostSerialization(archive);
		}

		#endregion

		#region IPostDeserializable Members

		public virtual void PostDeserialization()
		{
		}

		#endregion

		#region IFunctionBusObjectImpl Members
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasImplCache()
		{
			return false;
		}
		public virtual void RefillImplCache()
		{
			//empty
		}

		#endregion

		/// <summary>
		/// The base constructor reads the named fields, the handle is read here, and subclass
		/// constructors then read their own fields.
		/// </summary>
		protected FunctionBusObjectBase(BinaryReadArchive archive):base(archive)
		{
			archive.Get(ref mHandle);
		}

		/// <summary>
		/// Fresh handle for each new object; loaded objects keep their saved one.
		/// </summary>
		protected FunctionBusObjectBase()
		{
			mHandle = HandleCreator.CreateObjectHandle();
		}

		private readonly ulong mHandle;

		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.Add(mHandle);
		}

		protected virtual void PreSerialization(BinaryWriteArchive archive)
		{
		}

		protected virtual void PostSerialization(BinaryWriteArchive archive)
		{
		}

	}
	/// <summary>
	/// Ethernet segment carrying a VLAN id, which its record appends after the handle.
	/// </summary>
	internal class EthernetSegment : FunctionBusObjectBase, ZenraRo.FunctionBus.Editing.IEthernetSegment
	{
		private uint mVLANId;

		public virtual uint VLANId
		{
			get
			{
				return mVLANId;
			}
			set
			{
				mVLANId = value;
			}
		}

		/// <summary>
		/// Goes through the virtual property, so any override of the VLANId setter also applies
		/// here.
		/// </summary>
		public virtual void ChangeVLANId(uint value)
		{
			VLANId = value;
		}
		internal static Uuid sClassId;
		#region static class members
		public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new EthernetSegment(archive);
		}


		#endregion

		#region IFunctionBusObject implementation

		public override Uuid UniqueClassId
		{ get { return sClassId; } }
		#endregion

		/// <summary>
		/// Reads the VLAN id last, after the base chain has consumed the named fields and the
		/// handle.
		/// </summary>
		protected EthernetSegment(BinaryReadArchive archive):base(archive)
		{
			uint vlanId = 0;
			archive.Get(ref vlanId);
			VLANId = vlanId;
		}

		/// <summary>
		/// VLANId starts at 0; any uint is accepted later.
		/// </summary>
		public EthernetSegment():base()
		{
		}

		/// <summary>
		/// Appends the VLAN id after the base chain's fields, matching the read in the loading
		/// constructor.
		/// </summary>
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.Add(VLANId);
		}
		// internal routines
		internal static void RegisterForSerialization()
		{
			// Registers under the plain class name; the returned id is what UniqueClassId reports.
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("EthernetSegment", CreateFromBinaryData);
		}
	}
	/// <summary>
	/// MAC entry that holds its address as a string; no format is checked anywhere here.
	/// </summary>
	internal class MAC : FunctionBusObjectBase, ZenraRo.FunctionBus.Editing.IMAC
	{
		private string mAddress;

		public virtual string Address
		{
			get
			{
				return mAddress;
			}
			set
			{
				mAddress = value;
			}
		}

		public virtual void ChangeAddress(string value)
		{
			Address = value;
		}
		internal static Uuid sClassId;
		#region static class members
		public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new MAC(archive);
		}


		#endregion

		#region IFunctionBusObject implementation

		public override Uuid UniqueClassId
		{ get { return sClassId; } }
		#endregion

		/// <summary>
		/// Reads the address after the base chain has read the named fields and the handle.
		/// </summary>
		protected MAC(BinaryReadArchive archive):base(archive)
		{
			string address=null;
			archive.Get(ref address);
			Address = address;
		}

		/// <summary>
		/// Address starts empty rather than null.
		/// </summary>
		public MAC():base()
		{
			Address = string.Empty;
		}

		/// <summary>
		/// Address follows the handle in the record.
		/// </summary>
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.Add(Address);
		}
		// internal routines
		internal static void RegisterForSerialization()
		{
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("MAC", CreateFromBinaryData);
		}
	}
	/// <summary>
	/// Shared part of the IPv4 and IPv6 configs: three references to other model objects. Each is
	/// written with AddSerializableObject and restored through a private setter callback.
	/// </summary>
	internal abstract class IPConfigBase : NamedFunctionBusObject, ZenraRo.FunctionBus.Editing.IIPConfig
	{
		#region IIPConfig Members

		/// <summary>
		/// Non-editing interface views forward to the editing properties, so both read the same
		/// field.
		/// </summary>
		ZenraRo.FunctionBus.IAEP ZenraRo.FunctionBus.IIPConfig.SDMulticastAEP
		{
		    get { return SDMulticastAEP; }
		}

		private ZenraRo.FunctionBus.Editing.IAEP mSDMulticastAEP;

		public virtual ZenraRo.FunctionBus.Editing.IAEP SDMulticastAEP
		{
			get
			{
				return mSDMulticastAEP;
			}
			set
			{
				mSDMulticastAEP = value;
			}
		}

		/// <summary>
		/// Forwards to the virtual setter; the argument is stored as given, null included.
		/// </summary>
		public virtual void ChangeSDMulticastAEP(ZenraRo.FunctionBus.Editing.IAEP aIAEP)
		{
			SDMulticastAEP = aIAEP;
		}
		ZenraRo.FunctionBus.IAEP ZenraRo.FunctionBus.IIPConfig.MulticastAEP
		{
		    get { return MulticastAEP; }
		}

		private ZenraRo.FunctionBus.Editing.IAEP mMulticastAEP;

		public virtual ZenraRo.FunctionBus.Editing.IAEP MulticastAEP
		{
			get
			{
				return mMulticastAEP;
			}
			set
			{
				mMulticastAEP = value;
			}
		}

		public virtual void ChangeMulticastAEP(ZenraRo.FunctionBus.Editing.IAEP aIAEP)
		{
			MulticastAEP = aIAEP;
		}
		ZenraRo.FunctionBus.IEthernetSegment ZenraRo.FunctionBus.IIPConfig.EthernetSegment
		{
		    get { return this.EthernetSegment; }
		}

		private ZenraRo.FunctionBus.Editing.IEthernetSegment mEthernetSegment;

		public virtual ZenraRo.FunctionBus.Editing.IEthernetSegment EthernetSegment
		{
			get
			{
				return mEthernetSegment;
			}
			set
			{
				mEthernetSegment = value;
			}
		}

		public virtual void ChangeEthernetSegment(ZenraRo.FunctionBus.Editing.IEthernetSegment aIEthernetSegment)
		{
			this.EthernetSegment = aIEthernetSegment;
		}
		#endregion
		/// <summary>
		/// Reads the three references in the order SerializeData adds them. Each callback casts the
		/// loaded object to its editing interface.
		/// </summary>
		protected IPConfigBase(BinaryReadArchive archive):base(archive)
		{
			archive.GetSerializableObject(SetSDMulticastAEP);
			archive.GetSerializableObject(SetMulticastAEP);
			archive.GetSerializableObject(SetEthernetSegment);
		}

		/// <summary>
		/// New configs start with all three references null.
		/// </summary>
		protected IPConfigBase():base()
		{
		}

		/// <summary>
		/// The order SD multicast, multicast, segment must match the loading constructor.
		/// </summary>
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.AddSerializableObject(SDMulticastAEP);
			archive.AddSerializableObject(MulticastAEP);
			archive.AddSerializableObject(this.EthernetSegment);
		}
		/// <summary>
		/// A null casts to null, while an object of another type throws InvalidCastException.
		/// </summary>
		private void SetSDMulticastAEP(ISerializable loaded)
		{
			SDMulticastAEP = (ZenraRo.FunctionBus.Editing.IAEP) loaded;
        }
		private void SetMulticastAEP(ISerializable loaded)
		{
			MulticastAEP = (ZenraRo.FunctionBus.Editing.IAEP) loaded;
        }
		private void SetEthernetSegment(ISerializable loaded)
		{
			this.EthernetSegment = (ZenraRo.FunctionBus.Editing.IEthernetSegment) loaded;
        }
	}
	/// <summary>
	/// Adds the class id, the handle and the save hooks to IPConfigBase; the handle goes after the
	/// three references.
	/// </summary>
	internal abstract class IPConfigObject : IPConfigBase, ISerializable, SOMEIPBindingTag, IFunctionObjectBase
	{
		#region IFunctionBusObject Members

		public abstract Uuid UniqueClassId
		{
			get;
		}

		public virtual ulong Handle
		{
		   get { return mHandle; }
		}
		#endregion

		#region SerializableBase Members
		public virtual void WriteToBinary(BinaryWriteArchive archive)
		{
			PreSerialization(archive);
			archive.Add(UniqueClassId);
			SerializeData(archive);
			PostSerialization(archive);
		}

		#endregion

		#region IPostDeserializable Members

		public virtual void PostDeserialization()
		{
		}

		#endregion

		#region IFunctionBusObjectImpl Members
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasImplCache()
		{
			return false;
		}
		public virtual void RefillImplCache()
		{
			//empty
		}

		#endregion

		/// <summary>
		/// The base constructor reads the named fields and the references, and the handle is read
		/// here.
		/// </summary>
		protected IPConfigObject(BinaryReadArchive archive):base(archive)
		{
			archive.Get(ref mHandle);
		}

		protected IPConfigObject()
		{
			mHandle = HandleCreator.CreateObjectHandle();
		}

		private readonly ulong mHandle;

		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.Add(mHandle);
		}

		protected virtual void PreSerialization(BinaryWriteArchive archive)
		{
		}

		protected virtual void PostSerialization(BinaryWriteArchive archive)
		{
		}

	}
	/// <summary>
	/// IPv4 config holding the subnet address and mask as strings; its record appends the address,
	/// then the mask, after the handle.
	/// </summary>
	internal class IPv4Config : IPConfigObject, ZenraRo.FunctionBus.Editing.IIPv4Config
	{
		private string mSubNetAddress;

		public virtual string SubNetAddress
		{
			get
			{
				return mSubNetAddress;
			}
			set
			{
				mSubNetAddress = value;
			}
		}

		public virtual void ChangeSubNetAddress(string value)
		{
			SubNetAddress = value;
		}
		private string mSubNetMask;

		public virtual string SubNetMask
		{
			get
			{
				return mSubNetMask;
			}
			set
			{
				mSubNetMask = value;
			}
		}

		public virtual void ChangeSubNetMask(string value)
		{
			SubNetMask = value;
		}
		#region IIPConfig Members

		/// <summary>
		/// The editing IIPv4Config exposes the shared references with setters. These forward to the
		/// base properties, so there is only one stored value for each.
		/// </summary>
		ZenraRo.FunctionBus.Editing.IAEP ZenraRo.FunctionBus.Editing.IIPv4Config.SDMulticastAEP
		{
		    get { return SDMulticastAEP; }
		    set { SDMulticastAEP = value; }
		}


		ZenraRo.FunctionBus.Editing.IAEP ZenraRo.FunctionBus.Editing.IIPv4Config.MulticastAEP
		{
		    get { return MulticastAEP; }
		    set { MulticastAEP = value; }
		}


		ZenraRo.FunctionBus.Editing.IEthernetSegment ZenraRo.FunctionBus.Editing.IIPv4Config.EthernetSegment
		{
		    get { return this.EthernetSegment; }
		    set { this.EthernetSegment = value; }
		}

		#endregion
		internal static Uuid sClassId;
		#region static class members
		public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new IPv4Config(archive);
		}


		#endregion

		#region IFunctionBusObject implementation

		public override Uuid UniqueClassId
		{ get { return sClassId; } }
		#endregion

		/// <summary>
		/// Reads the address, then the mask, the order SerializeData writes them.
		/// </summary>
		protected IPv4Config(BinaryReadArchive archive):base(archive)
		{
			string subNetMask;
			string subNetAddress=null;subNetMask=null;
			archive.Get(ref subNetAddress);
			SubNetAddress = subNetAddress;
			archive.Get(ref subNetMask);
			SubNetMask = subNetMask;
		}

		/// <summary>
		/// Both strings start empty rather than null.
		/// </summary>
		public IPv4Config():base()
		{
			SubNetAddress = string.Empty;
			SubNetMask = string.Empty;
		}

		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.Add(SubNetAddress);
			archive.Add(SubNetMask);
		}
		// internal routines
		internal static void RegisterForSerialization()
		{
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("IPv4Config", CreateFromBinaryData);
		}
	}
	/// <summary>
	/// IPv6 config holding a subnet address string and a numeric prefix; its record appends the
	/// address, then the prefix, after the handle.
	/// </summary>
	internal class IPv6Config : IPConfigObject, ZenraRo.FunctionBus.Editing.IIPv6Config
	{
		private string mSubNetAddress;

		public virtual string SubNetAddress
		{
			get
			{
				return mSubNetAddress;
			}
			set
			{
				mSubNetAddress = value;
			}
		}

		public virtual void ChangeSubNetAddress(string value)
		{
			SubNetAddress = value;
		}
		private uint mPrefix;

		/// <summary>
		/// Any uint is stored unchanged; new objects start at 0.
		/// </summary>
		public virtual uint Prefix
		{
			get
			{
				return mPrefix;
			}
			set
			{
				mPrefix = value;
			}
		}

		public virtual void ChangePrefix(uint value)
		{
			Prefix = value;
		}
		#region IIPConfig Members

		ZenraRo.FunctionBus.Editing.IAEP ZenraRo.FunctionBus.Editing.IIPv6Config.SDMulticastAEP
		{
		    get { return SDMulticastAEP; }
		    set { SDMulticastAEP = value; }
		}


		ZenraRo.FunctionBus.Editing.IAEP ZenraRo.FunctionBus.Editing.IIPv6Config.MulticastAEP
		{
		    get { return MulticastAEP; }
		    set { MulticastAEP = value; }
		}


		ZenraRo.FunctionBus.Editing.IEthernetSegment ZenraRo.FunctionBus.Editing.IIPv6Config.EthernetSegment
		{
		    get { return this.EthernetSegment; }
		    set { this.EthernetSegment = value; }
		}

		#endregion
		internal static Uuid sClassId;
		#region static class members
		public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new IPv6Config(archive);
		}


		#endregion

		#region IFunctionBusObject implementation

		public override Uuid UniqueClassId
		{ get { return sClassId; } }
		#endregion

		/// <summary>
		/// Address first, then prefix, matching SerializeData.
		/// </summary>
		protected IPv6Config(BinaryReadArchive archive):base(archive)
		{
			uint prefix = 0;
			string subNetAddress=null;
			archive.Get(ref subNetAddress);
			SubNetAddress = subNetAddress;
			archive.Get(ref prefix);
			Prefix = prefix;
		}

		/// <summary>
		/// Only the address is initialised; Prefix keeps 0.
		/// </summary>
		public IPv6Config():base()
		{
			SubNetAddress = string.Empty;
		}

		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.Add(SubNetAddress);
			archive.Add(Prefix);
		}
		// internal routines
		internal static void RegisterForSerialization()
		{
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("IPv6Config", CreateFromBinaryData);
		}
	}
	/// <summary>
	/// Shared part of the IPv4 and IPv6 NEPs: MAC and Ethernet segment references, written and
	/// restored the same way as in IPConfigBase.
	/// </summary>
	internal abstract class NEPBase : NamedFunctionBusObject, ZenraRo.FunctionBus.Editing.INEP
	{
		#region INEP Members

		ZenraRo.FunctionBus.IMAC ZenraRo.FunctionBus.INEP.MAC
		{
		    get { return this.MAC; }
		}

		private ZenraRo.FunctionBus.Editing.IMAC mMAC;

		public virtual ZenraRo.FunctionBus.Editing.IMAC MAC
		{
			get
			{
				return mMAC;
			}
			set
			{
				mMAC = value;
			}
		}

		public virtual void ChangeMAC(ZenraRo.FunctionBus.Editing.IMAC aIMAC)
		{
			this.MAC = aIMAC;
		}
		ZenraRo.FunctionBus.IEthernetSegment ZenraRo.FunctionBus.INEP.EthernetSegment
		{
		    get { return this.EthernetSegment; }
		}

		private ZenraRo.FunctionBus.Editing.IEthernetSegment mEthernetSegment;

		public virtual ZenraRo.FunctionBus.Editing.IEthernetSegment EthernetSegment
		{
			get
			{
				return mEthernetSegment;
			}
			set
			{
				mEthernetSegment = value;
			}
		}

		public virtual void ChangeEthernetSegment(ZenraRo.FunctionBus.Editing.IEthernetSegment aIEthernetSegment)
		{
			this.EthernetSegment = aIEthernetSegment;
		}
		#endregion
		/// <summary>
		/// Reads the MAC reference first, then the segment, after the base has read the named
		/// fields.
		/// </summary>
		protected NEPBase(BinaryReadArchive archive):base(archive)
		{
			archive.GetSerializableObject(SetMAC);
			archive.GetSerializableObject(SetEthernetSegment);
		}

		protected NEPBase():base()
		{
		}

		/// <summary>
		/// Must keep the MAC before the segment to match the loading constructor.
		/// </summary>
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.AddSerializableObject(this.MAC);
			archive.AddSerializableObject(this.EthernetSegment);
		}
		/// <summary>
		/// A null casts to null, while an object of another type throws InvalidCastException.
		/// </summary>
		private void SetMAC(ISerializable loaded)
		{
			this.MAC = (ZenraRo.FunctionBus.Editing.IMAC) loaded;
        }
		private void SetEthernetSegment(ISerializable loaded)
		{
			this.EthernetSegment = (ZenraRo.FunctionBus.Editing.IEthernetSegment) loaded;
        }
	}
	/// <summary>
	/// Adds the class id, the handle and the save hooks to NEPBase; the handle follows the two
	/// references.
	/// </summary>
	internal abstract class NEPObject : NEPBase, ISerializable, SOMEIPBindingTag, IFunctionObjectBase
	{
		#region IFunctionBusObject Members

		public abstract Uuid UniqueClassId
		{
			get;
		}

		public virtual ulong Handle
		{
		   get { return mHandle; }
		}
		#endregion

		#region SerializableBase Members
		public virtual void WriteToBinary(BinaryWriteArchive archive)
		{
			PreSerialization(archive);
			archive.Add(UniqueClassId);
			SerializeData(archive);
			PostSerialization(archive);
		}

		#endregion

		#region IPostDeserializable Members

		public virtual void PostDeserialization()
		{
		}

		#endregion

		#region IFunctionBusObjectImpl Members
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool HasImplCache()
		{
			return false;
		}
		public virtual void RefillImplCache()
		{
			//empty
		}

		#endregion

		/// <summary>
		/// Reads the handle after NEPBase has read the references.
		/// </summary>
		protected NEPObject(BinaryReadArchive archive):base(archive)
		{
			archive.Get(ref mHandle);
		}

		protected NEPObject()
		{
			mHandle = HandleCreator.CreateObjectHandle();
		}

		private readonly ulong mHandle;

		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.Add(mHandle);
		}

		protected virtual void PreSerialization(BinaryWriteArchive archive)
		{
		}

		protected virtual void PostSerialization(BinaryWriteArchive archive)
		{
		}

	}
	/// <summary>
	/// IPv6 NEP: an address string and a reference to its IPv6 config, both written after the
	/// handle.
	/// </summary>
	internal class IPv6NEP : NEPObject, ZenraRo.FunctionBus.Editing.IIPv6NEP
	{
		private string mIPv6Address;

		public virtual string IPv6Address
		{
			get
			{
				return mIPv6Address;
			}
			set
			{
				mIPv6Address = value;
			}
		}

		public virtual void ChangeIPv6Address(string value)
		{
			IPv6Address = value;
		}
		ZenraRo.FunctionBus.IIPv6Config ZenraRo.FunctionBus.IIPv6NEP.IPv6Config
		{
		    get { return this.IPv6Config; }
		}

		private ZenraRo.FunctionBus.Editing.IIPv6Config mIPv6Config;

		public virtual ZenraRo.FunctionBus.Editing.IIPv6Config IPv6Config
		{
			get
			{
				return mIPv6Config;
			}
			set
			{
				mIPv6Config = value;
			}
		}

		public virtual void ChangeIPv6Config(ZenraRo.FunctionBus.Editing.IIPv6Config aIIPv6Config)
		{
			this.IPv6Config = aIIPv6Config;
		}
		#region INEP Members

		/// <summary>
		/// Editing-interface setters forward to the base MAC and segment properties.
		/// </summary>
		ZenraRo.FunctionBus.Editing.IMAC ZenraRo.FunctionBus.Editing.IIPv6NEP.MAC
		{
		    get { return this.MAC; }
		    set { this.MAC = value; }
		}


		ZenraRo.FunctionBus.Editing.IEthernetSegment ZenraRo.FunctionBus.Editing.IIPv6NEP.EthernetSegment
		{
		    get { return this.EthernetSegment; }
		    set { this.EthernetSegment = value; }
		}

		#endregion
		internal static Uuid sClassId;
		#region static class members
		public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new IPv6NEP(archive);
		}


		#endregion

		#region IFunctionBusObject implementation

		public override Uuid UniqueClassId
		{ get { return sClassId; } }
		#endregion

		/// <summary>
		/// Reads the address first, then the config reference through SetIPv6Config, in
		/// SerializeData's order.
		/// </summary>
		protected IPv6NEP(BinaryReadArchive archive):base(archive)
		{
			string ipv6Address=null;
			archive.Get(ref ipv6Address);
			IPv6Address = ipv6Address;
			archive.GetSerializableObject(SetIPv6Config);
		}

		public IPv6NEP():base()
		{
			IPv6Address = string.Empty;
		}

		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.Add(IPv6Address);
			archive.AddSerializableObject(this.IPv6Config);
		}
		/// <summary>
		/// Cast to the editing IIPv6Config; null passes through, and another type throws.
		/// </summary>
		private void SetIPv6Config(ISerializable loaded)
		{
			this.IPv6Config = (ZenraRo.FunctionBus.Editing.IIPv6Config) loaded;
        }
		// internal routines
		internal static void RegisterForSerialization()
		{
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("IPv6NEP", CreateFromBinaryData);
		}
	}
	/// <summary>
	/// IPv4 counterpart of IPv6NEP with the same record layout: the address, then the config
	/// reference, after the handle.
	/// </summary>
	internal class IPv4NEP : NEPObject, ZenraRo.FunctionBus.Editing.IIPv4NEP
	{
		private string mIPv4Address;

		public virtual string IPv4Address
		{
			get
			{
				return mIPv4Address;
			}
			set
			{
				mIPv4Address = value;
			}
		}

		public virtual void ChangeIPv4Address(string value)
		{
			IPv4Address = value;
		}
		ZenraRo.FunctionBus.IIPv4Config ZenraRo.FunctionBus.IIPv4NEP.IPv4Config
		{
		    get { return this.IPv4Config; }
		}

		private ZenraRo.FunctionBus.Editing.IIPv4Config mIPv4Config;

		public virtual ZenraRo.FunctionBus.Editing.IIPv4Config IPv4Config
		{
			get
			{
				return mIPv4Config;
			}
			set
			{
				mIPv4Config = value;
			}
		}

		public virtual void ChangeIPv4Config(ZenraRo.FunctionBus.Editing.IIPv4Config aIIPv4Config)
		{
			this.IPv4Config = aIIPv4Config;
		}
		#region INEP Members

		ZenraRo.FunctionBus.Editing.IMAC ZenraRo.FunctionBus.Editing.IIPv4NEP.MAC
		{
		    get { return this.MAC; }
		    set { this.MAC = value; }
		}


		ZenraRo.FunctionBus.Editing.IEthernetSegment ZenraRo.FunctionBus.Editing.IIPv4NEP.EthernetSegment
		{
		    get { return this.EthernetSegment; }
		    set { this.EthernetSegment = value; }
		}

		#endregion
		internal static Uuid sClassId;
		#region static class members
		public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new IPv4NEP(archive);
		}


		#endregion

		#region IFunctionBusObject implementation

		public override Uuid UniqueClassId
		{ get { return sClassId; } }
		#endregion

		/// <summary>
		/// Reads the address, then the config reference, mirroring SerializeData.
		/// </summary>
		protected IPv4NEP(BinaryReadArchive archive):base(archive)
		{
			string ipv4Address=null;
			archive.Get(ref ipv4Address);
			IPv4Address = ipv4Address;
			archive.GetSerializableObject(SetIPv4Config);
		}

		public IPv4NEP():base()
		{
			IPv4Address = string.Empty;
		}

		/// <summary>
		/// The config reference is written last; SetIPv4Config receives it back on load.
		/// </summary>
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.Add(IPv4Address);
			archive.AddSerializableObject(this.IPv4Config);
		}
		private void SetIPv4Config(ISerializable loaded)
		{
			this.IPv4Config = (ZenraRo.FunctionBus.Editing.IIPv4Config) loaded;
        }
		// internal routines
		internal static void RegisterForSerialization()
		{
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("IPv4NEP", CreateFromBinaryData);
		}
	}
	/// <summary>
	/// AEP: a protocol string, a port number and a NEP reference. It derives from
	/// FunctionBusObjectBase, so it has the named fields and a handle but no MAC or segment of its
	/// own.
	/// </summary>
	internal class AEP : FunctionBusObjectBase, ZenraRo.FunctionBus.Editing.IAEP
	{
		private string mProtocol;

		public virtual string Protocol
		{
			get
			{
				return mProtocol;
			}
			set
			{
				mProtocol = value;
			}
		}

		public virtual void ChangeProtocol(string value)
		{
			Protocol = value;
		}
		private uint mPort;

		/// <summary>
		/// Any uint is stored unchanged; new AEPs start at 0.
		/// </summary>
		public virtual uint Port
		{
			get
			{
				return mPort;
			}
			set
			{
				mPort = value;
			}
		}

		public virtual void ChangePort(uint value)
		{
			Port = value;
		}
		#region IAEP Members

		ZenraRo.FunctionBus.INEP ZenraRo.FunctionBus.IAEP.NEP
		{
		    get { return NEP; }
		}

		private ZenraRo.FunctionBus.Editing.INEP mNEP;

		public virtual ZenraRo.FunctionBus.Editing.INEP NEP
		{
			get
			{
				return mNEP;
			}
			set
			{
				mNEP = value;
			}
		}

		public virtual void ChangeNEP(ZenraRo.FunctionBus.Editing.INEP aINEP)
		{
			NEP = aINEP;
		}
		#endregion
		internal static Uuid sClassId;
		#region static class members
		public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new AEP(archive);
		}


		#endregion

		#region IFunctionBusObject implementation

		public override Uuid UniqueClassId
		{ get { return sClassId; } }
		#endregion

		/// <summary>
		/// Reads the protocol, the port, then the NEP reference, the order SerializeData writes
		/// them.
		/// </summary>
		protected AEP(BinaryReadArchive archive):base(archive)
		{
			uint port = 0;
			string protocol=null;
			archive.Get(ref protocol);
			Protocol = protocol;
			archive.Get(ref port);
			Port = port;
			archive.GetSerializableObject(SetNEP);
		}

		/// <summary>
		/// Protocol starts empty; Port is 0 and NEP is null.
		/// </summary>
		public AEP():base()
		{
			Protocol = string.Empty;
		}

		/// <summary>
		/// The NEP reference is written last, after the protocol and port.
		/// </summary>
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.Add(Protocol);
			archive.Add(Port);
			archive.AddSerializableObject(NEP);
		}
		/// <summary>
		/// Casts to the editing INEP; null passes through, and another type throws
		/// InvalidCastException.
		/// </summary>
		private void SetNEP(ISerializable loaded)
		{
			NEP = (ZenraRo.FunctionBus.Editing.INEP) loaded;
        }
		// internal routines
		internal static void RegisterForSerialization()
		{
			// Registers under the plain class name; the returned id is written ahead of every AEP
			// record.
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("AEP", CreateFromBinaryData);
		}
	}
}
