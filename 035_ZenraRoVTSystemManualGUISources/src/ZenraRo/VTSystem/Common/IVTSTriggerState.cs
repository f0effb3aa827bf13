namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// Settings of one trigger of a channel or module.
    /// </summary>
    public interface IVTSTriggerState
    {
        uint EdgeType { get; set; }

        uint ExtSettings { get; set; }

        double MinPulseWidth { get; set; }

        uint PreTriggers { get; set; }

        double RestartTime { get; set; }

        uint RestartTriggers { get; set; }

        uint SourceChannel { get; set; }

        bool Started { get; set; }

        uint ThresholdEventCount { get; set; }
    }
}
