/*
 * Sleep states; Awake is zero and is therefore the default.
 */
namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public enum SleepState
	{
		Awake = 0,
		Asleep = 1
	}
}
