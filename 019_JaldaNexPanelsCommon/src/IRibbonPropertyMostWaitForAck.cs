/*
 * Exposes a settable WaitForAck flag with a read-only hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyMostWaitForAck
    {
        bool WaitForAck { get; set; }
        string WaitForAckHint { get; }
    }
}
