/*
 * Applies preset pin layouts to an IIOPiggyConfig held from construction, changing the config
 * object in place. ApplyChanges reads the config's ConfigType and either disables every digital,
 * PWM and analog pin or gives each pin a fixed mode and name. Both presets also set the digital,
 * PWM and analog acquisition triggers to cyclic. Any other ConfigType value leaves the config
 * unchanged.
 */
using JaldaNex.IO.IOPiggy;

namespace JaldaNex.IO.View.IOPiggy
{
    class IOPiggyConfigObserver : IConfigObserver
    {
        private readonly IIOPiggyConfig mConfig;

        public IOPiggyConfigObserver(IIOPiggyConfig config)
        {
            mConfig = config;
        }

        /// <summary>
        /// Only the modes and the triggers are reset, so pin names keep whatever they held before.
        /// </summary>
        private void SetDisabledConfig()
        {
            foreach (IIOElement e in mConfig.DigiIOPins)
            {
                e.Mode = IOMode.Disabled;
            }
            mConfig.TriggerSettings.DigitalAcquisition = TriggerType.Cyclic;

            mConfig.PWMPin.Mode = IOMode.Disabled;
            mConfig.TriggerSettings.PWMAcquisition = TriggerType.Cyclic;

            foreach (IIOElement e in mConfig.AnalogPins)
            {
                e.Mode = IOMode.Disabled;
            }
            mConfig.TriggerSettings.AnalogAcquisition = TriggerType.Cyclic;
        }

        private void SetStandardConfig()
        {
            // Set digi pin defaults
            IIOElement[] digiIOPins = mConfig.DigiIOPins;
            // The counter i runs through both loops, so DigiIOPins needs at least 8 entries or the
            // indexing throws IndexOutOfRangeException; pins 0 to 3 become Function2 named DOUT0
            // to DOUT3.
            int i = 0;
            while (i < 4)
            {
                digiIOPins[i].Mode = IOMode.Function2;
                digiIOPins[i].Name = "DOUT" + i;
                i++;
            }
            // i arrives here as 4, and subtracting 4 numbers the inputs from zero, so pin 5
            // becomes "DIN1".
            while (i < 8)
            {
                digiIOPins[i].Mode = IOMode.Function1;
                digiIOPins[i].Name = "DIN" + (i - 4);
                i++;
            }
            mConfig.TriggerSettings.DigitalAcquisition = TriggerType.Cyclic;

            // Set PWM pin defaults
            IIOElement pwmPin = mConfig.PWMPin;
            pwmPin.Mode = IOMode.Function1;
            pwmPin.Name = "PWM";
            mConfig.TriggerSettings.PWMAcquisition = TriggerType.Cyclic;

            // Set analog pin defaults
            IIOElement[] analogPins = mConfig.AnalogPins;
            // AnalogPins needs at least 4 entries: pins 0 and 1 become Function2 named AOUT0 and
            // AOUT1, and pins 2 and 3 become Function1 named AIN0 and AIN1.
            for (int i1 = 0; i1 < 2; i1++)
            {
                analogPins[i1].Mode = IOMode.Function2;
                analogPins[i1].Name = "AOUT" + i1;
            }
            for (int i2 = 2; i2 < 4; i2++)
            {
                analogPins[i2].Mode = IOMode.Function1;
                analogPins[i2].Name = "AIN" + (i2 - 2);
            }
            mConfig.TriggerSettings.AnalogAcquisition = TriggerType.Cyclic;
        }

        #region IConfigObserver Members

        public void ApplyChanges()
        {
            // The switch has no default branch, so ConfigType values other than Disabled and
            // Standard change nothing.
            switch (mConfig.ConfigType)
            {
                case ConfigType.Disabled:
                    SetDisabledConfig();
                    break;
                case ConfigType.Standard:
                    SetStandardConfig();
                    break;
            }
        }

        #endregion
    }
}
