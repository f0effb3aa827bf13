/*
 * Lists two view modes. None is zero, the default of an unset View.
 */
namespace JaldaNex.MapWindow
{
    public enum View
    {
        None = 0,
        Detail = 1
    }
}
