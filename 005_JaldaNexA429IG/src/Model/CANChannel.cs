/*
 * Numbers the CAN channels 1 to 32 so each member's value equals its channel number. Invalid is 0,
 * and None is int.MaxValue for a channel selection mask that is not valid.
 */
namespace JaldaNex.A429.IG.Model
{
	public enum CANChannel
	{
		Invalid = 0,
		
		CAN1 = 1,
		CAN2 = 2,
		CAN3 = 3,
		CAN4 = 4,
		CAN5 = 5,
		CAN6 = 6,
		CAN7 = 7,
		CAN8 = 8,
		CAN9 = 9,
		CAN10 = 10,
		CAN11 = 11,
		CAN12 = 12,
		CAN13 = 13,
		CAN14 = 14,
		CAN15 = 15,
		CAN16 = 16,
		CAN17 = 17,
		CAN18 = 18,
		CAN19 = 19,
		CAN20 = 20,
		CAN21 = 21,
		CAN22 = 22,
		CAN23 = 23,
		CAN24 = 24,
		CAN25 = 25,
		CAN26 = 26,
		CAN27 = 27,
		CAN28 = 28,
		CAN29 = 29,
		CAN30 = 30,
		CAN31 = 31,
		CAN32 = 32,

		//value for channelSelectionMask is not valid
		None = int.MaxValue
	}
}
