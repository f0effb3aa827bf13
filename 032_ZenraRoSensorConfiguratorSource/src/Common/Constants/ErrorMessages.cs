namespace ZenraRo.SensorConfigurator.Source.Common.Constants
{
    /// <summary>
    /// Messages of the exceptions the import throws.
    /// </summary>
    internal static class ErrorMessages
    {
        public const string I2CSlaveAddFailed = "I2CSlaveAddFailed";
        public const string I2CFrameAddFailed = "I2CFrameAddFailed";
    }
}
