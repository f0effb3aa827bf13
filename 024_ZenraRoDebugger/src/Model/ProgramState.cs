namespace ZenraRo.Debugger
{
    /// <summary>
    /// The run state of the debugged program. The callers use two sets of names (e-prefixed and
    /// plain); Inactive, Stopped and Running stand for eDisabled, eStopped and eRunning.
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
        Inactive = eDisabled,
        Stopped = eStopped,
        Running = eRunning
    }
}
