namespace ZenraRo.XCPConfigurator.Public
{
    /// <summary>
    /// A signal of a measurement group as the configuration (scripts, COM) sees it.
    /// </summary>
    public interface IConfigurationSignal
    {
        /// <summary>
        /// The id of the signal in the A2L database.
        /// </summary>
        uint SignalDatabaseId { get; }
    }
}
