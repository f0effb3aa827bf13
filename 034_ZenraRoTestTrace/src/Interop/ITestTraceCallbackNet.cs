namespace ZenraRo.TestTrace
{
    /// <summary>
    /// Callbacks of the component to the native side (none yet).
    /// </summary>
    public interface ITestTraceCallbackNet
    {
    }
}
