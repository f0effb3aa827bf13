/*
 * Adds the read-only IList<INMPDUReceiverFEPConfig> view to the handle-carrying collection built
 * on SerializableHandleBase. Both views share the one mElements list.
 */
using ZenraRo.FunctionBus;

namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal abstract class NMPDUReceiverFEPConfigListBase : SerializableHandleBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INMPDUReceiverFEPConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.INMPDUReceiverFEPConfig>, ListImplTagForCounting // !!! BaseClass !!!
{
	// Unserialization Constructor.
	protected NMPDUReceiverFEPConfigListBase(BinaryReadArchive archive) : base(archive)
	{
	}
	// new(
	protected NMPDUReceiverFEPConfigListBase() 
	{
	}

	ZenraRo.FunctionBus.INMPDUReceiverFEPConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INMPDUReceiverFEPConfig>.GetElement(uint index)
	{
		// Answers only calls made through IList<INMPDUReceiverFEPConfig>. Indices at or past Size
		// throw from the List<T> indexer.
		return mElements[(int)index];
	}
} // Base Class
#endregion generated code
} // Namespace
