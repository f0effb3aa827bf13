/*
 * Row for a PWM pin whose acquisition trigger is the config's TriggerSettings.PWMAcquisition. The
 * value is held in shared settings, not in the row, so rows built with the same config share it.
 * Its group label is the localized PWM string.
 */
using System;
using JaldaNex.IO.IOPiggy;
using JaldaNex.IO.Properties;

namespace JaldaNex.IO.View.IOPiggy
{
    internal class PWMRowEntry : AbstractRowEntry
    {
        public PWMRowEntry(int pin, IIOElement ioElement, IIOPiggyConfig config)
            : base(pin, ioElement, config)
        {
        }

        public override TriggerType Acquisition
        {
            get { return mConfig.TriggerSettings.PWMAcquisition; }
            set { mConfig.TriggerSettings.PWMAcquisition = value; }
        }

        public override String Group
        {
            get { return LocalStrings.PWM; }
        }

        /// <summary>
        /// The three flags mirror the one PWMAcquisition value. A getter is true only for the
        /// stored type, a true assignment stores its type, and a false assignment changes nothing.
        /// For example, setting TriggerAnalog to true clears TriggerCyclic.
        /// </summary>
        public override bool TriggerAnalog
        {
            get { return mConfig.TriggerSettings.PWMAcquisition == TriggerType.TriggerAnalog; }
            set
            {
                if (value)
                {
                    mConfig.TriggerSettings.PWMAcquisition = TriggerType.TriggerAnalog;
                }
            }
        }

        public override bool TriggerCyclic
        {
            get { return mConfig.TriggerSettings.PWMAcquisition == TriggerType.Cyclic; }
            set
            {
                if (value)
                {
                    mConfig.TriggerSettings.PWMAcquisition = TriggerType.Cyclic;
                }
            }
        }

        public override bool TriggerDigital
        {
            get { return mConfig.TriggerSettings.PWMAcquisition == TriggerType.TriggerDigital; }
            set
            {
                if (value)
                {
                    mConfig.TriggerSettings.PWMAcquisition = TriggerType.TriggerDigital;
                }
            }
        }
    }
}
