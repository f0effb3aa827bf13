// Stand-in for the host's configured system variable (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// configured system variable
    /// </summary>
    public interface IConfiguredSysVar : IConfiguredValueObject, IConfiguredEvent
    {
        ZenraRo.SystemVariables.ISystemVariable SysVar { get; }

        int ArrayIndex { get; }

        /// <summary>
        /// The namespace of the variable.
        /// </summary>
        string Namespace { get; }

        /// <summary>
        /// The name of the variable without its namespace.
        /// </summary>
        string SysVarName { get; }
    }
}
