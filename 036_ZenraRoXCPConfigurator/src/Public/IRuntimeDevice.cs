/*
 * Extends a device with its runtime measurement groups, lookup of the active group or of a group
 * by name, and setting its EcuRtStatus.
 */
using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Application;

namespace ZenraRo.XCPConfigurator.Public
{
    public interface IRuntimeDevice : IDevice
    {
        List<IRuntimeMeasurementGroup> MeasurementGroupList { get; }
        IRuntimeMeasurementGroup GetActiveMeasurementGroup();
        IRuntimeMeasurementGroup GetMeasurementGroup(string name);
        void SetState(EcuRtStatus state);           
    }
}
