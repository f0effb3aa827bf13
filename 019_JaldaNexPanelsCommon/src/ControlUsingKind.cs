namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// How a control uses its symbol.
    /// </summary>
    public enum ControlUsingKind
    {
        Undefined,
        Operating,
        Indicating,
        Triggering,
        Combined
    }
}
