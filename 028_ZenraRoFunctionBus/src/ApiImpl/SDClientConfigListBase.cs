/*
 * Adds the non-editing list view to the handle-owning client-config collection by reading the same
 * element list that the editing accessors use.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using ZenraRo.FunctionBus.Editing;                     // For: ZenraRo.FunctionBus.Editing.ISDClientConfig
    using ZenraRo.FunctionBus;                             // For: ZenraRo.FunctionBus.ISDClientConfig

    abstract internal class SDClientConfigListBase : SDClientConfigHandleObject, IList<ZenraRo.FunctionBus.ISDClientConfig>, IEditableList<ZenraRo.FunctionBus.Editing.ISDClientConfig>, ListImplTagForCounting
    {
        protected SDClientConfigListBase(BinaryReadArchive archive) : base(archive)
        {
        }
        
        protected SDClientConfigListBase() : base()
        {
        }


        ZenraRo.FunctionBus.ISDClientConfig IList<ZenraRo.FunctionBus.ISDClientConfig>.GetElement( uint index)
        {
            // Compiles because each editing element converts implicitly to the non-editing
            // interface; out-of-range indexes throw as in the editing GetElement.
            return mElements[(int)index];
        }
    }
}
