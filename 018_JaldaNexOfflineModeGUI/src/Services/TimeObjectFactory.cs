/*
 * Creates a new TimeObject from a time value and mode on each call, hiding the concrete type.
 */
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Services
{
    internal class TimeObjectFactory : ITimeObjectFactory
    {
        public ITimeObject CreateTimeObject(long time, TimeMode mode) => new TimeObject(time, mode);
    }
}
