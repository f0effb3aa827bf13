/*
 * Trigger kinds; Manual is zero and is therefore the default.
 */
namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public enum FrameTriggerType
	{
		Manual = 0,
		Periodic = 1
	}

}
