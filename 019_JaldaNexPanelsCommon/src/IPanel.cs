namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A panel as its controls see it.
    /// </summary>
    public interface IPanel
    {
        event System.EventHandler HandleCreated;

        event System.Windows.Forms.MouseEventHandler MouseDoubleClick;
    }
}
