/*
 * Row for an analog pin whose acquisition trigger lives in the config's
 * TriggerSettings.AnalogAcquisition rather than in the row, so rows built with the same config
 * share that one setting. Its group label is the localized Analog string.
 */
using System;
using JaldaNex.IO.IOPiggy;
using JaldaNex.IO.Properties;

namespace JaldaNex.IO.View.IOPiggy
{
    internal class AnalogRowEntry : AbstractRowEntry
    {
        public AnalogRowEntry(int pin, IIOElement ioElement, IIOPiggyConfig config)
            : base(pin, ioElement, config)
        {
        }

        public override TriggerType Acquisition
        {
            get { return mConfig.TriggerSettings.AnalogAcquisition; }
            set { mConfig.TriggerSettings.AnalogAcquisition = value; }
        }

        public override String Group
        {
            get { return LocalStrings.Analog; }
        }

        /// <summary>
        /// The three flags are exclusive views of the single AnalogAcquisition value. Reading
        /// compares it, assigning true stores that trigger type, and assigning false is ignored.
        /// For example, setting TriggerCyclic to true makes TriggerAnalog and TriggerDigital read
        /// false.
        /// </summary>
        public override bool TriggerAnalog
        {
            get { return mConfig.TriggerSettings.AnalogAcquisition == TriggerType.TriggerAnalog; }
            set
            {
                if (value)
                {
                    mConfig.TriggerSettings.AnalogAcquisition = TriggerType.TriggerAnalog;
                }
            }
        }

        public override bool TriggerCyclic
        {
            get { return mConfig.TriggerSettings.AnalogAcquisition == TriggerType.Cyclic; }
            set
            {
                if (value)
                {
                    mConfig.TriggerSettings.AnalogAcquisition = TriggerType.Cyclic;
                }
            }
        }

        public override bool TriggerDigital
        {
            get { return mConfig.TriggerSettings.AnalogAcquisition == TriggerType.TriggerDigital; }
            set
            {
                if (value)
                {
                    mConfig.TriggerSettings.AnalogAcquisition = TriggerType.TriggerDigital;
                }
            }
        }
    }
}
