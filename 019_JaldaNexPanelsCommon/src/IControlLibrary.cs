namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// The control library that a panel's controls come from.
    /// </summary>
    public interface IControlLibrary
    {
    }
}
