namespace JaldaNex.MapWindow
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using JaldaNex.Serialization;
    using JaldaNex.Wlan;
    using JaldaNex.MapWindow.Utils;
    using JaldaNex.Wlan.Util;

    /// <summary>
    /// Simulation class for map window simulation.
    /// </summary>
    public class Simulation : ISimulation
    {
        /// <summary>
        /// Current simulation time.
        /// </summary>
        private static long currentTime;

        /// <summary>
        /// Mapping of geo nentworking address to coordnate informations.
        /// </summary>
        private Dictionary<IGeoNetworkingAddress, SampledGeoCoordinate> eventOfSender
            = new Dictionary<IGeoNetworkingAddress, SampledGeoCoordinate>();

        /// <summary>
        /// Geo Event Buffer from the system.
        /// </summary>
        private IGeoEventBuffer buffer;

        /// <summary>
        /// Configured Event factory from the system.
        /// </summary>
        private IConfiguredEventFactory configuredEventFactory;

        /// <summary>
        /// Mapping of mac address to object configured information.
        /// </summary>
        private Dictionary<IGeoNetworkingAddress, NewObjectInfo> newObjectsInfo = new Dictionary<IGeoNetworkingAddress, NewObjectInfo>();

        /// <summary>
        /// Host for configured geo coordinate object.
        /// These objects are used to visualize objects by DLL interface.
        /// They are managed by map window simulation class because map window simulation is the main context.
        /// </summary>
        private List<IGeoEventHost> geoEventHosts = new List<IGeoEventHost>();

        /// <summary>
        /// Looks up node name, color and assigned node for newly seen addresses.
        /// </summary>
        private ICar2xDataManager mC2xDataManager;

        /// <summary>
        /// Handles of map objects that are not events.
        /// </summary>
        private HashSet<long> mMapObjectHandles = new HashSet<long>();

        /// <summary>
        /// Passed to the buffer when application events are synced.
        /// </summary>
        private IWlanApplication mWlanApplication;

        /// <summary>
        /// Ids of application events required by DLLs.
        /// </summary>
        private HashSet<long> mAppEventIds = new HashSet<long>();

        /// <summary>
        /// Required map objects for caplCAN::MapCANGetFirstMapObject.
        /// </summary>
        private List<MapObject> mMapObjects = new List<MapObject>();

        /// <summary>
        /// App Event objects required by DLLs which registered application filter.
        /// </summary>
        private Dictionary<ulong, Car2xApplicationEvent> mAppEvents = new Dictionary<ulong, Car2xApplicationEvent>();

        /// <summary>
        /// Initializes a new instance of the <see cref="Simulation"/> class.
        /// </summary>
        /// <param name="buffer">Geo Event Buffer.</param>
        /// <param name="configuredEventFactory">Configured Event factory.</param>
        /// <param name="c2xDataManager">Car2x Data manager that is used for node query.</param>
        /// <param name="application">Wlan application instance.</param>
        public Simulation(IGeoEventBuffer buffer,
                          IConfiguredEventFactory configuredEventFactory,
                          ICar2xDataManager c2xDataManager,
                          IWlanApplication application)
        {
            this.buffer = buffer;
            this.configuredEventFactory = configuredEventFactory;
            this.mWlanApplication = application;
            this.mC2xDataManager = c2xDataManager;
            // Subscribed here and unsubscribed in Dispose. Without that, the buffer keeps this
            // instance reachable and keeps calling it after disposal.
            buffer.NewGeoNetworkingAddressSeen += GeoEventBuffer_NewGeoNetworkingAddressSeen;
        }

        /// <summary>
        /// Get called when new geo networking address seen.
        /// </summary>
        /// <param name="sender">Mostly application of wlan network.</param>
        /// <param name="e">New Geo Networking Address that we never seen before.</param>
        private void GeoEventBuffer_NewGeoNetworkingAddressSeen(object sender, GeoAddressArgs e)
        {
            //// 1) Add mapping to geoeventhosts
            IConfiguredGeoCoordinate configuredEvent =
                this.configuredEventFactory.CreateConfiguredGeoCoordinate(e.Address);
            // The host is registered with the buffer here and unregistered in Dispose.
            IGeoEventHost geoEventHost = buffer.AddConfiguredGeoCoordinate(configuredEvent);
            //// 2) Save new seen obj information
            ICar2xNode candidate = mC2xDataManager.GetItsNodeByDeviceId(e.Address.DeviceId);
            // Name is empty when no node matches the device id. NodeName becomes
            // "DatabaseName::Name" only when the node has an assigned node, otherwise it stays
            // empty.
            NewObjectInfo info = new NewObjectInfo()
                                     {
                                         ProtocolType = e.ProtocolType,
                                         RFlag = e.RFlag,
                                         Name = (candidate == null) ? "" : candidate.Name,
                                         NodeName = ""
                                     };
            if (candidate != null)
            {
                // ObjColor keeps its default when no node matches.
                info.ObjColor = ColorUtil.UInt32ToColor(candidate.Color);
                if (candidate.AssignedNode != null)
                {
                    info.NodeName = candidate.AssignedNode.DatabaseName + "::" + candidate.AssignedNode.Name;
                }
            }
            // A repeated address replaces the stored info.
            newObjectsInfo[e.Address] = info;
            this.geoEventHosts.Add(geoEventHost);
        }

        #region ISimulation Members

        #region Interface Implementation

        public ICollection<IGeoNetworkingAddress> Objects
        {
            get
            {
                // This is a live view of the keys. Update, SyncTo, Clear and RemoveAddress change
                // it, and enumerating it while they run throws InvalidOperationException.
                return eventOfSender.Keys;
            }
        }

        /// <summary>
        /// Get all map objects.
        /// </summary>
        public List<MapObject> CaplMapObjects
        {
            get
            {
                // The same list instance is returned, so callers see it cleared and refilled by
                // Start, Update, SyncTo and Clear.
                return this.mMapObjects;
            }
        }

        /// <summary>
        /// Get all app events.
        /// </summary>
        public Dictionary<ulong, Car2xApplicationEvent> ApplicationEvents
        {
            get
            {
                return this.mAppEvents;
            }
        }

        /// <summary>
        /// Get all new observed objects.
        /// </summary>
        public Dictionary<IGeoNetworkingAddress, NewObjectInfo> NewObjectsInfo
        {
            get
            {
                return this.newObjectsInfo;
            }
        }

        /// <summary>
        /// Get latitude for defier.
        /// </summary>
        /// <param name="obj">Defier to query.</param>
        /// <returns>Latitude.</returns>
        public double GetLatitude(object obj)
        {
            SampledGeoCoordinate coo;
            // obj must be a GeoNetworkingAddress, or the cast throws InvalidCastException. An
            // address without a current sample throws InvalidOperationException. The other Get
            // methods below follow the same rule.
            if (eventOfSender.TryGetValue((GeoNetworkingAddress)obj, out coo))
            {
                return coo.Coordinate.Location.Latitude;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Get longitude for defier.
        /// </summary>
        /// <param name="obj">Defier to query.</param>
        /// <returns>Longitude.</returns>
        public double GetLongitude(object obj)
        {
            SampledGeoCoordinate coo;
            if (eventOfSender.TryGetValue((GeoNetworkingAddress)obj, out coo))
            {
                return coo.Coordinate.Location.Longitude;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Get altitude for defier.
        /// </summary>
        /// <param name="obj">Defier to query.</param>
        /// <returns>Altitude.</returns>
        public double GetAltitude(object obj)
        {
            SampledGeoCoordinate coo;
            if (eventOfSender.TryGetValue((GeoNetworkingAddress)obj, out coo))
            {
                return coo.Coordinate.Location.Altitude;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Get speed for defier.
        /// </summary>
        /// <param name="obj">Defier to query.</param>
        /// <returns>Speed.</returns>
        public double GetSpeed(object obj)
        {
            SampledGeoCoordinate coo;
            if (eventOfSender.TryGetValue((GeoNetworkingAddress)obj, out coo))
            {
                return coo.Coordinate.Location.Speed;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Get course for defier.
        /// </summary>
        /// <param name="obj">Defier to query.</param>
        /// <returns>Course.</returns>
        public double GetCourse(object obj)
        {
            SampledGeoCoordinate coo;
            if (eventOfSender.TryGetValue((GeoNetworkingAddress)obj, out coo))
            {
                return coo.Coordinate.Location.Course;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Get time of current simulation step.
        /// </summary>
        /// <param name="obj">Object name, for geo networking address.</param>
        /// <returns>time in ns.</returns>
        public long GetTime(object obj)
        {
            // This returns the time of the sender's current sample, not the simulation time.
            SampledGeoCoordinate coo;
            if (eventOfSender.TryGetValue((GeoNetworkingAddress)obj, out coo))
            {
                return coo.Time;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Gets time of an application event.
        /// </summary>
        /// <param name="obj">Application event message object.</param>
        /// <returns>time of application layer events.</returns>
        public long GetAppEventTime(object obj)
        {
            // The time comes from the stored event with the same identity, not from the argument.
            // A non-Car2xApplicationEvent argument makes evt null, so reading its identity throws
            // NullReferenceException.
            Car2xApplicationEvent evt = obj as Car2xApplicationEvent;
            Car2xApplicationEvent a2e;
            if (mAppEvents.TryGetValue(evt.AppEventIdentity, out a2e))
            {
                return a2e.EventTimeNS;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Get coordinate for defier.
        /// </summary>
        /// <param name="obj">Defier to query.</param>
        /// <returns>Coordinate.</returns>
        public GeoCoordinate GetCoordinate(object obj)
        {
            SampledGeoCoordinate coo;
            if (eventOfSender.TryGetValue((GeoNetworkingAddress)obj, out coo))
            {
                return coo.Coordinate.Location;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Get coordinate latitude for caplCAN::MapCANGetFirstMapObject.
        /// </summary>
        /// <param name="obj">Map object.</param>
        /// <returns>Latitude of map object.</returns>
        public double GetPropertyLatitude(MapObject obj)
        {
            // Properties are read by position: 0 is latitude, 1 is longitude, 2 is altitude. An
            // object with fewer properties throws ArgumentOutOfRangeException.
            return obj.Properties[0].GetValueAsDouble();
        }

        /// <summary>
        /// Get coordinate longitude for caplCAN::MapCANGetFirstMapObject.
        /// </summary>
        /// <param name="obj">Map object.</param>
        /// <returns>Longitude of map object.</returns>
        public double GetPropertyLongitude(MapObject obj)
        {
            return obj.Properties[1].GetValueAsDouble();
        }

        /// <summary>
        /// Get coordinate altitude for caplCAN::MapCANGetFirstMapObject.
        /// </summary>
        /// <param name="obj">Map object.</param>
        /// <returns>Altitude of map object.</returns>
        public double GetPropertyAltitude(MapObject obj)
        {
            return obj.Properties[2].GetValueAsDouble();
        }

        /// <summary>
        /// Simulation started.
        /// </summary>
        public event EventHandler Started;

        /// <summary>
        /// Start simulation.
        /// </summary>
        public void Start()
        {
            // Positions are cleared and the state is set before Started fires, so handlers see
            // Running and no objects. Map objects are cleared only after the handlers run, so they
            // still see the old list.
            this.eventOfSender.Clear();
            this.state = SimulationState.Running;

            if (this.Started != null)
            {
                this.Started(this, null);
            }

            this.mMapObjects.Clear();
        }

        /// <summary>
        /// Simulation stopped.
        /// </summary>
        public event EventHandler Stopped;

        /// <summary>
        /// Stop simulation.
        /// </summary>
        public void Stop()
        {
            this.state = SimulationState.Stopped;
            if (this.Stopped != null)
            {
                this.Stopped(this, null);
            }

            // Pending map objects are flushed after the Stopped handlers have run.
            this.buffer.FlushMapObjects();
        }

        /// <summary>
        /// Simulation started.
        /// </summary>
        public event EventHandler SyncStarted;

        /// <summary>
        /// Simulation finished.
        /// </summary>
        public event TimeEventHandler SyncFinished;

        /// <summary>
        /// Simulation updated.
        /// </summary>
        public event TimeEventHandler Updated;

        /// <summary>
        /// Mainly for CAPLCAN 
        /// </summary>
        public void Update()
        {
            long tempCurrentTime;
            //Fetch new map objects
            System.Collections.Generic.ICollection<MapObject> newMapObjs = buffer.GetNewMapObjectEvents();
            // The list holds only objects delivered since the last fetch. Handles of non-event
            // objects are kept in the set so SyncTo can rebuild the list. A repeated handle is
            // ignored.
            this.mMapObjects.Clear();
            foreach (MapObject obj in newMapObjs)
            {
                if (obj.ObjectType != 1000)
                { // If it is not Event
                    this.mMapObjectHandles.Add(obj.Handle);
                }

                this.mMapObjects.Add(obj);
            }

            var newEvents = this.buffer.GetNewEventsAndFlush(out tempCurrentTime);
            foreach (KeyValuePair<IGeoEventHost, List<SampledGeoCoordinate>> newEvt in newEvents)
            {
                // Add new event.
                // Don't forget, if there are new event, we must associate these to desired server object.
                List<SampledGeoCoordinate> evts = newEvt.Value;
                // Only the newest sample per host is kept. For samples at 10, 20 and 30 ns, 30 is
                // stored. The list must not be empty, or the index is -1 and throws
                // ArgumentOutOfRangeException.
                SampledGeoCoordinate cCoord = evts[evts.Count - 1];
                this.eventOfSender[newEvt.Key.ConfiguredNode.Address] = cCoord;
            }

            if (tempCurrentTime != 0) // Keep the last known time when no new time was delivered.
            {
                // The field is static, so the time is shared by every Simulation instance.
                currentTime = tempCurrentTime;
            }

            if (this.Updated != null)
            {
                // If Update received no new time, this reports the previous time.
                this.Updated(this, new TimeEventArgs(currentTime));
            }
        }

        /// <summary>
        /// Sync to progress cursor time.
        /// </summary>
        /// <param name="time">Progress cursor time.</param>
        public void SyncTo(long time)
        { // This function is called when idle tracing or stop tracing.
            //If it is tracing, don't need this update.
            if (TimeCursorUtil.Instance.IsTracing)
            {
                return;
            }

            // The time is set before SyncStarted fires, so handlers already see the requested
            // time.
            currentTime = time;
            if (this.SyncStarted != null)
            {
                this.SyncStarted(this, EventArgs.Empty);
            }
            // Sync to map objects.
            IList<MapObject> newMapObjs = this.buffer.GetSyncedMapObjects(this.mMapObjectHandles, time);
            this.mMapObjects.Clear();
            this.mMapObjects.AddRange(newMapObjs);

            // Sync to application layer events.
            this.mAppEvents.Clear();
            IList<Car2xApplicationEvent> newAppEvents
                = this.buffer.GetSyncedAppEvents(this.mAppEventIds, time, mWlanApplication);
            if (newAppEvents != null)
            {
                foreach (Car2xApplicationEvent evt in newAppEvents)
                {
                    this.mAppEvents[evt.AppEventIdentity] = evt;
                }
            }

            foreach (IGeoEventHost configuredGeoCoordSender in this.geoEventHosts)
            {
                IGeoCoordinateIterator iter = this.buffer.CreateSystemBufferCoordinateIterator(
                                              configuredGeoCoordSender, time, false, false);
                // A sender with no sample at this time is removed, so it drops out of Objects.
                // Remove on a key that is not present does nothing.
                if (iter != null && iter.Next())
                {
                    SampledGeoCoordinate newSamePoint = iter.Current();
                    this.eventOfSender[configuredGeoCoordSender.ConfiguredNode.Address] = newSamePoint;
                    iter.Dispose();
                }
                else
                {
                    if (iter != null)
                    {
                        iter.Dispose();
                    }

                    // Remove on an address that is not present does nothing.
                    this.eventOfSender.Remove(configuredGeoCoordSender.ConfiguredNode.Address);
                }
            }

            // Updated fires before SyncFinished, and both carry the requested time.
            if (this.Updated != null)
            {
                this.Updated(this, new TimeEventArgs(time));
            }

            if (this.SyncFinished != null)
            {
                this.SyncFinished(this, new TimeEventArgs(time));
            }
        }

        /// <summary>
        /// Simulation paused.
        /// </summary>
        public event EventHandler Paused;

        /// <summary>
        /// Pause.
        /// </summary>
        public void Pause()
        {
            this.state = SimulationState.Paused;
            if (this.Paused != null)
            {
                this.Paused(this, null);
            }
        }

        /// <summary>
        /// Simulation resumed.
        /// </summary>
        public event EventHandler Resumed;

        /// <summary>
        /// Resume.
        /// </summary>
        public void Resume()
        {
            this.state = SimulationState.Running;

            if (this.Resumed != null)
            {
                this.Resumed(this, null);
            }
        }

        /// <summary>
        /// Simulation cleared.
        /// </summary>
        public event EventHandler Cleared;

        /// <summary>
        /// Clear simulation.
        /// </summary>
        public void Clear()
        {
            long tempCurrentTime;
            // The results are discarded. These calls drain pending samples and map objects, so the
            // next Update does not bring back cleared items.
            this.buffer.GetNewEventsAndFlush(out tempCurrentTime);
            this.buffer.GetNewMapObjectEvents();
            this.eventOfSender.Clear();

            this.mMapObjects.Clear();
            this.mAppEvents.Clear();
            // After this, SyncTo no longer restores the events added before the clear.
            this.mAppEventIds.Clear();

            if (this.Cleared != null)
            {
                this.Cleared(this, null);
            }
        }

        /// <summary>
        /// Event fired when address removed.
        /// </summary>
        public event AddressEventHandler AddressRemoved;

        /// <summary>
        /// An address with given GeoNetworkingAddress was removed from protocol (e.g. Startstop module).
        /// It should be removed as object in eventOfSender.
        /// </summary>
        /// <param name="gna">GeoNetworkingAddress.</param>
        public void RemoveAddress(GeoNetworkingAddress gna)
        {
            try
            {
                long time;
                // Pending samples are flushed first. Otherwise the next Update could add the
                // address back from a sample queued before removal.
                buffer.GetNewEventsAndFlush(out time);
                this.eventOfSender.Remove(gna);
                if (this.AddressRemoved != null)
                {
                    this.AddressRemoved(this, new AddressEventArgs(gna));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Get the state.
        /// </summary>
        public SimulationState State
        {
            get
            {
                return this.state;
            }
        }

        #endregion

        #endregion

        private SimulationState state;

        /// <summary>
        /// Dispose configured server objects for map window DLLs.
        /// DLLs interface abstract GeoEventHost to help users to use GeoEventBuffer easily.
        /// The only usage of GeoEventHost instances are visualization for now.
        /// </summary>
        public void Dispose()
        {
            // Each host is unregistered from the buffer before it is disposed, so the buffer holds
            // no disposed host.
            foreach (IGeoEventHost host in this.geoEventHosts)
            {
                this.buffer.RemoveConfiguredGeoCoordinate(host);
                host.Dispose();
            }

            this.geoEventHosts.Clear();

            buffer.NewGeoNetworkingAddressSeen -= GeoEventBuffer_NewGeoNetworkingAddressSeen;
            // After Dispose, every method that uses the buffer throws NullReferenceException.
            buffer = null;
        }

        /// <summary>
        /// Query object by geo networking address.
        /// </summary>
        /// <param name="obj">Geo Networking Address.</param>
        /// <returns>True if contains.</returns>
        public bool ContainsObject(object obj)
        {
            return eventOfSender.ContainsKey((GeoNetworkingAddress)obj);
        }

        /// <summary>
        /// Query obj by id.
        /// Using Car2xApplicationEvent::AppEventIdentity as ID.
        /// </summary>
        /// <param name="obj">App event object.</param>
        /// <returns>True if contains.</returns>
        public bool ContainsEvent(object obj)
        {
            // obj must be a boxed ulong. Unboxing a boxed long or int throws InvalidCastException.
            return this.mAppEvents.ContainsKey((ulong)obj);
        }

        /// <summary>
        /// Add or update application event.
        /// </summary>
        /// <param name="car2xApplicationEvent">Send application events.</param>
        internal void AddOrUpdateApplicationEvent(Car2xApplicationEvent car2xApplicationEvent)
        {
            this.mAppEvents[car2xApplicationEvent.AppEventIdentity] = car2xApplicationEvent;
            // The id is stored as long. An unchecked conversion turns an identity of 2^63 into
            // -9223372036854775808, and SyncTo passes that value to the buffer. The set ignores a
            // repeated id.
            mAppEventIds.Add((long)car2xApplicationEvent.AppEventIdentity);
        }

        /// <summary>
        /// Remove specific app event.
        /// </summary>
        /// <param name="id">app event id.</param>
        internal void RemoveAppEventObject(string id)
        {
            ulong objId;
            // A non-numeric or unknown id is ignored. The id stays in mAppEventIds, so a later
            // SyncTo can bring the event back.
            if (UInt64.TryParse(id, out objId) && this.mAppEvents.ContainsKey(objId))
            {
                this.mAppEvents.Remove(objId);
            }
        }
    }
}
