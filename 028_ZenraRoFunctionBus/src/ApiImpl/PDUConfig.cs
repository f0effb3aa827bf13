/*
 * Describes how one PDU is configured: the PDU object, its numeric id, optional SecOC and E2E
 * configuration objects, a start bit offset for E2E, and a flag for E2E header signals.
 * Object-valued settings appear both as editable properties and as read-only interface views that
 * return the same instance. Each Change method writes through the virtual property. SerializeData
 * writes the base data, then PDU, PDUId, SecOC, E2E, E2EStartBitOffset and E2EHeaderSignals,
 * mixing nested objects with plain values. The archive constructor reads them back in exactly that
 * order, and sClassId is filled in by RegisterForSerialization.
 */
using System;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.ApiImpl
{
	/// <summary>
	/// PDUConfig class.
	/// </summary>
	internal class PDUConfig : ZenraRo.FunctionBus.ApiImpl.FunctionObject, 
		ZenraRo.FunctionBus.Editing.IPDUConfig
	{
		#region Variables
		private ZenraRo.FunctionBus.Editing.IPDU fPDU;
		private  uint fPDUId;
		private ZenraRo.FunctionBus.Editing.ISecOCConfig fSecOC;
		private ZenraRo.FunctionBus.Editing.IE2EConfig fE2E;
		/// <summary>
		/// This offset is stored independently of E2E; setting it while E2E is null is accepted as
		/// is.
		/// </summary>
		private  uint fE2EStartBitOffset;
		private  bool fE2EHeaderSignals;
		#endregion
		#region Properties
		/// <summary>
		/// Read-only view that returns the same instance as the editable PDU property.
		/// </summary>
		ZenraRo.FunctionBus.IPDU ZenraRo.FunctionBus.IPDUConfig.PDU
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
		/// <summary>
		/// A plain uint, with no uniqueness check in this class.
		/// </summary>
		public virtual uint PDUId
		{
			get
			{
				return fPDUId;
			}
			set
			{
				fPDUId = value;
			}
		}
		public virtual void ChangePDUId(uint value)
		{
			PDUId = value;
		}
		ZenraRo.FunctionBus.ISecOCConfig ZenraRo.FunctionBus.IPDUConfig.SecOC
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
		ZenraRo.FunctionBus.IE2EConfig ZenraRo.FunctionBus.IPDUConfig.E2E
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
		public virtual uint E2EStartBitOffset
		{
			get
			{
				return fE2EStartBitOffset;
			}
			set
			{
				fE2EStartBitOffset = value;
			}
		}
		public virtual void ChangeE2EStartBitOffset(uint value)
		{
			E2EStartBitOffset = value;
		}		
		public virtual bool E2EHeaderSignals
		{
			// One-byte marshalling for the bool, the same as on the Change method below.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return fE2EHeaderSignals;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				fE2EHeaderSignals = value;
			}
		}
		public virtual void ChangeE2EHeaderSignals([MarshalAs(UnmanagedType.U1)] bool value)
		{
			E2EHeaderSignals = value;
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
			return new PDUConfig(archive);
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
	    protected PDUConfig(BinaryReadArchive archive) : base(archive)
		{
			// Only plain values need locals; nested objects arrive through the Set callbacks
			// instead.
			bool lE2EHeaderSignals = false;
			uint lE2EStartBitOffset = 0;
			uint lPDUId = 0;
			
			// Plain reads and object reads interleave exactly as in SerializeData; moving the
			// PDUId read after SecOC would make the archive read an object where a uint was
			// written.
			archive.GetSerializableObject(new Action<ISerializable>(SetPDU));
			archive.Get(ref lPDUId);
			PDUId = lPDUId;
			archive.GetSerializableObject(new Action<ISerializable>(SetSecOC));
			archive.GetSerializableObject(new Action<ISerializable>(SetE2E));
			archive.Get(ref lE2EStartBitOffset);
			E2EStartBitOffset = lE2EStartBitOffset;
			archive.Get(ref lE2EHeaderSignals);
			E2EHeaderSignals = lE2EHeaderSignals;
		}

		public PDUConfig()
		{
		}

		/// <summary> 
		/// Overridden serialization method of the base class.
		/// This method serializes the interface data into a stream.
		/// </summary> 
		/// <param name="archive">the destination archive object</param> 
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			// Base data comes first, mirroring base(archive) in the restoring constructor.
			base.SerializeData(archive);
			archive.AddSerializableObject(PDU);
			archive.Add(PDUId);
			archive.AddSerializableObject(SecOC);
			archive.AddSerializableObject(E2E);
			archive.Add(E2EStartBitOffset);
			archive.Add(E2EHeaderSignals);
		}
		private void SetPDU(ISerializable loaded)
		{
			// Null stays null; a loaded object of another type throws InvalidCastException.
			PDU = (ZenraRo.FunctionBus.Editing.IPDU)loaded;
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
			// Until this runs, UniqueClassId returns null.
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("PDUConfig", new Func<BinaryReadArchive, ISerializable>(CreateFromBinaryData));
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
