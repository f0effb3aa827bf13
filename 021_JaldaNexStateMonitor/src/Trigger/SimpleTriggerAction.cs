/*
 * Actions a simple trigger can take: none, pause, or stop the measurement.
 */
namespace JaldaNex.StateMonitor.Trigger
{
    enum SimpleTriggerAction
    {
        ActionNoAction,
        ActionPause,
        ActionMeasurementStop
    }
}
