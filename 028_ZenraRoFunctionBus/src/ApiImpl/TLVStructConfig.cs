/*
 * Keeps a list of tag configurations for the fields of a struct data type and stores it in the
 * binary archive format. As in TLVMethodConfig, the list is created only when the editable Tags
 * property is first read, and the read-only view falls back to a shared empty list. AddTag and
 * RemoveTag throw on null arguments, duplicates and missing elements before they touch the list.
 * When written, a missing list counts as size 0; when read, the list arrives through SetmTags.
 */
using Guid = System.Guid;
using System;
using System.Linq;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
	internal class TLVStructConfig : ContextObjectBase, ZenraRo.FunctionBus.Editing.ITLVStructConfig
	{
		private TLVDataTypeFieldConfigList mTags;
		internal static Uuid sClassId;

		/// <summary>
		/// Returns EmptyList while mTags is null, so this view never creates the list.
		/// </summary>
		ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ITLVDataTypeFieldConfig> ZenraRo.FunctionBus.ITLVStructConfig.Tags
		{
			get { return mTags ?? TLVDataTypeFieldConfigList.EmptyList; }
		}

		/// <summary>
		/// Lazily creates the list. Any access here, including a Contains check, leaves mTags
		/// non-null afterwards.
		/// </summary>
		public virtual ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ITLVDataTypeFieldConfig> Tags
		{
			get
			{
				if (mTags == null)
				{
					mTags = new TLVDataTypeFieldConfigList();
				}
				return mTags;
			}
		}

		/// <summary>
		/// Null throws ArgumentNullException, and an element already in the list throws
		/// InvalidOperationException. Going through Tags creates the list on the first call.
		/// </summary>
		public virtual void AddTag(ZenraRo.FunctionBus.Editing.ITLVDataTypeFieldConfig aTLVDataTypeFieldConfig)
		{
			if (aTLVDataTypeFieldConfig == null)
			{
				throw new ArgumentNullException("aTLVDataTypeFieldConfig");
			}
			if (Tags.Contains(aTLVDataTypeFieldConfig))
			{
				throw new InvalidOperationException("Can't add the same object twice");
			}
			((ZenraRo.FunctionBus.Editing.IEditableListBase<ZenraRo.FunctionBus.Editing.ITLVDataTypeFieldConfig>)Tags).AddElement(aTLVDataTypeFieldConfig);
		}

		/// <summary>
		/// Throws if the element is absent, which is always the case while the list is empty. The
		/// lookup itself creates that empty list.
		/// </summary>
		public virtual void RemoveTag(ZenraRo.FunctionBus.Editing.ITLVDataTypeFieldConfig aTLVDataTypeFieldConfig)
		{
			if (aTLVDataTypeFieldConfig == null)
			{
				throw new ArgumentNullException("aTLVDataTypeFieldConfig");
			}
			if (!Tags.Contains(aTLVDataTypeFieldConfig))
			{
				throw new InvalidOperationException("To be removed element not found in list");
			}
			((ZenraRo.FunctionBus.Editing.IEditableListBase<ZenraRo.FunctionBus.Editing.ITLVDataTypeFieldConfig>)Tags).RemoveElement(aTLVDataTypeFieldConfig);
		}

		ZenraRo.FunctionBus.Editing.IDataType ZenraRo.FunctionBus.Editing.ITLVStructConfig.DataType { get { return DataType; } set { DataType = value; } }

		ZenraRo.FunctionBus.Editing.ICommunicationObject ZenraRo.FunctionBus.Editing.ITLVStructConfig.CO { get { return CO; } set { CO = value; } }

		ZenraRo.FunctionBus.Editing.IFunctionalEndPoint ZenraRo.FunctionBus.Editing.ITLVStructConfig.FEP { get { return FEP; } set { FEP = value; } }

		public override Uuid UniqueClassId => sClassId;

		/// <summary>
		/// Clearing mTags first means it stays null when the archive provides nothing to the
		/// callback.
		/// </summary>
		protected TLVStructConfig(BinaryReadArchive archive) : base(archive)
		{
			mTags = null;
            archive.GetSerializableObject(
              SetmTags);
        }

		public TLVStructConfig()
		{
			mTags = null;
		}

        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new TLVStructConfig(archive);
		}

		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			// The size comes from the collection base type. With no list, a size of 0 is written
			// with the null list.
			uint size = mTags != null ? ((TLVDataTypeFieldConfigCollectionBase)mTags).Size : 0u;
			archive.AddSerializableList(size, mTags);
		}

		internal static void RegisterForSerialization()
		{
            sClassId = ClassRegistry.Instance.RegisterSerializableClass(
              "TLVStructConfig",
              CreateFromBinaryData);
        }

		/// <summary>
		/// The cast throws InvalidCastException unless the loaded object is a
		/// TLVDataTypeFieldConfigList. A null leaves the list unset.
		/// </summary>
		private void SetmTags(ISerializable loaded)
		{
            mTags =
              (ZenraRo.FunctionBus.ApiImpl.TLVDataTypeFieldConfigList)loaded;
        }
	}
}
