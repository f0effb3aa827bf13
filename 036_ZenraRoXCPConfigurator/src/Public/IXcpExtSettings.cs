/*
 * Describes an extended device parameter by name, description and type. Numerical entries add a
 * value with minimum and maximum bounds, and collection entries add a single integer value.
 */
using System;

namespace ZenraRo.XCPConfigurator.Public
{
    public interface IXcpExtSettings
    {
        string Parameter { get; }
        string Description { get; }
        ExtendedSettingsType Type { get; }
    }

    public interface IXcpExtSettingsNumerical : IXcpExtSettings
    {
        int MaxValue { get; }
        int MinValue { get; }
        int Value { get; }        
    }

    public interface IXcpExtSettingsCollection : IXcpExtSettings
    {
        int Value { get; }
    }
}
