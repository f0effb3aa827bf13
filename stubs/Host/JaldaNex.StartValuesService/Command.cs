// Stand-in for the host start-value service's command kinds (namespace JaldaNex.StartValuesService). The names come
// from several versions of the callers; names of one meaning share a value: all start values (the toolbar's commands,
// a request of the host, measurement start) or the selected rows (the context menu).
namespace JaldaNex.StartValuesService
{
    public enum Command
    {
        All,
        Selected,
        Analyz,
        ResetAllStartValues = All,
        ResetStartValuesSignals = All,
        ResetStartValuesSysVars = All,
        ResetStartValuesEnvVars = All,

        eSetInitialStartValue = Selected,
        MANUAL = 3,
        OnRequest = All,
        OnMeasurementStart = All,
    }
}
