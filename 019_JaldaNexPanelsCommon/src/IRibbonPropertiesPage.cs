namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A page whose properties the designer ribbon shows.
    /// </summary>
    public interface IRibbonPropertiesPage
    {
    }
}
