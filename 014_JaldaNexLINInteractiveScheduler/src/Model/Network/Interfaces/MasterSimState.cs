/*
 * Simulation states; SuppressedByMasterMode is zero and is therefore the default.
 */
namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public enum MasterSimState
	{
		SuppressedByMasterMode = 0,
		NotSimulated = 1,
		Simulated = 2,
		NotApplicable = 3
	}
}
