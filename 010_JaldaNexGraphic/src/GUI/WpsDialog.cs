namespace JaldaNex.Graphic.GUI.WpsDialog
{
    /// <summary>
    /// The namespace of the GUI's further dialogs; the code imports it.
    /// </summary>
    internal static class WpsDialogNamespace
    {
    }
}
