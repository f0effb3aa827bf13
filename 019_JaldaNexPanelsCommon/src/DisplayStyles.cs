namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Values of a designer ribbon property (no member is called here).
    /// </summary>
    public enum DisplayStyles
    {

    }
}
