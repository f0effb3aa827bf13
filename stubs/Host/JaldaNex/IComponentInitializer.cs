// Stand-in for the host's component initializer (namespace JaldaNex): the value the host hands a new component.
namespace JaldaNex
{
    /// <summary>
    /// What the host hands a component when it creates it.
    /// </summary>
    public interface IComponentInitializer
    {
        /// <summary>
        /// Kinds of initial value.
        /// </summary>
        public enum ComponentInitializerType
        {
            None,
            Integer
        }

        /// <summary>
        /// The kind of value this initializer carries.
        /// </summary>
        ComponentInitializerType Type { get; }

        /// <summary>
        /// The value when Type is Integer.
        /// </summary>
        int IntegerValue { get; }
    }
}
