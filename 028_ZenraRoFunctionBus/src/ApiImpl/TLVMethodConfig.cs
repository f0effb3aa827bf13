/*
 * Keeps a list of per-parameter tag configurations for a method and stores it in the binary
 * archive format. The list field stays null until the editable Tags property first needs it. The
 * read-only Tags view returns a shared empty list instead of allocating. AddTag and RemoveTag
 * check for null and for presence before changing the list, so an element added through them
 * appears at most once. Serializing writes size 0 when no list exists. Reading replaces the field
 * with the list the archive supplies through SetmTags.
 */
using Guid = System.Guid;
using System;
using System.Linq;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
	internal class TLVMethodConfig : ContextObjectBase, ZenraRo.FunctionBus.Editing.ITLVMethodConfig
	{
		private TLVParameterConfigList mTags;
		internal static Uuid sClassId;

		/// <summary>
		/// A null field means no tags. EmptyList is returned without creating mTags, so reading
		/// through this view never allocates.
		/// </summary>
		ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ITLVParameterConfig> ZenraRo.FunctionBus.ITLVMethodConfig.Tags
		{
			get { return mTags ?? TLVParameterConfigList.EmptyList; }
		}

		/// <summary>
		/// Creates the list on first access, so even a read through the editing interface leaves a
		/// non-null, possibly empty list behind.
		/// </summary>
		public virtual ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ITLVParameterConfig> Tags
		{
			get
			{
				if (mTags == null)
				{
					mTags = new TLVParameterConfigList();
				}
				return mTags;
			}
		}

		/// <summary>
		/// The Contains check goes through Tags, so the first AddTag creates the list. Adding an
		/// element that is already present throws InvalidOperationException.
		/// </summary>
		public virtual void AddTag(ZenraRo.FunctionBus.Editing.ITLVParameterConfig aTLVParameterConfig)
		{
			if (aTLVParameterConfig == null)
			{
				throw new ArgumentNullException("aTLVParameterConfig");
			}
			if (Tags.Contains(aTLVParameterConfig))
			{
				throw new InvalidOperationException("Can't add the same object twice");
			}
			((ZenraRo.FunctionBus.Editing.IEditableListBase<ZenraRo.FunctionBus.Editing.ITLVParameterConfig>)Tags).AddElement(aTLVParameterConfig);
		}

		/// <summary>
		/// On an object that never had tags this throws InvalidOperationException, but the Contains
		/// check has already created an empty list by then.
		/// </summary>
		public virtual void RemoveTag(ZenraRo.FunctionBus.Editing.ITLVParameterConfig aTLVParameterConfig)
		{
			if (aTLVParameterConfig == null)
			{
				throw new ArgumentNullException("aTLVParameterConfig");
			}
			if (!Tags.Contains(aTLVParameterConfig))
			{
				throw new InvalidOperationException("To be removed element not found in list");
			}
			((ZenraRo.FunctionBus.Editing.IEditableListBase<ZenraRo.FunctionBus.Editing.ITLVParameterConfig>)Tags).RemoveElement(aTLVParameterConfig);
		}

		ZenraRo.FunctionBus.Editing.IDataType ZenraRo.FunctionBus.Editing.ITLVMethodConfig.DataType { get { return DataType; } set { DataType = value; } }

		ZenraRo.FunctionBus.Editing.ICommunicationObject ZenraRo.FunctionBus.Editing.ITLVMethodConfig.CO { get { return CO; } set { CO = value; } }

		ZenraRo.FunctionBus.Editing.IFunctionalEndPoint ZenraRo.FunctionBus.Editing.ITLVMethodConfig.FEP { get { return FEP; } set { FEP = value; } }

		public override Uuid UniqueClassId => sClassId;

		/// <summary>
		/// mTags is cleared before the read, so it stays null if the callback is never invoked.
		/// </summary>
		protected TLVMethodConfig(BinaryReadArchive archive) : base(archive)
		{
			mTags = null;
            archive.GetSerializableObject(
              SetmTags);
        }

		public TLVMethodConfig()
		{
			mTags = null;
		}

        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new TLVMethodConfig(archive);
		}

		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			// The size is read through the container type. With no list, 0 is written together
			// with the null list.
			uint size = mTags != null ? ((TLVParameterConfigContainer)mTags).Size : 0u;
			archive.AddSerializableList(size, mTags);
		}

		internal static void RegisterForSerialization()
		{
            sClassId = ClassRegistry.Instance.RegisterSerializableClass(
              "TLVMethodConfig",
              CreateFromBinaryData);
        }

		/// <summary>
		/// The cast throws InvalidCastException if the archive supplies anything other than a
		/// TLVParameterConfigList.
		/// </summary>
		private void SetmTags(ISerializable loaded)
		{
            mTags =
              (ZenraRo.FunctionBus.ApiImpl.TLVParameterConfigList)loaded;
        }
	}
}
