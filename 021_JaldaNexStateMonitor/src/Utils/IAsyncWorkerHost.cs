/*
 * Declares a host for a BackgroundWorker task. AsyncFunction receives the worker and its DoWork
 * arguments, and separate callbacks handle completion, cancellation and progress percentage.
 */
using System.ComponentModel;

namespace JaldaNex.StateMonitor.Utils
{
    public interface IAsyncWorkerHost
    {
        void AsyncFunction(BackgroundWorker bw, DoWorkEventArgs e);
        void OnWorkerAsyncCompleted(RunWorkerCompletedEventArgs args);
        void OnWorkerAsyncCanceled(RunWorkerCompletedEventArgs args);
        void OnWorkerAsyncProgressChanged(int progressPercentage);
        IApplication Application { get; }
    }
}
