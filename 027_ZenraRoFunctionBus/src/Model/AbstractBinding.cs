namespace ZenraRo.FunctionBus
{
    /// <summary>
    /// Additional info of a binding that the user interface creates between end points: the kind
    /// of binding by name (for example "Immediate").
    /// </summary>
    public partial interface IAbstractBinding : IProviderSpecificInfo
    {
        string Name { get; }
    }
}

namespace ZenraRo.FunctionBus.Editing
{
    public partial interface IAbstractBinding : ZenraRo.FunctionBus.IAbstractBinding, IProviderSpecificInfo
    {
        new string Name { get; set; }
    }

    /// <summary>
    /// Creates the additional info of abstract bindings.
    /// </summary>
    public static class AbstractBindingAPIModelFactory
    {
        public static IAbstractBinding CreateAbstractBinding() { return new ApiImpl.AbstractBindingImpl(); }
    }
}

namespace ZenraRo.FunctionBus.ApiImpl
{
    public partial class AbstractBindingImpl : ProviderSpecificInfoImpl, ZenraRo.FunctionBus.Editing.IAbstractBinding
    {
        public string Name { get; set; }
    }
}
