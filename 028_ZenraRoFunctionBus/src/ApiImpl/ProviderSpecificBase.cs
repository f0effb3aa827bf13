using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// A wrapper holding provider specific information for Model based configurability
    /// </summary>
    internal abstract class ProviderSpecificBase : SerializableBase, ZenraRo.FunctionBus.Editing.IProviderSpecificInfo
    {
        /// <summary>
        /// Id and path of the model object (IFBModelObject); they are not written to the archive.
        /// </summary>
        public virtual ulong Id { get; set; }
        public virtual string Path { get; set; }
        /// <summary>
        /// Which provider the definition belongs to; written as an enum right after the base data.
        /// </summary>
        private ZenraRo.FunctionBus.DefinitionProvider mProviderType;
        /// <summary>
        /// The provider that created the object; written after ProviderType, and the read order
        /// must match.
        /// </summary>
        private ZenraRo.FunctionBus.DefinitionProvider mCreator;
        /// <summary>
        /// Association to a library part; it may be null and is written as a serializable object,
        /// not by value.
        /// </summary>
        private ZenraRo.FunctionBus.Editing.ILibraryPart mPart;
        /// <summary>
        /// Explicit read-only view for the non-editing interface; it returns the same editable
        /// value.
        /// </summary>
        ZenraRo.FunctionBus.DefinitionProvider ZenraRo.FunctionBus.IProviderSpecificInfo.ProviderType
        {
            get { return this.ProviderType; }
        }
        public virtual ZenraRo.FunctionBus.DefinitionProvider ProviderType
        {
            set { mProviderType = value; }
            get
            {
                return mProviderType;
            }
        }
        /// <summary>
        /// Sets the 'ProviderType' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeProviderType(ZenraRo.FunctionBus.DefinitionProvider aEnum)
        {
            // Routed through the virtual setter so overrides apply.
            ProviderType = aEnum;
        }
        ZenraRo.FunctionBus.DefinitionProvider ZenraRo.FunctionBus.IProviderSpecificInfo.Creator
        {
            get { return this.Creator; }
        }
        public virtual ZenraRo.FunctionBus.DefinitionProvider Creator
        {
            set { mCreator = value; }
            get
            {
                return mCreator;
            }
        }
        /// <summary>
        /// Sets the 'Creator' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangeCreator(ZenraRo.FunctionBus.DefinitionProvider aEnum)
        {
            Creator = aEnum;
        }
        ZenraRo.FunctionBus.ILibraryPart ZenraRo.FunctionBus.IProviderSpecificInfo.Part
        {
            get { return this.Part; }
        }
        public virtual ZenraRo.FunctionBus.Editing.ILibraryPart Part
        {
            set { mPart = value; }
            get
            {
                return mPart;
            }
        }
        /// <summary>
        /// Sets the 'Part' attribute, encapsulating all required functionality.
        /// This method is only intended to be used inside a GenericDataProvider plug-in.
        /// To modify an existing object, please use the corresponding Edit() method.
        /// Otherwise, your changes will be lost when reloading the configuration.
        /// </summary>
        public virtual void ChangePart(ZenraRo.FunctionBus.Editing.ILibraryPart aILibraryPart)
        {
            Part = aILibraryPart;
        }
        #region De- and Serialization
        /// <summary>
        /// Fake de-serialization constructor embedding the type name into the method
        /// </summary>
        protected ProviderSpecificBase(ZenraRo.FunctionBus.BinaryReadArchive archive)
            : base(archive) 
        {
            /* Attributes from Model: IProviderSpecificInfo */
            ZenraRo.FunctionBus.DefinitionProvider ProviderType = default(ZenraRo.FunctionBus.DefinitionProvider);
            // Locals shadow the properties, so the assignments below need "this." to reach the
            // properties.
            ZenraRo.FunctionBus.DefinitionProvider Creator = default(ZenraRo.FunctionBus.DefinitionProvider);
            // Order is ProviderType, Creator, then Part; it must mirror SerializeData, or every
            // later field of every subclass is misread.
            archive.Get(ref ProviderType);
            this.ProviderType = ProviderType;
            archive.Get(ref Creator);
            this.Creator = Creator;
            // Part is handed over through a callback rather than returned, so it is set only when
            // the archive delivers the object.
            archive.GetSerializableObject(this.SetPart);
        }
        /// <summary>
        /// Non-serialization constructor
        /// </summary>
        protected ProviderSpecificBase()
        {}
        /// <summary>
        /// Serializes all attributes, associations and compositions
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive)
        {
            // Base first, then the two enums, then Part; subclasses append their own data after
            // this.
            base.SerializeData(archive);
            /* Attributes from Model */
            archive.AddEnum(ProviderType);
            archive.AddEnum(Creator);
            /* Association Part */
            archive.AddSerializableObject(Part);
        }
        /// <summary>
        /// The cast throws if the archive yields an object that is not an ILibraryPart.
        /// </summary>
        private void SetPart(ISerializable loaded) { Part = (ZenraRo.FunctionBus.Editing.ILibraryPart)loaded; }
        #endregion
    }
}
