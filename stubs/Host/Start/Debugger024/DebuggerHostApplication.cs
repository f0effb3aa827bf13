// Host stand-in for part 024: the application object the host hands the debugger; keys the debugger does not use and
// help requests go to the host, which the stand-in notes.
using System;
using System.Windows.Forms;
using JaldaNex;

namespace HostStart.Debugger024
{
    public class DebuggerHostApplication : HostApplicationBase
    {
        public DebuggerHostApplication()
        {
            HostOptions = new HostOptions();
        }

        public HostOptions HostOptions { get; private set; }

        /// <summary>The last key handed to the host (-1: none).</summary>
        public Keys LastKey { get; private set; } = Keys.None;

        public override IOptions Options
        {
            get { return HostOptions; }
        }

        public override void KeyDown(object sender, KeyEventArgs e)
        {
            LastKey = e.KeyData;
        }

        /// <summary>
        /// The system variables (none defined).
        /// </summary>
        public override ZenraRo.SystemVariables.ISystemVariablesManager GetSystemVariablesManager()
        {
            return mSystemVariables;
        }

        private readonly ZenraRo.SystemVariables.SystemVariablesManager mSystemVariables = new ZenraRo.SystemVariables.SystemVariablesManager();

        public override IUtilityFunctions UtilityFunctions { get; } = new HostStart.Lin.HostUtilityFunctions();
    }
}
