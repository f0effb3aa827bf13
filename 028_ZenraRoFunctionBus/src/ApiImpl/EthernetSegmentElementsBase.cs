/*
 * Keeps an ordered, editable list of Ethernet segment elements and writes it to and reads it from
 * binary archives. EthernetSegmentElementsBase owns the list and its count, index, add, remove and
 * enumerate operations. EthernetSegmentSerializableHandleBase adds a 64-bit handle and drives
 * writing: pre hook, class id, element list, handle, post hook. The reading constructors take the
 * list in the base and the handle in the derived class, so the two orders have to match. The class
 * id is written but never read by these constructors.
 */
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using ZenraRo.FunctionBus;
namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal abstract class EthernetSegmentElementsBase : SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IEthernetSegment>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.IEthernetSegment> // !!! BaseClass !!!
{
	public virtual uint Size {
		get {
			// Count is never negative, so the cast to uint keeps the value. An empty list reports
			// 0.
			return (uint)mElements.Count;
		}
	}
	public virtual ZenraRo.FunctionBus.Editing.IEthernetSegment GetElement(uint index) {
		return mElements[(int)index];
	}
	// Editing interface impl.
	public virtual void Clear() {
		mElements.Clear();
	}
	public virtual void AddElement(ZenraRo.FunctionBus.Editing.IEthernetSegment element) {
		mElements.Add(element);
	}
	public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.IEthernetSegment element) {
		// List<T>.Remove compares with Equals and stops at the first match. Its bool result is
		// dropped, so removing an absent segment does nothing and reports nothing.
		mElements.Remove(element);
	}
	public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IEthernetSegment> GetEnumerator() {
		// The non-generic IEnumerable path also lands here. The read-only
		// IEnumerable<IEthernetSegment> path below gets its own enumerator.
		return new EthernetSegmentEditingEnumerator(this);
	}
	// Unserialization Constructor.
	protected EthernetSegmentElementsBase(BinaryReadArchive archive)
	{
		archive.Get<ZenraRo.FunctionBus.Editing.IEthernetSegment>(ref mElements);
	}
	// new(
	protected EthernetSegmentElementsBase()
	{
		mElements=new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IEthernetSegment>();
	}
	// Members.
	protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IEthernetSegment> mElements;
	// Serialization.
	protected override void SerializeData(BinaryWriteArchive archive)
	{
		archive.Add<ZenraRo.FunctionBus.Editing.IEthernetSegment>(mElements);
	}
	// IEnumerable<> impl
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
	System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IEthernetSegment> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IEthernetSegment>.GetEnumerator() {
		return new EthernetSegmentEnumerator(this);
	}
} // Base Class
internal abstract class EthernetSegmentSerializableHandleBase : EthernetSegmentElementsBase, ISerializable, IEthernetSegmentCollection, IFunctionObjectBase // !!! BaseClass !!!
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
		// The class id goes ahead of the data. If RegisterForSerialization has not run, the
		// default Uuid is written.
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
	protected EthernetSegmentSerializableHandleBase(BinaryReadArchive archive) : base(archive)
	{
		archive.Get(ref mHandle);
	}
	// new(
	protected EthernetSegmentSerializableHandleBase()
	{
		mHandle=ZenraRo.FunctionBus.ApiImpl.HandleCreator.CreateObjectHandle();
	}
	// Members.
	private readonly ulong mHandle;
	// Serialization.
	protected override void SerializeData(BinaryWriteArchive archive)
	{
		base.SerializeData(archive);
		// The list is written first, through the base, and then the handle. Reversing this would
		// desynchronize the reading constructor.
		archive.Add(mHandle);
	}
	
	protected virtual void PreSerialization(BinaryWriteArchive archive) {}
	protected virtual void PostSerialization(BinaryWriteArchive archive) {}
} // Base Class

#endregion generated code
} // Namespace
