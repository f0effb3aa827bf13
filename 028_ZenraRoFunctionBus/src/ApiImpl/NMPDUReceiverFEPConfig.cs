using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// the FEP handling Network Management data.
    /// </summary>
    internal class NMPDUReceiverFEPConfig : HandledPDUFEPConfig, ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig
    {
        /// <summary>
        /// Holds the receiver's node id; it is the only field this class adds to the archive after
        /// everything its base writes.
        /// </summary>
        private uint mNodeId;
        #region Properties
        public virtual uint NodeId
        {
            set { mNodeId = value; }
            get
            {
                return mNodeId;
            }
        }
        /// <summary>
        /// Sets the 'NodeId' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeNodeId(uint aUint32)
        {
            // Goes through the property setter so that an override of NodeId also sees this
            // change.
            NodeId = aUint32;
        }
        ZenraRo.FunctionBus.Editing.IPDUFEP ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig.FEP
        {
            get { return FEP; }
            set { FEP = value; }
        }
        ZenraRo.FunctionBus.Editing.IAEPProxy ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig.AEPProxy
        {
            get { return this.AEPProxy; }
            set { this.AEPProxy = value; }
        }
        #endregion
        #region Unique Class Id
        /// <summary>
        /// Creates an instance from the given archive
        /// </summary>
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            // Used as the factory that the class registry calls when it meets this class id in an
            // archive.
            return new NMPDUReceiverFEPConfig(archive);
        }
        internal static ZenraRo.FunctionBus.Uuid sClassId;
        /// <summary>
        /// The UUID making this class unique. The id's for all classes available at runtime are registered in the central ClassRegistry.
        /// </summary>
        public override ZenraRo.FunctionBus.Uuid UniqueClassId
        {
            get
            {
                // Stays unset until RegisterForSerialization has run, so that registration must
                // come before any write of this type.
                return sClassId;
            }
        }
        #endregion
        /// <summary>
        /// Fake de-serialization constructor embedding the type name into the method
        /// </summary>
        protected NMPDUReceiverFEPConfig(ZenraRo.FunctionBus.BinaryReadArchive archive)
            : base(archive) 
        {
            /* Attributes from Model: NMPDUReceiverFEPConfig */
            System.UInt32 nodeid = 0;
            // Read right after the base fields, matching the write order in SerializeData;
            // reordering either side shifts every later value.
            archive.Get(ref nodeid);
            NodeId = nodeid;
        }
        /// <summary>
        /// Non-serialization constructor
        /// </summary>
        public NMPDUReceiverFEPConfig() : 
            base()
        {}
        /// <summary>
        /// Serializes all attributes, associations and compositions
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive)
        {
            // Base data first, then NodeId; the archive constructor reads in exactly this order.
            base.SerializeData(archive);
            /* Attributes from Model */
            archive.Add(NodeId);
        }
        #region FunctionObject - Factory Methods & Unique id
        /// <summary>
        /// Registers the unique class-id with the central registry.
        /// </summary>
        internal static void RegisterForSerialization()
        {
            // The name passed here is the registry key; changing it separates this class from
            // archives already written under the old name.
            sClassId = ZenraRo.FunctionBus.ClassRegistry.Instance.RegisterSerializableClass("NMPDUReceiverFEPConfig", CreateFromBinaryData);
        }
        #endregion
    }
}
