using JaldaNex.IO.VN1630IO;

namespace JaldaNex.IO.View.VN1630IO
{
    /// <summary>
    /// Applies the selected configuration type to the IO pins of the device.
    /// </summary>
    class VN1630IOConfigObserver : IConfigObserver
    {
        #region Fields
        
        private readonly IVN1630IOConfig mConfig;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="config">IO configuration to observe.</param>
        public VN1630IOConfigObserver(IVN1630IOConfig config)
        {
            mConfig = config;
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Configure an IO pin.
        /// </summary>
        /// <param name="isDigital">Set to true, if the currently configured ping is digital IO, otherwise it is regarded as analog.</param>
        /// <param name="index">Pin index.</param>
        /// <param name="mode"><see cref="IOMode"/>.</param>
        /// <param name="name">Pin name.</param>
        private void ConfigurePin(bool isDigital, int index, IOMode mode, string name)
        {
            if (isDigital)
            {
                // Out-of-range indices are silently skipped, so a standard mapping can be applied
                // to variants with fewer pins without throwing.
                if (mConfig.DigiIOPins.Length > index)
                {
                    mConfig.DigiIOPins[index].Mode = mode;
                    mConfig.DigiIOPins[index].Name = name;
                }
            }
            else
            {
                // Analog
                if (mConfig.AnalogPins.Length > index)
                {
                    mConfig.AnalogPins[index].Mode = mode;
                    mConfig.AnalogPins[index].Name = name;
                }
            }
        }

        /// <summary>
        /// Set the disabled config: All IO pins are set to <see cref="IOMode.Disabled"/>.
        /// </summary>
        private void SetDisabledConfig()
        {
            // Only the modes are reset. Pin names are kept, so switching back to Custom still
            // shows the earlier names.
            foreach (var pin in mConfig.DigiIOPins)
            {
                pin.Mode = IOMode.Disabled;
            }
            foreach (var pin in mConfig.AnalogPins)
            {
                pin.Mode = IOMode.Disabled;
            }
        }

        /// <summary>
        /// Set the standard IO mapping.
        /// </summary>
        private void SetStandardConfig()
        {
            // Set digital
            if (mConfig.Variant == 3 ||
                mConfig.Variant == 4)
            {
                // Variants 3 and 4 configure only digital pin 0. Their other pins, including
                // analog, keep whatever mode they held before.
                ConfigurePin(true, 0, IOMode.Function2, "DOUT");
            }
            else
            {
                ConfigurePin(true, 0, IOMode.Function1, "DIN0");
                ConfigurePin(true, 1, IOMode.Function1, "DIN1");
                ConfigurePin(true, 2, IOMode.Function2, "DOUT");
                ConfigurePin(true, 3, IOMode.Function1, "DIN2");
                ConfigurePin(true, 4, IOMode.Function1, "DIN3");
                // Index 0 of the analog pins is skipped by ConfigurePin when the variant has no
                // analog pins.
                ConfigurePin(false, 0, IOMode.Function1, "AIN");
            }
        }
        #endregion
        /// <summary>
        /// This method is called when the device is activated and the IO block needs to apply the desired
        /// bit assignment.
        /// </summary>
        public void ApplyChanges()
        {
            // Any ConfigType value not listed here leaves the pins untouched, the same as Custom.
            switch (mConfig.ConfigType)
            {
                case ConfigType.Disabled:
                    SetDisabledConfig();
                    break;
                case ConfigType.Standard:
                    SetStandardConfig();
                    break;
                // Custom keeps the pin modes and names the user has already set.
                case ConfigType.Custom:
                    // Nothing to do
                    break;
            }
        }
    }
}
