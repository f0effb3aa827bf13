/*
 * Distinguishes manual from periodic triggering. Invalid is value 0, so it is the default.
 */
namespace JaldaNex.A429.IG.Model
{
    public enum TriggerType
    {
        Invalid,
        Manual,
        Periodic
    }
}
