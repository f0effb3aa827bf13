/*
 * Table origin; UserDefinedTable is zero and is therefore the default.
 */
namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	public enum ScheduleTableType
	{
		UserDefinedTable = 0,
		DatabaseTable = 1
	}
}
