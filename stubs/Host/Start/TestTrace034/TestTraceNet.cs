// Host stand-in for part 034: the native test trace window's services for the component.
using System;
using System.Windows.Forms;
using ZenraRo.TestTrace;

namespace HostStart.TestTrace034
{
    /// <summary>
    /// Hands the component the controller's view and keeps the window's name.
    /// </summary>
    public class TestTraceNet : ITestTraceNet
    {
        private readonly TestTraceViewController mController;
        private readonly Form mWindow;
        private string mName = "Test Trace";

        public TestTraceNet(TestTraceViewController controller, Form window)
        {
            mController = controller;
            mWindow = window;
        }

        public Control GetTestTraceView()
        {
            return mController.View;
        }

        public IntPtr GetHandle()
        {
            return mWindow.Handle;
        }

        public string GetName()
        {
            return mName;
        }

        public void SetName(string name)
        {
            mName = name;
            mWindow.Text = name;
        }

        public void OpenWindow()
        {
            mWindow.Show();
            mWindow.Activate();
        }

        public void Dispose()
        {
            ((IDisposable)mController).Dispose();
        }
    }
}
