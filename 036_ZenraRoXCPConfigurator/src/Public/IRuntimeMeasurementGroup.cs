/*
 * Adds a name and a runtime signal list to a measurement group, with signal lookup by database id.
 */
using System;
using System.Collections.Generic;

namespace ZenraRo.XCPConfigurator.Public
{
    public interface IRuntimeMeasurementGroup : IMeasurementGroup
    {
        string Name { get; }

        List<IRuntimeSignal> SignalList { get; }
        IRuntimeSignal GetSignal(UInt32 SignalDatabaseId);   
    }
}
