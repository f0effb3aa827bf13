/*
 * Common base for PDU endpoint configurations, holding one PDU FEP and one AEP proxy and
 * serialising both after the SerializableBase data. It parallels FEPConfigBase but types the FEP
 * as IPDUFEP. A derived class keeps the stream consistent by appending in SerializeData after
 * calling the base, and by reading its own fields only after this archive constructor has run. Id
 * and Path stay in memory.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using System.Runtime.InteropServices;
    using ZenraRo.FunctionBus;
    using ZenraRo.FunctionBus.Editing;
    
    
    [ComVisible(false)]
    internal abstract class PDUFEPConfigBase : SerializableBase, global::ZenraRo.FunctionBus.Editing.IPDUFEPConfig
    {
        /// <summary>
        /// Id and path of the model object (IFBModelObject); they are not written to the archive.
        /// </summary>
        public virtual ulong Id { get; set; }
        public virtual string Path { get; set; }
        /// <summary>
        /// Backing field for FEP, written by the property setter, by ChangeFEP and by the archive
        /// callback.
        /// </summary>
        private global::ZenraRo.FunctionBus.Editing.IPDUFEP mFEP;
        private global::ZenraRo.FunctionBus.Editing.IAEPProxy mAEPProxy;
    
        /// <summary>
        /// Read-only interface view that returns whatever the virtual FEP property yields.
        /// </summary>
        global::ZenraRo.FunctionBus.IPDUFEP global::ZenraRo.FunctionBus.IPDUFEPConfig.FEP
        {
            get
            {
                return this.FEP;
            }
        }
    
        public virtual global::ZenraRo.FunctionBus.Editing.IPDUFEP FEP
        {
            get
            {
                return this.mFEP;
            }
    
            set
            {
                this.mFEP = value;
            }
        }
    
        public virtual void ChangeFEP(global::ZenraRo.FunctionBus.Editing.IPDUFEP aIPDUFEP)
        {
            this.FEP = aIPDUFEP;
        }
    
        global::ZenraRo.FunctionBus.IAEPProxy global::ZenraRo.FunctionBus.IPDUFEPConfig.AEPProxy
        {
            get
            {
                return this.AEPProxy;
            }
        }
    
        public virtual global::ZenraRo.FunctionBus.Editing.IAEPProxy AEPProxy
        {
            get
            {
                return this.mAEPProxy;
            }
    
            set
            {
                this.mAEPProxy = value;
            }
        }
    
        /// <summary>
        /// Goes through the virtual setter, so overrides of AEPProxy also see this change.
        /// </summary>
        public virtual void ChangeAEPProxy(global::ZenraRo.FunctionBus.Editing.IAEPProxy aIAEPProxy)
        {
            this.AEPProxy = aIAEPProxy;
        }
    
        /// <summary>
        /// FEP is requested before AEPProxy, mirroring SerializeData.
        /// </summary>
        protected PDUFEPConfigBase(global::ZenraRo.FunctionBus.BinaryReadArchive archive) : 
                base(archive)
        {
            archive.GetSerializableObject(SetFEP);
            archive.GetSerializableObject(SetAEPProxy);
        }
    
        protected PDUFEPConfigBase()
        {
        }
    
        protected override void SerializeData(global::ZenraRo.FunctionBus.BinaryWriteArchive archive)
        {
            // The base data is written first, so derived fields always come after FEP and
            // AEPProxy.
            base.SerializeData(archive);
            archive.AddSerializableObject(this.FEP);
            archive.AddSerializableObject(this.AEPProxy);
        }
    
        /// <summary>
        /// An object that is not an IPDUFEP throws InvalidCastException here; null passes through
        /// unchanged.
        /// </summary>
        private void SetFEP(global::ZenraRo.FunctionBus.ISerializable loaded)
        {
            this.FEP = ((global::ZenraRo.FunctionBus.Editing.IPDUFEP)(loaded));
        }
    
        private void SetAEPProxy(global::ZenraRo.FunctionBus.ISerializable loaded)
        {
            this.AEPProxy = ((global::ZenraRo.FunctionBus.Editing.IAEPProxy)(loaded));
        }
    }
}
