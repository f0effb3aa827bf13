/*
 * Typed, serializable lists of binding configuration items, built as one stack of classes per
 * element kind. A collection class owns the element list and its edit operations. An object base
 * adds a persistent handle and the write entry point. A list base exposes the elements through the
 * read-only list interface. The concrete list supplies the registered class id, the load factory
 * and a shared empty instance. Writing runs PreSerialization, the class id, SerializeData
 * (elements, then handle) and PostSerialization; loading runs the constructor chain from the
 * collection down, so it reads elements before the handle, in the same order.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// Concrete list of SecOC profiles; on top of SecOcProfileListBase it adds only the class id,
    /// the load factory and the shared empty instance, like the other concrete lists in this file.
    /// </summary>
    internal class SecOCProfileList : SecOcProfileListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISecOCProfile>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ISecOCProfile>
    {
        /// <summary>
        /// Set only by RegisterForSerialization, so it holds no registered id until that call has
        /// run.
        /// </summary>
        internal static Uuid sClassId;
        /// <summary>
        /// Handed to the class registry in RegisterForSerialization as the way to build an instance
        /// from an archive; the protected load constructor does the reading.
        /// </summary>
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            return new SecOCProfileList(archive);
        }
        /// <summary>
        /// Reads the static id, so every instance reports the same value and WriteToBinary writes
        /// it ahead of the list data.
        /// </summary>
        public override Uuid UniqueClassId { get { return sClassId; } }
        /// <summary>
        /// Load constructor; all reading happens in the base constructors, so this class adds
        /// nothing to the stream.
        /// </summary>
        protected SecOCProfileList(BinaryReadArchive archive)
          : base(archive)
        {
        }
        public SecOCProfileList()
        {
        }
        /// <summary>
        /// Returns the same instance on every call; the read-only getters of SOMEIPBinding fall
        /// back to these EmptyList instances when their own field is still null.
        /// </summary>
        public static SecOCProfileList EmptyList { get { return sEmptyList; } }
        /// <summary>
        /// Built once during static initialization through the public constructor, so it exists
        /// even before RegisterForSerialization runs.
        /// </summary>
        internal static SecOCProfileList sEmptyList = new SecOCProfileList();
        internal static void RegisterForSerialization()
        {
            // Keeps whatever id the registry returns for this fixed name; a second call overwrites
            // sClassId with the new result.
            sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::SecOCProfileList", CreateFromBinaryData);
        }
    }

    /// <summary>
    /// Concrete SecOC configuration list; the element storage, handle and serialization all come
    /// from the three abstract classes below it.
    /// </summary>
    internal class SecOCConfigList : SecOCConfigListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISecOCConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ISecOCConfig>
    {
        internal static Uuid sClassId;
        /// <summary>
        /// Factory given to the registry; it only forwards the archive to the load constructor.
        /// </summary>
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            return new SecOCConfigList(archive);
        }
        /// <summary>
        /// Must not be read before RegisterForSerialization has set sClassId, or WriteToBinary
        /// writes an id that no registration produced.
        /// </summary>
        public override Uuid UniqueClassId { get { return sClassId; } }
        protected SecOCConfigList(BinaryReadArchive archive)
          : base(archive)
        {
        }
        /// <summary>
        /// Runs the base constructors, which create an empty element list and take a fresh handle
        /// from HandleCreator.
        /// </summary>
        public SecOCConfigList()
        {
        }
        public static SecOCConfigList EmptyList { get { return sEmptyList; } }
        /// <summary>
        /// Shared instance with its own handle, created like any list made through the public
        /// constructor.
        /// </summary>
        internal static SecOCConfigList sEmptyList = new SecOCConfigList();
        internal static void RegisterForSerialization()
        {
            // Registration is what links the stored name to CreateFromBinaryData, so it has to
            // happen before any archive holding this class is loaded.
            sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::SecOCConfigList", CreateFromBinaryData);
        }
    }

    /// <summary>
    /// Adds the read-only list view on top of the handle-carrying object base; every member other
    /// than the explicit GetElement is inherited.
    /// </summary>
    internal abstract class SecOCConfigListBase : SecOCConfigObjectBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISecOCConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ISecOCConfig>, ListImplTagForCounting
    {

        /// <summary>
        /// Returns the editing element through the read-only interface type; the index rules are
        /// the same as for the public GetElement in the collection.
        /// </summary>
        ZenraRo.FunctionBus.ISecOCConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISecOCConfig>.GetElement(uint index) {
            return mElements[(int)index];
        }

        /// <summary>
        /// Passes the archive down so the collection reads the elements and the object base reads
        /// the handle.
        /// </summary>
        protected SecOCConfigListBase(BinaryReadArchive archive)
          : base(archive)
        {
        }

        protected SecOCConfigListBase()
        {
        }
    }

    /// <summary>
    /// Stores the elements in one list of editing interfaces and serves both the editing view and
    /// the read-only view from it, so the two views never hold separate copies.
    /// </summary>
    internal abstract class SecOCConfigCollection : SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.ISecOCConfig>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.ISecOCConfig>
    {
        /// <summary>
        /// Count cast to uint; for example, three AddElement calls give Size 3, the value
        /// SOMEIPBinding writes before each list.
        /// </summary>
        public virtual uint Size {
            get {
                return (uint)mElements.Count;
            }
        }
        /// <summary>
        /// The uint index is cast to int before indexing, so index 3 on a three-element list throws
        /// ArgumentOutOfRangeException from the list indexer; an index above int.MaxValue does not
        /// reach a valid slot either.
        /// </summary>
        public virtual ZenraRo.FunctionBus.Editing.ISecOCConfig GetElement(uint index) {
            return mElements[(int)index];
        }

        /// <summary>
        /// Empties the elements but keeps the object and its handle.
        /// </summary>
        public virtual void Clear() {
            mElements.Clear();
        }
        
        /// <summary>
        /// No null or duplicate check here; the Add methods of SOMEIPBinding test Contains first
        /// and throw before reaching this call.
        /// </summary>
        public virtual void AddElement(ZenraRo.FunctionBus.Editing.ISecOCConfig element) {
            mElements.Add(element);
        }
        
        /// <summary>
        /// List.Remove drops only the first matching entry and silently does nothing when the
        /// element is absent, so an element added twice needs two calls.
        /// </summary>
        public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.ISecOCConfig element) {
            mElements.Remove(element);
        }

        /// <summary>
        /// The editing enumerator; foreach over the class type picks this public method rather than
        /// the explicit read-only one.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.ISecOCConfig> GetEnumerator() {
            return new EditingSecOcConfigEnumerator(this);
        }

        /// <summary>
        /// Runs first in the load chain, so the element list is the first thing read after the
        /// class id, matching SerializeData, which writes it first.
        /// </summary>
        protected SecOCConfigCollection(BinaryReadArchive archive)
        {
            archive.Get(ref mElements);
        }

        /// <summary>
        /// A fresh list, so instances made in code never have a null mElements.
        /// </summary>
        protected SecOCConfigCollection()
        {
            mElements = new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.ISecOCConfig>();
        }

        /// <summary>
        /// Protected so that the list bases index it directly in their explicit GetElement
        /// implementations.
        /// </summary>
        protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.ISecOCConfig> mElements;
        
        /// <summary>
        /// Writes only the elements; the object base override calls this first and then appends the
        /// handle.
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive) {
            archive.Add(mElements);
        }
        #region Interface
        /// <summary>
        /// The non-generic enumerator delegates to the editing one.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        /// <summary>
        /// Hands out the read-only enumerator over the same list, so changes made through the
        /// editing API show up here as well.
        /// </summary>
        System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.ISecOCConfig> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.ISecOCConfig>.GetEnumerator() {
            return new SecOcConfigEnumerator(this);
        }
        #endregion
    }

    /// <summary>
    /// Adds the identity and write entry point shared by the list classes: an abstract class id, a
    /// handle that is kept across save and load, and the fixed write order.
    /// </summary>
    internal abstract class SecOCConfigObjectBase : SecOCConfigCollection, ISerializable, ISecOCConfigObject, IFunctionObjectBase
    {
        public abstract Uuid UniqueClassId { get; }
        /// <summary>
        /// Fixed for the object's lifetime: newly created objects take a new handle and loaded
        /// objects keep the stored one.
        /// </summary>
        public virtual ulong Handle {
            get { return mHandle; }
        }
        /// <summary>
        /// The order is fixed: PreSerialization output, class id, elements, handle, then
        /// PostSerialization output; changing it would break loading of archives written in the old
        /// order.
        /// </summary>
        public virtual void WriteToBinary(BinaryWriteArchive archive) {
            PreSerialization(archive);
            archive.Add(UniqueClassId);
            SerializeData(archive);
            PostSerialization(archive);
        }

        /// <summary>
        /// No-op hook here; derived lists could override it to run work after loading.
        /// </summary>
        public virtual void PostDeserialization() {
        }

        /// <summary>
        /// Marshals the bool as a single byte when it crosses into unmanaged code.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool HasImplCache() {
            return false;
        }
        /// <summary>
        /// Does nothing, in line with HasImplCache returning false.
        /// </summary>
        public virtual void RefillImplCache() {
            
        }

        /// <summary>
        /// The base constructor has already read the elements when this body reads the handle,
        /// which mirrors the write order in SerializeData.
        /// </summary>
        protected SecOCConfigObjectBase(BinaryReadArchive archive)
          : base(archive)
        {
            archive.Get(ref mHandle);
        }


        /// <summary>
        /// The constructor is the only place that can assign the readonly handle, so each object
        /// made in code gets exactly one handle from HandleCreator.
        /// </summary>
        protected SecOCConfigObjectBase()
          : base()
        {
            mHandle = HandleCreator.CreateObjectHandle();
        }

        /// <summary>
        /// Readonly, so after construction it can only be read; archive.Get can fill it by ref only
        /// because that call sits in a constructor.
        /// </summary>
        private readonly ulong mHandle;

        /// <summary>
        /// The base call must stay first, since loading reads the elements before the handle.
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            archive.Add(mHandle);
        }

        /// <summary>
        /// Empty by default. An override writing to archive puts bytes before the class id.
        /// </summary>
        protected virtual void PreSerialization(BinaryWriteArchive archive) { }
        /// <summary>
        /// Its output follows the handle and is the last data this object writes.
        /// </summary>
        protected virtual void PostSerialization(BinaryWriteArchive archive) { }
    }

    /// <summary>
    /// Concrete NM configuration list with the same registration and empty-instance pattern as the
    /// SecOC config list.
    /// </summary>
    internal class NMConfigList : NMConfigListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INMConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.INMConfig>
    {
        internal static Uuid sClassId;
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            return new NMConfigList(archive);
        }
        public override Uuid UniqueClassId { get { return sClassId; } }
        protected NMConfigList(BinaryReadArchive archive)
          : base(archive)
        {
        }
        public NMConfigList()
        {
        }
        public static NMConfigList EmptyList { get { return sEmptyList; } }
        /// <summary>
        /// Shared instance that the NMConfigs getter of SOMEIPBinding returns when the binding has
        /// no list of its own.
        /// </summary>
        internal static NMConfigList sEmptyList = new NMConfigList();
        internal static void RegisterForSerialization()
        {
            // Sets the id that UniqueClassId returns for every NMConfigList.
            sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::NMConfigList", CreateFromBinaryData);
        }
    }

    /// <summary>
    /// Read-only list view for NM configurations, resting on the handle-carrying object base.
    /// </summary>
    internal abstract class NMConfigListBase : NMConfigObjectBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INMConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.INMConfig>, ListImplTagForCounting
    {

        /// <summary>
        /// Same bounds behavior as the collection GetElement: an index at or past Size throws.
        /// </summary>
        ZenraRo.FunctionBus.INMConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INMConfig>.GetElement(uint index) {
            return mElements[(int)index];
        }

        protected NMConfigListBase(BinaryReadArchive archive)
          : base(archive)
        {
        }

        protected NMConfigListBase()
        {
        }
    }

    /// <summary>
    /// Collection for NM configurations: one list of editing interfaces feeds both enumerator
    /// kinds.
    /// </summary>
    internal abstract class NMConfigCollection : SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.INMConfig>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.INMConfig>
    {
        public virtual uint Size {
            get {
                return (uint)mElements.Count;
            }
        }
        /// <summary>
        /// The index is cast from uint to int, so only 0 to Size minus 1 returns an element.
        /// </summary>
        public virtual ZenraRo.FunctionBus.Editing.INMConfig GetElement(uint index) {
            return mElements[(int)index];
        }

        public virtual void Clear() {
            mElements.Clear();
        }
        
        public virtual void AddElement(ZenraRo.FunctionBus.Editing.INMConfig element) {
            mElements.Add(element);
        }
        
        /// <summary>
        /// Removing an element that is not present leaves the list unchanged and raises nothing.
        /// </summary>
        public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.INMConfig element) {
            mElements.Remove(element);
        }

        public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.INMConfig> GetEnumerator() {
            return new EditingNmConfigEnumerator(this);
        }

        /// <summary>
        /// The first read of the load chain; the handle is read after this constructor returns.
        /// </summary>
        protected NMConfigCollection(BinaryReadArchive archive)
        {
            archive.Get(ref mElements);
        }

        protected NMConfigCollection()
        {
            mElements = new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.INMConfig>();
        }

        protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.INMConfig> mElements;
        
        /// <summary>
        /// Elements only; the handle is appended by the object base.
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive) {
            archive.Add(mElements);
        }
        #region Interface
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        /// <summary>
        /// Read-only enumerator over the same storage as the editing one.
        /// </summary>
        System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.INMConfig> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.INMConfig>.GetEnumerator() {
            return new NmConfigEnumerator(this);
        }
        #endregion
    }

    /// <summary>
    /// Handle and write entry point for NM configuration lists, with the same byte order as the
    /// other object bases.
    /// </summary>
    internal abstract class NMConfigObjectBase : NMConfigCollection, ISerializable, INMConfigObject, IFunctionObjectBase
    {
        public abstract Uuid UniqueClassId { get; }
        public virtual ulong Handle {
            get { return mHandle; }
        }
        /// <summary>
        /// Writes the class id before the data, so UniqueClassId has to be registered by this
        /// point.
        /// </summary>
        public virtual void WriteToBinary(BinaryWriteArchive archive) {
            PreSerialization(archive);
            archive.Add(UniqueClassId);
            SerializeData(archive);
            PostSerialization(archive);
        }

        public virtual void PostDeserialization() {
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool HasImplCache() {
            return false;
        }
        public virtual void RefillImplCache() {
            
        }

        /// <summary>
        /// Reads the handle after the base constructor has consumed the elements.
        /// </summary>
        protected NMConfigObjectBase(BinaryReadArchive archive)
          : base(archive)
        {
            archive.Get(ref mHandle);
        }


        protected NMConfigObjectBase()
          : base()
        {
            // Loaded objects skip this call and keep their stored handle instead.
            mHandle = HandleCreator.CreateObjectHandle();
        }

        private readonly ulong mHandle;

        /// <summary>
        /// Keeps the elements-then-handle order that the load constructors expect.
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            archive.Add(mHandle);
        }

        /// <summary>
        /// Empty hooks; overrides that write output change where the class id and data begin in the
        /// stream.
        /// </summary>
        protected virtual void PreSerialization(BinaryWriteArchive archive) { }
        protected virtual void PostSerialization(BinaryWriteArchive archive) { }
    }

    /// <summary>
    /// Concrete signal PDU configuration list; SOMEIPBinding keeps two separate fields of this
    /// type, each lazily created.
    /// </summary>
    internal class SignalPDUConfigList : SignalPDUConfigListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISignalPDUConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ISignalPDUConfig>
    {
        internal static Uuid sClassId;
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            return new SignalPDUConfigList(archive);
        }
        public override Uuid UniqueClassId { get { return sClassId; } }
        protected SignalPDUConfigList(BinaryReadArchive archive)
          : base(archive)
        {
        }
        public SignalPDUConfigList()
        {
        }
        /// <summary>
        /// The same instance backs both read-only signal PDU getters in SOMEIPBinding whenever
        /// their fields are null.
        /// </summary>
        public static SignalPDUConfigList EmptyList { get { return sEmptyList; } }
        internal static SignalPDUConfigList sEmptyList = new SignalPDUConfigList();
        internal static void RegisterForSerialization()
        {
            sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::SignalPDUConfigList", CreateFromBinaryData);
        }
    }

    /// <summary>
    /// Read-only list view for signal PDU configurations.
    /// </summary>
    internal abstract class SignalPDUConfigListBase : SignalPDUConfigObjectBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISignalPDUConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ISignalPDUConfig>, ListImplTagForCounting
    {

        /// <summary>
        /// Returns the stored editing element through the read-only interface type.
        /// </summary>
        ZenraRo.FunctionBus.ISignalPDUConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISignalPDUConfig>.GetElement(uint index) {
            return mElements[(int)index];
        }

        protected SignalPDUConfigListBase(BinaryReadArchive archive)
          : base(archive)
        {
        }

        protected SignalPDUConfigListBase()
        {
        }
    }

    /// <summary>
    /// Storage and editing operations for signal PDU configurations.
    /// </summary>
    internal abstract class SignalPDUConfigCollection : SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.ISignalPDUConfig>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.ISignalPDUConfig>
    {
        public virtual uint Size {
            get {
                return (uint)mElements.Count;
            }
        }
        /// <summary>
        /// For example, with two elements, index 1 returns the second and index 2 throws.
        /// </summary>
        public virtual ZenraRo.FunctionBus.Editing.ISignalPDUConfig GetElement(uint index) {
            return mElements[(int)index];
        }

        public virtual void Clear() {
            mElements.Clear();
        }
        
        public virtual void AddElement(ZenraRo.FunctionBus.Editing.ISignalPDUConfig element) {
            mElements.Add(element);
        }
        
        /// <summary>
        /// Drops only the first occurrence, because List.Remove stops at the first match.
        /// </summary>
        public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.ISignalPDUConfig element) {
            mElements.Remove(element);
        }

        public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.ISignalPDUConfig> GetEnumerator() {
            return new EditingSignalPduConfigEnumerator(this);
        }

        /// <summary>
        /// Loads the element list before the object base reads the handle.
        /// </summary>
        protected SignalPDUConfigCollection(BinaryReadArchive archive)
        {
            archive.Get(ref mElements);
        }

        protected SignalPDUConfigCollection()
        {
            // Starts empty; Size is 0 until AddElement runs.
            mElements = new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.ISignalPDUConfig>();
        }

        protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.ISignalPDUConfig> mElements;
        
        protected override void SerializeData(BinaryWriteArchive archive) {
            archive.Add(mElements);
        }
        #region Interface
        /// <summary>
        /// Delegates to the public editing enumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.ISignalPDUConfig> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.ISignalPDUConfig>.GetEnumerator() {
            return new SignalPduConfigEnumerator(this);
        }
        #endregion
    }

    /// <summary>
    /// Handle and write entry point for signal PDU configuration lists.
    /// </summary>
    internal abstract class SignalPDUConfigObjectBase : SignalPDUConfigCollection, ISerializable, ISignalPDUConfigObject, IFunctionObjectBase
    {
        public abstract Uuid UniqueClassId { get; }
        public virtual ulong Handle {
            get { return mHandle; }
        }
        /// <summary>
        /// The hook output surrounds the class id and data: pre first, post last.
        /// </summary>
        public virtual void WriteToBinary(BinaryWriteArchive archive) {
            PreSerialization(archive);
            archive.Add(UniqueClassId);
            SerializeData(archive);
            PostSerialization(archive);
        }

        public virtual void PostDeserialization() {
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool HasImplCache() {
            return false;
        }
        public virtual void RefillImplCache() {
            
        }

        /// <summary>
        /// Second read of the load chain: the handle, read after the elements.
        /// </summary>
        protected SignalPDUConfigObjectBase(BinaryReadArchive archive)
          : base(archive)
        {
            archive.Get(ref mHandle);
        }


        /// <summary>
        /// Each instance made in code, including the shared empty one, gets its own handle.
        /// </summary>
        protected SignalPDUConfigObjectBase()
          : base()
        {
            mHandle = HandleCreator.CreateObjectHandle();
        }

        private readonly ulong mHandle;

        protected override void SerializeData(BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            archive.Add(mHandle);
        }

        /// <summary>
        /// Both hooks are empty here, so by default the stream holds just the id, the elements and
        /// the handle.
        /// </summary>
        protected virtual void PreSerialization(BinaryWriteArchive archive) { }
        protected virtual void PostSerialization(BinaryWriteArchive archive) { }
    }

    /// <summary>
    /// Collection for NM PDU configurations, with the same layout as the collections above.
    /// </summary>
    internal abstract class NMPDUConfigCollection : SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.INMPDUConfig>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.INMPDUConfig>
    {
        public virtual uint Size {
            get {
                return (uint)mElements.Count;
            }
        }
        /// <summary>
        /// Index rules match the other collections: only 0 to Size minus 1 is valid.
        /// </summary>
        public virtual ZenraRo.FunctionBus.Editing.INMPDUConfig GetElement(uint index) {
            return mElements[(int)index];
        }

        public virtual void Clear() {
            mElements.Clear();
        }
        
        /// <summary>
        /// Accepts any element, including one already in the list; the duplicate check lives in
        /// SOMEIPBinding.AddNMPDUConfig.
        /// </summary>
        public virtual void AddElement(ZenraRo.FunctionBus.Editing.INMPDUConfig element) {
            mElements.Add(element);
        }
        
        public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.INMPDUConfig element) {
            mElements.Remove(element);
        }

        public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.INMPDUConfig> GetEnumerator() {
            return new EditingNmPduConfigEnumerator(this);
        }

        /// <summary>
        /// Reads the elements first, mirroring SerializeData below.
        /// </summary>
        protected NMPDUConfigCollection(BinaryReadArchive archive)
        {
            archive.Get(ref mElements);
        }

        protected NMPDUConfigCollection()
        {
            mElements = new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.INMPDUConfig>();
        }

        protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.INMPDUConfig> mElements;
        
        /// <summary>
        /// The object base override appends the handle after these elements.
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive) {
            archive.Add(mElements);
        }
        #region Interface
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        /// <summary>
        /// Read-only enumerator over the shared element list.
        /// </summary>
        System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.INMPDUConfig> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.INMPDUConfig>.GetEnumerator() {
            return new NmPduConfigEnumerator(this);
        }
        #endregion
    }

    /// <summary>
    /// Handle and write entry point for NM PDU configuration lists.
    /// </summary>
    internal abstract class NMPDUConfigObjectBase : NMPDUConfigCollection, ISerializable, INMPDUConfigObject, IFunctionObjectBase
    {
        public abstract Uuid UniqueClassId { get; }
        public virtual ulong Handle {
            get { return mHandle; }
        }
        /// <summary>
        /// Write order: pre hook, class id, elements, handle, post hook.
        /// </summary>
        public virtual void WriteToBinary(BinaryWriteArchive archive) {
            PreSerialization(archive);
            archive.Add(UniqueClassId);
            SerializeData(archive);
            PostSerialization(archive);
        }

        public virtual void PostDeserialization() {
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool HasImplCache() {
            return false;
        }
        public virtual void RefillImplCache() {
            
        }

        /// <summary>
        /// Reads the handle once the base constructor has read the elements.
        /// </summary>
        protected NMPDUConfigObjectBase(BinaryReadArchive archive)
          : base(archive)
        {
            archive.Get(ref mHandle);
        }


        protected NMPDUConfigObjectBase()
          : base()
        {
            // Objects made in code get a new handle; loaded ones restore theirs in the archive
            // constructor.
            mHandle = HandleCreator.CreateObjectHandle();
        }

        private readonly ulong mHandle;

        /// <summary>
        /// Calling the base first preserves the elements-then-handle layout.
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            archive.Add(mHandle);
        }

        protected virtual void PreSerialization(BinaryWriteArchive archive) { }
        /// <summary>
        /// Runs after the handle, so any bytes written here come last for this object.
        /// </summary>
        protected virtual void PostSerialization(BinaryWriteArchive archive) { }
    }

    /// <summary>
    /// Read-only list view for NM PDU configurations; its default constructor names base()
    /// explicitly, which behaves the same as the implicit call in the other list bases.
    /// </summary>
    internal abstract class NMPDUConfigListBase : NMPDUConfigObjectBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INMPDUConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.INMPDUConfig>, ListImplTagForCounting
    {

        /// <summary>
        /// Index checks come from the list indexer, as in the other list bases.
        /// </summary>
        ZenraRo.FunctionBus.INMPDUConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INMPDUConfig>.GetElement(uint index) {
            return mElements[(int)index];
        }

        protected NMPDUConfigListBase(BinaryReadArchive archive)
          : base(archive)
        {
        }

        protected NMPDUConfigListBase()
          : base()
        {
        }
    }

    /// <summary>
    /// Concrete NM PDU configuration list with the same registration and empty-instance pattern.
    /// </summary>
    internal class NMPDUConfigList : NMPDUConfigListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INMPDUConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.INMPDUConfig>
    {
        internal static Uuid sClassId;
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            return new NMPDUConfigList(archive);
        }
        public override Uuid UniqueClassId { get { return sClassId; } }
        protected NMPDUConfigList(BinaryReadArchive archive)
          : base(archive)
        {
        }
        public NMPDUConfigList()
        {
        }
        public static NMPDUConfigList EmptyList { get { return sEmptyList; } }
        /// <summary>
        /// Shared empty instance with its own handle, returned on every EmptyList call.
        /// </summary>
        internal static NMPDUConfigList sEmptyList = new NMPDUConfigList();
        internal static void RegisterForSerialization()
        {
            // Must run before objects of this class are written, so that their class id is the
            // registered one.
            sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::NMPDUConfigList", CreateFromBinaryData);
        }
    }

    /// <summary>
    /// Concrete data id list following the same registration pattern.
    /// </summary>
    internal class DataIdList : DataIdListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IDataId>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IDataId>
    {
        internal static Uuid sClassId;
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            return new DataIdList(archive);
        }
        public override Uuid UniqueClassId { get { return sClassId; } }
        protected DataIdList(BinaryReadArchive archive)
          : base(archive)
        {
        }
        public DataIdList()
        {
        }
        /// <summary>
        /// Returns one shared instance rather than a new empty list per call.
        /// </summary>
        public static DataIdList EmptyList { get { return sEmptyList; } }
        internal static DataIdList sEmptyList = new DataIdList();
        internal static void RegisterForSerialization()
        {
            sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::DataIdList", CreateFromBinaryData);
        }
    }

    /// <summary>
    /// Read-only list view for data ids, resting on the handle-carrying object base.
    /// </summary>
    internal abstract class DataIdListBase : DataIdObjectBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IDataId>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IDataId>, ListImplTagForCounting
    {

        /// <summary>
        /// Returns the element at the index or throws when the index is at or past Size.
        /// </summary>
        ZenraRo.FunctionBus.IDataId ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IDataId>.GetElement(uint index) {
            return mElements[(int)index];
        }

        protected DataIdListBase(BinaryReadArchive archive)
          : base(archive)
        {
        }

        protected DataIdListBase()
        {
        }
    }

    /// <summary>
    /// Storage and editing operations for data ids.
    /// </summary>
    internal abstract class DataIdCollection : SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IDataId>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.IDataId>
    {
        public virtual uint Size {
            get {
                return (uint)mElements.Count;
            }
        }
        /// <summary>
        /// The uint index is cast to int; for a list of one, only index 0 is valid.
        /// </summary>
        public virtual ZenraRo.FunctionBus.Editing.IDataId GetElement(uint index) {
            return mElements[(int)index];
        }

        public virtual void Clear() {
            mElements.Clear();
        }
        
        /// <summary>
        /// Appends at the end, so elements keep their insertion order, which is the order they are
        /// written and read back.
        /// </summary>
        public virtual void AddElement(ZenraRo.FunctionBus.Editing.IDataId element) {
            mElements.Add(element);
        }
        
        public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.IDataId element) {
            mElements.Remove(element);
        }

        public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IDataId> GetEnumerator() {
            return new EditingDataIdEnumerator(this);
        }

        /// <summary>
        /// First read of the load chain for data id lists.
        /// </summary>
        protected DataIdCollection(BinaryReadArchive archive)
        {
            archive.Get(ref mElements);
        }

        protected DataIdCollection()
        {
            mElements = new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IDataId>();
        }

        /// <summary>
        /// One list shared by the editing and read-only views and by the list base indexer.
        /// </summary>
        protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IDataId> mElements;
        
        protected override void SerializeData(BinaryWriteArchive archive) {
            archive.Add(mElements);
        }
        #region Interface
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        /// <summary>
        /// Read-only enumerator over the same elements.
        /// </summary>
        System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IDataId> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IDataId>.GetEnumerator() {
            return new DataIdEnumerator(this);
        }
        #endregion
    }

    /// <summary>
    /// Handle and write entry point for data id lists.
    /// </summary>
    internal abstract class DataIdObjectBase : DataIdCollection, ISerializable, IDataIdObject, IFunctionObjectBase
    {
        public abstract Uuid UniqueClassId { get; }
        public virtual ulong Handle {
            get { return mHandle; }
        }
        /// <summary>
        /// The id is written between the pre hook and the data, whatever the hooks write.
        /// </summary>
        public virtual void WriteToBinary(BinaryWriteArchive archive) {
            PreSerialization(archive);
            archive.Add(UniqueClassId);
            SerializeData(archive);
            PostSerialization(archive);
        }

        public virtual void PostDeserialization() {
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool HasImplCache() {
            return false;
        }
        public virtual void RefillImplCache() {
            
        }

        /// <summary>
        /// Reads the handle after the elements, in the order SerializeData writes them.
        /// </summary>
        protected DataIdObjectBase(BinaryReadArchive archive)
          : base(archive)
        {
            archive.Get(ref mHandle);
        }


        protected DataIdObjectBase()
          : base()
        {
            // A new handle is taken only here, never on load.
            mHandle = HandleCreator.CreateObjectHandle();
        }

        private readonly ulong mHandle;

        protected override void SerializeData(BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            archive.Add(mHandle);
        }

        /// <summary>
        /// Empty by default; an override that writes output moves the rest of the data further
        /// along the stream.
        /// </summary>
        protected virtual void PreSerialization(BinaryWriteArchive archive) { }
        protected virtual void PostSerialization(BinaryWriteArchive archive) { }
    }

    /// <summary>
    /// Concrete E2E profile list; SOMEIPBinding holds it in mE2EProfiles and casts the loaded
    /// object to this type.
    /// </summary>
    internal class E2EProfileList : E2EProfileListBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IE2EProfile>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IE2EProfile>
    {
        internal static Uuid sClassId;
        public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
        {
            return new E2EProfileList(archive);
        }
        public override Uuid UniqueClassId { get { return sClassId; } }
        protected E2EProfileList(BinaryReadArchive archive)
          : base(archive)
        {
        }
        public E2EProfileList()
        {
        }
        public static E2EProfileList EmptyList { get { return sEmptyList; } }
        /// <summary>
        /// Initialized statically through the public constructor, so it has a handle of its own.
        /// </summary>
        internal static E2EProfileList sEmptyList = new E2EProfileList();
        internal static void RegisterForSerialization()
        {
            // Links the fixed name to CreateFromBinaryData and stores the returned id.
            sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::E2EProfileList", CreateFromBinaryData);
        }
    }

    /// <summary>
    /// Read-only list view for E2E profiles.
    /// </summary>
    internal abstract class E2EProfileListBase : E2EProfileObjectBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IE2EProfile>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IE2EProfile>, ListImplTagForCounting
    {

        /// <summary>
        /// Same indexing as the collection: out-of-range indexes throw instead of returning null.
        /// </summary>
        ZenraRo.FunctionBus.IE2EProfile ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IE2EProfile>.GetElement(uint index) {
            return mElements[(int)index];
        }

        protected E2EProfileListBase(BinaryReadArchive archive)
          : base(archive)
        {
        }

        protected E2EProfileListBase()
        {
        }
    }

    /// <summary>
    /// Storage and editing operations for E2E profiles.
    /// </summary>
    internal abstract class E2EProfileCollection : SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IE2EProfile>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.IE2EProfile>
    {
        public virtual uint Size {
            get {
                return (uint)mElements.Count;
            }
        }
        /// <summary>
        /// Only 0 to Size minus 1 returns an element.
        /// </summary>
        public virtual ZenraRo.FunctionBus.Editing.IE2EProfile GetElement(uint index) {
            return mElements[(int)index];
        }

        public virtual void Clear() {
            mElements.Clear();
        }
        
        /// <summary>
        /// No checks here: null and repeated elements are both accepted.
        /// </summary>
        public virtual void AddElement(ZenraRo.FunctionBus.Editing.IE2EProfile element) {
            mElements.Add(element);
        }
        
        /// <summary>
        /// Removing an absent element is silently ignored; RemoveE2EProfile in SOMEIPBinding throws
        /// for that case before getting here.
        /// </summary>
        public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.IE2EProfile element) {
            mElements.Remove(element);
        }

        public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IE2EProfile> GetEnumerator() {
            return new EditingE2eProfileEnumerator(this);
        }

        /// <summary>
        /// Loads the elements ahead of the handle.
        /// </summary>
        protected E2EProfileCollection(BinaryReadArchive archive)
        {
            archive.Get(ref mElements);
        }

        protected E2EProfileCollection()
        {
            mElements = new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IE2EProfile>();
        }

        /// <summary>
        /// Protected list also read by E2EProfileListBase for its read-only indexer.
        /// </summary>
        protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IE2EProfile> mElements;
        
        /// <summary>
        /// Writes only the elements; the handle follows from the object base.
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive) {
            archive.Add(mElements);
        }
        #region Interface
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IE2EProfile> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IE2EProfile>.GetEnumerator() {
            return new E2eProfileEnumerator(this);
        }
        #endregion
    }

    /// <summary>
    /// Handle and write entry point for E2E profile lists.
    /// </summary>
    internal abstract class E2EProfileObjectBase : E2EProfileCollection, ISerializable, IE2EProfileObject, IFunctionObjectBase
    {
        public abstract Uuid UniqueClassId { get; }
        public virtual ulong Handle {
            get { return mHandle; }
        }
        /// <summary>
        /// Same fixed order as the other object bases, which the load constructors depend on.
        /// </summary>
        public virtual void WriteToBinary(BinaryWriteArchive archive) {
            PreSerialization(archive);
            archive.Add(UniqueClassId);
            SerializeData(archive);
            PostSerialization(archive);
        }

        public virtual void PostDeserialization() {
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool HasImplCache() {
            return false;
        }
        public virtual void RefillImplCache() {
            
        }

        /// <summary>
        /// Reads the handle last, after the base constructor has read the elements.
        /// </summary>
        protected E2EProfileObjectBase(BinaryReadArchive archive)
          : base(archive)
        {
            archive.Get(ref mHandle);
        }


        protected E2EProfileObjectBase()
          : base()
        {
            // Fresh handle for each object made in code.
            mHandle = HandleCreator.CreateObjectHandle();
        }

        private readonly ulong mHandle;

        /// <summary>
        /// Base first, then the handle, matching the load order.
        /// </summary>
        protected override void SerializeData(BinaryWriteArchive archive)
        {
            base.SerializeData(archive);
            archive.Add(mHandle);
        }

        protected virtual void PreSerialization(BinaryWriteArchive archive) { }
        /// <summary>
        /// Runs last in WriteToBinary, after the handle has been written.
        /// </summary>
        protected virtual void PostSerialization(BinaryWriteArchive archive) { }
    }
}
