/*
 * Exposes the handle-owning serialization-config collection as a non-editing list, reading the
 * same element list that the editing accessors use.
 */
namespace ZenraRo.FunctionBus.ApiImpl
{
    using ZenraRo.FunctionBus.Editing;                     // For: ZenraRo.FunctionBus.Editing.ISerializationConfig
    using ZenraRo.FunctionBus;                             // For: ZenraRo.FunctionBus.ISerializationConfig

    abstract internal class SerializationConfigListBase : SerializationConfigHandleObject, IList<ZenraRo.FunctionBus.ISerializationConfig>, IEditableList<ZenraRo.FunctionBus.Editing.ISerializationConfig>, ListImplTagForCounting
    {
        protected SerializationConfigListBase(BinaryReadArchive archive) : base(archive)
        {
        }
        
        protected SerializationConfigListBase() : base()
        {
        }


        ZenraRo.FunctionBus.ISerializationConfig IList<ZenraRo.FunctionBus.ISerializationConfig>.GetElement( uint index)
        {
            // Compiles only because an editing element converts implicitly to the non-editing
            // interface; an index out of range throws as in the editing GetElement.
            return mElements[(int)index];
        }
    }
}
