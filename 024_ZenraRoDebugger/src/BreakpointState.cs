/*
 * Lists whether a breakpoint is active or, if not, the one reason it is disabled;
 * eBreakpointActive is first, so it has the value 0.
 */
namespace ZenraRo.Debugger
{
    internal enum BreakpointState
    {
        eBreakpointActive,
        eBreakpointDisabled_ByUser,
        eBreakpointDisabled_NotValidStatement,
        eBreakpointDisabled_CompileErrors,
        eBreakpointDisabled_DebuggingOff,
        eBreakpointDisabled_ProgramNotRunning,
        eBreakpointDisabled_SimBPInRealMode,
        eBreakpointDisabled_UnknownError,
        eBreakpointDisabled_ProgramDisabled,
    }
}
