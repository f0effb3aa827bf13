namespace ZenraRo.Debugger
{
    /// <summary>
    /// The program's variable value service: values are requested per variable and fetched in one batch.
    /// </summary>
    public interface IVariableValues
    {
        void RequestValueUpdate(IVariable variable);

        void UpdateRequestedValues();
    }
}
