/*
 * Stores an ordered list of editable signal PDU receiver FEP configs that can be saved to and
 * loaded from a binary archive. The collection base holds the element List and handles reading and
 * writing those elements. The handle object adds a ulong handle, written after the elements, and a
 * WriteToBinary that writes the class id ahead of them. The concrete list supplies the id, the
 * factory that reads an instance back, and a single shared empty list. Since
 * RegisterForSerialization assigns the id that instances write, it must be called before anything
 * is serialised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.ApiImpl
{


    internal abstract class SignalPDUReceiverFEPConfigCollectionBase : SerializableBase
    , IEnumerable<ZenraRo.FunctionBus.ISignalPDUReceiverFEPConfig
        >
    , IEnumerable<ZenraRo.FunctionBus.Editing.ISignalPDUReceiverFEPConfig
        >
    {
    /// <summary>
    /// Count is returned cast to uint, giving 0 when no elements are held.
    /// </summary>
    public virtual uint Size { get { return (uint)mElements.Count; } }
    /// <summary>
    /// The index is converted to int before indexing the List, so it must stay below Size.
    /// Out-of-range values throw ArgumentOutOfRangeException, including those above int.MaxValue
    /// that wrap negative in the cast.
    /// </summary>
    public virtual ZenraRo.FunctionBus.Editing.ISignalPDUReceiverFEPConfig GetElement(uint index) { return mElements[(int)index]; }
    public virtual void Clear() { mElements.Clear(); }
    public virtual void AddElement(ZenraRo.FunctionBus.Editing.ISignalPDUReceiverFEPConfig element) { mElements.Add(element); }
    /// <summary>
    /// List.Remove takes out only the first equal entry and silently does nothing if the entry is
    /// missing. AddElement does no duplicate check, so a config can be listed repeatedly.
    /// </summary>
    public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.ISignalPDUReceiverFEPConfig element) { mElements.Remove(element); }
    public virtual IEnumerator<ZenraRo.FunctionBus.Editing.ISignalPDUReceiverFEPConfig> GetEnumerator() { return new SignalPduReceiverEditingConfigEnumerator(this); }
    /// <summary>
    /// Populates mElements from the archive; the handle follows in the derived constructor,
    /// matching the order SerializeData writes.
    /// </summary>
    protected SignalPDUReceiverFEPConfigCollectionBase(BinaryReadArchive archive)
    {
    archive.Get<ZenraRo.FunctionBus.Editing.ISignalPDUReceiverFEPConfig>(ref mElements);
    }
    protected SignalPDUReceiverFEPConfigCollectionBase()
    {
    mElements = new List<ZenraRo.FunctionBus.Editing.ISignalPDUReceiverFEPConfig>();
    }
    protected List<ZenraRo.FunctionBus.Editing.ISignalPDUReceiverFEPConfig> mElements;
    protected override void SerializeData(BinaryWriteArchive archive)
    {
    archive.Add<ZenraRo.FunctionBus.Editing.ISignalPDUReceiverFEPConfig>(mElements);
    }
    /// <summary>
    /// The non-generic enumerator is the editing one; the non-editing interface below is served by
    /// a different enumerator class.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    IEnumerator<ZenraRo.FunctionBus.ISignalPDUReceiverFEPConfig> IEnumerable<ZenraRo.FunctionBus.ISignalPDUReceiverFEPConfig>.GetEnumerator() { return new SignalPduReceiverConfigEnumerator(this); }
    }

    internal abstract class SignalPDUReceiverHandleObject : SignalPDUReceiverFEPConfigCollectionBase
    , ISerializable
    , ISignalPDUReceiverFEPConfigHandleObject
    , IFunctionObjectBase
    {
    public abstract Uuid UniqueClassId { get; }
    public virtual ulong Handle { get { return mHandle; } }
    /// <summary>
    /// Emits pre-hook output, class id, elements, handle and post-hook output in sequence. The
    /// reading constructors do not read the id, so it has to be consumed before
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
    /// The bool is marshalled as a single byte to unmanaged code.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool HasImplCache() { return false; }
    public virtual void RefillImplCache() { }
    /// <summary>
    /// The handle read from the archive replaces a newly created one, so a loaded list keeps the
    /// handle it had when saved.
    /// </summary>
    protected SignalPDUReceiverHandleObject(BinaryReadArchive archive)
    : base(archive)
    {
    archive.Get(ref mHandle);
    }
    protected SignalPDUReceiverHandleObject()
    : base()
    {
    // A list built without an archive draws its own new handle from HandleCreator.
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
    internal abstract class SignalPDUReceiverFEPConfigListImplBase : SignalPDUReceiverHandleObject
    , ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISignalPDUReceiverFEPConfig>
    , ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ISignalPDUReceiverFEPConfig>
    , ListImplTagForCounting
    {
    protected SignalPDUReceiverFEPConfigListImplBase(BinaryReadArchive archive)
    : base(archive)
    {
    }
    protected SignalPDUReceiverFEPConfigListImplBase()
    : base()
    {
    }
    /// <summary>
    /// Gives back the stored element as the non-editing interface. This relies on the editing type
    /// converting implicitly to it.
    /// </summary>
    ZenraRo.FunctionBus.ISignalPDUReceiverFEPConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISignalPDUReceiverFEPConfig>.GetElement(uint index) { return mElements[(int)index]; }
    }

    internal class SignalPDUReceiverFEPConfigList : SignalPDUReceiverFEPConfigListImplBase
    , ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.ISignalPDUReceiverFEPConfig>
    , ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.ISignalPDUReceiverFEPConfig>
    {
    /// <summary>
    /// Stays at its default until RegisterForSerialization sets it, and UniqueClassId returns it
    /// unchanged at write time.
    /// </summary>
    internal static Uuid sClassId;
    public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
    {
    return new ZenraRo.FunctionBus.ApiImpl.SignalPDUReceiverFEPConfigList(archive);
    }
    public override Uuid UniqueClassId
    {
    get { return ZenraRo.FunctionBus.ApiImpl.SignalPDUReceiverFEPConfigList.sClassId; }
    }
    protected SignalPDUReceiverFEPConfigList(BinaryReadArchive archive)
    : base(archive)
    {
    }
    public SignalPDUReceiverFEPConfigList()
    : base()
    {
    }
    /// <summary>
    /// A single instance made during type initialisation, with its own handle, and returned to
    /// every EmptyList caller. It is mutable, so elements added by one caller are seen by all.
    /// </summary>
    internal static ZenraRo.FunctionBus.ApiImpl.SignalPDUReceiverFEPConfigList sEmptyList = new ZenraRo.FunctionBus.ApiImpl.SignalPDUReceiverFEPConfigList();
    public static ZenraRo.FunctionBus.ApiImpl.SignalPDUReceiverFEPConfigList EmptyList
    {
    get { return ZenraRo.FunctionBus.ApiImpl.SignalPDUReceiverFEPConfigList.sEmptyList; }
    }
    internal static void RegisterForSerialization()
    {
    // Registers this name with the factory and keeps the returned id. It must be called before any
    // instance is written.
    sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::SignalPDUReceiverFEPConfigList",
    new Func<BinaryReadArchive, ISerializable>(ZenraRo.FunctionBus.ApiImpl.SignalPDUReceiverFEPConfigList.CreateFromBinaryData));
    }
    }
}
