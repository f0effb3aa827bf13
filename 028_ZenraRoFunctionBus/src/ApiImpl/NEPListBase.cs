/*
 * Adds IList<INEP> read access to the handle-carrying NEP collection. It serves elements directly
 * from the shared mElements list.
 */
using ZenraRo.FunctionBus;

namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal abstract class NEPListBase : NEPSerializableHandleBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INEP>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.INEP>, ListImplTagForCounting // !!! BaseClass !!!
{
	// Unserialization Constructor.
	protected NEPListBase(BinaryReadArchive archive) : base(archive)
	{
	}
	// new(
	protected NEPListBase() 
	{
	}

	ZenraRo.FunctionBus.INEP ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.INEP>.GetElement(uint index)
	{
		// Only reachable through IList<INEP>. An index at or past Size throws, as with the editing
		// GetElement.
		return mElements[(int)index];
	}
} // Base Class
#endregion generated code
} // Namespace
