using System;
using System.Windows.Forms;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// The native test trace window's services for the component (TestTraceComponent.TestTraceServices).
    /// Implemented by the host.
    /// </summary>
    public interface ITestTraceNet : IDisposable
    {
        Control GetTestTraceView();
        IntPtr GetHandle();
        string GetName();
        void SetName(string name);
        void OpenWindow();
    }
}
