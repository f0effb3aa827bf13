/*
 * Holds three editable AEP references, for the reliable, unreliable and multicast slots, and
 * round-trips them through the binary archive. Each slot has a virtual property, a Change method
 * that goes through that property's setter, and a read-only explicit interface view that returns
 * the same object. The archive constructor asks for the three objects in the order reliable,
 * unreliable, multicast and stores each through a private callback. SerializeData writes them in
 * that same order after the base data, so the two sequences must be kept in step.
 * RegisterForSerialization stores the registry's class id, which UniqueClassId then reports.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using System.Runtime.InteropServices;
    using ZenraRo.FunctionBus;
    using ZenraRo.FunctionBus.Editing;
    
    
    //API implemented class AEPProxy
    [ComVisible(false)]
    internal class AEPProxy : global::ZenraRo.FunctionBus.ApiImpl.FunctionBusObjectBase, global::ZenraRo.FunctionBus.Editing.IAEPProxy
    {
        /// <summary>
        /// Backing field for ReliableAEP; it starts null, and only the property setter and the
        /// archive callback assign it.
        /// </summary>
        private global::ZenraRo.FunctionBus.Editing.IAEP mReliableAEP;
        private global::ZenraRo.FunctionBus.Editing.IAEP mUnreliableAEP;
        private global::ZenraRo.FunctionBus.Editing.IAEP mMulticastAEP;
    
        /// <summary>
        /// Read-only interface view that returns whatever the virtual property yields, so an
        /// override of ReliableAEP also changes what this returns.
        /// </summary>
        global::ZenraRo.FunctionBus.IAEP global::ZenraRo.FunctionBus.IAEPProxy.ReliableAEP
        {
            get
            {
                return this.ReliableAEP;
            }
        }
    
        public virtual global::ZenraRo.FunctionBus.Editing.IAEP ReliableAEP
        {
            get
            {
                return this.mReliableAEP;
            }
    
            set
            {
                this.mReliableAEP = value;
            }
        }
    
        /// <summary>
        /// Goes through the virtual setter rather than the field, so a subclass that overrides the
        /// setter also sees changes made this way.
        /// </summary>
        public virtual void ChangeReliableAEP(global::ZenraRo.FunctionBus.Editing.IAEP aIAEP)
        {
            this.ReliableAEP = aIAEP;
        }
    
        global::ZenraRo.FunctionBus.IAEP global::ZenraRo.FunctionBus.IAEPProxy.UnreliableAEP
        {
            get
            {
                return this.UnreliableAEP;
            }
        }
    
        public virtual global::ZenraRo.FunctionBus.Editing.IAEP UnreliableAEP
        {
            get
            {
                return this.mUnreliableAEP;
            }
    
            set
            {
                this.mUnreliableAEP = value;
            }
        }
    
        /// <summary>
        /// Same delegation as ChangeReliableAEP, applied to the unreliable slot.
        /// </summary>
        public virtual void ChangeUnreliableAEP(global::ZenraRo.FunctionBus.Editing.IAEP aIAEP)
        {
            this.UnreliableAEP = aIAEP;
        }
    
        global::ZenraRo.FunctionBus.IAEP global::ZenraRo.FunctionBus.IAEPProxy.MulticastAEP
        {
            get
            {
                return this.MulticastAEP;
            }
        }
    
        public virtual global::ZenraRo.FunctionBus.Editing.IAEP MulticastAEP
        {
            get
            {
                return this.mMulticastAEP;
            }
    
            set
            {
                this.mMulticastAEP = value;
            }
        }
    
        /// <summary>
        /// Same delegation, applied to the multicast slot.
        /// </summary>
        public virtual void ChangeMulticastAEP(global::ZenraRo.FunctionBus.Editing.IAEP aIAEP)
        {
            this.MulticastAEP = aIAEP;
        }
    
        #region ISerializable implementation
        /// <summary>
        /// Set only by RegisterForSerialization; until that has run, UniqueClassId returns the
        /// field's default value.
        /// </summary>
        internal static ZenraRo.FunctionBus.Uuid sClassId;
    
        public static new global::ZenraRo.FunctionBus.ISerializable CreateFromBinaryData(global::ZenraRo.FunctionBus.BinaryReadArchive archive)
        {
            return new AEPProxy(archive);
        }
    
        public override global::ZenraRo.FunctionBus.Uuid UniqueClassId
        {
            get
            {
                return sClassId;
            }
        }
    
        /// <summary>
        /// The read order here must mirror SerializeData: after the base reads its part, the three
        /// objects follow in slot order. Swapping two lines would, for example, put the unreliable
        /// AEP into the reliable slot.
        /// </summary>
        protected AEPProxy(global::ZenraRo.FunctionBus.BinaryReadArchive archive) : 
                base(archive)
        {
            archive.GetSerializableObject(SetReliableAEP);
            archive.GetSerializableObject(SetUnreliableAEP);
            archive.GetSerializableObject(SetMulticastAEP);
        }
        #endregion
    
        /// <summary>
        /// The cast lets a null reference through unchanged, but a loaded object that does not
        /// implement Editing.IAEP throws InvalidCastException.
        /// </summary>
        private void SetReliableAEP(global::ZenraRo.FunctionBus.ISerializable loaded)
        {
            this.ReliableAEP = ((global::ZenraRo.FunctionBus.Editing.IAEP)(loaded));
        }
    
        private void SetUnreliableAEP(global::ZenraRo.FunctionBus.ISerializable loaded)
        {
            this.UnreliableAEP = ((global::ZenraRo.FunctionBus.Editing.IAEP)(loaded));
        }
    
        private void SetMulticastAEP(global::ZenraRo.FunctionBus.ISerializable loaded)
        {
            this.MulticastAEP = ((global::ZenraRo.FunctionBus.Editing.IAEP)(loaded));
        }

        //user implemented code
        
        // Constructors for non-user functions
        public AEPProxy()
        {
        }
        
        /// <summary>
        /// base.SerializeData runs first, so the base fields come before the three AEP references,
        /// matching the order in which the archive constructor reads them back.
        /// </summary>
        protected override void SerializeData(global::ZenraRo.FunctionBus.BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            archive.AddSerializableObject(this.ReliableAEP);
            archive.AddSerializableObject(this.UnreliableAEP);
            archive.AddSerializableObject(this.MulticastAEP);
        }
        
        internal static new void RegisterForSerialization()
        {
            // The name string and the factory are registered together, and the returned id is kept
            // in sClassId for UniqueClassId.
            sClassId = global::ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass("AEPProxy", CreateFromBinaryData);
        }
        
        // EndOfUserCode
    }
}
