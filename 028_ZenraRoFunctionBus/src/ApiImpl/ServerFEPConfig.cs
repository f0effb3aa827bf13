/*
 * Configuration for a server-side endpoint that adds an instance id and an editable server event
 * group subscription to the inherited FEP, AEP proxy and handle. The explicit Editing interface
 * members let callers read and replace FEP and AEPProxy through the server interface. After the
 * handle, the archive holds InstanceId as a uint and then the subscription object. This is the
 * reverse of the order ClientFEPConfig uses, so each class's reader has to match its own writer.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using System.Runtime.InteropServices;
    using ZenraRo.FunctionBus;
    using ZenraRo.FunctionBus.Editing;
    
    
    //API implemented class ServerFEPConfig
    [ComVisible(false)]
    internal class ServerFEPConfig : global::ZenraRo.FunctionBus.ApiImpl.HandledFEPConfig, global::ZenraRo.FunctionBus.Editing.IServerFEPConfig
    {
        /// <summary>
        /// Zero on a new object until set; no range check is applied.
        /// </summary>
        private uint mInstanceId;
        /// <summary>
        /// Backing field for the subscription; null until assigned through the setter, the Change
        /// method or the archive callback.
        /// </summary>
        private global::ZenraRo.FunctionBus.Editing.IServerEventGroupSubscription mServerEventGroupSubscription;
    
        public virtual uint InstanceId
        {
            get
            {
                return this.mInstanceId;
            }
            set
            {
                this.mInstanceId = value;
            }
        }
    
        public virtual void ChangeInstanceId(uint value)
        {
            this.InstanceId = value;
        }
    
        /// <summary>
        /// Read-only view over the same subscription that the editable property returns.
        /// </summary>
        global::ZenraRo.FunctionBus.IServerEventGroupSubscription global::ZenraRo.FunctionBus.IServerFEPConfig.ServerEventGroupSubscription
        {
            get
            {
                return this.ServerEventGroupSubscription;
            }
        }
    
        public virtual global::ZenraRo.FunctionBus.Editing.IServerEventGroupSubscription ServerEventGroupSubscription
        {
            get
            {
                return this.mServerEventGroupSubscription;
            }
    
            set
            {
                this.mServerEventGroupSubscription = value;
            }
        }
    
        public virtual void ChangeServerEventGroupSubscription(global::ZenraRo.FunctionBus.Editing.IServerEventGroupSubscription aIServerEventGroupSubscription)
        {
            this.ServerEventGroupSubscription = aIServerEventGroupSubscription;
        }
    
        /// <summary>
        /// Forwards both get and set to the inherited FEP property, so writes through the editing
        /// interface end up in FEPConfigBase.
        /// </summary>
        global::ZenraRo.FunctionBus.Editing.IServiceFEP global::ZenraRo.FunctionBus.Editing.IServerFEPConfig.FEP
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
        global::ZenraRo.FunctionBus.Editing.IAEPProxy global::ZenraRo.FunctionBus.Editing.IServerFEPConfig.AEPProxy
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
            return new ServerFEPConfig(archive);
        }
    
        public override global::ZenraRo.FunctionBus.Uuid UniqueClassId
        {
            get
            {
                return sClassId;
            }
        }
    
        /// <summary>
        /// By this point the base constructors have consumed the SerializableBase data, FEP,
        /// AEPProxy and the handle.
        /// </summary>
        protected ServerFEPConfig(global::ZenraRo.FunctionBus.BinaryReadArchive archive) : 
                base(archive)
        {
            // Properties cannot be passed by ref, so the uint is read into a local and then
            // assigned.
            uint tmp3 = 0u;
            archive.Get(ref tmp3);
            this.InstanceId = tmp3;
            // The subscription object is requested after the uint, matching SerializeData.
            archive.GetSerializableObject(SetServerEventGroupSubscription);
        }
        #endregion
    
        private void SetServerEventGroupSubscription(global::ZenraRo.FunctionBus.ISerializable loaded)
        {
            // A null reference passes the cast unchanged, while any other type throws
            // InvalidCastException.
            this.ServerEventGroupSubscription = ((global::ZenraRo.FunctionBus.Editing.IServerEventGroupSubscription)(loaded));
        }

        //user implemented code
        
        // Constructors for non-user functions
        public ServerFEPConfig()
        {
        }
        
        protected override void SerializeData(global::ZenraRo.FunctionBus.BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            // InstanceId is written before the subscription; reversing these two lines without
            // also changing the constructor would misread the stream.
            archive.Add(this.InstanceId);
            archive.AddSerializableObject(this.ServerEventGroupSubscription);
        }
        
        internal static new void RegisterForSerialization()
        {
            // Registers the class name and factory, storing the id for UniqueClassId.
            sClassId = global::ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass("ServerFEPConfig", CreateFromBinaryData);
        }
    }
}
