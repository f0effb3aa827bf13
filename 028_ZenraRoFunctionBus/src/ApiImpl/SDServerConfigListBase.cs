/*
 * Gives the handle-owning server-config collection a non-editing list view over the same elements
 * the editing accessors use.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using ZenraRo.FunctionBus.Editing;                     // For: ZenraRo.FunctionBus.Editing.ISDServerConfig
    using ZenraRo.FunctionBus;                             // For: ZenraRo.FunctionBus.ISDServerConfig

    abstract internal class SDServerConfigListBase : SDServerConfigHandleObject, IList<ZenraRo.FunctionBus.ISDServerConfig>, IEditableList<ZenraRo.FunctionBus.Editing.ISDServerConfig>, ListImplTagForCounting
    {
        protected SDServerConfigListBase(BinaryReadArchive archive) : base(archive)
        {
        }
        
        protected SDServerConfigListBase() : base()
        {
        }


        ZenraRo.FunctionBus.ISDServerConfig IList<ZenraRo.FunctionBus.ISDServerConfig>.GetElement( uint index)
        {
            // The return compiles because an editing element converts implicitly to the
            // non-editing interface; bad indexes throw as in the editing GetElement.
            return mElements[(int)index];
        }
    }
}
