// Stand-in for the host's measurement setup button client interface (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// A component shown as a button in the host's measurement setup.
    /// </summary>
    public interface IMeasurementSetupButtonClient
    {
        bool HelpRequested();

        MeasurementSetupButtonInfo OpenWindowButton { get; }
    }
}
