// Stand-in for the host's Car2x application manager (namespace JaldaNex.Wlan): reports application events.
using System;

namespace JaldaNex.Wlan
{
    /// <summary>
    /// Reports the Car2x application events.
    /// </summary>
    public interface ICar2xApplicationManagerNet
    {
        event EventHandler<Car2xApplicationEventArgs> OnCar2xApplicationEvent;

        uint PublishEventHash(string eventHash);
    }
}
