/*
 * Holds the three default configuration objects (server, client and serialization) and stores them
 * in the binary archive format. Each config can be set through its property or its Change method,
 * and the read-only IDefaultSettings view returns that same object. The reading constructor pulls
 * the nested objects in the order server, client, serialization, which is the order SerializeData
 * writes them. Each object arrives through a setter callback. RegisterForSerialization has to run
 * before archives are read, so that the registry can reach CreateFromBinaryData.
 */
using Guid = System.Guid;
using System;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
	internal class DefaultSettings : HandledSerializableObject2, ZenraRo.FunctionBus.Editing.IDefaultSettings
	{
		private ZenraRo.FunctionBus.Editing.ISDServerConfig mSDServerConfig;
		private ZenraRo.FunctionBus.Editing.ISDClientConfig mSDClientConfig;
		private ZenraRo.FunctionBus.Editing.ISerializationConfig mSerializationConfig;
		/// <summary>
		/// Assigned only by RegisterForSerialization. Until that runs, UniqueClassId returns an id
		/// that was never assigned.
		/// </summary>
		internal static Uuid sClassId;

		/// <summary>
		/// The read-only view hands out the editable object itself, so an edit made through the
		/// editing interface is visible here too.
		/// </summary>
		ZenraRo.FunctionBus.ISDServerConfig ZenraRo.FunctionBus.IDefaultSettings.SDServerConfig
		{
			get { return this.SDServerConfig; }
		}

		public virtual ZenraRo.FunctionBus.Editing.ISDServerConfig SDServerConfig
		{
			get { return mSDServerConfig; }
			set { mSDServerConfig = value; }
		}

		/// <summary>
		/// Goes through the virtual property, so a subclass override of the setter also runs here.
		/// No null check is made, so passing null clears the config.
		/// </summary>
		public virtual void ChangeSDServerConfig(ZenraRo.FunctionBus.Editing.ISDServerConfig aISDServerConfig)
		{
			this.SDServerConfig = aISDServerConfig;
		}

		ZenraRo.FunctionBus.ISDClientConfig ZenraRo.FunctionBus.IDefaultSettings.SDClientConfig
		{
			get { return this.SDClientConfig; }
		}

		public virtual ZenraRo.FunctionBus.Editing.ISDClientConfig SDClientConfig
		{
			get { return mSDClientConfig; }
			set { mSDClientConfig = value; }
		}

		public virtual void ChangeSDClientConfig(ZenraRo.FunctionBus.Editing.ISDClientConfig aISDClientConfig)
		{
			this.SDClientConfig = aISDClientConfig;
		}

		ZenraRo.FunctionBus.ISerializationConfig ZenraRo.FunctionBus.IDefaultSettings.SerializationConfig
		{
			get { return this.SerializationConfig; }
		}

		public virtual ZenraRo.FunctionBus.Editing.ISerializationConfig SerializationConfig
		{
			get { return mSerializationConfig; }
			set { mSerializationConfig = value; }
		}

		public virtual void ChangeSerializationConfig(ZenraRo.FunctionBus.Editing.ISerializationConfig aISerializationConfig)
		{
			this.SerializationConfig = aISerializationConfig;
		}

		public override Uuid UniqueClassId => sClassId;

		/// <summary>
		/// The base constructor consumes the base-class data first, which matches the
		/// base.SerializeData call at the start of SerializeData.
		/// </summary>
		protected DefaultSettings(BinaryReadArchive archive) : base(archive)
		{
            archive.GetSerializableObject(
              SetSDServerConfig);

            archive.GetSerializableObject(
              SetSDClientConfig);

            archive.GetSerializableObject(
              SetSerializationConfig);
        }

		public DefaultSettings()
		{
		}

        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
		{
			return new DefaultSettings(archive);
		}

		/// <summary>
		/// A null config is handed to the archive unchanged. Reordering these three calls would
		/// break reading unless the constructor is reordered the same way.
		/// </summary>
		protected override void SerializeData(BinaryWriteArchive archive)
		{
			base.SerializeData(archive);
			archive.AddSerializableObject(this.SDServerConfig);
			archive.AddSerializableObject(this.SDClientConfig);
			archive.AddSerializableObject(this.SerializationConfig);
		}

		internal static void RegisterForSerialization()
		{
            sClassId = ClassRegistry.Instance.RegisterSerializableClass(
              "DefaultSettings",
              CreateFromBinaryData);
        }
		
		/// <summary>
		/// Callback for the first nested object read. The cast throws InvalidCastException if the
		/// archive held a different type, while a null passes through as null.
		/// </summary>
		private void SetSDServerConfig(ISerializable loaded)
		{
            this.SDServerConfig =
              (ZenraRo.FunctionBus.Editing.ISDServerConfig)loaded;
        }
        
		private void SetSDClientConfig(ISerializable loaded)
		{
            this.SDClientConfig =
              (ZenraRo.FunctionBus.Editing.ISDClientConfig)loaded;
        }
        
		private void SetSerializationConfig(ISerializable loaded)
		{
            this.SerializationConfig =
              (ZenraRo.FunctionBus.Editing.ISerializationConfig)loaded;
        }
	}
}
