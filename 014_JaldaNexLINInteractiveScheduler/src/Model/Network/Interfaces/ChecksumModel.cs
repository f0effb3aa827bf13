/*
 * Checksum kinds; Unknown is -1, so a default value is Classic, not Unknown.
 */
namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public enum ChecksumModel
	{
		Unknown = -1,
		Classic = 0,
		Enhanced = 1
	}
}
