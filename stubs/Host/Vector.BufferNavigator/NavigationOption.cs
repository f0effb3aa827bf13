// Stand-in for the maker's buffer navigator control library (namespace Vector.BufferNavigator).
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
        LoadView
    }
}
