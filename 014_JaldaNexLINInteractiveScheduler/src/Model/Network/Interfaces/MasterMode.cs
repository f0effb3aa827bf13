/*
 * Master mode; Inactive is zero and is therefore the default.
 */
namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public enum MasterMode
	{
		Inactive = 0,
		Active = 1
	}
}
