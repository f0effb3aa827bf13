namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Host service, registered in the ServiceContainer.
    /// </summary>
    public interface IApplicationEventsService
    {
        event System.EventHandler MeasurementStarted;

        event System.EventHandler MeasurementStopped;

        event System.EventHandler GuiLockEnd;
    }
}
