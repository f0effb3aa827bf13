// Stand-in for the database library's LIN slot kinds (namespace Vector.COMdbLib).
namespace Vector.COMdbLib
{
    /// <summary>
    /// The kinds of schedule table slots.
    /// </summary>
    public enum LINSlotType
    {
        AssignFrameIdRangeSlot = 0,
        AssignFrameIdSlot = 1,
        AssignNADSlot = 2,
        ConditionalChangeNADSlot = 3,
        DataDumpSlot = 4,
        DiagnosticFrameSlot = 5,
        EventTriggeredFrameSlot = 6,
        FreeFormatSlot = 7,
        SaveConfigurationSlot = 8,
        SporadicFrameSlot = 9,
        UnassignFrameIdSlot = 10,
        UnconditionalFrameSlot = 11,
    }
}
