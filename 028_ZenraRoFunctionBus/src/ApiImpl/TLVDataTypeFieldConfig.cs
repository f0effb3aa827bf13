/*
 * Pairs one data type field with a uint tag and stores the pair in the binary archive format,
 * field first and tag second. The reading constructor reads them in that order: the field arrives
 * through the SetDataTypeField callback and the tag is read into a local. Because of this, the
 * write side and the read side have to change together.
 */
using Guid = System.Guid;
using System;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
	internal class TLVDataTypeFieldConfig : FunctionBusObjectBase, ZenraRo.FunctionBus.Editing.ITLVDataTypeFieldConfig
	{
		private ZenraRo.FunctionBus.Editing.IDataTypeField mDataTypeField;
		private uint mTag;
		internal static Uuid sClassId;

		/// <summary>
		/// The read-only view returns the same editable field object.
		/// </summary>
		ZenraRo.FunctionBus.IDataTypeField ZenraRo.FunctionBus.ITLVDataTypeFieldConfig.DataTypeField
		{
			get { return DataTypeField; }
		}

		public virtual ZenraRo.FunctionBus.Editing.IDataTypeField DataTypeField
		{
			get { return mDataTypeField; }
			set { mDataTypeField = value; }
		}

		public virtual void ChangeDataTypeField(ZenraRo.FunctionBus.Editing.IDataTypeField aIDataTypeField)
		{
			DataTypeField = aIDataTypeField;
		}

		public virtual uint Tag
		{
			get { return mTag; }
			set { mTag = value; }
		}

		public virtual void ChangeTag(uint value)
		{
			Tag = value;
		}

		public override Uuid UniqueClassId => sClassId;

		/// <summary>
		/// The base data is consumed first, then the field, then the tag, which mirrors
		/// SerializeData.
		/// </summary>
		protected TLVDataTypeFieldConfig(BinaryReadArchive archive) : base(archive)
		{
            archive.GetSerializableObject(
              SetDataTypeField);

            uint _Tag = 0;
            archive.Get(ref _Tag);
            Tag = _Tag;
        }

		public TLVDataTypeFieldConfig()
		{
		}

        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new TLVDataTypeFieldConfig(archive);
		}

		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.AddSerializableObject(DataTypeField);
			archive.Add(Tag);
		}

		internal static void RegisterForSerialization()
		{
            sClassId = ClassRegistry.Instance.RegisterSerializableClass(
              "TLVDataTypeFieldConfig",
              CreateFromBinaryData);
        }
		
		/// <summary>
		/// The cast throws InvalidCastException for any loaded object that is not an editing
		/// IDataTypeField. A null stays null.
		/// </summary>
		private void SetDataTypeField(ISerializable loaded)
		{
            DataTypeField =
              (ZenraRo.FunctionBus.Editing.IDataTypeField)loaded;
        }
	}
}
