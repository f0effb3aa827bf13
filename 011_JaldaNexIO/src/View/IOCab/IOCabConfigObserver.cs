/*
 * Rewrites the IOCab configuration's pins and acquisition settings to match its selected config
 * type. The constructor keeps the config reference, and ApplyChanges reads ConfigType on each call
 * and runs one preset routine that changes that config in place. Disabled turns off every digital,
 * PWM and analog pin and both triggers. Standard assigns fixed names and modes. Custom only
 * activates cyclic settings and leaves the pins as they are.
 */
using JaldaNex.IO.IOCab;

namespace JaldaNex.IO.View.IOCab
{
    /// <summary>
    /// Handles the observable IOCabConfig
    /// </summary>
    class IOCabConfigObserver : IConfigObserver
    {
        public IOCabConfigObserver(IIOCabConfig config)
        {
            mConfig = config;
        }
        /// <summary>
        /// Set config to custom
        /// </summary>
        private void SetCustomConfig()
        {
            // Pins and triggers keep whatever values they already have; only cyclic settings are
            // forced active.
            mConfig.CyclicSettings.Active = true;
        }
        /// <summary>
        /// Set config to disabled
        /// </summary>
        private void SetDisabledConfig()
        {
            foreach (IIOPin pin in mConfig.DigiIOPins)
            {               
                pin.Mode = IOMode.Disabled;
            }
            mConfig.PWMPin.Mode = IOMode.Disabled;
            foreach (IIOPin pin in mConfig.AnalogPins)
            {               
                pin.Mode = IOMode.Disabled;
            }
            mConfig.AnalogTriggerSettings.Active = false;
            mConfig.DigitalTriggerSettings.Active = false;
            // Cyclic settings stay active even when everything else is disabled.
            mConfig.CyclicSettings.Active = true;
        }
        /// <summary>
        /// Set config to standard
        /// </summary>
        private void SetStandardConfig()
        {            
            // Needs at least eight digital pins, or indexing throws IndexOutOfRangeException. Pins
            // 0 to 3 get Function3 and pins 4 to 7 get Function1.
            IIOPin[] DigiIOPins = mConfig.DigiIOPins;
            DigiIOPins[0].Mode = IOMode.Function3;
            DigiIOPins[0].Name = "DOUT0";
            DigiIOPins[1].Mode = IOMode.Function3;
            DigiIOPins[1].Name = "DOUT0b";
            DigiIOPins[2].Mode = IOMode.Function3;
            DigiIOPins[2].Name = "DOUT1";
            DigiIOPins[3].Mode = IOMode.Function3;
            DigiIOPins[3].Name = "DOUT1b";
            DigiIOPins[4].Mode = IOMode.Function1;
            DigiIOPins[4].Name = "DIN0";
            DigiIOPins[5].Mode = IOMode.Function1;
            DigiIOPins[5].Name = "DIN1";
            DigiIOPins[6].Mode = IOMode.Function1;
            DigiIOPins[6].Name = "DIN2";
            DigiIOPins[7].Mode = IOMode.Function1;
            DigiIOPins[7].Name = "DIN3";
            IIOPin PWMPin = mConfig.PWMPin;
            PWMPin.Mode = IOMode.Function1;
            PWMPin.Name = "PWM";
            // Needs at least four analog pins. Indices 0 and 1 become AIN0 and AIN1 with
            // Function1, and indices 2 and 3 become AOUT0 and AOUT1 with Function2, since the name
            // subtracts 2.
            IIOPin[] AnalogPins = mConfig.AnalogPins;
            for (int i = 0; i < 2; i++)
            {
                AnalogPins[i].Mode = IOMode.Function1;
                AnalogPins[i].Name = "AIN" + i;
            }
            for(int i = 2; i < 4; i++)
            {
                AnalogPins[i].Mode = IOMode.Function2;
                AnalogPins[i].Name = "AOUT" + (i-2);
            }              
            mConfig.CyclicSettings.Active = true;
            mConfig.AnalogTriggerSettings.Active = false;
            mConfig.DigitalTriggerSettings.Active = false;
        }

        public void ApplyChanges()
        {
            // A ConfigType value outside these three cases leaves the config unchanged.
            switch (mConfig.ConfigType)
            {
                case ConfigType.Disabled:
                    {
                        SetDisabledConfig();
                    }
                    break;
                case ConfigType.Standard:
                    {
                        SetStandardConfig();
                    }
                    break;
                case ConfigType.Custom:
                    {
                        SetCustomConfig();
                    }
                    break;
            }
        }

        readonly private IIOCabConfig mConfig;

    }
}
