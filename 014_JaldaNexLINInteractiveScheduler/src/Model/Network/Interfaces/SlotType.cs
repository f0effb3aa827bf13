namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	/// <summary>
	/// Values are stored by number; ReadByIdentifierSlot is 20, not 12, so do not renumber.
	/// </summary>
	public enum SlotType
	{
		/// <summary>
		/// ILINScheduleTableEntryAssignFrameIdRange
		/// </summary>
		AssignFrameIdRangeSlot = 0,
		/// <summary>
		/// ILINScheduleTableEntryAssignFrameId
		/// </summary>
		AssignFrameIdSlot = 1,
		/// <summary>
		/// ILINScheduleTableEntryAssignNAD
		/// </summary>
		AssignNADSlot = 2,
		/// <summary>
		/// ILINScheduleTableEntryConditionalChangeNAD
		/// </summary>
		ConditionalChangeNADSlot = 3,
		/// <summary>
		/// ILINScheduleTableEntryDataDump
		/// </summary>
		DataDumpSlot = 4,
		/// <summary>
		/// ILINScheduleTableEntryDiagnosticFrame
		/// </summary>
		DiagnosticFrameSlot = 5,
		/// <summary>
		/// ILINScheduleTableEntryEventTriggeredFrame
		/// </summary>
		EventTriggeredFrameSlot = 6,
		/// <summary>
		/// ILINScheduleTableEntryFreeFormat
		/// </summary>
		FreeFormatSlot = 7,
		/// <summary>
		/// ILINScheduleTableEntrySaveConfiguration
		/// </summary>
		SaveConfigurationSlot = 8,
		/// <summary>
		/// ILINScheduleTableEntrySporadicFrame
		/// </summary>
		SporadicFrameSlot = 9,
		/// <summary>
		/// ILINScheduleTableEntryUnassignFrameId
		/// </summary>
		UnassignFrameIdSlot = 10,
		/// <summary>
		/// ILINScheduleTableEntryFrame / ILINScheduleTableEntryUnconditionalFrame
		/// </summary>
		UnconditionalFrameSlot = 11,
		/// <summary>
		/// ILINScheduleTableEntryReadByIdentifier
		/// </summary>
		ReadByIdentifierSlot = 20
	}
}
