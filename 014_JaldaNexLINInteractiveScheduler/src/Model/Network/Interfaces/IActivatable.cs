/*
 * A single read-write Active flag that networks, frames, nodes, triggers and slots share.
 */
namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public interface IActivatable
	{
		#region Properties

		bool Active
		{
			get;
			set;
		}

		#endregion Properties
	}
}
