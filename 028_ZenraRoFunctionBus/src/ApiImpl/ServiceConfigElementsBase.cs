/*
 * Keeps an ordered, editable list of service configuration elements, with count, index, add,
 * remove and enumeration. The list is written to a binary archive by SerializeData and read back
 * by the archive constructor; the parameterless constructor starts it empty. Editing callers and
 * the non-generic path share one enumerator type, and read-only callers get a separate one.
 */
using System.Collections;
using System.Collections.Generic;
using ZenraRo.FunctionBus;
namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal abstract class ServiceConfigElementsBase : SerializableBase, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IServiceConfig>, System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.Editing.IServiceConfig> // !!! BaseClass !!!
{
	public virtual uint Size {
		get {
			return (uint)mElements.Count;
		}
	}
	public virtual ZenraRo.FunctionBus.Editing.IServiceConfig GetElement(uint index) {
		// There is no range check. An index at or past Size throws ArgumentOutOfRangeException
		// from the List<T> indexer.
		return mElements[(int)index];
	}
	// Editing interface impl.
	public virtual void Clear() {
		mElements.Clear();
	}
	public virtual void AddElement(ZenraRo.FunctionBus.Editing.IServiceConfig element) {
		mElements.Add(element);
	}
	public virtual void RemoveElement(ZenraRo.FunctionBus.Editing.IServiceConfig element) {
		// Only the first equal element is removed. A missing one leaves the list unchanged,
		// without an error.
		mElements.Remove(element);
	}
	public virtual System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.Editing.IServiceConfig> GetEnumerator() {
		return new ServiceEditingConfigEnumerator(this);
	}
	// Unserialization Constructor.
	protected ServiceConfigElementsBase(BinaryReadArchive archive)
	{
		// The archive fills mElements by reference. This constructor and the parameterless one are
		// the only places the list is set.
		archive.Get<ZenraRo.FunctionBus.Editing.IServiceConfig>(ref mElements);
	}
	// new(
	protected ServiceConfigElementsBase()
	{
		mElements=new System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IServiceConfig>();
	}
	// Members.
	protected System.Collections.Generic.List<ZenraRo.FunctionBus.Editing.IServiceConfig> mElements;
	// Serialization.
	protected override void SerializeData(BinaryWriteArchive archive)
	{
		// Writes just the element list. The read constructor above must consume the same data in
		// the same form.
		archive.Add<ZenraRo.FunctionBus.Editing.IServiceConfig>(mElements);
	}
	// IEnumerable<> impl
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
	System.Collections.Generic.IEnumerator<ZenraRo.FunctionBus.IServiceConfig> System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IServiceConfig>.GetEnumerator() {
		return new ServiceConfigEnumerator(this);
	}
} // Base Class

#endregion generated code
} // Namespace
