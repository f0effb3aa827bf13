namespace ZenraRo.TestTrace
{
    /// <summary>
    /// The part of the window that the native side asks to be updated (OnUIUpdateRequired).
    /// </summary>
    public enum UIUpdateElement
    {
        eUndefined,
        eToolbar,
        eExplorerView,
        eBufferState,
        eMainBufferTimestamp,
        eAnalyseBufferTimestamp,
        eContextMenu,
        eSortMenu,
        eSortButton,
        eProcessingModeMenu,
        eProcessingModeButton,
        eProcessingCategories,
        eEditUndoButton,
        eEditRedoButton
    }
}
