/*
 * Kinds of runtime entries; Invalid is zero, so an unset value reads as Invalid.
 */
namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces
{
	public enum InteractiveSchedulerEntryType : uint
    {
        Invalid = 0,
        Network = 1,
        ScheduleTable = 2,
        ScheduleTableSlot = 3,
        Node = 4,
        Frame = 5
    }
}
