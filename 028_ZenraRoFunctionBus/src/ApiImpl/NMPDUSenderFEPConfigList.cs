/*
 * Holds an ordered list of editable NM PDU sender FEP configs that can be written to a binary
 * archive and rebuilt from one. The collection base keeps the element List and reads or writes its
 * contents. The handle object adds a ulong handle, stored after the elements, and a WriteToBinary
 * that puts the class id before everything else the class itself writes. The concrete list gives
 * the id, the factory used when reading, and one shared empty instance. Because
 * RegisterForSerialization assigns the id, it has to be called before any instance is serialised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.ApiImpl
{


    internal abstract class NMPDUSenderFEPConfigCollectionBase : SerializableBase
    , IEnumerable<ZenraRo.FunctionBus.INMPDUSenderFEPConfig
        >
    , IEnumerable<ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig
        >
    {
    /// <summary>
    /// Reports the List count cast to uint; it is 0 for an empty list.
    /// </summary>
    public virtual uint Size { get { return (uint)mElements.Count; } }
    /// <summary>
    /// The index is cast to int and passed to the List, so it must be smaller than Size. Values at
    /// or past Count, or above int.MaxValue where the cast becomes negative, throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public virtual ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig GetElement(uint index) { return mElements[(int)index]; }
    public virtual void Clear() { mElements.Clear(); }
    public virtual void AddElement(ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig element) { mElements.Add(element); }
    /// <summary>
    /// Removes only the first equal entry and leaves the list unchanged if there is none.
    /// AddElement accepts duplicates, so one config can occupy several slots.
    /// </summary>
    public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig element) { mElements.Remove(element); }
    public virtual IEnumerator<ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig> GetEnumerator() { return new NmPduSenderEditingConfigEnumerator(this); }
    /// <summary>
    /// Reads elements here first; the derived constructor reads the handle after, mirroring the
    /// order in which SerializeData writes them.
    /// </summary>
    protected NMPDUSenderFEPConfigCollectionBase(BinaryReadArchive archive)
    {
    archive.Get<ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig>(ref mElements);
    }
    protected NMPDUSenderFEPConfigCollectionBase()
    {
    mElements = new List<ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig>();
    }
    protected List<ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig> mElements;
    protected override void SerializeData(BinaryWriteArchive archive)
    {
    archive.Add<ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig>(mElements);
    }
    /// <summary>
    /// Non-generic enumeration returns the editing enumerator; the read-only interface on the next
    /// line uses a different enumerator class.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    IEnumerator<ZenraRo.FunctionBus.INMPDUSenderFEPConfig> IEnumerable<ZenraRo.FunctionBus.INMPDUSenderFEPConfig>.GetEnumerator() { return new NmPduSenderConfigEnumerator(this); }
    }

    internal abstract class NMPDUSenderHandleObject : NMPDUSenderFEPConfigCollectionBase
    , ISerializable
    , INMPDUSenderFEPConfigHandleObject
    , IFunctionObjectBase
    {
    public abstract Uuid UniqueClassId { get; }
    public virtual ulong Handle { get { return mHandle; } }
    /// <summary>
    /// The archive receives pre-hook output, class id, elements, handle, then post-hook output. No
    /// constructor here reads the id, so it has to be consumed before CreateFromBinaryData runs.
    /// </summary>
    public virtual void WriteToBinary(BinaryWriteArchive archive)
    {
    PreSerialization(archive);
    archive.Add(UniqueClassId);
    SerializeData(archive);
    PostSerialization(archive);
    }
    public virtual void PostDeserialization()
    {
    }
    /// <summary>
    /// Marshals the bool as a single byte for unmanaged callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool HasImplCache() { return false; }
    public virtual void RefillImplCache() { }
    /// <summary>
    /// Taking the handle from the archive means a reloaded list keeps the handle it was saved with.
    /// </summary>
    protected NMPDUSenderHandleObject(BinaryReadArchive archive)
    : base(archive)
    {
    archive.Get(ref mHandle);
    }
    protected NMPDUSenderHandleObject()
    : base()
    {
    // New handles are drawn only for lists built without an archive.
    mHandle = HandleCreator.CreateObjectHandle();
    }
    private readonly ulong mHandle;
    protected override void SerializeData(BinaryWriteArchive archive)
    {
    base.SerializeData(archive);
    archive.Add(mHandle);
    }
    protected virtual void PreSerialization(BinaryWriteArchive archive) { }
    protected virtual void PostSerialization(BinaryWriteArchive archive) { }
    }
    internal abstract class NMPDUSenderFEPConfigListImplBase : NMPDUSenderHandleObject
    , ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INMPDUSenderFEPConfig>
    , ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig>
    , ListImplTagForCounting
    {
    protected NMPDUSenderFEPConfigListImplBase(BinaryReadArchive archive)
    : base(archive)
    {
    }
    protected NMPDUSenderFEPConfigListImplBase()
    : base()
    {
    }
    /// <summary>
    /// Returns the same stored element through the non-editing interface. This depends on the
    /// editing type converting implicitly to it.
    /// </summary>
    ZenraRo.FunctionBus.INMPDUSenderFEPConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INMPDUSenderFEPConfig>.GetElement(uint index) { return mElements[(int)index]; }
    }

    internal class NMPDUSenderFEPConfigList : NMPDUSenderFEPConfigListImplBase
    , ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INMPDUSenderFEPConfig>
    , ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.INMPDUSenderFEPConfig>
    {
    /// <summary>
    /// Keeps its default value until RegisterForSerialization sets it, and UniqueClassId reads it
    /// at write time.
    /// </summary>
    internal static Uuid sClassId;
    public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
    {
    return new ZenraRo.FunctionBus.ApiImpl.NMPDUSenderFEPConfigList(archive);
    }
    public override Uuid UniqueClassId
    {
    get { return ZenraRo.FunctionBus.ApiImpl.NMPDUSenderFEPConfigList.sClassId; }
    }
    protected NMPDUSenderFEPConfigList(BinaryReadArchive archive)
    : base(archive)
    {
    }
    public NMPDUSenderFEPConfigList()
    : base()
    {
    }
    /// <summary>
    /// Created once during type initialisation, taking a handle from HandleCreator, and returned by
    /// EmptyList to every caller. It is mutable, so elements added through one caller appear for
    /// all.
    /// </summary>
    internal static ZenraRo.FunctionBus.ApiImpl.NMPDUSenderFEPConfigList sEmptyList = new ZenraRo.FunctionBus.ApiImpl.NMPDUSenderFEPConfigList();
    public static ZenraRo.FunctionBus.ApiImpl.NMPDUSenderFEPConfigList EmptyList
    {
    get { return ZenraRo.FunctionBus.ApiImpl.NMPDUSenderFEPConfigList.sEmptyList; }
    }
    internal static void RegisterForSerialization()
    {
    // Binds the factory to this name and keeps the returned id. It must run before instances are
    // written.
    sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::NMPDUSenderFEPConfigList",
    new Func<BinaryReadArchive, ISerializable>(ZenraRo.FunctionBus.ApiImpl.NMPDUSenderFEPConfigList.CreateFromBinaryData));
    }
    }
}
