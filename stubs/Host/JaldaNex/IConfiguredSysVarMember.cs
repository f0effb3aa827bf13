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
    }
}
