/*
 * Exposes a settable MOSTDevice device name with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyMostDeviceName
    {
        MOSTDevice DeviceName { get; set; }
        string DeviceNameHint { get; }
    }
}
