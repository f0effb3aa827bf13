/*
 * Adds IList<IIPConfig> read access to the handle-carrying IP configuration collection. Reads go
 * directly to the shared mElements list.
 */
using ZenraRo.FunctionBus;

namespace ZenraRo.FunctionBus.ApiImpl
{
#region generated code
internal abstract class IPConfigListBase : IPConfigSerializableHandleBase, ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IIPConfig>, ZenraRo.FunctionBus.Editing.IEditableList<ZenraRo.FunctionBus.Editing.IIPConfig>, ListImplTagForCounting // !!! BaseClass !!!
{
	// Unserialization Constructor.
	protected IPConfigListBase(BinaryReadArchive archive) : base(archive)
	{
	}
	// new(
	protected IPConfigListBase() 
	{
	}

	ZenraRo.FunctionBus.IIPConfig ZenraRo.FunctionBus.IList<ZenraRo.FunctionBus.IIPConfig>.GetElement(uint index)
	{
		// Returns the same stored object as the editing GetElement, seen through the read-only
		// interface. Out-of-range indices throw.
		return mElements[(int)index];
	}
} // Base Class
#endregion generated code
} // Namespace
