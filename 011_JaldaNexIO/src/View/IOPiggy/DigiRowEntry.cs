/*
 * Row for a digital pin that keeps its acquisition trigger in the config's
 * TriggerSettings.DigitalAcquisition instead of the row, so every row sharing that config sees and
 * changes one value. Its group label is the localized Digital string.
 */
using System;
using JaldaNex.IO.IOPiggy;
using JaldaNex.IO.Properties;

namespace JaldaNex.IO.View.IOPiggy
{
    internal class DigiRowEntry : AbstractRowEntry
    {
        public DigiRowEntry(int pin, IIOElement ioElement, IIOPiggyConfig config)
            : base(pin, ioElement, config)
        {
        }

        public override TriggerType Acquisition
        {
            get { return mConfig.TriggerSettings.DigitalAcquisition; }
            set { mConfig.TriggerSettings.DigitalAcquisition = value; }
        }

        public override String Group
        {
            get { return LocalStrings.Digital; }
        }

        /// <summary>
        /// Each flag is true only when DigitalAcquisition equals its trigger type. Setting a flag
        /// to true replaces the stored type, and setting it to false does nothing. For example,
        /// setting TriggerDigital to true turns TriggerCyclic to false.
        /// </summary>
        public override bool TriggerAnalog
        {
            get { return mConfig.TriggerSettings.DigitalAcquisition == TriggerType.TriggerAnalog; }
            set
            {
                if (value)
                {
                    mConfig.TriggerSettings.DigitalAcquisition = TriggerType.TriggerAnalog;
                }
            }
        }

        public override bool TriggerCyclic
        {
            get { return mConfig.TriggerSettings.DigitalAcquisition == TriggerType.Cyclic; }
            set
            {
                if (value)
                {
                    mConfig.TriggerSettings.DigitalAcquisition = TriggerType.Cyclic;
                }
            }
        }

        public override bool TriggerDigital
        {
            get { return mConfig.TriggerSettings.DigitalAcquisition == TriggerType.TriggerDigital; }
            set
            {
                if (value)
                {
                    mConfig.TriggerSettings.DigitalAcquisition = TriggerType.TriggerDigital;
                }
            }
        }
    }
}
