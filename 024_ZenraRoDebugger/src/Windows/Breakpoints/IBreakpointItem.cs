/*
 * Describes a breakpoint list entry that is itself an IBreakpoint, sits at a file and line, and
 * exposes an IBreakpoint through Breakpoint.
 */
namespace ZenraRo.Debugger.Windows.Breakpoints
{
    public interface IBreakpointItem : IBreakpoint
    {
        IBreakpointItem ID { get; set; }
        IBreakpointItem ParentID { get; set; }
        string Name { get; }
        string FileName { get; set; }
        IFile File { get; set; }
        int Line { get; set; }
        bool Enabled { get; set; }
        IBreakpoint Breakpoint { get; }
    }
}
