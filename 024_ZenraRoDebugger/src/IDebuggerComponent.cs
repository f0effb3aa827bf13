/*
 * Lets a host drive the debugger: the key handlers match the WinForms KeyEventHandler signature,
 * so they can be attached to a control's KeyDown and KeyUp events, and other calls open help or
 * jump to a given variable or breakpoint.
 */
namespace ZenraRo.Debugger
{
    using System.Windows.Forms;

    using JaldaNex;
    using ZenraRo.Debugger.Windows.Breakpoints;

    /// <summary>
    /// Public interface to the debugger
    /// </summary>
    public interface IDebuggerComponent
    {
        IApplication Application { get; }
        void DebuggerComponent_KeyDown(object sender, KeyEventArgs e);
        void DebuggerComponent_KeyUp(object sender, KeyEventArgs e);
        void DebugggerComponent_ShowHelp();
        void NavigateToVariable(IVariable oVariable);
        void NavigateToBreakpoint(IBreakpointItem breakpoint);
    }
}
