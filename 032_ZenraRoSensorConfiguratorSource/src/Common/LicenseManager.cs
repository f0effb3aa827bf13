using JaldaNex.Sensor.Interfaces;



namespace ZenraRo.SensorConfigurator.Source.Common
{
    /// <summary>
    /// Stores and provides information about available licenses.
    /// Convenience feature for the UI
    /// </summary>
    internal class LicenseManager : SingletonBase<LicenseManager>
    {
        /// <summary>
        /// All flags are fixed here and no shown code changes them. SingletonBase requires this
        /// constructor to stay private and parameterless.
        /// </summary>
        private LicenseManager()
        {
            // Sensor UI doesn't support license checks
            IsPsi5Available = true;
            IsSentAvailable = true;
            IsSpiAvailable = true;
            IsUartAvailable = true;
            IsLvdsAvailable = true;
            IsRs485Available = true;
            // I2C is the only protocol reported as unavailable.
            IsI2CAvailable = false;
        }

        public bool IsI2CAvailable { get; private set; }

        /// <summary>
        /// Indicating if license for protocol LVDS is available
        /// </summary>
        public bool IsLvdsAvailable { get; private set; }

        /// <summary>
        /// Indicating if license for protocol Psi5 is available
        /// </summary>
        public bool IsPsi5Available { get; private set; }

        /// <summary>
        /// Indicating if license for protocol Rs485 is available
        /// </summary>
        public bool IsRs485Available { get; private set; }

        /// <summary>
        /// Indicating if license for protocol SENT is available
        /// </summary>
        public bool IsSentAvailable { get; private set; }

        /// <summary>
        /// Indicating if license for protocol SPI is available
        /// </summary>
        public bool IsSpiAvailable { get; private set; }

        /// <summary>
        /// Indicating if license for protocol UART is available
        /// </summary>
        public bool IsUartAvailable { get; private set; }
    }
}
