namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Marks the colour properties the designer ribbon groups together.
    /// </summary>
    public interface IRibbonPropertyColor
    {
    }
}
