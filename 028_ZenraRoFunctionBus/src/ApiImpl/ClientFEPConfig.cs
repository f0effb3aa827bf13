/*
 * Configuration for a client-side endpoint that adds a client id and an editable event group
 * subscription. These sit on top of the FEP and AEP proxy references from FEPConfigBase and the
 * handle from HandledFEPConfig. Its explicit Editing interface members forward FEP and AEPProxy to
 * the inherited properties for both reading and writing. In the archive each class level writes
 * after its base, so the stream holds the SerializableBase data, FEP, AEPProxy, the handle, the
 * subscription and then ClientId. The archive constructor reads them back in the same sequence,
 * because each base constructor finishes before the derived one reads.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using System.Runtime.InteropServices;
    using ZenraRo.FunctionBus;
    using ZenraRo.FunctionBus.Editing;
    
    
    //API implemented class ClientFEPConfig
    [ComVisible(false)]
    internal class ClientFEPConfig : global::ZenraRo.FunctionBus.ApiImpl.HandledFEPConfig, global::ZenraRo.FunctionBus.Editing.IClientFEPConfig
    {
        /// <summary>
        /// Backing field for the subscription; null on a new object until a setter,
        /// ChangeClientServerEventGroupSubscription or the archive callback assigns it.
        /// </summary>
        private global::ZenraRo.FunctionBus.Editing.IClientServerEventGroupSubscription mClientServerEventGroupSubscription;
        /// <summary>
        /// Client id; zero on a new object until set, and no range check is applied.
        /// </summary>
        private uint mClientId;
    
        /// <summary>
        /// Read-only view over the same subscription object that the editable property returns.
        /// </summary>
        global::ZenraRo.FunctionBus.IClientServerEventGroupSubscription global::ZenraRo.FunctionBus.IClientFEPConfig.ClientServerEventGroupSubscription
        {
            get
            {
                return this.ClientServerEventGroupSubscription;
            }
        }
    
        public virtual global::ZenraRo.FunctionBus.Editing.IClientServerEventGroupSubscription ClientServerEventGroupSubscription
        {
            get
            {
                return this.mClientServerEventGroupSubscription;
            }
    
            set
            {
                this.mClientServerEventGroupSubscription = value;
            }
        }
    
        public virtual void ChangeClientServerEventGroupSubscription(global::ZenraRo.FunctionBus.Editing.IClientServerEventGroupSubscription aIClientServerEventGroupSubscription)
        {
            this.ClientServerEventGroupSubscription = aIClientServerEventGroupSubscription;
        }
    
        public virtual uint ClientId
        {
            get
            {
                return this.mClientId;
            }
            set
            {
                this.mClientId = value;
            }
        }
    
        public virtual void ChangeClientId(uint value)
        {
            this.ClientId = value;
        }
    
        /// <summary>
        /// Lets the Editing.IClientFEPConfig interface both read and replace the inherited FEP, so
        /// writes here land in FEPConfigBase's field.
        /// </summary>
        global::ZenraRo.FunctionBus.Editing.IServiceFEP global::ZenraRo.FunctionBus.Editing.IClientFEPConfig.FEP
        {
            get
            {
                return this.FEP;
            }
            set
            {
                this.FEP = value;
            }
        }
    
        /// <summary>
        /// Same two-way forwarding for the inherited AEP proxy.
        /// </summary>
        global::ZenraRo.FunctionBus.Editing.IAEPProxy global::ZenraRo.FunctionBus.Editing.IClientFEPConfig.AEPProxy
        {
            get
            {
                return this.AEPProxy;
            }
            set
            {
                this.AEPProxy = value;
            }
        }
    
        #region ISerializable implementation
        internal static ZenraRo.FunctionBus.Uuid sClassId;
    
        public static new global::ZenraRo.FunctionBus.ISerializable CreateFromBinaryData(global::ZenraRo.FunctionBus.BinaryReadArchive archive)
        {
            return new ClientFEPConfig(archive);
        }
    
        public override global::ZenraRo.FunctionBus.Uuid UniqueClassId
        {
            get
            {
                return sClassId;
            }
        }
    
        /// <summary>
        /// This runs after FEPConfigBase and HandledFEPConfig have read their fields, so only the
        /// subscription and ClientId remain at this point in the stream.
        /// </summary>
        protected ClientFEPConfig(global::ZenraRo.FunctionBus.BinaryReadArchive archive) : 
                base(archive)
        {
            archive.GetSerializableObject(SetClientServerEventGroupSubscription);
            // A property cannot be passed by ref, so the value is read into a local first and then
            // assigned through the ClientId setter.
            uint tmp10 = 0u;
            archive.Get(ref tmp10);
            this.ClientId = tmp10;
        }
        #endregion
    
        private void SetClientServerEventGroupSubscription(global::ZenraRo.FunctionBus.ISerializable loaded)
        {
            // A null reference passes the cast unchanged, while an object of any other type throws
            // InvalidCastException.
            this.ClientServerEventGroupSubscription = ((global::ZenraRo.FunctionBus.Editing.IClientServerEventGroupSubscription)(loaded));
        }
        // Constructors for non-user functions
        public ClientFEPConfig()
        {
        }
        
        /// <summary>
        /// Appends the subscription and then ClientId; swapping the two would desynchronise the
        /// reader, which expects the object before the uint.
        /// </summary>
        protected override void SerializeData(global::ZenraRo.FunctionBus.BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            archive.AddSerializableObject(this.ClientServerEventGroupSubscription);
            archive.Add(this.ClientId);
        }
        
        internal static new void RegisterForSerialization()
        {
            // Registers this class by name with its factory and keeps the returned id for
            // UniqueClassId.
            sClassId = global::ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass("ClientFEPConfig", CreateFromBinaryData);
        }
    }
}
