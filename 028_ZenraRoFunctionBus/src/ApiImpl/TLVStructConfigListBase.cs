/*
 * Adds a non-editing list view to the handle-owning TLV struct config collection, using the same
 * elements as the editing accessors.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using ZenraRo.FunctionBus.Editing;                     // For: ZenraRo.FunctionBus.Editing.ITLVStructConfig
    using ZenraRo.FunctionBus;                             // For: ZenraRo.FunctionBus.ITLVStructConfig

    abstract internal class TLVStructConfigListBase : TLVStructConfigHandleObject, IList<ZenraRo.FunctionBus.ITLVStructConfig>, IEditableList<ZenraRo.FunctionBus.Editing.ITLVStructConfig>, ListImplTagForCounting
    {
        protected TLVStructConfigListBase(BinaryReadArchive archive) : base(archive)
        {
        }
        
        protected TLVStructConfigListBase() : base()
        {
        }


        ZenraRo.FunctionBus.ITLVStructConfig IList<ZenraRo.FunctionBus.ITLVStructConfig>.GetElement( uint index)
        {
            // Compiles because each editing element converts implicitly to the non-editing
            // interface; a bad index throws as in the editing GetElement.
            return mElements[(int)index];
        }
    }
}
