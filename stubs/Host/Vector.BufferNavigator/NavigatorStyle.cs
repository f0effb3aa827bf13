// Stand-in for the maker's buffer navigator library (Vector.BufferNavigator): how the navigator looks.
namespace Vector.BufferNavigator
{
    public enum NavigatorStyle
    {
        OnlineOffline,
        Continuous,
        Slider
    }
}
