/*
 * Keeps an ordered, editable list of MAC elements and moves it to and from binary archives.
 * MACElementsBase owns the list operations. MACSerializableHandleBase adds a 64-bit handle and the
 * WriteToBinary sequence: pre hook, class id, list, handle, post hook. The reading constructors
 * consume the list, then the handle, so that order must match SerializeData's.
 */
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using ZenraRo.FunctionBus;
namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal abstract class MACElementsBase : SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IMAC>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.IMAC> // !!! BaseClass !!!
{
	public virtual uint Size {
		get {
			return (uint)mElements.Count;
		}
	}
	public virtual ZenraRo.FunctionBus.Editing.IMAC GetElement(uint index) {
		// An index at or past Size throws from the List<T> indexer, because the cast to int does
		// no range check.
		return mElements[(int)index];
	}
	// Editing interface impl.
	public virtual void Clear() {
		mElements.Clear();
	}
	public virtual void AddElement(ZenraRo.FunctionBus.Editing.IMAC element) {
		mElements.Add(element);
	}
	public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.IMAC element) {
		// Removes only the first equal element. An element that is absent is ignored without any
		// signal.
		mElements.Remove(element);
	}
	public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IMAC> GetEnumerator() {
		return new MacEditingEnumerator(this);
	}
	// Unserialization Constructor.
	protected MACElementsBase(BinaryReadArchive archive)
	{
		archive.Get<ZenraRo.FunctionBus.Editing.IMAC>(ref mElements);
	}
	// new(
	protected MACElementsBase()
	{
		mElements=new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IMAC>();
	}
	// Members.
	protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IMAC> mElements;
	// Serialization.
	protected override void SerializeData(BinaryWriteArchive archive)
	{
		archive.Add<ZenraRo.FunctionBus.Editing.IMAC>(mElements);
	}
	// IEnumerable<> impl
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
	System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IMAC> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IMAC>.GetEnumerator() {
		// Read-only enumeration goes through its own enumerator type, which is given this list.
		return new MacEnumerator(this);
	}
} // Base Class
internal abstract class MACSerializableHandleBase : MACElementsBase, ISerializable, IMACCollection, IFunctionObjectBase // !!! BaseClass !!!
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
	protected MACSerializableHandleBase(BinaryReadArchive archive) : base(archive)
	{
		// Runs after the base constructor has consumed the element list. This keeps the read order
		// equal to the write order in SerializeData.
		archive.Get(ref mHandle);
	}
	// new(
	protected MACSerializableHandleBase()
	{
		// A new object gets a handle from HandleCreator. The readonly field then never changes for
		// that object.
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
