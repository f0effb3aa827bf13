/*
 * Receives measurement start, with an online-mode flag, and measurement stop.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    public interface IMeasurementObserver
    {
        void OnMeasurementStart(bool isCanoeInOnlineMode);
        void OnMeasurementStop();
    }
}
