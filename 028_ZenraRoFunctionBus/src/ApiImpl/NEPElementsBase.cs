/*
 * Keeps an ordered, editable list of NEP elements and moves it through binary archives.
 * NEPElementsBase holds the list and its editing and enumerating operations.
 * NEPSerializableHandleBase adds a readonly 64-bit handle and the WriteToBinary order: pre hook,
 * class id, list, handle, post hook. The reading constructors take the list in the base and the
 * handle in the derived class, which mirrors the writing order.
 */
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using ZenraRo.FunctionBus;
namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal abstract class NEPElementsBase : SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.INEP>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.INEP> // !!! BaseClass !!!
{
	public virtual uint Size {
		get {
			return (uint)mElements.Count;
		}
	}
	public virtual ZenraRo.FunctionBus.Editing.INEP GetElement(uint index) {
		// The cast to int is unchecked against the list's length. Any index at or past Size throws
		// ArgumentOutOfRangeException.
		return mElements[(int)index];
	}
	// Editing interface impl.
	public virtual void Clear() {
		mElements.Clear();
	}
	public virtual void AddElement(ZenraRo.FunctionBus.Editing.INEP element) {
		mElements.Add(element);
	}
	public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.INEP element) {
		// Removes at most one element, the first one equal to the argument. An absent element
		// leaves the list unchanged.
		mElements.Remove(element);
	}
	public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.INEP> GetEnumerator() {
		return new NepEditingEnumerator(this);
	}
	// Unserialization Constructor.
	protected NEPElementsBase(BinaryReadArchive archive)
	{
		archive.Get<ZenraRo.FunctionBus.Editing.INEP>(ref mElements);
	}
	// new(
	protected NEPElementsBase()
	{
		mElements=new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.INEP>();
	}
	// Members.
	protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.INEP> mElements;
	// Serialization.
	protected override void SerializeData(BinaryWriteArchive archive)
	{
		archive.Add<ZenraRo.FunctionBus.Editing.INEP>(mElements);
	}
	// IEnumerable<> impl
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
	System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.INEP> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.INEP>.GetEnumerator() {
		return new NepEnumerator(this);
	}
} // Base Class
internal abstract class NEPSerializableHandleBase : NEPElementsBase, ISerializable, INEPCollection, IFunctionObjectBase // !!! BaseClass !!!
{
	public abstract Uuid UniqueClassId
	{
		get;
	}
	public virtual ulong Handle
	{
		get
		{
			return mHandle;
		}
	}
	public virtual void WriteToBinary(BinaryWriteArchive archive)
	{
		PreSerialization(archive);
		// The class id is written before the element data. If RegisterForSerialization has not
		// run, this id is the default Uuid.
		archive.Add(UniqueClassId);
		SerializeData(archive);
		PostSerialization(archive);
	}
	public virtual void PostDeserialization()
	{
	}
	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool HasImplCache()
	{
		return false;
	}
	public virtual void RefillImplCache()
	{
	}
	// Unserialization Constructor.
	protected NEPSerializableHandleBase(BinaryReadArchive archive) : base(archive)
	{
		// Read after the base constructor has filled the element list. That matches SerializeData,
		// which writes the list before the handle.
		archive.Get(ref mHandle);
	}
	// new(
	protected NEPSerializableHandleBase()
	{
		mHandle=ZenraRo.FunctionBus.ApiImpl.HandleCreator.CreateObjectHandle();
	}
	// Members.
	private readonly ulong mHandle;
	// Serialization.
	protected override void SerializeData(BinaryWriteArchive archive)
	{
		base.SerializeData(archive);
		archive.Add(mHandle);
	}
	
	protected virtual void PreSerialization(BinaryWriteArchive archive) {}
	protected virtual void PostSerialization(BinaryWriteArchive archive) {}
} // Base Class

#endregion generated code
} // Namespace
