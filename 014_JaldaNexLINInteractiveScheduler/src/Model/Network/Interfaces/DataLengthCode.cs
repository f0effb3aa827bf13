/*
 * Byte-backed; each member's value equals its suffix, 0 through 8.
 */
namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public enum DataLengthCode : byte
	{
		Dlc0 = 0,
		Dlc1,
		Dlc2,
		Dlc3,
		Dlc4,
		Dlc5,
		Dlc6,
		Dlc7,
		Dlc8
	}
}
