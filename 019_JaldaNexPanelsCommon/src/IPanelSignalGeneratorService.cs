namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Host service, registered in the ServiceContainer.
    /// </summary>
    public interface IPanelSignalGeneratorService
    {
        void RegisterControl(IHostPanel panel, ISymbolControl symbolControl);

        void UnregisterPanel(IHostPanel panel);
    }
}
