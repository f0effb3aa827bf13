namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    // Interface to display infos.
    public interface ITooltipProvider
    {
        /// <summary>
        /// This is the text shown when hovering the object.
        /// </summary>
        string ToolTipText { get; }
    }
}
