using System.Collections.Generic;

namespace ZenraRo.Debugger
{
    /// <summary>
    /// A source file of the debugged program.
    /// </summary>
    public interface IFile
    {
        int FileId { get; }
        string FilePath { get; }

        /// <summary>
        /// The node or test module the file belongs to; shown in front of the tab title.
        /// </summary>
        string ClientName { get; }

        /// <summary>
        /// False when the file is not (or no longer) part of the compiled program.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Whether the file is shown as a tab in the debugger.
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Opens the file in the external editor at the given character offset.
        /// </summary>
        void OpenEditor(int offset);

        IEnumerable<IBreakpoint> GetBreakpoints();

        /// <summary>
        /// Sets a breakpoint on the statement at or after the 1-based line.
        /// </summary>
        IBreakpoint AddBreakpoint(int line, bool haltSimulation);

        void RemoveBreakpoint(IBreakpoint breakpoint);
    }
}
