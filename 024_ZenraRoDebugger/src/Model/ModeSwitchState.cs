namespace ZenraRo.Debugger
{
    /// <summary>
    /// Whether the debug mode can be switched now, or why not.
    /// </summary>
    public enum ModeSwitchState
    {
        eSwitchAllowed,
        eMeasurementActive,
        eRealMode,
        eVSActive,
        eProfilerActive
    }
}
