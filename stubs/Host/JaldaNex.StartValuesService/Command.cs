// Stand-in for the host start-value service's command kinds (namespace JaldaNex.StartValuesService). The names come
// from several versions of the callers; names of one meaning share a value: all start values (the toolbar's "all"
// commands, a request of the host, measurement start) or the selected rows (the context menu). The toolbar's commands
// for the start values of one kind (signals, system variables, environment variables) have values of their own.
namespace JaldaNex.StartValuesService
{
    public enum Command
    {
        All,
        Selected,
        Analyz,
        ResetAllStartValues = All,
        ResetStartValuesSignals = 4,
        ResetStartValuesSysVars = 5,
        ResetStartValuesEnvVars = 6,

        eSetInitialStartValue = Selected,
        MANUAL = 3,
        OnRequest = All,
        OnMeasurementStart = All,
    }
}
