using System.Linq;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// Links an E2E profile to length limits and a list of data ids for one protected element.
    /// </summary>
    internal class E2EConfig : HandledSerializableObject2, ZenraRo.FunctionBus.Editing.IE2EConfig
    {
        /// <summary>
        /// A reference to a shared profile, written as a serializable object and possibly null.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.IE2EProfile mProfile;
        private uint mDataLength;
        private uint mMaxDataLength;
        private uint mMinDataLength;
        /// <summary>
        /// Left null until it is first needed; null stands for an empty list everywhere below.
        /// </summary>
        private DataIdList mDataIds;
        #region Properties
        ZenraRo.FunctionBus.IE2EProfile ZenraRo.FunctionBus.IE2EConfig.Profile
        {
            get { return this.Profile; }
        }
        public virtual ZenraRo.FunctionBus.Editing.IE2EProfile Profile
        {
            set { mProfile = value; }
            get
            {
                return mProfile;
            }
        }
        /// <summary>
        /// Sets the 'Profile' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeProfile(ZenraRo.FunctionBus.Editing.IE2EProfile aIE2EProfile)
        {
            Profile = aIE2EProfile;
        }
        public virtual uint DataLength
        {
            set { mDataLength = value; }
            get
            {
                return mDataLength;
            }
        }
        /// <summary>
        /// Sets the 'DataLength' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeDataLength(uint aUint32)
        {
            DataLength = aUint32;
        }
        public virtual uint MaxDataLength
        {
            set { mMaxDataLength = value; }
            get
            {
                return mMaxDataLength;
            }
        }
        /// <summary>
        /// Sets the 'MaxDataLength' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeMaxDataLength(uint aUint32)
        {
            MaxDataLength = aUint32;
        }
        public virtual uint MinDataLength
        {
            set { mMinDataLength = value; }
            get
            {
                return mMinDataLength;
            }
        }
        /// <summary>
        /// Sets the 'MinDataLength' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeMinDataLength(uint aUint32)
        {
            MinDataLength = aUint32;
        }
        ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IDataId> ZenraRo.FunctionBus.IE2EConfig.DataIds
        {
            // The read-only view does not create a list; it returns the shared empty list while
            // none exists.
            get { return mDataIds ?? DataIdList.EmptyList; }
        }
        public virtual ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IDataId> DataIds
        {
            // The editable view creates the list on first access, so reading it changes a later
            // write from a null list to an empty one.
            get { return mDataIds ?? (mDataIds = new DataIdList()); }
        }
        #region Association operations
        /// <summary>
        /// Adds a new association to the DataIds list.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void AddDataId(ZenraRo.FunctionBus.Editing.IDataId aDataId)
        {
            if(aDataId == null)
            {
                throw new System.ArgumentNullException("aDataId");
            }
            // Rejects the same object twice; Contains decides what "same" means, which is not
            // shown here.
            if(DataIds.Contains(aDataId))
            {
                throw new System.InvalidOperationException("Can't add the same object twice");
            }
            // DataIds creates the list if needed, so the first add also allocates it.
            DataIds.AddElement(aDataId);
        }
        /// <summary>
        /// Removes a existing association from the DataIds list.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void RemoveDataId(ZenraRo.FunctionBus.Editing.IDataId aDataId)
        {
            if(aDataId == null)
            {
                throw new System.ArgumentNullException("aDataId");
            }
            // Removing an element that is missing throws rather than doing nothing.
            if(!DataIds.Contains(aDataId))
            {
                throw new System.InvalidOperationException("To be removed element not found in list");
            }
            DataIds.RemoveElement(aDataId);
        }
        #endregion
        #endregion
        #region Unique Class Id
        /// <summary>
        /// Creates an instance from the given archive
        /// </summary>
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            // Used as the factory the registry calls for this class id.
            return new E2EConfig(archive);
        }
        internal static ZenraRo.FunctionBus.Uuid sClassId;
        /// <summary>
        /// The UUID making this class unique. The id's for all classes available at runtime are registered in the central ClassRegistry.
        /// </summary>
        public override ZenraRo.FunctionBus.Uuid UniqueClassId
        {
            get
            {
                // Unset until RegisterForSerialization has run.
                return sClassId;
            }
        }
        #endregion
        /// <summary>
        /// Fake de-serialization constructor embedding the type name into the method
        /// </summary>
        protected E2EConfig(ZenraRo.FunctionBus.BinaryReadArchive archive)
            : base(archive) 
        {
            // Clears the list before the archive may fill it through SetmDataIds; if nothing is
            // supplied, it stays null.
            mDataIds = null;
            /* Attributes from Model: E2EConfig */
            /* Association Profile */
            archive.GetSerializableObject(this.SetProfile);
            // Read order is Profile, DataLength, MaxDataLength, MinDataLength, then DataIds,
            // mirroring SerializeData.
            System.UInt32 datalength = 0;
            archive.Get(ref datalength);
            DataLength = datalength;
            System.UInt32 maxdatalength = 0;
            archive.Get(ref maxdatalength);
            MaxDataLength = maxdatalength;
            System.UInt32 mindatalength = 0;
            archive.Get(ref mindatalength);
            MinDataLength = mindatalength;
            /* Association DataIds */
            archive.GetSerializableObject(this.SetmDataIds);
        }
        /// <summary>
        /// Non-serialization constructor
        /// </summary>
        public E2EConfig()
        {
            // No list is made up front; DataIds creates it on demand.
            mDataIds = null;
        }
        /// <summary>
        /// Serializes all attributes, associations and compositions
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive)
        {
            // The write order must match the archive constructor: Profile, the three lengths, then
            // the list.
            base.SerializeData(archive);
            /* Attributes from Model */
            /* Association Profile */
            archive.AddSerializableObject(Profile);
            archive.Add(DataLength);
            archive.Add(MaxDataLength);
            // The list goes last; a null list is written with size 0, so the reader gets no
            // elements.
            archive.Add(MinDataLength);
            /* Association DataIds */
            archive.AddSerializableList(mDataIds != null ? mDataIds.Size : 0, mDataIds);
        }
        /// <summary>
        /// 'Profile' association is set
        /// </summary>
        private void SetProfile(ISerializable loaded) { Profile = (ZenraRo.FunctionBus.Editing.IE2EProfile)loaded; }
        /// <summary>
        /// 'DataIds' properly initialized
        /// </summary>
        private void SetmDataIds(ISerializable loaded) { mDataIds = (DataIdList)loaded; }
        #region FunctionObject - Factory Methods & Unique id
        /// <summary>
        /// Registers the unique class-id with the central registry.
        /// </summary>
        internal static void RegisterForSerialization()
        {
            // The registry key name must stay stable for existing archives to load.
            sClassId = ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass("E2EConfig", CreateFromBinaryData);
        }
        #endregion
    }
}
