/*
 * Creates a time object from a long time value and a TimeMode.
 */
namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface ITimeObjectFactory
    {
        ITimeObject CreateTimeObject(long time, TimeMode mode);
    }
}
