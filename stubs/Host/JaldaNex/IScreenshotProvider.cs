// Stand-in for the host's screenshot hooks of a window (namespace JaldaNex).

namespace JaldaNex
{
    public interface IScreenshotProvider
    {
        bool PreCaptureControl();

        void PostCaptureControl();
    }
}
