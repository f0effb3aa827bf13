namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Host service, registered in the ServiceContainer.
    /// </summary>
    public interface IPanelAccessService
    {
        void RegisterControl(IHostPanel panel, IPanelControl panelControl);

        void UnregisterPanel(IHostPanel panel);
    }
}
