// Stand-in for the host's interop services (namespace JaldaNex): keeps the analysis thread's
// environment constant while a background job reads the host's buffers; here there is no analysis thread.
using System;

namespace JaldaNex
{
    /// <summary>
    /// Holds the analysis thread's environment constant for its lifetime.
    /// </summary>
    public class ConstantAnlyzThreadEnvironment : IDisposable
    {
        public ConstantAnlyzThreadEnvironment(IApplication application)
        {
        }

        public void Dispose()
        {
        }
    }
}
