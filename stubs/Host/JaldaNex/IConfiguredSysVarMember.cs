// Stand-in for the host's configured system variable member (namespace JaldaNex): a member of a structured variable.
namespace JaldaNex
{
    /// <summary>
    /// Configured member of a structured system variable.
    /// </summary>
    public interface IConfiguredSysVarMember : IConfiguredValueObject, IConfiguredEvent
    {
        ZenraRo.SystemVariables.IElement Member { get; }

        JaldaNex.ValueObjects.IMember SysVarMember { get; }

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

        /// <summary>
        /// The member's path in the variable ("Field" or "[2]").
        /// </summary>
        string MemberName { get; }
    }
}
