namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// A model object that may keep a cache built from the model (implementation data).
    /// </summary>
    public interface IFunctionObjectBase
    {
        bool HasImplCache();
        void RefillImplCache();
    }

    /// <summary>
    /// Root of the model object implementations: they keep no implementation cache.
    /// </summary>
    public abstract partial class FBModelObjectImpl : IFunctionObjectBase
    {
        protected FBModelObjectImpl()
        {
            Id = IdGenerator.GetNextId();
        }

        public virtual bool HasImplCache() { return false; }
        public virtual void RefillImplCache() { }
    }
}
