/*
 * Supplies the read-only IList<IMAC> access for the handle-carrying MAC collection. It reads the
 * same mElements list as the editing side.
 */
using ZenraRo.FunctionBus;

namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal abstract class MACListBase : MACSerializableHandleBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IMAC>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IMAC>, ListImplTagForCounting // !!! BaseClass !!!
{
	// Unserialization Constructor.
	protected MACListBase(BinaryReadArchive archive) : base(archive)
	{
	}
	// new(
	protected MACListBase() 
	{
	}

	ZenraRo.FunctionBus.IMAC ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IMAC>.GetElement(uint index)
	{
		// Same behaviour as the editing GetElement: the uint is cast to int, and indices at or
		// past Size throw.
		return mElements[(int)index];
	}
} // Base Class
#endregion generated code
} // Namespace
