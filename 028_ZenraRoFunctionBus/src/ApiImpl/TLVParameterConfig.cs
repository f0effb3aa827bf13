/*
 * Pairs one method parameter with a uint tag and stores the pair in the binary archive format,
 * parameter first and tag second. TLVMethodConfig keeps its tags as ITLVParameterConfig entries
 * like this one. The reading constructor mirrors SerializeData in order, so the two must change
 * together.
 */
using Guid = System.Guid;
using System;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
	internal class TLVParameterConfig : FunctionBusObjectBase, ZenraRo.FunctionBus.Editing.ITLVParameterConfig
	{
		private ZenraRo.FunctionBus.Editing.IParameter mParameter;
		private uint mTag;
		internal static Uuid sClassId;

		/// <summary>
		/// The read-only view returns the same editable parameter object.
		/// </summary>
		ZenraRo.FunctionBus.IParameter ZenraRo.FunctionBus.ITLVParameterConfig.Parameter
		{
			get { return Parameter; }
		}

		public virtual ZenraRo.FunctionBus.Editing.IParameter Parameter
		{
			get { return mParameter; }
			set { mParameter = value; }
		}

		/// <summary>
		/// Goes through the virtual Parameter property. There is no null check, so passing null
		/// clears the link.
		/// </summary>
		public virtual void ChangeParameter(ZenraRo.FunctionBus.Editing.IParameter aIParameter)
		{
			Parameter = aIParameter;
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
		/// The base constructor reads first, then the parameter through SetParameter, then the tag,
		/// matching the write order.
		/// </summary>
		protected TLVParameterConfig(BinaryReadArchive archive) : base(archive)
		{
            archive.GetSerializableObject(
              SetParameter);

            uint _Tag = 0;
            archive.Get(ref _Tag);
            Tag = _Tag;
        }

		public TLVParameterConfig()
		{
		}

        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new TLVParameterConfig(archive);
		}

		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.AddSerializableObject(Parameter);
			archive.Add(Tag);
		}

		internal static void RegisterForSerialization()
		{
            sClassId = ClassRegistry.Instance.RegisterSerializableClass(
              "TLVParameterConfig",
              CreateFromBinaryData);
        }
		
		/// <summary>
		/// The cast throws InvalidCastException for a loaded object that is not an editing
		/// IParameter. A null stays null.
		/// </summary>
		private void SetParameter(ISerializable loaded)
		{
            Parameter =
              (ZenraRo.FunctionBus.Editing.IParameter)loaded;
        }
	}
}
