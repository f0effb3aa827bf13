/*
 * Gives the handle-carrying Ethernet segment collection its read-only IList<IEthernetSegment>
 * face. Both views read the same mElements list.
 */
using ZenraRo.FunctionBus;

namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal abstract class EthernetSegmentListBase : EthernetSegmentSerializableHandleBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IEthernetSegment>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IEthernetSegment>, ListImplTagForCounting // !!! BaseClass !!!
{
	// Unserialization Constructor.
	protected EthernetSegmentListBase(BinaryReadArchive archive) : base(archive)
	{
	}
	// new(
	protected EthernetSegmentListBase() 
	{
	}

	ZenraRo.FunctionBus.IEthernetSegment ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IEthernetSegment>.GetElement(uint index)
	{
		// This explicit implementation only answers calls through IList<IEthernetSegment>. Indices
		// at or past Size throw from the List<T> indexer.
		return mElements[(int)index];
	}
} // Base Class
#endregion generated code
} // Namespace
