namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Host service, registered in the ServiceContainer.
    /// </summary>
    public interface IPanelControlService
    {
        void ReloadPanel(string panelFile);
    }
}
