/*
 * Keeps an ordered, editable list of NM PDU receiver FEP configuration elements and moves it
 * through binary archives. NMPDUReceiverFEPConfigElementsBase owns the list and its count, index,
 * add, remove and enumerate operations. SerializableHandleBase adds a 64-bit handle and drives
 * writing: pre hook, class id, element list, handle, post hook. The reading constructors take the
 * list first and the handle second, the same order SerializeData writes them. The class id is not
 * read by them.
 */
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using ZenraRo.FunctionBus;
namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal abstract class NMPDUReceiverFEPConfigElementsBase : SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.INMPDUReceiverFEPConfig>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig> // !!! BaseClass !!!
{
	public virtual uint Size {
		get {
			// Count is never negative, so the uint result is exact. An empty list gives 0.
			return (uint)mElements.Count;
		}
	}
	public virtual ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig GetElement(uint index) {
		return mElements[(int)index];
	}
	// Editing interface impl.
	public virtual void Clear() {
		mElements.Clear();
	}
	public virtual void AddElement(ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig element) {
		mElements.Add(element);
	}
	public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig element) {
		// Uses Equals to find the first match only. An element that is not present is skipped
		// silently, because the bool result is ignored.
		mElements.Remove(element);
	}
	public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig> GetEnumerator() {
		// The non-generic IEnumerable path also reaches this editing enumerator. The read-only
		// typed path below gets its own enumerator.
		return new NmPduReceiverEditingConfigEnumerator(this);
	}
	// Unserialization Constructor.
	protected NMPDUReceiverFEPConfigElementsBase(BinaryReadArchive archive)
	{
		archive.Get<ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig>(ref mElements);
	}
	// new(
	protected NMPDUReceiverFEPConfigElementsBase()
	{
		mElements=new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig>();
	}
	// Members.
	protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig> mElements;
	// Serialization.
	protected override void SerializeData(BinaryWriteArchive archive)
	{
		archive.Add<ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig>(mElements);
	}
	// IEnumerable<> impl
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
	System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.INMPDUReceiverFEPConfig> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.INMPDUReceiverFEPConfig>.GetEnumerator() {
		return new NmPduReceiverConfigEnumerator(this);
	}
} // Base Class
internal abstract class SerializableHandleBase : NMPDUReceiverFEPConfigElementsBase, ISerializable, INMPDUReceiverFEPConfigCollection, IFunctionObjectBase // !!! BaseClass !!!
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
		// The post hook runs after both the list and the handle are written. The pre hook runs
		// before the class id.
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
	protected SerializableHandleBase(BinaryReadArchive archive) : base(archive)
	{
		// The element list has already been read by the base constructor. Reading the handle here
		// keeps the same order SerializeData uses.
		archive.Get(ref mHandle);
	}
	// new(
	protected SerializableHandleBase()
	{
		mHandle=ZenraRo.FunctionBus.ApiImpl.HandleCreator.CreateObjectHandle();
	}
	// Members.
	private readonly ulong mHandle;
	// Serialization.
	protected override void SerializeData(BinaryWriteArchive archive)
	{
		base.SerializeData(archive);
		// The base list is written first, then the handle. Swapping these lines would break the
		// reading constructors.
		archive.Add(mHandle);
	}
	
	protected virtual void PreSerialization(BinaryWriteArchive archive) {}
	protected virtual void PostSerialization(BinaryWriteArchive archive) {}
} // Base Class

#endregion generated code
} // Namespace
