/*
 * Keeps an active flag and a lazily created list of event group configs that a client subscribes
 * to, with guarded add and remove. While nothing has been allocated, the read-only interface view
 * hands out a shared empty list, whereas the editable property creates the list on first use.
 * Reads through the read-only view therefore never allocate. Add refuses null and any element
 * already present, and Remove refuses null and any element not present. In the archive the active
 * flag comes first and the list follows, both after the handle written by
 * HandledSerializableObject2.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using ZenraRo.FunctionBus;
    using ZenraRo.FunctionBus.Editing;
    
    
    //API implemented class ClientServerEventGroupSubscription
    [ComVisible(false)]
    internal class ClientServerEventGroupSubscription : global::ZenraRo.FunctionBus.ApiImpl.HandledSerializableObject2, global::ZenraRo.FunctionBus.Editing.IClientServerEventGroupSubscription
    {
        private bool mIsActive;
    
        public virtual bool IsActive
        {
            // Marshalled as a one-byte value for interop callers, on both the getter's return and
            // the setter's parameter.
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return this.mIsActive;
            }
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                this.mIsActive = value;
            }
        }
    
        /// <summary>
        /// Routes through the virtual IsActive setter, so overrides of the setter also apply here.
        /// </summary>
        public virtual void ChangeIsActive([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool value)
        {
            this.IsActive = value;
        }
    
        ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IEventGroupConfig> ZenraRo.FunctionBus.IClientServerEventGroupSubscription.SubscribedEventGroups
        {
            get
            {
                // Falls back to EventGroupConfigList.EmptyList instead of creating a list, so a
                // subscription that was never edited stays without a list of its own.
                return this.mSubscribedEventGroups ?? ZenraRo.FunctionBus.ApiImpl.EventGroupConfigList.EmptyList;
            }
        }
    
        private EventGroupConfigList mSubscribedEventGroups;
    
        public virtual ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IEventGroupConfig> SubscribedEventGroups
        {
            get
            {
                // The list is allocated here on first access. Any caller that touches the editable
                // property, including the Contains checks in Add and Remove, leaves a list in
                // place afterwards.
                if((this.mSubscribedEventGroups == null))
                {
                    this.mSubscribedEventGroups = new ZenraRo.FunctionBus.ApiImpl.EventGroupConfigList();
                }
                return this.mSubscribedEventGroups;
            }
        }
    
        public virtual void AddSubscribedEventGroup(global::ZenraRo.FunctionBus.Editing.IEventGroupConfig aEventGroupConfig)
        {
            if((aEventGroupConfig == null))
            {
                throw new System.ArgumentNullException( "aEventGroupConfig");
            }
            // Duplicates are found with the list's own Contains, so adding the same config twice
            // throws InvalidOperationException and leaves the list unchanged.
            if(this.SubscribedEventGroups.Contains(aEventGroupConfig))
            {
                throw new System.InvalidOperationException( "Can\'t add the same object twice");
            }
            this.SubscribedEventGroups.AddElement(aEventGroupConfig);
        }
    
        public virtual void RemoveSubscribedEventGroup(global::ZenraRo.FunctionBus.Editing.IEventGroupConfig aEventGroupConfig)
        {
            if((aEventGroupConfig == null))
            {
                throw new System.ArgumentNullException( "aEventGroupConfig");
            }
            // Removing an element that is not in the list throws instead of doing nothing. On an
            // object that was never edited, this check still allocates an empty list first through
            // the property.
            if((this.SubscribedEventGroups.Contains(aEventGroupConfig) == false))
            {
                throw new System.InvalidOperationException( "To be removed element not found in list");
            }
            this.SubscribedEventGroups.RemoveElement(aEventGroupConfig);
        }
    
        #region ISerializable implementation
        internal static ZenraRo.FunctionBus.Uuid sClassId;
    
        public static new global::ZenraRo.FunctionBus.ISerializable CreateFromBinaryData(global::ZenraRo.FunctionBus.BinaryReadArchive archive)
        {
            return new ClientServerEventGroupSubscription(archive);
        }
    
        public override global::ZenraRo.FunctionBus.Uuid UniqueClassId
        {
            get
            {
                return sClassId;
            }
        }
    
        protected ClientServerEventGroupSubscription(global::ZenraRo.FunctionBus.BinaryReadArchive archive) : 
                base(archive)
        {
            // The list starts null and is filled only when the archive hands an object to
            // SetmSubscribedEventGroups.
            this.mSubscribedEventGroups = default(ZenraRo.FunctionBus.ApiImpl.EventGroupConfigList);
            bool tmp12 = false;
            // The flag is read before the list, matching the write order in SerializeData.
            archive.Get(ref tmp12);
            this.IsActive = tmp12;
            archive.GetSerializableObject(SetmSubscribedEventGroups);
        }
        #endregion
    
        private void SetmSubscribedEventGroups(global::ZenraRo.FunctionBus.ISerializable loaded)
        {
            // An object that is not an EventGroupConfigList throws InvalidCastException here.
            this.mSubscribedEventGroups = ((EventGroupConfigList)(loaded));
        }

        //user implemented code
        
        // Constructors for non-user functions
        public ClientServerEventGroupSubscription()
        {
            // A new subscription begins with no list and IsActive set to true. The archive
            // constructor does not use this default and takes the flag from the stream instead.
            this.mSubscribedEventGroups = default(global::ZenraRo.FunctionBus.ApiImpl.EventGroupConfigList);
            this.IsActive = true;
        }
        
        protected override void SerializeData(global::ZenraRo.FunctionBus.BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            archive.Add(this.IsActive);
            // With no list allocated the count is written as 0, so a fresh subscription writes
            // true followed by a count of 0; otherwise the list's Size is written.
            System.UInt32 tmp13 = this.mSubscribedEventGroups != null ? this.mSubscribedEventGroups.Size : 0u;
            archive.AddSerializableList(tmp13, this.mSubscribedEventGroups);
        }
        
        internal static void RegisterForSerialization()
        {
            // Registers the class name and factory and stores the resulting id in sClassId.
            sClassId = global::ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass("ClientServerEventGroupSubscription", CreateFromBinaryData);
        }
        
    }
}
