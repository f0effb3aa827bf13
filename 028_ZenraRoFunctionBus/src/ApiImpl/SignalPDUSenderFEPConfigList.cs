/*
 * Keeps an ordered list of editable signal PDU sender FEP configs and moves it to and from a
 * binary archive. The collection base owns the List and serialises its elements. The handle object
 * adds a ulong handle, written after the elements, plus a WriteToBinary that places the class id
 * before them. The concrete list supplies that id, the archive-reading factory and one shared
 * empty instance. RegisterForSerialization is what sets the id written by instances, so it has to
 * run before any write.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.ApiImpl
{


    internal abstract class SignalPDUSenderFEPConfigCollectionBase : SerializableBase
    , IEnumerable<ZenraRo.FunctionBus.ISignalPDUSenderFEPConfig
        >
    , IEnumerable<ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig
        >
    {
    /// <summary>
    /// Returns the element count cast to uint, which is 0 for an empty list.
    /// </summary>
    public virtual uint Size { get { return (uint)mElements.Count; } }
    /// <summary>
    /// The index is cast to int for the List, so it has to be below Size. Larger values, and those
    /// above int.MaxValue that go negative in the cast, throw ArgumentOutOfRangeException.
    /// </summary>
    public virtual ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig GetElement(uint index) { return mElements[(int)index]; }
    public virtual void Clear() { mElements.Clear(); }
    public virtual void AddElement(ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig element) { mElements.Add(element); }
    /// <summary>
    /// Removes just the first equal config and leaves the list as it is if none matches. Adding
    /// does not filter duplicates, so the same config can appear in several positions.
    /// </summary>
    public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig element) { mElements.Remove(element); }
    public virtual IEnumerator<ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig> GetEnumerator() { return new SignalPduSenderEditingConfigEnumerator(this); }
    /// <summary>
    /// Reads the elements first; the derived constructor reads the handle next, mirroring the write
    /// order in SerializeData.
    /// </summary>
    protected SignalPDUSenderFEPConfigCollectionBase(BinaryReadArchive archive)
    {
    archive.Get<ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig>(ref mElements);
    }
    protected SignalPDUSenderFEPConfigCollectionBase()
    {
    mElements = new List<ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig>();
    }
    protected List<ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig> mElements;
    protected override void SerializeData(BinaryWriteArchive archive)
    {
    archive.Add<ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig>(mElements);
    }
    /// <summary>
    /// Non-generic enumeration reuses the editing enumerator, while the non-editing interface below
    /// has its own enumerator type.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    IEnumerator<ZenraRo.FunctionBus.ISignalPDUSenderFEPConfig> IEnumerable<ZenraRo.FunctionBus.ISignalPDUSenderFEPConfig>.GetEnumerator() { return new SignalPduSenderConfigEnumerator(this); }
    }

    internal abstract class SignalPDUSenderHandleObject : SignalPDUSenderFEPConfigCollectionBase
    , ISerializable
    , ISignalPDUSenderFEPConfigHandleObject
    , IFunctionObjectBase
    {
    public abstract Uuid UniqueClassId { get; }
    public virtual ulong Handle { get { return mHandle; } }
    /// <summary>
    /// The archive gets pre-hook output, class id, elements, handle, then post-hook output. The
    /// constructors here never read the id, so it must be consumed before CreateFromBinaryData is
    /// invoked.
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
    /// MarshalAs U1 passes the bool as one byte to unmanaged code.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool HasImplCache() { return false; }
    public virtual void RefillImplCache() { }
    /// <summary>
    /// The saved handle is restored rather than regenerated, so the list keeps the same handle
    /// across a save and load.
    /// </summary>
    protected SignalPDUSenderHandleObject(BinaryReadArchive archive)
    : base(archive)
    {
    archive.Get(ref mHandle);
    }
    protected SignalPDUSenderHandleObject()
    : base()
    {
    // Only the archive-free constructor draws a new handle from HandleCreator.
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
    internal abstract class SignalPDUSenderFEPConfigListImplBase : SignalPDUSenderHandleObject
    , ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISignalPDUSenderFEPConfig>
    , ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig>
    , ListImplTagForCounting
    {
    protected SignalPDUSenderFEPConfigListImplBase(BinaryReadArchive archive)
    : base(archive)
    {
    }
    protected SignalPDUSenderFEPConfigListImplBase()
    : base()
    {
    }
    /// <summary>
    /// Returns the stored element typed as the non-editing interface, which compiles because the
    /// editing type converts implicitly to it.
    /// </summary>
    ZenraRo.FunctionBus.ISignalPDUSenderFEPConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISignalPDUSenderFEPConfig>.GetElement(uint index) { return mElements[(int)index]; }
    }

    internal class SignalPDUSenderFEPConfigList : SignalPDUSenderFEPConfigListImplBase
    , ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISignalPDUSenderFEPConfig>
    , ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ISignalPDUSenderFEPConfig>
    {
    /// <summary>
    /// Has its default value until RegisterForSerialization assigns it; UniqueClassId hands out
    /// whatever it holds when an instance is written.
    /// </summary>
    internal static Uuid sClassId;
    public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
    {
    return new ZenraRo.FunctionBus.ApiImpl.SignalPDUSenderFEPConfigList(archive);
    }
    public override Uuid UniqueClassId
    {
    get { return ZenraRo.FunctionBus.ApiImpl.SignalPDUSenderFEPConfigList.sClassId; }
    }
    protected SignalPDUSenderFEPConfigList(BinaryReadArchive archive)
    : base(archive)
    {
    }
    public SignalPDUSenderFEPConfigList()
    : base()
    {
    }
    /// <summary>
    /// Built once during type initialisation, taking a handle then, and shared by every caller of
    /// EmptyList. Because it can be modified, elements added through one caller show up for all of
    /// them.
    /// </summary>
    internal static ZenraRo.FunctionBus.ApiImpl.SignalPDUSenderFEPConfigList sEmptyList = new ZenraRo.FunctionBus.ApiImpl.SignalPDUSenderFEPConfigList();
    public static ZenraRo.FunctionBus.ApiImpl.SignalPDUSenderFEPConfigList EmptyList
    {
    get { return ZenraRo.FunctionBus.ApiImpl.SignalPDUSenderFEPConfigList.sEmptyList; }
    }
    internal static void RegisterForSerialization()
    {
    // Binds this name to the factory and records the returned id. It must run before any instance
    // is serialised.
    sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::SignalPDUSenderFEPConfigList",
    new Func<BinaryReadArchive, ISerializable>(ZenraRo.FunctionBus.ApiImpl.SignalPDUSenderFEPConfigList.CreateFromBinaryData));
    }
    }
}
