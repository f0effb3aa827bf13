// Stand-in for the host's screenshot provider interface (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// A component that prepares its control before the host captures it.
    /// </summary>
    public interface IScreenshotProvider
    {
        bool PreCaptureControl();
    }
}
