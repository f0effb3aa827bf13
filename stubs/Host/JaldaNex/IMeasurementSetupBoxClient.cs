// Stand-in for the host's measurement setup box client interface (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// A block of the measurement setup that asks the host for context help.
    /// </summary>
    public interface IMeasurementSetupBoxClient
    {
        bool HelpRequested();
    }
}
