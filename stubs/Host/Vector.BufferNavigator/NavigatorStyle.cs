// Stand-in for the maker's buffer navigator control library (namespace Vector.BufferNavigator).
namespace Vector.BufferNavigator
{
    /// <summary>
    /// How the navigator is drawn.
    /// </summary>
    public enum NavigatorStyle
    {
        Vertical,
        OnlineOffline,
        Continuous,
        Slider
    }
}
