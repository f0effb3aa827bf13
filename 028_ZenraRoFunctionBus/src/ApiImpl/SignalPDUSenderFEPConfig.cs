/*
 * Configuration for a signal PDU sender endpoint that carries only the state of its bases. It
 * exposes the inherited PDU FEP and AEP proxy for reading and writing through its editing
 * interface, and reports its own registered class id. The archive holds the SerializableBase data,
 * FEP, AEPProxy and the handle, with nothing appended.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using System.Runtime.InteropServices;
    using ZenraRo.FunctionBus;
    using ZenraRo.FunctionBus.Editing;
    
    
    //API implemented class SignalPDUSenderFEPConfig
    [ComVisible(false)]
    internal class SignalPDUSenderFEPConfig : global::ZenraRo.FunctionBus.ApiImpl.HandledPDUFEPConfig, global::ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig
    {
        /// <summary>
        /// Get and set both forward to the inherited FEP, so changes here update PDUFEPConfigBase's
        /// field.
        /// </summary>
        global::ZenraRo.FunctionBus.Editing.IPDUFEP global::ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig.FEP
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
        /// Two-way forwarding to the inherited AEP proxy.
        /// </summary>
        global::ZenraRo.FunctionBus.Editing.IAEPProxy global::ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig.AEPProxy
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
            return new SignalPDUSenderFEPConfig(archive);
        }
    
        public override global::ZenraRo.FunctionBus.Uuid UniqueClassId
        {
            get
            {
                return sClassId;
            }
        }
    
        /// <summary>
        /// Reads nothing itself; the base constructors have already consumed every stored field.
        /// </summary>
        protected SignalPDUSenderFEPConfig(global::ZenraRo.FunctionBus.BinaryReadArchive archive) : 
                base(archive)
        {
        }
        #endregion

        //user implemented code
        
        // Constructors for non-user functions
        public SignalPDUSenderFEPConfig()
        {
        }
        
        /// <summary>
        /// Adds no data, so the reader and the writer stay symmetric only as long as both remain
        /// empty.
        /// </summary>
        protected override void SerializeData(global::ZenraRo.FunctionBus.BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
        }
        
        internal static new void RegisterForSerialization()
        {
            // Registration stores this class's own id, which WriteToBinary writes ahead of the
            // shared field layout.
            sClassId = global::ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass("SignalPDUSenderFEPConfig", CreateFromBinaryData);
        }
    }
}
