/*
 * Declares what a simulation source offers the map window. It raises lifecycle events for start,
 * stop, pause, resume, clear and sync, an Updated event with time data, and a removal event per
 * address. It exposes the known addresses and their new-object info, along with application events
 * keyed by a ulong. Its per-object getters return position, speed, course and time. The getters
 * take object, so each implementer decides which keys it accepts. ContainsObject and ContainsEvent
 * let callers test a key first.
 */
using System;
using System.Collections.Generic;
using JaldaNex.Wlan;

namespace JaldaNex.MapWindow
{
    public enum SimulationState
    {
        /// <summary>
        /// Stopped is zero, so a default-initialized SimulationState reads as Stopped.
        /// </summary>
        Stopped = 0,
        Running = 1,
        Paused = 2
    }

    public delegate void TimeEventHandler(object sender, TimeEventArgs e);

    public interface ISimulation
    {
        event EventHandler Started;
        event EventHandler Stopped;
        event EventHandler Paused;
        event EventHandler Resumed;
        event TimeEventHandler Updated;
        event EventHandler Cleared;
        event AddressEventHandler AddressRemoved;
        event EventHandler SyncStarted;

        ICollection<IGeoNetworkingAddress> Objects { get; }

        List<MapObject> CaplMapObjects { get; }

        Dictionary<IGeoNetworkingAddress, NewObjectInfo> NewObjectsInfo { get; }

        Dictionary<ulong, Car2xApplicationEvent> ApplicationEvents { get; }

        SimulationState State { get; }

        double GetLatitude(object obj);

        double GetLongitude(object obj);

        double GetAltitude(object obj);

        double GetSpeed(object obj);

        double GetCourse(object obj);

        long GetTime(object obj);

        long GetAppEventTime(object obj);

        GeoCoordinate GetCoordinate(object obj);

        bool ContainsObject(object obj);

        bool ContainsEvent(object obj);
    }
}
