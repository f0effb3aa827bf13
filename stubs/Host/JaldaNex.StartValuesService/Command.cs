// Stand-in for the host start-value service's command kinds (namespace JaldaNex.StartValuesService).

namespace JaldaNex.StartValuesService
{
    public enum Command
    {
        All,
        Selected,
        Analyz,
        ResetAllStartValues,
        ResetStartValuesSignals,
        ResetStartValuesSysVars,
        ResetStartValuesEnvVars,

        eSetInitialStartValue,
        MANUAL,
        OnRequest,
        OnMeasurementStart,
    }
}
