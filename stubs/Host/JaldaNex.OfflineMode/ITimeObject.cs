// Stand-in for the host's offline-mode time value.
namespace JaldaNex.OfflineMode
{
    public interface ITimeObject : IDeepCloneable<ITimeObject>
    {
        TimeMode Mode { get; }

        long Time { get; }
    }
}
