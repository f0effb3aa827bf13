namespace ZenraRo.XCPConfigurator.Views.MainView
{
    /// <summary>
    /// Feature mode values that lock the configurator window: no activation, or a try mode bit.
    /// </summary>
    internal static class VXcpFeatureMode
    {
        /// <summary>
        /// No feature is activated.
        /// </summary>
        public const int eXcpModeIsInvalid = 0;

        /// <summary>
        /// The bit of a try (evaluation) mode.
        /// </summary>
        public const int eXcpModeIsTryMode = 0x100;
    }
}
