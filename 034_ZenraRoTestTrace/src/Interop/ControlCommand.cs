/*
 * Lists the commands the test trace window exchanges with the native side. The members carry
 * implicit values counting from 0 in declaration order (Undefined 0, Information 1, PauseResume
 * 2), so inserting or reordering a member renumbers every later one.
 */
namespace ZenraRo.TestTrace
{
    /// <summary>
    /// The commands the test trace window sends to the native side (ControlCommandClicked) and whose
    /// state it asks for (UpdateUICommand).
    /// </summary>
    public enum ControlCommand
    {
        /// <summary>
        /// Being 0, Undefined is also the default value of an unassigned ControlCommand field.
        /// </summary>
        Undefined,
        Information,
        PauseResume,
        ClearContent,
        ToggleTimeMode,
        SelectAll,
        CopyAsText,
        ToggleGlobalCursorActive,
        FieldChooser,
        AdaptColumnWidth,
        SortAscending,
        SortsDescending,
        ResetSort,
        RestoreSort,
        ResetColumnFilter,
        NewMarker,
        EditMarker,
        RemoveMarker,
        RemoveAllMarker,
        HideMarker,
        ShowMarker,
        HideAllMarker,
        ShowAllMarker,
        NextMarker,
        PreviousMarker,
        GoToMarker,
        ActivateTeststepsShowAll,
        ActivateTeststepsShowFailed,
        ActivateTeststepsShowNone,
        ToogleAnalysisFilterCommandos,
        ToogleAnalysisFilterWait,
        AnalysisFilterChanged,
        PredefFilterChanged,
        AdditionalOutputHide,
        AdditionalOutputHorizontal,
        AdditionalOutputVertical,
        ViewAdditionalOutput,
        ExplorerLayoutLeft,
        ExplorerLayoutHide,
        SystemBufferAvailable,
        GlobalTraceSettingsSelect,
        EventAction,
        MainContextMenu,
        TraceWindowActivated
    }
}
