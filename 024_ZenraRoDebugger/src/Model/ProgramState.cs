namespace ZenraRo.Debugger
{
    /// <summary>
    /// The run state of the debugged program. The callers use two sets of names (e-prefixed and
    /// plain). The variable lists take values as valid while Stopped or Running and reconnect
    /// watches after Inactive, so Stopped is the halt at a break, Running is eRunning and Inactive
    /// is eStopped (no measurement).
    /// </summary>
    public enum ProgramState
    {
        eStopped,
        eRunning,
        eBreak,
        eBreakTimeout,
        eDisabled,
        eBreakRequested,
        eStopRequested,
        eContinueRequested,
        Inactive = eStopped,
        Stopped = eBreak,
        Running = eRunning
    }
}
