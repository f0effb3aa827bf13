// Stand-in for the host's type-library build framework (JaldaNex.TypeLibGenerator): one progress step
// of a generator.
using System;

namespace JaldaNex.TypeLibGenerator
{
    /// <summary>
    /// Progress in percent with the text of the current phase.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(int percent)
        {
            Percent = percent;
        }

        /// <summary>
        /// Progress in percent.
        /// </summary>
        public int Percent { get; private set; }

        /// <summary>
        /// Text of the current phase.
        /// </summary>
        public string Message { get; set; }
    }
}
