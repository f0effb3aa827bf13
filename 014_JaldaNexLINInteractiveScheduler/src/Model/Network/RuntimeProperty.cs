/*
 * Numeric keys for RuntimeProperties; the uint backing lets each convert directly to
 * PropertyValue's uint Key.
 */
namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
	internal enum RuntimeProperty : uint
	{
		ID = 0,
		ParentID = 1,
		ListIndex = 2,
		Active = 3,
		ChannelNumber = 100,
		StartUpScheduleTableIndex = 101,
		StartUpSchedulerRunningState = 102,
		StartUpMasterSimulationState = 103,
		SyncBreakLength = 104,
		SyncDelimiterLength = 105
	}
}
