/*
 * Adds the read-only IList<IAEP> view to the handle-carrying AEP collection. Elements are served
 * straight from the shared mElements list.
 */
using ZenraRo.FunctionBus;

namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal abstract class AEPListBase : AEPSerializableHandleBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IAEP>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IAEP>, ListImplTagForCounting // !!! BaseClass !!!
{
	// Unserialization Constructor.
	protected AEPListBase(BinaryReadArchive archive) : base(archive)
	{
	}
	// new(
	protected AEPListBase() 
	{
	}

	ZenraRo.FunctionBus.IAEP ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IAEP>.GetElement(uint index)
	{
		// Uses the same int cast as the editing GetElement. An index at or past Size throws.
		return mElements[(int)index];
	}
} // Base Class
#endregion generated code
} // Namespace
