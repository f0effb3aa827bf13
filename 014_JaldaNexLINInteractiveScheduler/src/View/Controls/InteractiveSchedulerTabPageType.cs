/*
 * The two tab pages of the scheduler view: schedule tables and frames.
 */
namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
	
	public enum InteractiveSchedulerTabPageType
	{
		PageScheduleTables,
		PageFrames
	}
}
