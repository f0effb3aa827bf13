using System;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
	/// <summary>
	/// NMPDUConfig class.
	/// </summary>
	internal class NMPDUConfig : ZenraRo.FunctionBus.ApiImpl.HandledSerializableObject2, 
		ZenraRo.FunctionBus.Editing.INMPDUConfig
	{
		#region Variables
		private ZenraRo.FunctionBus.Editing.IPDU fPDU;
		private ZenraRo.FunctionBus.Editing.INMConfig fNMConfig;
		#endregion
		#region Properties
		ZenraRo.FunctionBus.IPDU ZenraRo.FunctionBus.INMPDUConfig.PDU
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
		/// The explicit interface member uses this.NMConfig because the property name equals the
		/// type name INMConfig's implementing class NMConfig.
		/// </summary>
		ZenraRo.FunctionBus.INMConfig ZenraRo.FunctionBus.INMPDUConfig.NMConfig
		{
			get
			{
				return this.NMConfig;
			}
		}

		public virtual ZenraRo.FunctionBus.Editing.INMConfig NMConfig
		{
			get
			{
				return fNMConfig;
			}
			set
			{
				fNMConfig = value;
			}
		}
		public virtual void ChangeNMConfig(ZenraRo.FunctionBus.Editing.INMConfig aINMConfig)
		{
			this.NMConfig = aINMConfig;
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
			return new NMPDUConfig(archive);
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
	    protected NMPDUConfig(BinaryReadArchive archive) : base(archive)
		{
			// PDU is read before NMConfig, matching SerializeData; both are object references
			// restored through callbacks.
			archive.GetSerializableObject(new Action<ISerializable>(SetPDU));
			archive.GetSerializableObject(new Action<ISerializable>(SetNMConfig));
		}

		public NMPDUConfig()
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
			// The NMConfig object goes into this archive as a serializable object, and its own
			// fields follow the layout defined in NMConfig.SerializeData.
			archive.AddSerializableObject(this.NMConfig);
		}
		private void SetPDU(ISerializable loaded)
		{
			PDU = (ZenraRo.FunctionBus.Editing.IPDU)loaded;
		}
		private void SetNMConfig(ISerializable loaded)
		{
			this.NMConfig = (ZenraRo.FunctionBus.Editing.INMConfig)loaded;
		}
		internal static void RegisterForSerialization()
		{
			sClassId = ClassRegistry.Instance.RegisterSerializableClass("NMPDUConfig", new Func<BinaryReadArchive, ISerializable>(CreateFromBinaryData));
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
