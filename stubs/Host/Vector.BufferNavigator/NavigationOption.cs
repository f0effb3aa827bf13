// Stand-in for the maker's buffer navigator library (Vector.BufferNavigator): where a navigation moves the view buffer.
namespace Vector.BufferNavigator
{
    public enum NavigationOption
    {
        eCancel,
        eMoveToViewBufferOldestTimestamp,
        eMoveToViewBufferNewestTimestamp,
        eMoveToViewBufferMidTimestamp,
        eMoveToViewBufferMidTimestampInverse,
        eUserDefinedTimestamp,
        eReloadViewBuffer
    }
}
