/*
 * Common base for endpoint configurations that refer to one service FEP and one AEP proxy,
 * serialising both after the SerializableBase data. A derived class extends the stream by calling
 * base.SerializeData first in its writer and by reading its own fields only after this archive
 * constructor has returned. This keeps the write order and the read order identical. Id and Path
 * live only in memory.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using System.Runtime.InteropServices;
    using ZenraRo.FunctionBus;
    using ZenraRo.FunctionBus.Editing;
    
    
    [ComVisible(false)]
    internal abstract class FEPConfigBase : SerializableBase, global::ZenraRo.FunctionBus.Editing.IFEPConfig
    {
        /// <summary>
        /// Id and path of the model object (IFBModelObject); they are not written to the archive.
        /// </summary>
        public virtual ulong Id { get; set; }
        public virtual string Path { get; set; }
        /// <summary>
        /// The referenced FEP, reached through the virtual FEP property, which explicit interface
        /// members in derived classes also write.
        /// </summary>
        private global::ZenraRo.FunctionBus.Editing.IServiceFEP mFEP;
        private global::ZenraRo.FunctionBus.Editing.IAEPProxy mAEPProxy;
    
        /// <summary>
        /// Read-only interface view returning whatever the virtual FEP property yields.
        /// </summary>
        global::ZenraRo.FunctionBus.IServiceFEP global::ZenraRo.FunctionBus.IFEPConfig.FEP
        {
            get
            {
                return this.FEP;
            }
        }
    
        public virtual global::ZenraRo.FunctionBus.Editing.IServiceFEP FEP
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
    
        /// <summary>
        /// Delegates to the virtual setter, so subclass overrides of FEP also take effect here.
        /// </summary>
        public virtual void ChangeFEP(global::ZenraRo.FunctionBus.Editing.IServiceFEP aIServiceFEP)
        {
            this.FEP = aIServiceFEP;
        }
    
        global::ZenraRo.FunctionBus.IAEPProxy global::ZenraRo.FunctionBus.IFEPConfig.AEPProxy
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
    
        public virtual void ChangeAEPProxy(global::ZenraRo.FunctionBus.Editing.IAEPProxy aIAEPProxy)
        {
            this.AEPProxy = aIAEPProxy;
        }
    
        /// <summary>
        /// Reads FEP and then AEPProxy, the same order in which SerializeData writes them. Each
        /// object is delivered through a callback that casts it to the editing interface.
        /// </summary>
        protected FEPConfigBase(global::ZenraRo.FunctionBus.BinaryReadArchive archive) : 
                base(archive)
        {
            archive.GetSerializableObject(SetFEP);
            archive.GetSerializableObject(SetAEPProxy);
        }
    
        protected FEPConfigBase()
        {
        }
    
        /// <summary>
        /// Writes after the base, so a derived class that appends its own values produces, for
        /// example, SerializableBase data, FEP, AEPProxy and then its own fields.
        /// </summary>
        protected override void SerializeData(global::ZenraRo.FunctionBus.BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            archive.AddSerializableObject(this.FEP);
            archive.AddSerializableObject(this.AEPProxy);
        }
    
        /// <summary>
        /// A loaded object that is not an Editing.IServiceFEP throws InvalidCastException; null
        /// passes through unchanged.
        /// </summary>
        private void SetFEP(global::ZenraRo.FunctionBus.ISerializable loaded)
        {
            this.FEP = ((global::ZenraRo.FunctionBus.Editing.IServiceFEP)(loaded));
        }
    
        private void SetAEPProxy(global::ZenraRo.FunctionBus.ISerializable loaded)
        {
            this.AEPProxy = ((global::ZenraRo.FunctionBus.Editing.IAEPProxy)(loaded));
        }
    }
}
