/*
 * Ranks a validation issue as Warning or Error; Warning is zero.
 */
namespace ZenraRo.SensorConfigurator.Source.Common
{
    internal enum ValidationSeverity
    {
        Warning,
        Error
    }
}
