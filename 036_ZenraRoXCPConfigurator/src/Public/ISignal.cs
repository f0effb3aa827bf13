/*
 * Defines a signal's database id, name, enable and auto-read flags, event cycle and read mode, and
 * its shape through dimension and axis type. XcpSignalReadMode lists the ways a signal can be
 * read.
 */
namespace ZenraRo.XCPConfigurator.Public
{
    public enum XcpSignalReadMode
    {
        Unused,
        Polling,
        DAQ,
        OnConnect,
        Cyclic
    }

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
