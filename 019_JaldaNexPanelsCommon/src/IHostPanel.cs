namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A panel as the host sees it.
    /// </summary>
    public interface IHostPanel
    {
        /// <summary>
        /// Full path of the panel file.
        /// </summary>
        string PanelFile { get; }

        bool ShowValueNotSetIndicators { get; }

        void AddControlValueNotSetIndicatorProvider(IPanelControl panelControl);

        void RemoveControlValueNotSetIndicatorProvider(IPanelControl panelControl);
    }
}
