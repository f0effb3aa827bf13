namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// A constraint on a setting: the setting, an operator and a value, or a relay condition.
    /// </summary>
    public interface IConstraint
    {
        int SelectedSettingIndex { get; }

        uint OperatorIndex { get; }

        string[] ValidOperators { get; }

        double CompValue { get; }

        /// <summary>
        /// Set where the constraint is a relay condition; null otherwise.
        /// </summary>
        IRelayConstraintParam RelayConstraintParam { get; }
    }
}
