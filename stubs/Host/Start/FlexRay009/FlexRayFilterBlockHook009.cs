// Host stand-in for part 009: the runtime hook of a FlexRay filter block; keeps what the block sets (activation,
// on/off, pass or block of unconfigured traffic) and the configured events registered for filtering.
using System;
using HostStart.Afdx006;
using JaldaNex;

namespace HostStart.FlexRay009
{
    public class FlexRayFilterBlockHook009 : IFlexRayFilterBlockHook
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

        /// <summary>False while the host runs a measurement that does not allow switching.</summary>
        public bool BlockStatusChangeableDuringMeasurement { get; set; } = true;

        /// <summary>The registered events (the AFDX stand-in's checker keeps the set).</summary>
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
