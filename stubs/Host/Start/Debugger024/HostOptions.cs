// Host stand-in for part 024: the host's global options (decimal display, simulated mode).
using System;
using JaldaNex;

namespace HostStart.Debugger024
{
    public class HostOptions : IOptions
    {
        private bool mIsRealMode;

        public event EventHandler OptionsChanged;

        public bool HexadecimalNumberDisplay
        {
            get { return false; }
        }

        public bool IsRealMode
        {
            get { return mIsRealMode; }
            set
            {
                mIsRealMode = value;
                OptionsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Online mode (with a bus).
        /// </summary>
        public bool IsOnline
        {
            get { return true; }
        }
    }
}
