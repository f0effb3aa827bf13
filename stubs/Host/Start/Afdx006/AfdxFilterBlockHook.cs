// Host stand-in for part 006: the runtime hook of an AFDX filter block; keeps what the block sets (activation, on/off,
// pass or block of unconfigured packets) and the configured events it filters on.
using System;
using JaldaNex;

namespace HostStart.Afdx006
{
    public class AfdxFilterBlockHook : IAFDXFilterBlockHook
    {
        private bool mActivated = true;

        public event EventHandler<IRuntimeHook.FunctionBlockActivatedChangedEventArgs> ActivatedChanged;

        public bool Activated
        {
            get { return mActivated; }
            set { mActivated = value; }
        }

        public bool BlockEnabled { get; set; }

        public bool BlockUnconfigured { get; set; }

        public bool BlockStatusChangeableDuringMeasurement
        {
            get { return true; }
        }

        public AfdxEventConfigurationChecker Checker { get; } = new AfdxEventConfigurationChecker();

        public IEventConfigurationChecker EventConfigurationChecker
        {
            get { return Checker; }
        }

        public bool Disposed { get; private set; }

        /// <summary>What the host does when automation switches the block: tells the block.</summary>
        public void SetActivatedFromHost(bool activated)
        {
            mActivated = activated;
            if (ActivatedChanged != null)
            {
                ActivatedChanged(this, new IRuntimeHook.FunctionBlockActivatedChangedEventArgs(activated));
            }
        }

        public void Dispose()
        {
            Disposed = true;
        }
    }
}
