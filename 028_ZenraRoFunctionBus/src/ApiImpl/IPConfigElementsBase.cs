/*
 * Keeps an ordered, editable list of IP configuration elements and moves it through binary
 * archives. IPConfigElementsBase owns the list and implements the count, index, add, remove and
 * enumerate operations. IPConfigSerializableHandleBase adds a readonly 64-bit handle.
 * WriteToBinary writes, in order, the pre hook, the class id, the list, the handle and the post
 * hook. Construction from an archive reads the list and then the handle, the same order
 * SerializeData writes them.
 */
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using ZenraRo.FunctionBus;
namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal abstract class IPConfigElementsBase : SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IIPConfig>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.IIPConfig> // !!! BaseClass !!!
{
	public virtual uint Size {
		get {
			return (uint)mElements.Count;
		}
	}
	public virtual ZenraRo.FunctionBus.Editing.IIPConfig GetElement(uint index) {
		// Casts the uint index to int with no range check. Any index at or past Size throws
		// ArgumentOutOfRangeException.
		return mElements[(int)index];
	}
	// Editing interface impl.
	public virtual void Clear() {
		mElements.Clear();
	}
	public virtual void AddElement(ZenraRo.FunctionBus.Editing.IIPConfig element) {
		// Duplicates and any value the List<T> accepts are stored without checks. Order of
		// insertion is preserved.
		mElements.Add(element);
	}
	public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.IIPConfig element) {
		mElements.Remove(element);
	}
	public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IIPConfig> GetEnumerator() {
		return new IpEditingConfigEnumerator(this);
	}
	// Unserialization Constructor.
	protected IPConfigElementsBase(BinaryReadArchive archive)
	{
		// The list is filled by reference from the archive. The parameterless constructor is the
		// only other place mElements gets a list.
		archive.Get<ZenraRo.FunctionBus.Editing.IIPConfig>(ref mElements);
	}
	// new(
	protected IPConfigElementsBase()
	{
		mElements=new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IIPConfig>();
	}
	// Members.
	protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IIPConfig> mElements;
	// Serialization.
	protected override void SerializeData(BinaryWriteArchive archive)
	{
		archive.Add<ZenraRo.FunctionBus.Editing.IIPConfig>(mElements);
	}
	// IEnumerable<> impl
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
	System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IIPConfig> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IIPConfig>.GetEnumerator() {
		return new IpConfigEnumerator(this);
	}
} // Base Class
internal abstract class IPConfigSerializableHandleBase : IPConfigElementsBase, ISerializable, IIPConfigCollection, IFunctionObjectBase // !!! BaseClass !!!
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
	protected IPConfigSerializableHandleBase(BinaryReadArchive archive) : base(archive)
	{
		archive.Get(ref mHandle);
	}
	// new(
	protected IPConfigSerializableHandleBase()
	{
		// Only freshly built instances draw a new handle. Instances read from an archive reuse the
		// handle stored with them.
		mHandle=ZenraRo.FunctionBus.ApiImpl.HandleCreator.CreateObjectHandle();
	}
	// Members.
	private readonly ulong mHandle;
	// Serialization.
	protected override void SerializeData(BinaryWriteArchive archive)
	{
		base.SerializeData(archive);
		// Written after the base list, matching the constructor chain, which reads the list in the
		// base before this class reads the handle.
		archive.Add(mHandle);
	}
	
	protected virtual void PreSerialization(BinaryWriteArchive archive) {}
	protected virtual void PostSerialization(BinaryWriteArchive archive) {}
} // Base Class

#endregion generated code
} // Namespace
