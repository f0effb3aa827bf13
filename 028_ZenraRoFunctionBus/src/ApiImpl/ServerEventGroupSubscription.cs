/*
 * Keeps an active flag and a lazily created list of service FEPs that are statically subscribed as
 * clients, with guarded add and remove. While no list exists, the read-only interface view returns
 * the shared ServiceFEPList.EmptyList, and the editable property creates a list on first access.
 * Adding rejects null and anything already present, and removing rejects null and anything absent;
 * each rejection throws and leaves the list as it was. The archive holds the flag and then the
 * list, after the handle from HandledSerializableObject2.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using System;
    using System.Linq;
    using System.Runtime.InteropServices;
    using ZenraRo.FunctionBus;
    using ZenraRo.FunctionBus.Editing;
    
    
    //API implemented class ServerEventGroupSubscription
    [ComVisible(false)]
    internal class ServerEventGroupSubscription : global::ZenraRo.FunctionBus.ApiImpl.HandledSerializableObject2, global::ZenraRo.FunctionBus.Editing.IServerEventGroupSubscription
    {
        private bool mIsActive;
    
        public virtual bool IsActive
        {
            // Marshalled as a single byte for interop, on both the getter's return and the
            // setter's parameter.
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
        /// Routes through the virtual setter, so setter overrides also apply here.
        /// </summary>
        public virtual void ChangeIsActive([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool value)
        {
            this.IsActive = value;
        }
    
        ZenraRo.FunctionBus.IObjectList<ZenraRo.FunctionBus.IServiceFEP> ZenraRo.FunctionBus.IServerEventGroupSubscription.StaticallySubscribedClients
        {
            get
            {
                // This read-only path never allocates; callers receive the shared empty list until
                // the editable property has been used.
                return this.mStaticallySubscribedClients ?? ZenraRo.FunctionBus.ApiImpl.ServiceFEPList.EmptyList;
            }
        }
    
        private ServiceFEPList mStaticallySubscribedClients;
    
        public virtual ZenraRo.FunctionBus.Editing.IEditableObjectList<ZenraRo.FunctionBus.Editing.IServiceFEP> StaticallySubscribedClients
        {
            get
            {
                // First access creates the list. The Contains checks in
                // AddStaticallySubscribedClient and RemoveStaticallySubscribedClient also go
                // through here, so calling either one leaves a list allocated.
                if((this.mStaticallySubscribedClients == null))
                {
                    this.mStaticallySubscribedClients = new ZenraRo.FunctionBus.ApiImpl.ServiceFEPList();
                }
                return this.mStaticallySubscribedClients;
            }
        }
    
        public virtual void AddStaticallySubscribedClient(global::ZenraRo.FunctionBus.Editing.IServiceFEP aServiceFEP)
        {
            if((aServiceFEP == null))
            {
                throw new System.ArgumentNullException( "aServiceFEP");
            }
            // Adding the same FEP a second time throws InvalidOperationException, so each client
            // appears in the list at most once.
            if(this.StaticallySubscribedClients.Contains(aServiceFEP))
            {
                throw new System.InvalidOperationException( "Can\'t add the same object twice");
            }
            this.StaticallySubscribedClients.AddElement(aServiceFEP);
        }
    
        public virtual void RemoveStaticallySubscribedClient(global::ZenraRo.FunctionBus.Editing.IServiceFEP aServiceFEP)
        {
            if((aServiceFEP == null))
            {
                throw new System.ArgumentNullException( "aServiceFEP");
            }
            // An absent FEP throws rather than being ignored; on an unedited object the list is
            // still allocated first by the property.
            if((this.StaticallySubscribedClients.Contains(aServiceFEP) == false))
            {
                throw new System.InvalidOperationException( "To be removed element not found in list");
            }
            this.StaticallySubscribedClients.RemoveElement(aServiceFEP);
        }
    
        #region ISerializable implementation
        internal static ZenraRo.FunctionBus.Uuid sClassId;
    
        public static new global::ZenraRo.FunctionBus.ISerializable CreateFromBinaryData(global::ZenraRo.FunctionBus.BinaryReadArchive archive)
        {
            return new ServerEventGroupSubscription(archive);
        }
    
        public override global::ZenraRo.FunctionBus.Uuid UniqueClassId
        {
            get
            {
                return sClassId;
            }
        }
    
        protected ServerEventGroupSubscription(global::ZenraRo.FunctionBus.BinaryReadArchive archive) : 
                base(archive)
        {
            // The list stays null unless the archive hands a list object to
            // SetmStaticallySubscribedClients.
            this.mStaticallySubscribedClients = default(ZenraRo.FunctionBus.ApiImpl.ServiceFEPList);
            bool tmp1 = false;
            // The flag is read first, matching the write order in SerializeData.
            archive.Get(ref tmp1);
            this.IsActive = tmp1;
            archive.GetSerializableObject(SetmStaticallySubscribedClients);
        }
        #endregion
    
        private void SetmStaticallySubscribedClients(global::ZenraRo.FunctionBus.ISerializable loaded)
        {
            // A loaded object that is not a ServiceFEPList throws InvalidCastException.
            this.mStaticallySubscribedClients = ((ServiceFEPList)(loaded));
        }

        //user implemented code
        
        // Constructors for non-user functions
        public ServerEventGroupSubscription()
        {
            this.mStaticallySubscribedClients = default(global::ZenraRo.FunctionBus.ApiImpl.ServiceFEPList);
            // New subscriptions start active and without a list; loaded ones take the flag from
            // the stream.
            this.IsActive = true;
        }
        
        protected override void SerializeData(global::ZenraRo.FunctionBus.BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            archive.Add(this.IsActive);
            // When no list exists, 0 is written as the count, so a fresh object writes true
            // followed by 0; otherwise the list's Size is used.
            System.UInt32 tmp2 = this.mStaticallySubscribedClients != null ? this.mStaticallySubscribedClients.Size : 0u;
            archive.AddSerializableList(tmp2, this.mStaticallySubscribedClients);
        }
        
        internal static void RegisterForSerialization()
        {
            // Registers this class under its name with its factory and keeps the returned id.
            sClassId = global::ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass("ServerEventGroupSubscription", CreateFromBinaryData);
        }
        
    }
}
