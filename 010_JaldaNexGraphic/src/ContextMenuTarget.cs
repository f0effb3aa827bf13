namespace JaldaNex.Graphic
{
    /// <summary>
    /// The area of the graphic output a context menu was requested for.
    /// </summary>
    public enum ContextMenuTarget
    {
        GraphicControl,
        MarkerBar
    }
}
