namespace ZenraRo.XCPConfigurator.Application
{
    /// <summary>
    /// Feature bits beyond the ones of VCallbackProvider.XcpFeatureMode.
    /// </summary>
    internal enum FeatureMode
    {
        /// <summary>
        /// Measuring signals with a BSW identifier.
        /// </summary>
        BSWSignalMeasurement = 16
    }
}
