namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Host service, registered in the ServiceContainer.
    /// </summary>
    public interface IApplicationService
    {
        HostApplications HostApplication { get; }

        bool IsMeasurementRunning { get; }

        bool IsGuiLocked { get; }

        /// <summary>
        /// Shows the host's help.
        /// </summary>
        void ShowHelp();
    }
}
