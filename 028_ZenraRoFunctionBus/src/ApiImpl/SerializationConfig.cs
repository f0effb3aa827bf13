/*
 * Holds the wire-format settings used for serialization: length-field sizes for arrays, structs,
 * unions and strings, a length-field bit length, alignment, byte order, union selector size and a
 * BOM flag. Each setting is a plain value with a property and a Change method that calls that
 * property. There are no range checks, so any uint is accepted, zero included. SerializeData
 * writes the nine values in a fixed order and the reading constructor reads them back in that same
 * order, so adding or moving a field means changing both together. The DataType, CO and FEP links
 * are passed through to ContextObjectBase.
 */
using Guid = System.Guid;
using System;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
	internal class SerializationConfig : ContextObjectBase, ZenraRo.FunctionBus.Editing.ISerializationConfig
	{
		private uint mLengthFieldBitLength;
		private uint mArrayLengthFieldSize;
		private uint mStructLengthFieldSize;
		private uint mUnionLengthFieldSize;
		private uint mStringLengthFieldSize;
		private uint mAlignment;
		private ZenraRo.FunctionBus.Editing.ByteOrderType mByteOrder;
		private uint mUnionSelectorFieldSize;
		private bool mBOM;
		/// <summary>
		/// Set only by RegisterForSerialization. Until then, UniqueClassId reports an id that was
		/// never assigned.
		/// </summary>
		internal static Uuid sClassId;

		public virtual uint LengthFieldBitLength
		{
			get { return mLengthFieldBitLength; }
			set { mLengthFieldBitLength = value; }
		}

		/// <summary>
		/// Routes through the virtual property, so a subclass override of the setter is honoured.
		/// The same holds for every Change method in this class.
		/// </summary>
		public virtual void ChangeLengthFieldBitLength(uint value)
		{
			LengthFieldBitLength = value;
		}

		public virtual uint ArrayLengthFieldSize
		{
			get { return mArrayLengthFieldSize; }
			set { mArrayLengthFieldSize = value; }
		}

		public virtual void ChangeArrayLengthFieldSize(uint value)
		{
			ArrayLengthFieldSize = value;
		}

		public virtual uint StructLengthFieldSize
		{
			get { return mStructLengthFieldSize; }
			set { mStructLengthFieldSize = value; }
		}

		public virtual void ChangeStructLengthFieldSize(uint value)
		{
			StructLengthFieldSize = value;
		}

		public virtual uint UnionLengthFieldSize
		{
			get { return mUnionLengthFieldSize; }
			set { mUnionLengthFieldSize = value; }
		}

		public virtual void ChangeUnionLengthFieldSize(uint value)
		{
			UnionLengthFieldSize = value;
		}

		public virtual uint StringLengthFieldSize
		{
			get { return mStringLengthFieldSize; }
			set { mStringLengthFieldSize = value; }
		}

		public virtual void ChangeStringLengthFieldSize(uint value)
		{
			StringLengthFieldSize = value;
		}

		public virtual uint Alignment
		{
			get { return mAlignment; }
			set { mAlignment = value; }
		}

		public virtual void ChangeAlignment(uint value)
		{
			Alignment = value;
		}

		/// <summary>
		/// The read-only interface uses a different ByteOrderType enum. The explicit cast keeps the
		/// underlying numeric value, so an editing member with value 1 becomes whichever public
		/// member has value 1.
		/// </summary>
		ZenraRo.FunctionBus.ByteOrderType ZenraRo.FunctionBus.ISerializationConfig.ByteOrder
		{
			get { return (ZenraRo.FunctionBus.ByteOrderType)ByteOrder; }
		}

		public virtual ZenraRo.FunctionBus.Editing.ByteOrderType ByteOrder
		{
			get { return mByteOrder; }
			set { mByteOrder = value; }
		}

		public virtual void ChangeByteOrder(ZenraRo.FunctionBus.Editing.ByteOrderType value)
		{
			ByteOrder = value;
		}

		public virtual uint UnionSelectorFieldSize
		{
			get { return mUnionSelectorFieldSize; }
			set { mUnionSelectorFieldSize = value; }
		}

		public virtual void ChangeUnionSelectorFieldSize(uint value)
		{
			UnionSelectorFieldSize = value;
		}

		public virtual bool BOM
		{
			get { return mBOM; }
			set { mBOM = value; }
		}

		public virtual void ChangeBOM(bool value)
		{
			BOM = value;
		}

		/// <summary>
		/// These three members forward to the ones inherited from ContextObjectBase, so the editing
		/// interface and the base class share one stored value for each link.
		/// </summary>
		ZenraRo.FunctionBus.Editing.IDataType ZenraRo.FunctionBus.Editing.ISerializationConfig.DataType { get { return DataType; } set { DataType = value; } }

		ZenraRo.FunctionBus.Editing.ICommunicationObject ZenraRo.FunctionBus.Editing.ISerializationConfig.CO { get { return CO; } set { CO = value; } }

		ZenraRo.FunctionBus.Editing.IFunctionalEndPoint ZenraRo.FunctionBus.Editing.ISerializationConfig.FEP { get { return FEP; } set { FEP = value; } }

		public override Uuid UniqueClassId => sClassId;

		/// <summary>
		/// Base data is read first by the base constructor. Each value is then read into a local
		/// and assigned through its virtual property, so a subclass setter override also sees the
		/// loaded values.
		/// </summary>
		protected SerializationConfig(BinaryReadArchive archive) : base(archive)
		{
            uint _LengthFieldBitLength = 0;
            archive.Get(ref _LengthFieldBitLength);
            LengthFieldBitLength = _LengthFieldBitLength;

            uint _ArrayLengthFieldSize = 0;
            archive.Get(ref _ArrayLengthFieldSize);
            ArrayLengthFieldSize = _ArrayLengthFieldSize;

            uint _StructLengthFieldSize = 0;
            archive.Get(ref _StructLengthFieldSize);
            StructLengthFieldSize = _StructLengthFieldSize;

            uint _UnionLengthFieldSize = 0;
            archive.Get(ref _UnionLengthFieldSize);
            UnionLengthFieldSize = _UnionLengthFieldSize;

            uint _StringLengthFieldSize = 0;
            archive.Get(ref _StringLengthFieldSize);
            StringLengthFieldSize = _StringLengthFieldSize;

            uint _Alignment = 0;
            archive.Get(ref _Alignment);
            Alignment = _Alignment;

            // The byte order is read with the generic enum overload, which pairs with the AddEnum
            // call in SerializeData.
            ZenraRo.FunctionBus.Editing.ByteOrderType _ByteOrder = default(ZenraRo.FunctionBus.Editing.ByteOrderType);
            archive.Get<ZenraRo.FunctionBus.Editing.ByteOrderType>(ref _ByteOrder);
            ByteOrder = _ByteOrder;

            uint _UnionSelectorFieldSize = 0;
            archive.Get(ref _UnionSelectorFieldSize);
            UnionSelectorFieldSize = _UnionSelectorFieldSize;

            // BOM is read last because it is the final Add in SerializeData.
            bool _BOM = false;
            archive.Get(ref _BOM);
            BOM = _BOM;
        }

		public SerializationConfig()
		{
		}

        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new SerializationConfig(archive);
		}

		/// <summary>
		/// Writes the base data, then the nine settings. The order here is the order the reading
		/// constructor expects.
		/// </summary>
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.Add(LengthFieldBitLength);
			archive.Add(ArrayLengthFieldSize);
			archive.Add(StructLengthFieldSize);
			archive.Add(UnionLengthFieldSize);
			archive.Add(StringLengthFieldSize);
			archive.Add(Alignment);
			archive.AddEnum<ZenraRo.FunctionBus.Editing.ByteOrderType>(ByteOrder);
			archive.Add(UnionSelectorFieldSize);
			archive.Add(BOM);
		}

		/// <summary>
		/// Binds the name "SerializationConfig" to CreateFromBinaryData and keeps the id the
		/// registry returns.
		/// </summary>
		internal static void RegisterForSerialization()
		{
            sClassId = ClassRegistry.Instance.RegisterSerializableClass(
              "SerializationConfig",
              CreateFromBinaryData);
        }
	}
}
