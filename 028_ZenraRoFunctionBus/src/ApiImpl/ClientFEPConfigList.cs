/*
 * Stores an ordered, editable list of client FEP configs and serialises it to a binary archive.
 * The collection base owns the element List and its archive I/O. The handle object layers a ulong
 * handle on top, written after the elements, plus a WriteToBinary that emits the class id first.
 * The concrete list provides that id, a factory for reading from an archive, and a shared empty
 * instance. The id exists only after RegisterForSerialization runs, so that call has to come
 * before any instance is written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.ApiImpl
{


    internal abstract class ClientFEPConfigCollectionBase : SerializableBase
    , IEnumerable<ZenraRo.FunctionBus.IClientFEPConfig
        >
    , IEnumerable<ZenraRo.FunctionBus.Editing.IClientFEPConfig
        >
    {
    /// <summary>
    /// Count is cast to uint, so an empty list reports Size 0.
    /// </summary>
    public virtual uint Size { get { return (uint)mElements.Count; } }
    /// <summary>
    /// The index is cast to int before use, so it must be less than Size. Anything at or beyond
    /// Count, or above int.MaxValue where the cast goes negative, throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public virtual ZenraRo.FunctionBus.Editing.IClientFEPConfig GetElement(uint index) { return mElements[(int)index]; }
    public virtual void Clear() { mElements.Clear(); }
    public virtual void AddElement(ZenraRo.FunctionBus.Editing.IClientFEPConfig element) { mElements.Add(element); }
    /// <summary>
    /// Only the first equal element is removed, and a missing element is ignored. Adding does not
    /// reject duplicates, so the same config may be stored more than once.
    /// </summary>
    public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.IClientFEPConfig element) { mElements.Remove(element); }
    public virtual IEnumerator<ZenraRo.FunctionBus.Editing.IClientFEPConfig> GetEnumerator() { return new EditableClientFEPConfigEnumerator(this); }
    /// <summary>
    /// Fills mElements from the archive; the handle is read afterwards by the derived constructor,
    /// matching the write order of SerializeData.
    /// </summary>
    protected ClientFEPConfigCollectionBase(BinaryReadArchive archive)
    {
    archive.Get<ZenraRo.FunctionBus.Editing.IClientFEPConfig>(ref mElements);
    }
    protected ClientFEPConfigCollectionBase()
    {
    mElements = new List<ZenraRo.FunctionBus.Editing.IClientFEPConfig>();
    }
    protected List<ZenraRo.FunctionBus.Editing.IClientFEPConfig> mElements;
    protected override void SerializeData(BinaryWriteArchive archive)
    {
    archive.Add<ZenraRo.FunctionBus.Editing.IClientFEPConfig>(mElements);
    }
    /// <summary>
    /// Untyped enumeration reuses the editing enumerator; the non-editing interface below uses its
    /// own enumerator type.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    IEnumerator<ZenraRo.FunctionBus.IClientFEPConfig> IEnumerable<ZenraRo.FunctionBus.IClientFEPConfig>.GetEnumerator() { return new ClientFEPConfigEnumerator(this); }
    }

    internal abstract class ClientFEPConfigHandleObject : ClientFEPConfigCollectionBase
    , ISerializable
    , IClientFEPConfigHandleObject
    , IFunctionObjectBase
    {
    public abstract Uuid UniqueClassId { get; }
    public virtual ulong Handle { get { return mHandle; } }
    /// <summary>
    /// Output order is pre-hook, class id, elements, handle, post-hook. The id is not read back by
    /// any constructor here, so it must be consumed before CreateFromBinaryData is invoked.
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
    /// The bool marshals as one byte across the unmanaged boundary.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool HasImplCache() { return false; }
    public virtual void RefillImplCache() { }
    /// <summary>
    /// The handle comes from the archive, so a deserialised list keeps its saved handle.
    /// </summary>
    protected ClientFEPConfigHandleObject(BinaryReadArchive archive)
    : base(archive)
    {
    archive.Get(ref mHandle);
    }
    protected ClientFEPConfigHandleObject()
    : base()
    {
    // A fresh handle is drawn from HandleCreator only when a list is built without an archive.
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
    internal abstract class ClientFEPConfigListImplBase : ClientFEPConfigHandleObject
    , ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IClientFEPConfig>
    , ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IClientFEPConfig>
    , ListImplTagForCounting
    {
    protected ClientFEPConfigListImplBase(BinaryReadArchive archive)
    : base(archive)
    {
    }
    protected ClientFEPConfigListImplBase()
    : base()
    {
    }
    /// <summary>
    /// Hands back the stored element as the non-editing interface, relying on an implicit
    /// conversion from the editing type.
    /// </summary>
    ZenraRo.FunctionBus.IClientFEPConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IClientFEPConfig>.GetElement(uint index) { return mElements[(int)index]; }
    }

    internal class ClientFEPConfigList : ClientFEPConfigListImplBase
    , ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IClientFEPConfig>
    , ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IClientFEPConfig>
    {
    /// <summary>
    /// Default until RegisterForSerialization assigns it; UniqueClassId returns the value current
    /// at write time.
    /// </summary>
    internal static Uuid sClassId;
    public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
    {
    return new ZenraRo.FunctionBus.ApiImpl.ClientFEPConfigList(archive);
    }
    public override Uuid UniqueClassId
    {
    get { return ZenraRo.FunctionBus.ApiImpl.ClientFEPConfigList.sClassId; }
    }
    protected ClientFEPConfigList(BinaryReadArchive archive)
    : base(archive)
    {
    }
    public ClientFEPConfigList()
    : base()
    {
    }
    /// <summary>
    /// A single mutable instance shared by every caller of EmptyList. Anything added to it is
    /// visible to all holders, and its handle is taken during type initialisation.
    /// </summary>
    internal static ZenraRo.FunctionBus.ApiImpl.ClientFEPConfigList sEmptyList = new ZenraRo.FunctionBus.ApiImpl.ClientFEPConfigList();
    public static ZenraRo.FunctionBus.ApiImpl.ClientFEPConfigList EmptyList
    {
    get { return ZenraRo.FunctionBus.ApiImpl.ClientFEPConfigList.sEmptyList; }
    }
    internal static void RegisterForSerialization()
    {
    // Stores the id returned for this name and the factory. It has to run before instances are
    // written.
    sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::ClientFEPConfigList",
    new Func<BinaryReadArchive, ISerializable>(ZenraRo.FunctionBus.ApiImpl.ClientFEPConfigList.CreateFromBinaryData));
    }
    }
}
