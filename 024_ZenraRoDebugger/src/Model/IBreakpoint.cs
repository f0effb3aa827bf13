namespace ZenraRo.Debugger
{
    /// <summary>
    /// A breakpoint on a statement of the debugged program.
    /// </summary>
    public interface IBreakpoint
    {
        /// <summary>
        /// The statement the breakpoint stops at; null when no statement was found for its line.
        /// </summary>
        IStatement Statement { get; }

        /// <summary>
        /// Whether a stop at this breakpoint halts the simulation too, or only the program.
        /// </summary>
        bool HaltSimulation { get; set; }

        /// <summary>
        /// Whether the user has enabled the breakpoint.
        /// </summary>
        bool Active { get; set; }
    }
}
