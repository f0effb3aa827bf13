namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// The panel page the designer ribbon shows.
    /// </summary>
    public interface IRibbonPropertiesPagePanel
    {
    }
}
