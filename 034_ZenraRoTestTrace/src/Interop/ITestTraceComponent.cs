using System;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// The test trace component as the host sees it.
    /// </summary>
    public interface ITestTraceComponent
    {
        ITestTraceNet TestTraceServices { set; }
        ITestTraceCallbackNet TestTraceCallback { get; }
        IntPtr Handle { get; }
        string Name { get; set; }
        void OpenWindow();
    }
}
