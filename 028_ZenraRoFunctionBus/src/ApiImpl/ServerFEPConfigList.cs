/*
 * Keeps an ordered list of editable server FEP configs and writes it to, or rebuilds it from, a
 * binary archive. The collection base owns the List and its element serialisation. The handle
 * object adds a ulong handle, saved after the elements, and a WriteToBinary that emits the class
 * id first. The concrete list supplies the id, the reading factory and a shared empty instance.
 * RegisterForSerialization sets the id, so it must run before instances are written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.ApiImpl
{


    internal abstract class ServerFEPConfigCollectionBase : SerializableBase
    , IEnumerable<ZenraRo.FunctionBus.IServerFEPConfig
        >
    , IEnumerable<ZenraRo.FunctionBus.Editing.IServerFEPConfig
        >
    {
    public virtual uint Size { get { return (uint)mElements.Count; } }
    /// <summary>
    /// The index is cast to int, so valid values lie below Size. Indices at or beyond Count, and
    /// those above int.MaxValue that become negative after the cast, throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public virtual ZenraRo.FunctionBus.Editing.IServerFEPConfig GetElement(uint index) { return mElements[(int)index]; }
    public virtual void Clear() { mElements.Clear(); }
    public virtual void AddElement(ZenraRo.FunctionBus.Editing.IServerFEPConfig element) { mElements.Add(element); }
    /// <summary>
    /// Only the first equal config is removed, and an absent one is ignored. Duplicates are allowed
    /// on add, so a config may appear more than once.
    /// </summary>
    public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.IServerFEPConfig element) { mElements.Remove(element); }
    public virtual IEnumerator<ZenraRo.FunctionBus.Editing.IServerFEPConfig> GetEnumerator() { return new EditableServerFEPConfigEnumerator(this); }
    /// <summary>
    /// Elements come off the archive first and the handle is read next in the derived constructor,
    /// the same order SerializeData uses.
    /// </summary>
    protected ServerFEPConfigCollectionBase(BinaryReadArchive archive)
    {
    archive.Get<ZenraRo.FunctionBus.Editing.IServerFEPConfig>(ref mElements);
    }
    protected ServerFEPConfigCollectionBase()
    {
    mElements = new List<ZenraRo.FunctionBus.Editing.IServerFEPConfig>();
    }
    protected List<ZenraRo.FunctionBus.Editing.IServerFEPConfig> mElements;
    protected override void SerializeData(BinaryWriteArchive archive)
    {
    archive.Add<ZenraRo.FunctionBus.Editing.IServerFEPConfig>(mElements);
    }
    /// <summary>
    /// Untyped enumeration goes through the editing enumerator, while the non-editing interface
    /// gets its own enumerator type.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    IEnumerator<ZenraRo.FunctionBus.IServerFEPConfig> IEnumerable<ZenraRo.FunctionBus.IServerFEPConfig>.GetEnumerator() { return new ServerFEPConfigEnumerator(this); }
    }

    internal abstract class ServerFEPConfigHandleObject : ServerFEPConfigCollectionBase
    , ISerializable
    , IServerFEPConfigHandleObject
    , IFunctionObjectBase
    {
    public abstract Uuid UniqueClassId { get; }
    public virtual ulong Handle { get { return mHandle; } }
    /// <summary>
    /// Writes pre-hook, class id, elements, handle, post-hook in that order. The reading
    /// constructors never take the id, so the archive must already be past it when
    /// CreateFromBinaryData is called.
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
    /// The return value crosses to unmanaged code as one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool HasImplCache() { return false; }
    public virtual void RefillImplCache() { }
    /// <summary>
    /// Reading the handle back keeps a reloaded list's identity the same as when it was saved.
    /// </summary>
    protected ServerFEPConfigHandleObject(BinaryReadArchive archive)
    : base(archive)
    {
    archive.Get(ref mHandle);
    }
    protected ServerFEPConfigHandleObject()
    : base()
    {
    // A new handle is created only on the path that does not read from an archive.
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
    internal abstract class ServerFEPConfigListImplBase : ServerFEPConfigHandleObject
    , ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IServerFEPConfig>
    , ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IServerFEPConfig>
    , ListImplTagForCounting
    {
    protected ServerFEPConfigListImplBase(BinaryReadArchive archive)
    : base(archive)
    {
    }
    protected ServerFEPConfigListImplBase()
    : base()
    {
    }
    /// <summary>
    /// Returns the stored element typed as the non-editing interface, through an implicit
    /// conversion from the editing type.
    /// </summary>
    ZenraRo.FunctionBus.IServerFEPConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IServerFEPConfig>.GetElement(uint index) { return mElements[(int)index]; }
    }

    internal class ServerFEPConfigList : ServerFEPConfigListImplBase
    , ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IServerFEPConfig>
    , ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IServerFEPConfig>
    {
    /// <summary>
    /// Holds its default value until RegisterForSerialization assigns it; UniqueClassId returns
    /// whatever it holds when written.
    /// </summary>
    internal static Uuid sClassId;
    public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
    {
    return new ZenraRo.FunctionBus.ApiImpl.ServerFEPConfigList(archive);
    }
    public override Uuid UniqueClassId
    {
    get { return ZenraRo.FunctionBus.ApiImpl.ServerFEPConfigList.sClassId; }
    }
    protected ServerFEPConfigList(BinaryReadArchive archive)
    : base(archive)
    {
    }
    public ServerFEPConfigList()
    : base()
    {
    }
    /// <summary>
    /// One mutable instance shared by all callers of EmptyList. It is built at type initialisation
    /// with its own handle, and additions made by one holder are visible to every other.
    /// </summary>
    internal static ZenraRo.FunctionBus.ApiImpl.ServerFEPConfigList sEmptyList = new ZenraRo.FunctionBus.ApiImpl.ServerFEPConfigList();
    public static ZenraRo.FunctionBus.ApiImpl.ServerFEPConfigList EmptyList
    {
    get { return ZenraRo.FunctionBus.ApiImpl.ServerFEPConfigList.sEmptyList; }
    }
    internal static void RegisterForSerialization()
    {
    // Registers the factory for this name and stores the returned id before any instance is
    // written.
    sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::ServerFEPConfigList",
    new Func<BinaryReadArchive, ISerializable>(ZenraRo.FunctionBus.ApiImpl.ServerFEPConfigList.CreateFromBinaryData));
    }
    }
}
