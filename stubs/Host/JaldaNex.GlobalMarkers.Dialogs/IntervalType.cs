// Stand-in for the host's global marker dialogs (namespace JaldaNex.GlobalMarkers.Dialogs): the kind of an interval measurement.
namespace JaldaNex.GlobalMarkers.Dialogs
{
    public enum IntervalType
    {
        IntervalTypeNone = 0,
        IntervalTypeDifference = 1
    }
}
