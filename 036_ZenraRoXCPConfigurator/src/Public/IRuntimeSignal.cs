/*
 * Extends a signal with its system variable, its axis signals and a settable prescaler.
 */
using System.Collections.Generic;

namespace ZenraRo.XCPConfigurator.Public
{
    public interface IRuntimeSignal : ISignal
    {
        ISysVar SysVar { get; }
        List<IAxisSignal> AxisSignalList { get; }

        uint Prescaler { get; set; }        
    }
}
