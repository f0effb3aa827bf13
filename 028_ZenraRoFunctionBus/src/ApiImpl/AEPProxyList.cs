/*
 * Keeps an ordered list of editable AEP proxy elements that can be written to and rebuilt from a
 * binary archive. The collection base owns the List and reads or writes its elements. The handle
 * object adds a ulong handle, saved after the elements, and a WriteToBinary that puts the class id
 * ahead of them. The concrete list supplies that id, the archive factory and a shared empty
 * instance. RegisterForSerialization sets the id that instances write, so it has to run before any
 * instance is written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.ApiImpl
{


    internal abstract class AEPProxyCollectionBase : SerializableBase
    , IEnumerable<ZenraRo.FunctionBus.IAEPProxy
        >
    , IEnumerable<ZenraRo.FunctionBus.Editing.IAEPProxy
        >
    {
    public virtual uint Size { get { return (uint)mElements.Count; } }
    /// <summary>
    /// The uint index is cast to int for the List, so it must be below Size. Indices at or past
    /// Count, and those above int.MaxValue that turn negative after the cast, throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public virtual ZenraRo.FunctionBus.Editing.IAEPProxy GetElement(uint index) { return mElements[(int)index]; }
    public virtual void Clear() { mElements.Clear(); }
    public virtual void AddElement(ZenraRo.FunctionBus.Editing.IAEPProxy element) { mElements.Add(element); }
    /// <summary>
    /// List.Remove drops only the first equal element and does nothing if none is present.
    /// AddElement does not check for duplicates, so one element can be stored several times.
    /// </summary>
    public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.IAEPProxy element) { mElements.Remove(element); }
    public virtual IEnumerator<ZenraRo.FunctionBus.Editing.IAEPProxy> GetEnumerator() { return new EditableAEPProxyEnumerator(this); }
    /// <summary>
    /// Elements are read first and the derived constructor then reads the handle, the same order
    /// SerializeData writes them in.
    /// </summary>
    protected AEPProxyCollectionBase(BinaryReadArchive archive)
    {
    archive.Get<ZenraRo.FunctionBus.Editing.IAEPProxy>(ref mElements);
    }
    protected AEPProxyCollectionBase()
    {
    mElements = new List<ZenraRo.FunctionBus.Editing.IAEPProxy>();
    }
    protected List<ZenraRo.FunctionBus.Editing.IAEPProxy> mElements;
    protected override void SerializeData(BinaryWriteArchive archive)
    {
    archive.Add<ZenraRo.FunctionBus.Editing.IAEPProxy>(mElements);
    }
    /// <summary>
    /// Non-generic enumeration goes through the editing enumerator, while the non-editing interface
    /// on the next line gets a separate enumerator type.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    IEnumerator<ZenraRo.FunctionBus.IAEPProxy> IEnumerable<ZenraRo.FunctionBus.IAEPProxy>.GetEnumerator() { return new AEPProxyEnumerator(this); }
    }

    internal abstract class AEPProxyHandleObject : AEPProxyCollectionBase
    , ISerializable
    , IAEPProxyHandleObject
    , IFunctionObjectBase
    {
    public abstract Uuid UniqueClassId { get; }
    public virtual ulong Handle { get { return mHandle; } }
    /// <summary>
    /// Writes in this order: pre-hook, class id, elements, handle, post-hook. The reading
    /// constructors take the elements and handle but never the id, so the archive must already be
    /// past the id when CreateFromBinaryData is called.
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
    /// MarshalAs U1 makes the bool a single byte when it is marshalled to unmanaged code.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool HasImplCache() { return false; }
    public virtual void RefillImplCache() { }
    /// <summary>
    /// Restoring the handle from the archive lets a reloaded list keep the handle it was saved with
    /// instead of drawing a new one from HandleCreator.
    /// </summary>
    protected AEPProxyHandleObject(BinaryReadArchive archive)
    : base(archive)
    {
    archive.Get(ref mHandle);
    }
    protected AEPProxyHandleObject()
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
    protected virtual void PreSerialization(BinaryWriteArchive archive) { }
    protected virtual void PostSerialization(BinaryWriteArchive archive) { }
    }
    internal abstract class AEPProxyListImplBase : AEPProxyHandleObject
    , ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IAEPProxy>
    , ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IAEPProxy>
    , ListImplTagForCounting
    {
    protected AEPProxyListImplBase(BinaryReadArchive archive)
    : base(archive)
    {
    }
    protected AEPProxyListImplBase()
    : base()
    {
    }
    /// <summary>
    /// Returns the same stored element. This compiles only because the editing element type
    /// converts implicitly to the non-editing one.
    /// </summary>
    ZenraRo.FunctionBus.IAEPProxy ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IAEPProxy>.GetElement(uint index) { return mElements[(int)index]; }
    }

    internal class AEPProxyList : AEPProxyListImplBase
    , ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IAEPProxy>
    , ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IAEPProxy>
    {
    /// <summary>
    /// Holds its default value until RegisterForSerialization assigns it. UniqueClassId returns
    /// whatever it holds at the moment of writing.
    /// </summary>
    internal static Uuid sClassId;
    public static ISerializable CreateFromBinaryData(BinaryReadArchive archive)
    {
    return new ZenraRo.FunctionBus.ApiImpl.AEPProxyList(archive);
    }
    public override Uuid UniqueClassId
    {
    get { return ZenraRo.FunctionBus.ApiImpl.AEPProxyList.sClassId; }
    }
    protected AEPProxyList(BinaryReadArchive archive)
    : base(archive)
    {
    }
    public AEPProxyList()
    : base()
    {
    }
    /// <summary>
    /// One shared instance is built when the type initialises, and it takes a handle from
    /// HandleCreator at that point. It is mutable, so elements added through EmptyList are seen by
    /// every other user of it.
    /// </summary>
    internal static ZenraRo.FunctionBus.ApiImpl.AEPProxyList sEmptyList = new ZenraRo.FunctionBus.ApiImpl.AEPProxyList();
    public static ZenraRo.FunctionBus.ApiImpl.AEPProxyList EmptyList
    {
    get { return ZenraRo.FunctionBus.ApiImpl.AEPProxyList.sEmptyList; }
    }
    internal static void RegisterForSerialization()
    {
    // Registers the factory under this name and keeps the returned id. It must run before any
    // instance is written.
    sClassId = ClassRegistry.Instance.RegisterSerializableClass("SOMEIPBindingTag::AEPProxyList",
    new Func<BinaryReadArchive, ISerializable>(ZenraRo.FunctionBus.ApiImpl.AEPProxyList.CreateFromBinaryData));
    }
    }
}
