/*
 * Declares settable double values for pause, play and stop switching, each paired with a read-only
 * hint string.
 */
namespace JaldaNex.Panels.Common
{
    public interface IRibbonPropertyMediaSwitchValues
    {
        double SwitchPause { get; set; }
        string SwitchPauseHint { get; }
        double SwitchPlay { get; set; }
        string SwitchPlayHint { get; }
        double SwitchStop { get; set; }
        string SwitchStopHint { get; }
    }

}
