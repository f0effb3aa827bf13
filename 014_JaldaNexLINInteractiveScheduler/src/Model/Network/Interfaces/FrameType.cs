/*
 * Frame kinds; UnconditionalFrame is zero and is therefore the default.
 */
namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public enum FrameType
	{
		UnconditionalFrame = 0,
		SporadicFrame = 1,
		EventTriggeredFrame = 2
	}
}
