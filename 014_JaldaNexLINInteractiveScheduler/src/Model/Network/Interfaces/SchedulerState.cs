/*
 * Scheduler states; Started is zero and is therefore the default.
 */
namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public enum SchedulerState
	{
		Started = 0,
		Stopped = 1
	}
}
