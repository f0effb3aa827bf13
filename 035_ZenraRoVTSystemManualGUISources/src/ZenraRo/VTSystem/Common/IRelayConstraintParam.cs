namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// The relay condition of a constraint: a sysvar, an operator and a value.
    /// </summary>
    public interface IRelayConstraintParam
    {
        string SysVarName { get; }

        uint OperatorIndex { get; }

        string[] ValidOperators { get; }

        double CompValue { get; }
    }
}
