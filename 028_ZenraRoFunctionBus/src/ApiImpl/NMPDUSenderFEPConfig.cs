/*
 * Configuration for a PDU sender endpoint that adds a message cycle offset and a node id. These
 * extend the PDU FEP, AEP proxy and handle inherited from its bases. The explicit Editing
 * interface members forward FEP and AEPProxy to the inherited properties. In the archive the two
 * fields follow the handle, with MsgCycleOffset written as a double and then NodeId as a uint, and
 * the archive constructor reads them in that order.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using System;
    using System.Runtime.InteropServices;
    using ZenraRo.FunctionBus;
    using ZenraRo.FunctionBus.Editing;
    
    
    //API implemented class NMPDUSenderFEPConfig
    [ComVisible(false)]
    internal class NMPDUSenderFEPConfig : global::ZenraRo.FunctionBus.ApiImpl.HandledPDUFEPConfig, global::ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig
    {
        /// <summary>
        /// Stored exactly as given; no unit conversion or range check is applied here.
        /// </summary>
        private System.Double mMsgCycleOffset;
        /// <summary>
        /// Zero on a new object until it is set.
        /// </summary>
        private uint mNodeId;
    
        public virtual System.Double MsgCycleOffset
        {
            get
            {
                return this.mMsgCycleOffset;
            }
            set
            {
                this.mMsgCycleOffset = value;
            }
        }
    
        public virtual void ChangeMsgCycleOffset(System.Double value)
        {
            this.MsgCycleOffset = value;
        }
    
        public virtual uint NodeId
        {
            get
            {
                return this.mNodeId;
            }
            set
            {
                this.mNodeId = value;
            }
        }
    
        public virtual void ChangeNodeId(uint value)
        {
            this.NodeId = value;
        }
    
        /// <summary>
        /// Exposes the inherited IPDUFEP for both reading and replacing through the editing
        /// interface.
        /// </summary>
        global::ZenraRo.FunctionBus.Editing.IPDUFEP global::ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig.FEP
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
    
        global::ZenraRo.FunctionBus.Editing.IAEPProxy global::ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig.AEPProxy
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
            return new NMPDUSenderFEPConfig(archive);
        }
    
        public override global::ZenraRo.FunctionBus.Uuid UniqueClassId
        {
            get
            {
                return sClassId;
            }
        }
    
        protected NMPDUSenderFEPConfig(global::ZenraRo.FunctionBus.BinaryReadArchive archive) : 
                base(archive)
        {
            // Both locals are declared first, but the double is read before the uint. The reads
            // must follow the write order in SerializeData, not the order of declaration.
            uint tmp14 = 0u;
            System.Double tmp15 = 0.0;
            // Locals are needed because properties cannot be passed by ref.
            archive.Get(ref tmp15);
            this.MsgCycleOffset = tmp15;
            archive.Get(ref tmp14);
            this.NodeId = tmp14;
        }
        #endregion

        //user implemented code
        
        // Constructors for non-user functions
        public NMPDUSenderFEPConfig()
        {
        }
        
        /// <summary>
        /// The full stream for this class is SerializableBase data, FEP, AEPProxy, handle,
        /// MsgCycleOffset and NodeId.
        /// </summary>
        protected override void SerializeData(global::ZenraRo.FunctionBus.BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            archive.Add(this.MsgCycleOffset);
            archive.Add(this.NodeId);
        }
        
        internal static new void RegisterForSerialization()
        {
            // Registers the class name and factory, keeping the returned id for UniqueClassId.
            sClassId = global::ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass("NMPDUSenderFEPConfig", CreateFromBinaryData);
        }
    }
}
