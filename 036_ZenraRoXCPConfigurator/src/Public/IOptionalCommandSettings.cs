/*
 * Holds one settable on/off flag per optional protocol command, telling whether the device
 * configuration uses that command.
 */
namespace ZenraRo.XCPConfigurator.Public
{
    public interface IOptionalCommandSettings
    {
        bool UseModifyBits { get; set; }
        bool UseShortDownload { get; set; }
        bool UseShortUpload { get; set; }
        bool UseGetDaqProcessorInfo { get; set; }
        bool UseGetDaqResolutionInfo { get; set; }
        bool UseSetSessionStatusCAL { get; set; }
        bool UseSetSessionStatusDAQ { get; set; }
    }
}
