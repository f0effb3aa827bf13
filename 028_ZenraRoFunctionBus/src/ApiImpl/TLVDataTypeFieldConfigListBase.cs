/*
 * Lets the handle-owning TLV data-type field config collection be read as a non-editing list over
 * the same elements the editing accessors use.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using ZenraRo.FunctionBus.Editing;                     // For: ZenraRo.FunctionBus.Editing.ITLVDataTypeFieldConfig
    using ZenraRo.FunctionBus;                             // For: ZenraRo.FunctionBus.ITLVDataTypeFieldConfig

    abstract internal class TLVDataTypeFieldConfigListBase : TLVDataTypeFieldConfigHandleObject, IList<ZenraRo.FunctionBus.ITLVDataTypeFieldConfig>, IEditableList<ZenraRo.FunctionBus.Editing.ITLVDataTypeFieldConfig>, ListImplTagForCounting
    {
        protected TLVDataTypeFieldConfigListBase(BinaryReadArchive archive) : base(archive)
        {
        }
        
        protected TLVDataTypeFieldConfigListBase() : base()
        {
        }


        ZenraRo.FunctionBus.ITLVDataTypeFieldConfig IList<ZenraRo.FunctionBus.ITLVDataTypeFieldConfig>.GetElement( uint index)
        {
            // Compiles because each editing element converts implicitly to the non-editing
            // interface; an index outside the list throws as the editing GetElement does.
            return mElements[(int)index];
        }
    }
}
