// Stand-in for the maker's buffer navigator control library (namespace Vector.BufferNavigator): where a
// navigation moves the view buffer; the names of both of its callers' versions, same meaning same value.
namespace Vector.BufferNavigator
{
    /// <summary>
    /// Where the user navigated to.
    /// </summary>
    public enum NavigationOption
    {
        Cancel,
        GoUpHalfScreen,
        GoDownHalfScreen,
        NewestEvent,
        OldestEvent,
        SelectedTime,
        LoadView,
        eMoveToViewBufferMidTimestamp,
        eMoveToViewBufferMidTimestampInverse,
        eCancel = Cancel,
        eMoveToViewBufferOldestTimestamp = OldestEvent,
        eMoveToViewBufferNewestTimestamp = NewestEvent,
        eUserDefinedTimestamp = SelectedTime,
        eReloadViewBuffer = LoadView
    }
}
