/*
 * Presents the handle-owning TLV method config collection as a non-editing list backed by the same
 * elements the editing accessors use.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using ZenraRo.FunctionBus.Editing;                     // For: ZenraRo.FunctionBus.Editing.ITLVMethodConfig
    using ZenraRo.FunctionBus;                             // For: ZenraRo.FunctionBus.ITLVMethodConfig

    abstract internal class TLVMethodConfigListBase : TLVMethodConfigHandleObject, IList<ZenraRo.FunctionBus.ITLVMethodConfig>, IEditableList<ZenraRo.FunctionBus.Editing.ITLVMethodConfig>, ListImplTagForCounting
    {
        protected TLVMethodConfigListBase(BinaryReadArchive archive) : base(archive)
        {
        }
        
        protected TLVMethodConfigListBase() : base()
        {
        }


        ZenraRo.FunctionBus.ITLVMethodConfig IList<ZenraRo.FunctionBus.ITLVMethodConfig>.GetElement( uint index)
        {
            // Compiles because an editing element converts implicitly to the non-editing
            // interface; out-of-range indexes throw as in the editing GetElement.
            return mElements[(int)index];
        }
    }
}
