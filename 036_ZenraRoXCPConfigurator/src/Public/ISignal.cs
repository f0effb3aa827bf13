namespace ZenraRo.XCPConfigurator.Public
{
    /// <summary>
    /// None is the zero value, so an unset AxisType means no axis.
    /// </summary>
    public enum AxisType
    {
        None,
        Axis,
        AxisX,
        AxisY
    }

    /// <summary>
    /// Unused is the zero value and therefore the default read mode.
    /// </summary>
    public enum XcpSignalReadMode
    {
        Unused,
        Polling,
        DAQ,
        OnConnect,
        Cyclic
    }

    /// <summary>
    /// The database id and name are read-only, while the read settings are writable.
    /// </summary>
    public interface ISignal
    {
        uint SignalDatabaseId { get; }
        string Name { get; }        
        bool Enabled { get; set; }
        bool AutoRead { get; set; }
        uint EventCycle { get; set; }
        XcpSignalReadMode ReadMode { get; set; }
        bool Readonly { get; }
        uint Dimension { get; }
        AxisType AxisType { get; }
        void Refresh();
    }
}
