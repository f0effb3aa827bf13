namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public interface IIndexable
	{
		#region Properties

		/// <summary>
		/// Index of this member. Property SendValue uses this value as index. For Tables the index of the running table
		/// is set, for frames the HardwareIndex is used (index of transmit and receive frames without user defined ones)
		/// </summary>
		int Index { get; }
		#endregion
	}
}
