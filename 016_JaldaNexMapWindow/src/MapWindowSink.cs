/*
 * Keeps drawn objects in step with a running simulation through calls on ax, where each object is
 * addressed by a UIntPtr handle. Init reads the template catalogue into templateProperties, caches
 * property IDs and subscribes to the simulation. Each simulation update then runs
 * UpdateConfigMapObjects for stations, UpdateEventMapObjects for application events and
 * UpdateCaplMapObjects for the objects in simulation.CaplMapObjects. Handles are tracked in
 * dictionaries keyed by station address, map object, event identity or event presenter, and every
 * removal path releases a handle and drops its entry together. Clicks on a handle are mapped back
 * to a station or event and raised as selection events, while two timers drive redraw requests and
 * the return of auto-follow after manual centring.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JaldaNex.Wlan;

namespace JaldaNex.MapWindow
{
    /// <summary>
    /// Manages the gfx.Grafix interaction with the Map Window.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public partial class MapWindowSink : ICANapeWindowSink, ICANapeWindowSink4, ICANapeWindowSink5, IGrafXSink
    {
        /// <summary>
        /// Raised by OnGeoObjectSelected after a left click lands on a station's handle; the args
        /// carry the ConfigObject and the mouse button.
        /// </summary>
        public event EventHandler<MapWindowMouseEventArgs> GeoObjectSelected;
        /// <summary>
        /// Raised by OnEventItemObjectSelected after a left click lands on an event's icon or
        /// position handle; the args carry the presenter and the button.
        /// </summary>
        public event EventHandler<MapWindowMouseEventArgs> EventItemObjectSelected;

        #region Methods

        /// <summary>
        /// GeoEvent Object got selected within the MapWindow
        /// </summary>
        /// <param name="geoEventObject"></param>
        /// <param name="buttons"></param>
        public void OnGeoObjectSelected(ConfigObject geoEventObject, MouseButtons buttons)
        {
            // The args are built before the checks, so they are simply dropped when nobody
            // listens; a null object never raises the event, even with listeners attached.
            MapWindowMouseEventArgs args = new MapWindowMouseEventArgs(geoEventObject, buttons);

            // Raise the Event
            if (this.GeoObjectSelected != null && geoEventObject != null)
            {
                this.GeoObjectSelected(this, args);
            }
        }

        /// <summary>
        /// AppEvent Object got selected within the MapWindow
        /// </summary>
        /// <param name="eventItemObject"></param>
        /// <param name="buttons"></param>
        public void OnEventItemObjectSelected(EventItemPresenter eventItemObject, MouseButtons buttons)
        {
            MapWindowMouseEventArgs args = new MapWindowMouseEventArgs(eventItemObject, buttons);

            // Raise the Event
            if (this.EventItemObjectSelected != null && eventItemObject != null)
            {
                this.EventItemObjectSelected(this, args);
            }
        }
        #endregion

        internal bool IsDisposed { get; set; }

        #region General

        /// <summary>
        /// Radius in kilometres as ConvertMetersToDegrees uses it: the circumference computed from
        /// it is multiplied by 1000 before it is compared with metres.
        /// </summary>
        const double kEarthRadius = 6371.000785;
        const int VCAN_LIC_GPS = 21;
        const int VCAN_LIC_ADV_MMEDIA = 53;
        /// <summary>
        /// Values handed back unchanged by CheckLicense and, in the low part, by CheckLicenseEx.
        /// </summary>
        const int VPROT_GPS = 1048576;
        const long VPROT_ADV_MMEDIA = 4503599627370496L;
        /// <summary>
        /// Latitude offset added to every history label so it is drawn beside its point; the
        /// longitude side of the same offset is the literal 0.0001 in ConnectPathHistory and
        /// ConnectEventHistory.
        /// </summary>
        const double cGpsOffset = 4E-05;
        /// <summary>
        /// Fade window in seconds, shared by all instances because the fields are static. A station
        /// keeps its full colour for cFadeOutTimeBeginS seconds after its last timestamp and then
        /// fades. Stations and events are released once their age reaches cFadeOutTimeRetainS. The
        /// retain value has to stay above the begin value, because their difference is the divisor
        /// of the fade ratio in UpdateConfigMapObjects.
        /// </summary>
        public static int cFadeOutTimeBeginS = 3;
        public static int cFadeOutTimeRetainS = 8;

        /// <summary>
        /// Property IDs of template 7, cached by InitTemplateAppEvents so the per-update drawing
        /// code can pass IDs straight to the setters without a dictionary lookup. All TP_ fields
        /// stay 0 until Init has run. TP_BMP_penWidthID is the only one here taken from template 4,
        /// the template of each event's position handle.
        /// </summary>
        int TP_BMP_bmpPathID;
        int TP_BMP_longitudeID;
        int TP_BMP_latitudeID;
        int TP_BMP_widthID;
        int TP_BMP_heightID;
        int TP_BMP_visibleID;
        int TP_BMP_headingID;
        int TP_BMP_penWidthID;

        /// <summary>
        /// Property IDs of template 3, used for the relevance-area ellipse of DrawRelAreaForType
        /// and for every path-history point drawn by ManagePathHistory.
        /// </summary>
        int TP_ELLIPSE_longitudeID;
        int TP_ELLIPSE_latitudeID;
        int TP_ELLIPSE_widthID;
        int TP_ELLIPSE_heightID;
        int TP_ELLIPSE_fillColorID;
        int TP_ELLIPSE_lineColorID;
        int TP_ELLIPSE_penWidthID;
        int TP_ELLIPSE_visibleID;

        /// <summary>
        /// Property IDs of template 6, used for the two-point connection lines of
        /// ConnectPathHistory. The X, Y and Z array IDs come from template 10, the template of each
        /// event's MapHandleConnectionLine.
        /// </summary>
        int TP_LINE_longitude1ID;
        int TP_LINE_latitude1ID;
        int TP_LINE_longitude2ID;
        int TP_LINE_latitude2ID;
        int TP_LINE_lineColorID;
        int TP_LINE_penWidthID;
        int TP_LINE_visibleID;
        int TP_LINE_xArrayID;
        int TP_LINE_yArrayID;
        int TP_LINE_zArrayID;

        /// <summary>
        /// Property IDs of template 1, used for the event-history points drawn by
        /// ManageEventHistory, which also creates its objects from template 1.
        /// </summary>
        int TP_SQR_longitudeID;
        int TP_SQR_latitudeID;
        int TP_SQR_sizeID;
        int TP_SQR_fillColorID;
        int TP_SQR_lineColorID;
        int TP_SQR_visibleID;

        /// <summary>
        /// Property IDs of template 8, used for the number labels placed next to connected history
        /// points.
        /// </summary>
        int TP_TXT_TextID;
        int TP_TXT_ColorID;
        int TP_TXT_LatitudeID;
        int TP_TXT_LongitudeID;

        /// <summary>
        /// Set by Init; every simulation handler and every drawing method reads simulation,
        /// configuration or the template maps, so none of them can run before Init.
        /// </summary>
        ISimulation simulation;
        IGrafx ax;
        Configuration configuration;
        MapProvider mapProvider;
        public uint objCount;

        /// <summary>
        /// Restores auto-follow after a manual CenterObject or CenterEvent. It ticks once a second
        /// and counts autoFollowReEnableTime down, then hands currentAutoFollowId back to
        /// SetMasterObject.
        /// </summary>
        System.Windows.Forms.Timer timerReEnableAutoFollow = new System.Windows.Forms.Timer();
        int autoFollowReEnableTime = 0;
        /// <summary>
        /// Handle chosen to be followed, or zero for none. It keeps its value while following is
        /// suspended by centring, so timerMoveTo_Tick knows what to restore.
        /// </summary>
        UIntPtr currentAutoFollowId = UIntPtr.Zero;

        /// <summary>
        /// Periodic redraw trigger: each tick raises UpdateRequest. It runs only while the
        /// simulation is running and is stopped on pause, stop and Deinit.
        /// </summary>
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Station address to drawn handle. An address holds a handle only while
        /// UpdateConfigMapObjects finds it heard within cFadeOutTimeRetainS. Entries are also
        /// dropped on address removal and on Clear.
        /// </summary>
        Dictionary<GeoNetworkingAddress, UIntPtr> objectToHandle = new Dictionary<GeoNetworkingAddress, UIntPtr>();
        /// <summary>
        /// Handles for objects from simulation.CaplMapObjects. Objects of type 1000 never get an
        /// entry, because CreateMapObjects passes them to ProcessCommandObject instead of creating
        /// them.
        /// </summary>
        Dictionary<MapObject, UIntPtr> mapObjectToHandle = new Dictionary<MapObject, UIntPtr>();
        /// <summary>
        /// Master record per application event, keyed by AppEventIdentity: the presenter and its
        /// three handles. The presenter-keyed dictionaries below are indexed with the presenter
        /// held in this context, and RemoveEventObject, UpdateEventMapObjects and
        /// ReleaseAllEventObjects clear them together with it.
        /// </summary>
        Dictionary<ulong, AppEvMapContext> eventItemToHandle = new Dictionary<ulong, AppEvMapContext>();
        /// <summary>
        /// Drawn path-history and event-history points per presenter. ManagePathHistory and
        /// ManageEventHistory keep them, and they are redrawn in place on each update.
        /// </summary>
        Dictionary<EventItemPresenter, List<PathPointContext>> pathPointContextToEventItem = new Dictionary<EventItemPresenter, List<PathPointContext>>();
        Dictionary<EventItemPresenter, List<PathPointContext>> eventPointContextToEventItem = new Dictionary<EventItemPresenter, List<PathPointContext>>();
        /// <summary>
        /// Connection lines and number labels that ConnectPathHistory and ConnectEventHistory
        /// create while an event is marked, one line and one label per stored history point.
        /// </summary>
        Dictionary<EventItemPresenter, List<UIntPtr>> linesPathPointsToEventItem = new Dictionary<EventItemPresenter, List<UIntPtr>>();
        Dictionary<EventItemPresenter, List<UIntPtr>> linesEventPointsToEventItem = new Dictionary<EventItemPresenter, List<UIntPtr>>();
        Dictionary<EventItemPresenter, List<UIntPtr>> numerationPathPointsToEventItem = new Dictionary<EventItemPresenter, List<UIntPtr>>();
        Dictionary<EventItemPresenter, List<UIntPtr>> numerationEventPointsToEventItem = new Dictionary<EventItemPresenter, List<UIntPtr>>();
        /// <summary>
        /// One relevance-area ellipse per marked event, created by DrawRelAreaForType and released
        /// when the event is unmarked or removed.
        /// </summary>
        Dictionary<EventItemPresenter, UIntPtr> relevanceAreaToEventItem = new Dictionary<EventItemPresenter, UIntPtr>();

        /// <summary>
        /// Every station address ever passed to CreateObject, in first-seen order and without
        /// duplicates. Clear empties it, while fade-out and address removal leave it untouched.
        /// </summary>
        List<GeoNetworkingAddress> objects = new List<GeoNetworkingAddress>();
        /// <summary>
        /// Template index mapped to a table from property key to numeric property ID, filled in
        /// Init from the template catalogue. Every drawing call looks IDs up here or in the TP_
        /// fields copied from it.
        /// </summary>
        Dictionary<int, Dictionary<string, int>> templateProperties = new Dictionary<int, Dictionary<string, int>>();

        /// <summary>
        /// Extra icon handle for each roadside station, keyed by device ID. It is created on the
        /// first position update of a template-3 station of type RSU and released on fade-out, by
        /// RemoveRSUHandle or on Clear.
        /// </summary>
        public Dictionary<uint, UIntPtr> rsuHandlesForDeviceId = new Dictionary<uint, UIntPtr>();

        /// <summary>
        /// Only wires the two timers and stores ax; nothing is drawn and no configuration is read
        /// until Init.
        /// </summary>
        public MapWindowSink(IGrafx ax)
        {
            // One-second ticks give timerMoveTo_Tick its countdown resolution. The timer stays off
            // until a centring call starts it.
            this.timerReEnableAutoFollow.Interval = 1000;
            this.timerReEnableAutoFollow.Enabled = false;
            this.timerReEnableAutoFollow.Tick += timerMoveTo_Tick;

            this.timer.Tick += this.timer_Tick;
            // Default redraw period of 100 ms. SetUpdateInternval can replace it, and the timer
            // itself starts in Init, simulation_Started or simulation_Resumed.
            this.timer.Interval = 100;
            this.ax = ax;
        }

        /// <summary>
        /// The UpdateInterval in Milliseconds
        /// </summary>
        /// <param name="value"></param>
        public void SetUpdateInternval(Int32 value)
        {
            // Milliseconds. The Windows Forms timer rejects values below 1 with an
            // ArgumentOutOfRangeException.
            this.timer.Interval = value;
        }

        /// <summary>
        /// These handlers draw nothing themselves. They raise UpdateRequest so the next update pass
        /// picks up the changed Show, Color or AutoScroll value.
        /// </summary>
        public void configObject_ShowChanged(object sender, EventArgs e)
        {
            this.RequestUpdate();
        }

        public void configObject_ColorChanged(object sender, EventArgs e)
        {
            this.RequestUpdate();
        }

        public void eip_ShowChanged(object sender, EventArgs e)
        {
            this.RequestUpdate();
        }

        public void eip_AutoScrollChanged(object sender, EventArgs e)
        {
            this.RequestUpdate();
        }

        /// <summary>
        /// Switches auto-follow for one station. It returns without effect when the station has no
        /// handle, for example after it has faded out.
        /// </summary>
        public void configObject_AutoScrollChanged(object sender, EventArgs e)
        {
            var configObject = (ConfigObject)sender;

            UIntPtr handle;
            if (!this.objectToHandle.TryGetValue(configObject.Address, out handle))
            {
                return;
            }

            // get object index
            int index = 0;
            // The search only confirms that the address is listed in objects. A handled station
            // that is missing from that list ends in a plain Exception.
            for (index = 0; index < this.objects.Count; index++)
            {
                if (this.objects[index] == configObject.Address)
                {
                    break;
                }
            }
            if (index >= this.objects.Count)
            {
                throw new Exception();
            }
            // A failing SetMasterObject is swallowed, but currentAutoFollowId is still set, so the
            // re-enable timer and later auto-follow calls keep targeting this handle. Switching
            // off clears both the master object and the id.
            if (configObject.AutoScroll)
            {
                try
                {
                    this.ax.SetMasterObject(handle);
                }
                catch
                {
                }
                this.currentAutoFollowId = handle;
            }
            else
            {
                this.ax.SetMasterObject((UIntPtr)0);
                this.currentAutoFollowId = (UIntPtr)0;
            }

            this.RequestUpdate();
        }

        /// <summary>
        /// Event counterpart of configObject_AutoScrollChanged; the followed handle is the event's
        /// MapHandleEventPos. UpdateEventMapObjects re-applies AutoScroll on every pass, so
        /// switching it on here takes effect before the next update.
        /// </summary>
        public void event_AutoScroll(EventItemPresenter evItem)
        {
            AppEvMapContext handle;
            if (!this.eventItemToHandle.TryGetValue(evItem.AppEventIdentity, out handle))
            {
                return;
            }

            if (evItem.AutoScroll)
            {
                try
                {
                    this.ax.SetMasterObject(handle.MapHandleEventPos);
                }
                catch 
                {
                }
                this.currentAutoFollowId = handle.MapHandleEventPos;
            }
            else
            {
                this.ax.SetMasterObject((UIntPtr)0);
                this.currentAutoFollowId = (UIntPtr)0;
            }

            this.RequestUpdate();
        }

        /// <summary>
        /// Calibrate, ZoomIn, ZoomOut and ResetImage each pass a fixed command code with argument 0
        /// to ProcessCommand and change no state in this class.
        /// </summary>
        public void Calibrate()
        {
            this.ax.ProcessCommand(7, 0);
        }

        public void ZoomIn()
        {
            this.ax.ProcessCommand(1, 0);
        }

        public void ZoomOut()
        {
            this.ax.ProcessCommand(2, 0);
        }

        /// <summary>
        /// Centring on a station suspends auto-follow. If a handle is being followed,
        /// SetMasterObject(0) releases it and the one-second timer later restores
        /// currentAutoFollowId. Stations without a handle are ignored, and so is the timer.
        /// </summary>
        public void CenterObject(ConfigObject configObject)
        {
            if (this.objectToHandle.ContainsKey(configObject.Address))
            {
                if (this.currentAutoFollowId != (UIntPtr)0)
                {
                    this.ax.SetMasterObject((UIntPtr)0);
                    // Countdown of 5 with one-second ticks: the first five ticks count 4, 3, 2, 1
                    // and 0, and the sixth restores following, about six seconds after the call.
                    // Centring again in that time resets the count to 5.
                    this.autoFollowReEnableTime = 5;
                    this.timerReEnableAutoFollow.Start();
                }
                UIntPtr handle = this.objectToHandle[configObject.Address];
                this.ax.CenterObject(handle);
            }
        }

        /// <summary>
        /// Same as CenterObject for an event, centring on its MapHandleEventPos; events that have
        /// no context are ignored.
        /// </summary>
        public void CenterEvent(EventItemPresenter evItem)
        {
            if (this.eventItemToHandle.ContainsKey(evItem.AppEventIdentity))
            {
                if (this.currentAutoFollowId != (UIntPtr)0)
                {
                    this.ax.SetMasterObject((UIntPtr)0);
                    this.autoFollowReEnableTime = 5;
                    this.timerReEnableAutoFollow.Start();
                }
                UIntPtr handle = this.eventItemToHandle[evItem.AppEventIdentity].MapHandleEventPos;
                this.ax.CenterObject(handle);
            }
        }

        /// <summary>
        /// Releases and forgets a station's handle. Any exception from ReleaseObject is ignored, so
        /// the entry is removed in every case.
        /// </summary>
        public void RemoveObjectToHandle(GeoNetworkingAddress address)
        {
            if (this.objectToHandle.ContainsKey(address))
            {
                UIntPtr handle = this.objectToHandle[address];
                try
                {
                    this.ax.ReleaseObject(handle, 0);
                }
                catch
                {
                }
                this.objectToHandle.Remove(address);
            }
        }

        /// <summary>
        /// The device ID must be present, because the dictionary indexer throws
        /// KeyNotFoundException otherwise. A throwing ReleaseObject also leaves the entry in place,
        /// since Remove is never reached.
        /// </summary>
        public void RemoveRSUHandle(UInt32 deviceId)
        {
            this.ax.ReleaseObject(this.rsuHandlesForDeviceId[deviceId], 0);
            this.rsuHandlesForDeviceId.Remove(deviceId);
        }

        /// <summary>
        /// Writes the template's IsMarked property as 1 or 0. It does nothing for null, for
        /// stations without a handle, or when the station's template has no IsMarked key, because
        /// ApplyTemplatePropertyInt skips unknown keys.
        /// </summary>
        public void SetObjectMarked(ConfigObject configObject, bool marked)
        {
            if (null == configObject) return;
            if (!this.objectToHandle.ContainsKey(configObject.Address)) return;
            UIntPtr handle = this.objectToHandle[configObject.Address];
            this.ApplyTemplatePropertyInt(configObject.TemplateIndex, "IsMarked", handle, marked ? 1 : 0);
        }

        /// <summary>
        /// Only events that have a drawn context are marked, and only then is IsMarked stored on
        /// the presenter. Template 4 is the template AppEvMapContext.Create uses for
        /// MapHandleEventPos, so the property ID matches that handle.
        /// </summary>
        public void SetEventMarked(EventItemPresenter eventPresenter, bool marked)
        {
            if (null == eventPresenter) return;
            if (!this.eventItemToHandle.ContainsKey(eventPresenter.AppEventIdentity)) return;

            eventPresenter.IsMarked = marked;

            UIntPtr handle = this.eventItemToHandle[eventPresenter.AppEventIdentity].MapHandleEventPos;
            this.ApplyTemplatePropertyInt(4, "IsMarked", handle, marked ? 1 : 0);
        }

        /// <summary>
        /// Draws or removes the connection lines for both the path history and the event history of
        /// one event. ProcessEventMapObject may have swapped in a newer presenter, and the history
        /// dictionaries are keyed by the presenter held in the context, so every lookup uses that
        /// one rather than the argument.
        /// </summary>
        public void ConnectPathAndEventPoints(EventItemPresenter eventPresenter, bool marked)
        {
            if (null == eventPresenter) return;
            if (!this.eventItemToHandle.ContainsKey(eventPresenter.AppEventIdentity)) return;

            // TryGetValue overwrites this list, so only the lookup result decides what is passed
            // on.
            List<PathPointContext> ppcList = new List<PathPointContext>();

            // path
            if (this.pathPointContextToEventItem.TryGetValue(this.eventItemToHandle[eventPresenter.AppEventIdentity].EvtPresenter, out ppcList))
            {
                this.ConnectPathHistory(this.eventItemToHandle[eventPresenter.AppEventIdentity].EvtPresenter, ppcList, marked);
            }

            // event
            if (this.eventPointContextToEventItem.TryGetValue(this.eventItemToHandle[eventPresenter.AppEventIdentity].EvtPresenter, out ppcList))
            {
                this.ConnectEventHistory(this.eventItemToHandle[eventPresenter.AppEventIdentity].EvtPresenter, ppcList, marked);
            }

        }

        /// <summary>
        /// When marked is set, builds a chain of red lines from the event's own position through
        /// each stored path point in list order, with a black number label beside each point. When
        /// it is cleared, releases those lines and labels. The marked branch registers with
        /// Dictionary.Add, so it throws ArgumentException if the presenter already has lines.
        /// Example with points p0, p1, p2: lines run ego to p0, p0 to p1 and p1 to p2, labelled "1
        /// (Path History)", "2" and "3".
        /// </summary>
        public void ConnectPathHistory(EventItemPresenter eip, List<PathPointContext> ppcList, bool marked)
        {
            // latEGO and lonEGO stay 0.0 when the application event does not implement
            // IProvidesGeoPos; the first line then starts at latitude 0, longitude 0.
            double latPrev = 0.0, lonPrev = 0.0, latEGO = 0.0, lonEGO = 0.0;
            IProvidesGeoPos spAppEv = eip.ApplicationEvent as IProvidesGeoPos;
            if (spAppEv != null)
            {
                latEGO = spAppEv.Latitude;
                lonEGO = spAppEv.Longitude;
            }
            string username = "";

            if (marked)
            {
                int index = 0;
                List<UIntPtr> listLines = new List<UIntPtr>();
                List<UIntPtr> listNumbers = new List<UIntPtr>();
                // The lists are registered before the loop and filled through the dictionary, so
                // handles created before a failure later in the loop stay recorded and can still
                // be released on unmark.
                this.linesPathPointsToEventItem.Add(eip, listLines);
                this.numerationPathPointsToEventItem.Add(eip, listNumbers);

                foreach (PathPointContext ppc in ppcList)
                {
                    UIntPtr mapHandleConnectionLine = (UIntPtr)0;
                    this.ax.CreateObjectFromTemplate(6, 0, out mapHandleConnectionLine, out username);
                    UIntPtr mapHandleNumber = (UIntPtr)0;
                    this.ax.CreateObjectFromTemplate(8, 0, out mapHandleNumber, out username);

                    this.linesPathPointsToEventItem[eip].Add(mapHandleConnectionLine);
                    this.numerationPathPointsToEventItem[eip].Add(mapHandleNumber);

                    // The first segment starts at the event position, and each later one starts at
                    // the previous point carried in latPrev and lonPrev. Labels are offset from
                    // their point by cGpsOffset in latitude and 0.0001 in longitude.
                    if (0 == index)
                    {
                        // from ego ..
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, TP_LINE_latitude1ID, latEGO, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, TP_LINE_longitude1ID, lonEGO, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, TP_LINE_latitude2ID, ppc.Latitude, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, TP_LINE_longitude2ID, ppc.Longitude, 1, 0);
                        // set numeration
                        this.ax.SetPropertyValueOfDouble(mapHandleNumber, TP_TXT_LatitudeID, ppc.Latitude + cGpsOffset, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleNumber, TP_TXT_LongitudeID, ppc.Longitude + 0.0001, 1, 0);
                        this.ax.SetPropertyValueOfString(mapHandleNumber, TP_TXT_TextID, "1 (Path History)");
                        this.ax.SetPropertyValueOfDouble(mapHandleNumber, TP_TXT_ColorID, GrbFromColor(System.Drawing.Color.Black), 1, 0);
                        // remember last for next line..
                        latPrev = ppc.Latitude;
                        lonPrev = ppc.Longitude;
                    }
                    else
                    {
                        // from prev to next
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, TP_LINE_latitude1ID, latPrev, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, TP_LINE_longitude1ID, lonPrev, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, TP_LINE_latitude2ID, ppc.Latitude, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, TP_LINE_longitude2ID, ppc.Longitude, 1, 0);
                        // set numeration
                        this.ax.SetPropertyValueOfDouble(mapHandleNumber, TP_TXT_LatitudeID, ppc.Latitude + cGpsOffset, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleNumber, TP_TXT_LongitudeID, ppc.Longitude + 0.0001, 1, 0);
                        this.ax.SetPropertyValueOfString(mapHandleNumber, TP_TXT_TextID, (index + 1).ToString());
                        this.ax.SetPropertyValueOfDouble(mapHandleNumber, TP_TXT_ColorID, GrbFromColor(System.Drawing.Color.Black), 1, 0);
                        // remember last for next line..
                        latPrev = ppc.Latitude;
                        lonPrev = ppc.Longitude;
                    }

                    // Colour, pen width and visibility apply to every line. Visibility is 3 when
                    // the presenter is shown and 0 otherwise, the same pair all drawing code here
                    // uses, and UpdateEventMapObjects rewrites it on each pass.
                    this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, TP_LINE_lineColorID, GrbFromColor(System.Drawing.Color.Red), 1, 0);
                    this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, TP_LINE_penWidthID, 2, 1, 0);
                    this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, TP_LINE_visibleID, eip.Show ? 3 : 0, 1, 0);

                    index++;
                }
            }
            else
            {
                // Unmarking releases each handle in its own try, so a COMException on one does not
                // stop the others, and the entry is removed afterwards. A presenter without lines
                // or labels is skipped.
                List<UIntPtr> linesToDelete = new List<UIntPtr>();
                if (this.linesPathPointsToEventItem.TryGetValue(eip, out linesToDelete))
                {
                    foreach (UIntPtr handle in linesToDelete)
                    {
                        try
                        {
                            this.ax.ReleaseObject(handle, 0);
                        }
                        catch (System.Runtime.InteropServices.COMException)
                        {
                        }
                    }
                    this.linesPathPointsToEventItem.Remove(eip);
                }
                if (this.numerationPathPointsToEventItem.TryGetValue(eip, out linesToDelete))
                {
                    foreach (UIntPtr handle in linesToDelete)
                    {
                        try
                        {
                            this.ax.ReleaseObject(handle, 0);
                        }
                        catch (System.Runtime.InteropServices.COMException)
                        {
                        }
                    }
                    this.numerationPathPointsToEventItem.Remove(eip);
                }
            }
        }

        /// <summary>
        /// Event-history twin of ConnectPathHistory, drawing lime lines and labels that start with
        /// "1 (Event History)". It reads the template 6 IDs by key instead of through the TP_LINE
        /// fields; both come from the same templateProperties entries. A missing template or key
        /// throws KeyNotFoundException before anything is created.
        /// </summary>
        public void ConnectEventHistory(EventItemPresenter eip, List<PathPointContext> ppcList, bool marked)
        {
            if (marked)
            {
                int tpLineX1 = this.templateProperties[6]["X1"];
                int tpLineY1 = this.templateProperties[6]["Y1"];
                int tpLineX2 = this.templateProperties[6]["X2"];
                int tpLineY2 = this.templateProperties[6]["Y2"];
                int tpColor = this.templateProperties[6]["COLOR"];
                int tpPenW = this.templateProperties[6]["PEN_WIDTH"];
                int tpVisibl = this.templateProperties[6]["VISIBLE"];

                // Without IProvidesGeoPos the first line starts at 0.0, 0.0, as in
                // ConnectPathHistory.
                double latPrev = 0.0, lonPrev = 0.0, latEGO = 0.0, lonEGO = 0.0;
                IProvidesGeoPos callip_ev = eip.ApplicationEvent as IProvidesGeoPos;
                if (callip_ev != null)
                {
                    latEGO = callip_ev.Latitude;
                    lonEGO = callip_ev.Longitude;
                }
                string username = "";

                int index = 0;
                List<UIntPtr> listLines = new List<UIntPtr>();
                List<UIntPtr> listNumbers = new List<UIntPtr>();
                // As in ConnectPathHistory, Dictionary.Add throws when the presenter already has
                // event-history lines or labels.
                this.linesEventPointsToEventItem.Add(eip, listLines);
                this.numerationEventPointsToEventItem.Add(eip, listNumbers);

                foreach (PathPointContext ppc in ppcList)
                {
                    UIntPtr mapHandleConnectionLine = (UIntPtr)0;
                    this.ax.CreateObjectFromTemplate(6, 0, out mapHandleConnectionLine, out username);
                    UIntPtr mapHandleNumber = (UIntPtr)0;
                    this.ax.CreateObjectFromTemplate(8, 0, out mapHandleNumber, out username);

                    this.linesEventPointsToEventItem[eip].Add(mapHandleConnectionLine);
                    this.numerationEventPointsToEventItem[eip].Add(mapHandleNumber);

                    if (0 == index)
                    {
                        // from ego ..
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, tpLineY1, latEGO, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, tpLineX1, lonEGO, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, tpLineY2, ppc.Latitude, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, tpLineX2, ppc.Longitude, 1, 0);
                        // set numeration
                        this.ax.SetPropertyValueOfDouble(mapHandleNumber, TP_TXT_LatitudeID, ppc.Latitude + cGpsOffset, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleNumber, TP_TXT_LongitudeID, ppc.Longitude + 0.0001, 1, 0);
                        this.ax.SetPropertyValueOfString(mapHandleNumber, TP_TXT_TextID, "1 (Event History)");
                        this.ax.SetPropertyValueOfDouble(mapHandleNumber, TP_TXT_ColorID, GrbFromColor(System.Drawing.Color.Black), 1, 0);
                        // remember last for next line..
                        latPrev = ppc.Latitude;
                        lonPrev = ppc.Longitude;
                    }
                    else
                    {
                        // from prev to next
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, tpLineY1, latPrev, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, tpLineX1, lonPrev, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, tpLineY2, ppc.Latitude, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, tpLineX2, ppc.Longitude, 1, 0);
                        // set numeration
                        this.ax.SetPropertyValueOfDouble(mapHandleNumber, TP_TXT_LatitudeID, ppc.Latitude + cGpsOffset, 1, 0);
                        this.ax.SetPropertyValueOfDouble(mapHandleNumber, TP_TXT_LongitudeID, ppc.Longitude + 0.0001, 1, 0);
                        this.ax.SetPropertyValueOfString(mapHandleNumber, TP_TXT_TextID, (index + 1).ToString());
                        this.ax.SetPropertyValueOfDouble(mapHandleNumber, TP_TXT_ColorID, GrbFromColor(System.Drawing.Color.Black), 1, 0);
                        // remember last for next line..
                        latPrev = ppc.Latitude;
                        lonPrev = ppc.Longitude;
                    }

                    // Lime here, red in ConnectPathHistory; pen width and visibility follow the
                    // same rules.
                    this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, tpColor, GrbFromColor(System.Drawing.Color.Lime), 1, 0);
                    this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, tpPenW, 2, 1, 0);
                    this.ax.SetPropertyValueOfDouble(mapHandleConnectionLine, tpVisibl, eip.Show ? 3 : 0, 1, 0);

                    index++;
                }
            }
            else
            {
                List<UIntPtr> linesToDelete = new List<UIntPtr>();
                if (this.linesEventPointsToEventItem.TryGetValue(eip, out linesToDelete))
                {
                    foreach (UIntPtr handle in linesToDelete)
                    {
                        try
                        {
                            this.ax.ReleaseObject(handle, 0);
                        }
                        catch (System.Runtime.InteropServices.COMException)
                        {
                        }
                    }
                    this.linesEventPointsToEventItem.Remove(eip);
                }
                if (this.numerationEventPointsToEventItem.TryGetValue(eip, out linesToDelete))
                {
                    foreach (UIntPtr handle in linesToDelete)
                    {
                        try
                        {
                            this.ax.ReleaseObject(handle, 0);
                        }
                        catch (System.Runtime.InteropServices.COMException)
                        {
                        }
                    }
                    this.numerationEventPointsToEventItem.Remove(eip);
                }
            }
        }

        /// <summary>
        /// When marked is set, creates one template-3 ellipse centred on the event position and
        /// sized from the relevance-distance code. Otherwise it releases the ellipse stored for the
        /// presenter. Like the connection lines it uses Dictionary.Add, which throws if the
        /// presenter already has an area.
        /// </summary>
        private void DrawRelAreaForType(bool marked, EventItemPresenter eip, int relDistanceValue)
        {
            if (marked)
            {
                double latEGO = 0.0, lonEGO = 0.0;
                IProvidesGeoPos callip_ev = eip.ApplicationEvent as IProvidesGeoPos;
                if (callip_ev != null)
                {
                    latEGO = callip_ev.Latitude;
                    lonEGO = callip_ev.Longitude;
                }
                string username = "";

                UIntPtr mapHandle = (UIntPtr)0;
                this.ax.CreateObjectFromTemplate(3, 0, out mapHandle, out username);
                this.relevanceAreaToEventItem.Add(eip, mapHandle);
                this.ax.SetPropertyValueOfDouble(mapHandle, TP_ELLIPSE_latitudeID, latEGO, 1, 0);
                this.ax.SetPropertyValueOfDouble(mapHandle, TP_ELLIPSE_longitudeID, lonEGO, 1, 0);
                uint width = 0, height = 0;
                // Maps the distance code to a size in metres, and a code not listed leaves width
                // and height at 0. Example: lessThan200m gives 400 m, which at latitude 0 becomes
                // 400 / 111195, about 0.0036 degrees.
                switch (relDistanceValue)
                {
                    case (int)WlanRelevanceDistance.lessThan50m:
                        width = height = 100;
                        break;
                    case (int)WlanRelevanceDistance.lessThan100m:
                        width = height = 200;
                        break;
                    case (int)WlanRelevanceDistance.lessThan200m:
                        width = height = 400;
                        break;
                    case (int)WlanRelevanceDistance.lessThan500m:
                        width = height = 1000;
                        break;
                    case (int)WlanRelevanceDistance.lessThan1000m:
                        width = height = 2000;
                        break;
                    case (int)WlanRelevanceDistance.lessThan5km:
                        width = height = 10000;
                        break;
                    case (int)WlanRelevanceDistance.lessThan10km:
                    case (int)WlanRelevanceDistance.over10km:
                        width = height = 20000;
                        break;
                }
                // Both axes are converted with the same metres-per-degree-of-longitude factor
                // taken at the event's latitude.
                this.ax.SetPropertyValueOfDouble(mapHandle, TP_ELLIPSE_heightID, this.ConvertMetersToDegrees(height, latEGO), 1, 0);
                this.ax.SetPropertyValueOfDouble(mapHandle, TP_ELLIPSE_widthID, this.ConvertMetersToDegrees(width, latEGO), 1, 0);
                this.ax.SetPropertyValueOfDouble(mapHandle, TP_ELLIPSE_lineColorID, GrbFromColor(System.Drawing.Color.Red), 1, 0);
                this.ax.SetPropertyValueOfDouble(mapHandle, TP_ELLIPSE_penWidthID, 2, 1, 0);
                this.ax.SetPropertyValueOfDouble(mapHandle, TP_ELLIPSE_visibleID, eip.Show ? 3 : 0, 1, 0);
            }
            else
            {
                UIntPtr handleToDelete = (UIntPtr)0;
                if (this.relevanceAreaToEventItem.TryGetValue(eip, out handleToDelete))
                {
                    try
                    {
                        this.ax.ReleaseObject(handleToDelete, 0);
                    }
                    catch (System.Runtime.InteropServices.COMException)
                    {
                    }
                    this.relevanceAreaToEventItem.Remove(eip);
                }
            }
        }

        /// <summary>
        /// Converts metres to degrees using the length of one degree along the latitude circle. The
        /// circumference is 2·π·R·cos(latitude) in kilometres, times 1000 for metres, times
        /// 2.777…E-3, which is the same as dividing by 360. At latitude 60 the cosine is 0.5, one
        /// degree spans about 55 597 m, and 1000 m becomes about 0.018 degrees. The method returns
        /// 0 instead of dividing when the factor is exactly zero.
        /// </summary>
        private double ConvertMetersToDegrees(double meters, double latitude)
        {
            double circumference = 2.0 * Math.PI * kEarthRadius * Math.Cos(latitude * Math.PI / 180.0);
            double pixel = (2.77777777777778E-3 * circumference * 1000.0);
            if (0.0 == pixel)
            {
                return 0.0;
            }
            return meters / pixel;
        }

        /// <summary>
        /// Draws or removes the relevance area for the four event types that carry
        /// RelevanceDistance. Other types, and events without a distance, are left alone. Events
        /// without a context are ignored, and the stored presenter is used as key, as in
        /// ConnectPathAndEventPoints.
        /// </summary>
        public void DrawRelevanceArea(EventItemPresenter eventPresenter, bool marked)
        {
            if (null == eventPresenter) return;
            if (!this.eventItemToHandle.ContainsKey(eventPresenter.AppEventIdentity)) return;

            EventItemPresenter localEventItemPresenter = this.eventItemToHandle[eventPresenter.AppEventIdentity].EvtPresenter;

            Car2xAppEvEUDENMGeneric denm_ev = null;
            Car2xAppEvEUEmcyVehWarning evw_ev = null;
            Car2xAppEvEUBase eebl_ev = null;
            Car2xAppEvEURWW rww_ev = null;

            switch (localEventItemPresenter.ApplicationEvent.AppEventType)
            {
                case WlanAppEventType.DENMGeneric:
                    denm_ev = Car2xAppEventData.AsDENMGeneric(localEventItemPresenter.ApplicationEvent);
                    if (denm_ev != null && denm_ev.RelevanceDistance != null)
                    {
                        this.DrawRelAreaForType(marked, localEventItemPresenter, (int)denm_ev.RelevanceDistance.Value);
                    }
                    break;
                case WlanAppEventType.EmergencyVehicleWarning:
                    evw_ev = Car2xAppEventData.AsEmcyVehWarning(localEventItemPresenter.ApplicationEvent);
                    if (evw_ev != null && evw_ev.RelevanceDistance != null)
                    {
                        this.DrawRelAreaForType(marked, localEventItemPresenter, (int)evw_ev.RelevanceDistance.Value);
                    }
                    break;
                case WlanAppEventType.EmergencyElectronicBrakeLight:
                    eebl_ev = Car2xAppEventData.AsEEBL(localEventItemPresenter.ApplicationEvent);
                    if (eebl_ev != null && eebl_ev.RelevanceDistance != null)
                    {
                        this.DrawRelAreaForType(marked, localEventItemPresenter, (int)eebl_ev.RelevanceDistance.Value);
                    }
                    break;
                case WlanAppEventType.RoadWorkWarning:
                    rww_ev = Car2xAppEventData.AsRWW(localEventItemPresenter.ApplicationEvent);
                    if (rww_ev != null && rww_ev.RelevanceDistance != null)
                    {
                        this.DrawRelAreaForType(marked, localEventItemPresenter, (int)rww_ev.RelevanceDistance.Value);
                    }
                    break;
            }
        }

        /// <summary>
        /// Unmarks each station; SetObjectMarked skips null entries and stations without a handle.
        /// </summary>
        public void UnMarkObjects(ICollection<ConfigObject> cfgObjects)
        {
            foreach (ConfigObject co in cfgObjects)
            {
                this.SetObjectMarked(co, false);
            }
        }

        /// <summary>
        /// Only events that are currently marked are touched. For each one the marker is cleared
        /// first, then lines and labels, then the relevance area; each step does nothing if that
        /// part was never drawn.
        /// </summary>
        public void UnMarkEvents(ICollection<EventItemPresenter> eips)
        {
            foreach (EventItemPresenter eip in eips)
            {
                if (eip.IsMarked)
                {
                    this.SetEventMarked(eip, false);
                    this.ConnectPathAndEventPoints(eip, false);
                    this.DrawRelevanceArea(eip, false);
                }
            }
        }

        /// <summary>
        /// Counts autoFollowReEnableTime down once per tick. The tick that finds it at 0 stops the
        /// timer and hands currentAutoFollowId back to SetMasterObject, ignoring any failure. If
        /// following was switched off in the meantime, the id is 0 and nothing is followed.
        /// </summary>
        private void timerMoveTo_Tick(object sender, EventArgs e)
        {
            if (this.autoFollowReEnableTime > 0)
            {
                this.autoFollowReEnableTime--;
            }
            else
            {
                this.timerReEnableAutoFollow.Stop();
                try
                {
                    this.ax.SetMasterObject(this.currentAutoFollowId);
                }
                catch
                {
                }
            }
        }

        public void ResetImage()
        {
            this.ax.ProcessCommand(0, 0);
        }

        /// <summary>
        /// Creates the drawn object for a station from its TemplateIndex and records the handle,
        /// replacing any earlier one for the address. For an auto-followed station, X1 and Y1 are
        /// written from the simulation at once, and then it becomes the followed object. A
        /// COMException from creation stores no handle, so the next UpdateConfigMapObjects pass
        /// tries again.
        /// </summary>
        private void CreateObject(ConfigObject configObject, int index)
        {
            // create object
            try
            {
                UIntPtr handle;
                String username = "";
                this.ax.CreateObjectFromTemplate(configObject.TemplateIndex, 0, out handle, out username);
                this.objectToHandle[configObject.Address] = handle;

                if (configObject.AutoScroll)
                {
                    this.ApplyTemplateProperty(configObject.TemplateIndex, "X1", handle, simulation.GetLongitude(configObject.Address));
                    this.ApplyTemplateProperty(configObject.TemplateIndex, "Y1", handle, simulation.GetLatitude(configObject.Address));
                    try
                    {
                        this.ax.SetMasterObject(handle);
                    }
                    catch
                    {
                    }
                    this.currentAutoFollowId = handle;
                }
            }
            catch (COMException)
            {
            }
        }

        /// <summary>
        /// Adds the address to objects on first sight, then creates the handle and binds the change
        /// handlers. It is called only from UpdateConfigMapObjects, for addresses that have no
        /// handle.
        /// </summary>
        private void CreateObject(ConfigObject configObject)
        {
            int latestIndex = this.objects.IndexOf(configObject.Address);

            if (-1 == latestIndex)
            {
                objects.Add(configObject.Address);
                latestIndex = objects.Count - 1;
            }

            this.CreateObject(configObject, latestIndex);
            this.BindEvents(configObject);
        }

        /// <summary>
        /// Handlers are added on every CreateObject call. They are removed wherever the station's
        /// handle is released: in Clear, simulation_AddressRemoved and on fade-out in
        /// UpdateConfigMapObjects.
        /// </summary>
        internal void BindEvents(ConfigObject configObject)
        {
            configObject.ColorChanged += new EventHandler(configObject_ColorChanged);
            configObject.ShowChanged += new EventHandler(configObject_ShowChanged);
            configObject.AutoScrollChanged += new EventHandler(configObject_AutoScrollChanged);
        }

        /// <summary>
        /// Reconciles simulation.CaplMapObjects with mapObjectToHandle. New objects not flagged
        /// Delete get a handle from the template named by ObjectType, and known objects flagged
        /// Delete are released and forgotten. The rest are left for UpdateCaplMapObjects to write.
        /// Type 1000 objects get no handle and go to ProcessCommandObject after the loop; since
        /// they never enter the dictionary, they are processed again on every call while they
        /// remain listed without Delete. A COMException skips only that object.
        /// </summary>
        private void CreateMapObjects()
        {
            UIntPtr handle;
            String username = "";
            List<MapObject> centerPoints = new List<MapObject>();
            // create/delete object
            foreach (MapObject mapObject in simulation.CaplMapObjects)
            {
                if (!this.mapObjectToHandle.ContainsKey(mapObject))
                {
                    if (!mapObject.Delete)
                    {
                        try
                        {
                            if(mapObject.ObjectType == 1000)
                            {
                                centerPoints.Add(mapObject);
                            }
                            else
                            {
                                this.ax.CreateObjectFromTemplate(mapObject.ObjectType, 0, out handle, out username);
                                this.mapObjectToHandle[mapObject] = handle;
                            }
                        }
                        catch (COMException)
                        {
                        }
                    }
                }
                else
                {
                    try
                    {
                        if (mapObject.Delete)
                        {
                            handle = this.mapObjectToHandle[mapObject];
                            this.ax.ReleaseObject(handle, 0);
                            this.mapObjectToHandle.Remove(mapObject);
                        }
                    }
                    catch (COMException)
                    {
                    }
                }
            }

            foreach (MapObject mapObject in centerPoints)
            {
                // center points
                this.ProcessCommandObject(mapObject);
            }
        }

        /// <summary>
        /// Acts only when Handle is 1, reading Properties[0] as longitude and Properties[1] as
        /// latitude; Properties must hold at least two entries, or the indexer throws. The
        /// configuration's auto-follow is deleted before centring.
        /// </summary>
        private void ProcessCommandObject(MapObject mapObject)
        {
            if (mapObject.Handle == 1)
            {
                // center object
                double longitude = mapObject.Properties[0].GetValueAsDouble();
                double latitude = mapObject.Properties[1].GetValueAsDouble();
                // Update AutoFollow to delete previous auto follow object
                configuration.DeleteAutoFollow();
                ax.CenterPoint(longitude, latitude);
            }
        }

        /// <summary>
        /// Raised with null event data for every redraw request, whether it comes from the timer, a
        /// change handler, Init or a resume.
        /// </summary>
        public event EventHandler UpdateRequest;

        /// <summary>
        /// Any exception thrown by a subscriber is caught and dropped, so a failing redraw never
        /// reaches the timer or the change event that asked for it.
        /// </summary>
        internal void RequestUpdate()
        {
            try
            {
                if (this.UpdateRequest != null)
                {
                    this.UpdateRequest(this, null);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fires every timer.Interval milliseconds while the simulation runs.
        /// </summary>
        public void timer_Tick(object sender, EventArgs e)
        {
            this.RequestUpdate();
        }

        /// <summary>
        /// True only between a completed Init and Deinit; it stays false if Init throws part way
        /// through.
        /// </summary>
        bool isInit = false;
        public Boolean IsInit
        {
            get
            {
                return this.isInit;
            }
        }

        internal MapProvider CurrentMapProvider
        {
            get { return this.mapProvider; }
        }

        /// <summary>
        /// Initialises in a fixed order. It stores the collaborators and hands the settings folder
        /// to ax, then passes 13 start-up properties and runs DoInit and the finish call. After
        /// that it reads the template catalogue, subscribes to the simulation, draws the current
        /// state and caches template property IDs. The drawing methods rely on templateProperties
        /// and the TP_ fields, so they need Init to have completed.
        /// </summary>
        public void Init(IApplication application, Configuration configuration, IGlobalMapWindowSettings globalMapWindowSettings, ISimulation simulation)
        {
            this.configuration = configuration;
            this.simulation = simulation;
            this.mapProvider = globalMapWindowSettings.MapProvider;

            try
            {
                // Set the settings in the working directory       
                string settingsFolder = application.CANoeSettingsFolder + "\\OSM\\";
                // The "\\OSM\\" subfolder of the settings folder is passed on only when it exists.
                // A COMException from this step is ignored and Init continues.
                if (System.IO.Directory.Exists(settingsFolder))
                {
                    // Get the Path
                    IntPtr ptr = Marshal.StringToBSTR(settingsFolder);
                    // Set the path to the provider, that it finds MapSettings
                    const int MAPWINDOW_CANOE_SETTINGS_FOLDER_ID = 1;
                    ax.SetWorkingDirectory(ptr, MAPWINDOW_CANOE_SETTINGS_FOLDER_ID);
                }
            }
            catch (COMException)
            { }

            ConfigMap config = configuration.Map;
            // Thirteen key=value strings. Slots 0 and 7 to 12 get defaults first, the switch fills
            // slot 1 and may override slots 7 and 9, and slots 2 to 6 follow. Example:
            // MapProvider.File yields "Map=2" and "IsOffline=1", while OnlineMapType keeps 0.
            string[] arrProp = new string[13];
            arrProp[0] = "DisplayInfo=0";
            arrProp[7] = "OnlineMapType=0";
            arrProp[8] = "TilesPath=" + globalMapWindowSettings.OSMDirectory;
            arrProp[9] = "IsOffline=0";
            arrProp[10] = "DataFile=" + globalMapWindowSettings.ImageMapFile;
            arrProp[11] = "DisableGrafxObjectInversion=1";
            arrProp[12] = "DisableMapTooltip=1";
            switch (globalMapWindowSettings.MapProvider)
            {
                case MapProvider.Vector:
                    arrProp[1] = "Map=0";
                    arrProp[9] = "IsOffline=1";
                    break;
                case MapProvider.GoogleMaps:
                    arrProp[1] = "Map=4";
                    break;
                case MapProvider.MapPoint:
                    arrProp[1] = "Map=1";
                    break;
                case MapProvider.OpenStreetMap:
                    arrProp[1] = "Map=5";
                    arrProp[7] = "OnlineMapType=1";
                    arrProp[9] = "IsOffline=" + (globalMapWindowSettings.OSMIsOffline ? "1" : "0");
                    break;
                case MapProvider.File:
                    arrProp[1] = "Map=2";
                    arrProp[9] = "IsOffline=1";
                    break;
                default:
                    arrProp[1] = "Map=3";
                    break;
            }
            // Slots 3 to 5 carry the stored view position and zoom, and Deinit reads the same
            // three keys back into configuration.Map.
            arrProp[2] = "MapFileName=" + globalMapWindowSettings.MapPointFile;
            arrProp[3] = "XCoordinate=" + config.X;
            arrProp[4] = "YCoordinate=" + config.Y;
            arrProp[5] = "ZoomLevelGPSx=" + config.Zoom;
            arrProp[6] = "IsCANoe=1";
            this.ax.set_Properties(arrProp);
            this.ax.DoInit(0);
            this.ax.FinishCANapeInit(0);

            // Get template definitions
            object templateInfo;
            // Each catalogue string is split on ';' and ':', and every "Index=N" part creates an
            // empty property map for template N, replacing any earlier one. int.Parse throws
            // FormatException on a non-numeric N, which aborts Init.
            ax.GetTemplateInformation(out templateInfo, 0);
            foreach (var opt in (System.Collections.IEnumerable)templateInfo)
            {
                string txtOpt = (string)opt;
                //the options are separated by ';' or ':'
                string[] arrVal = txtOpt.Split(";:".ToCharArray());
                foreach (string val in arrVal)
                {
                    if (val.Contains("="))
                    {
                        // Splitting with a limit of 2 keeps any further '=' inside the value.
                        string[] arrVar = val.Split(new char[] { '=' }, 2);
                        if (arrVar[0] == "Index")
                        {
                            int index = int.Parse(arrVar[1]);
                            this.templateProperties[index] = new Dictionary<string, int>();
                        }
                    }
                }
            }
            // Second pass: for each discovered template, each property string is split on ';' and
            // scanned for Key and ID parts in either order. As soon as both are seen, the pair is
            // stored and the rest of that string is skipped. Example: "Key=X1;ID=12" stores
            // templateProperties[t]["X1"] = 12, and a later string with Key=X1 overwrites it.
            foreach (KeyValuePair<int, Dictionary<string, int>> tempIdProp in this.templateProperties)
            {
                this.ax.GetTemplatePropertyList(tempIdProp.Key, out templateInfo);
                foreach (var opt in (System.Collections.IEnumerable)templateInfo)
                {
                    string txtOpt = (string)opt;
                    //the options are separated by ';'
                    string[] arrVal = txtOpt.Split(';');
                    string propName = null, propIdTxt = null;
                    foreach (string val in arrVal)
                    {
                        // A part without '=' gives a one-element array, which matches neither
                        // name.
                        string[] arrVar = val.Split(new char[] { '=' }, 2);
                        if (arrVar[0] == "Key")
                        {
                            propName = arrVar[1];
                        }
                        if (arrVar[0] == "ID")
                        {
                            propIdTxt = arrVar[1];
                        }
                        if (propName != null && propIdTxt != null)
                        {
                            tempIdProp.Value[propName] = int.Parse(propIdTxt);
                            break;
                        }
                    }
                }
            }

            // Handlers are attached before the first draw, and Deinit detaches the same seven.
            simulation.Started += new EventHandler(simulation_Started);
            simulation.Stopped += new EventHandler(simulation_Stopped);
            simulation.Updated += new TimeEventHandler(simulation_Updated);
            simulation.Cleared += new EventHandler(simulation_Cleared);
            simulation.AddressRemoved += new AddressEventHandler(simulation_AddressRemoved);
            simulation.Paused += new EventHandler(simulation_Paused);
            simulation.Resumed += new EventHandler(simulation_Resumed);

            // When joining a simulation that is already running or paused, online mode is entered
            // and a redraw is requested. Otherwise stations are drawn once with time 0, where the
            // age is minus the timestamp; with the default positive retain window, every station
            // with a non-negative timestamp passes the retention test.
            if (simulation.State == SimulationState.Running || simulation.State == SimulationState.Paused)
            {
                this.ax.InitOnline();
                this.RequestUpdate();
            }
            else
            {
                this.UpdateConfigMapObjects(0);
            }

            // The redraw timer runs only in the Running state, matching simulation_Paused and
            // simulation_Resumed.
            if (simulation.State == SimulationState.Running)
            {
                this.timer.Start();
            }

            // Runs after the first draw. UpdateConfigMapObjects finds IDs by name through
            // templateProperties, so it does not need the cached fields.
            this.InitTemplateAppEvents();

            this.isInit = true;
        }

        /// <summary>
        /// Copies property IDs for the fixed templates 1, 3, 4, 6, 7, 8 and 10 into fields. Every
        /// lookup uses the indexer, so a catalogue lacking any of these templates or keys throws
        /// KeyNotFoundException, and Init stops before isInit is set.
        /// </summary>
        private void InitTemplateAppEvents()
        {
            TP_BMP_bmpPathID = this.templateProperties[7]["Bitmap_File"];
            TP_BMP_longitudeID = this.templateProperties[7]["X1"];
            TP_BMP_latitudeID = this.templateProperties[7]["Y1"];
            TP_BMP_widthID = this.templateProperties[7]["DimWidth"];
            TP_BMP_heightID = this.templateProperties[7]["DimHeight"];
            TP_BMP_visibleID = this.templateProperties[7]["VISIBLE"];
            TP_BMP_headingID = this.templateProperties[7]["RotationAngle"];
            TP_BMP_penWidthID = this.templateProperties[4]["PEN_WIDTH"];

            TP_ELLIPSE_longitudeID = this.templateProperties[3]["X1"];
            TP_ELLIPSE_latitudeID = this.templateProperties[3]["Y1"];
            TP_ELLIPSE_widthID = this.templateProperties[3]["DimWidth"];
            TP_ELLIPSE_heightID = this.templateProperties[3]["DimHeight"];
            TP_ELLIPSE_fillColorID = this.templateProperties[3]["FillColor"];
            TP_ELLIPSE_lineColorID = this.templateProperties[3]["COLOR"];
            TP_ELLIPSE_penWidthID = this.templateProperties[3]["PEN_WIDTH"];
            TP_ELLIPSE_visibleID = this.templateProperties[3]["VISIBLE"];

            TP_LINE_longitude1ID = this.templateProperties[6]["X1"];
            TP_LINE_latitude1ID = this.templateProperties[6]["Y1"];
            TP_LINE_longitude2ID = this.templateProperties[6]["X2"];
            TP_LINE_latitude2ID = this.templateProperties[6]["Y2"];
            TP_LINE_lineColorID = this.templateProperties[6]["COLOR"];
            TP_LINE_penWidthID = this.templateProperties[6]["PEN_WIDTH"];
            TP_LINE_visibleID = this.templateProperties[6]["VISIBLE"];

            TP_LINE_xArrayID = this.templateProperties[10]["XArray"];
            TP_LINE_yArrayID = this.templateProperties[10]["YArray"];
            TP_LINE_zArrayID = this.templateProperties[10]["ZArray"];
            
            TP_SQR_longitudeID = this.templateProperties[1]["X1"];
            TP_SQR_latitudeID = this.templateProperties[1]["Y1"];
            TP_SQR_sizeID = this.templateProperties[1]["SIZE"];
            TP_SQR_fillColorID = this.templateProperties[1]["FillColor"];
            TP_SQR_lineColorID = this.templateProperties[1]["COLOR"];
            TP_SQR_visibleID = this.templateProperties[1]["VISIBLE"];

            TP_TXT_TextID = this.templateProperties[8]["VALUE_FORMAT"];
            TP_TXT_ColorID = this.templateProperties[8]["COLOR"];
            TP_TXT_LatitudeID = this.templateProperties[8]["Y1"];
            TP_TXT_LongitudeID = this.templateProperties[8]["X1"];
        }

        /// <summary>
        /// Drawing state of one application event: its presenter and three handles, created in
        /// Create from templates 4, 10 and 7. UpdateEventMapObjects draws the position marker,
        /// connection line and icon through them.
        /// </summary>
        public class AppEvMapContext
        {
            public AppEvMapContext(EventItemPresenter evtPresenter)
            {
                this.EvtPresenter = evtPresenter;
            }

            /// <summary>
            /// The handles stay zero until Create runs. If one of the three calls throws, the
            /// handles after it stay zero.
            /// </summary>
            public void Create(IGrafx ax)
            {
                UIntPtr mapHandlePosition = (UIntPtr)0;
                UIntPtr mapHandleLine = (UIntPtr)0;
                UIntPtr mapHandleEvtIcon = (UIntPtr)0;
                String username = "";
                ax.CreateObjectFromTemplate(4, 0, out mapHandlePosition, out username);
                ax.CreateObjectFromTemplate(10, 0, out mapHandleLine, out username);
                ax.CreateObjectFromTemplate(7, 0, out mapHandleEvtIcon, out username);

                this.MapHandleEventPos = mapHandlePosition;
                this.MapHandleConnectionLine = mapHandleLine; 
                this.MapHandleEventIcon = mapHandleEvtIcon;
            }

            /// <summary>
            /// Each handle is released in its own try, so one failure does not keep the others
            /// alive; zero handles are passed on as well.
            /// </summary>
            public void Release(IGrafx ax)
            {
                TryRelease(ax, this.MapHandleEventPos);
                TryRelease(ax, this.MapHandleConnectionLine);
                TryRelease(ax, this.MapHandleEventIcon);
            }

            private void TryRelease(IGrafx ax, UIntPtr pHandle)
            {
                try
                {
                    ax.ReleaseObject(pHandle, 0);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                }
            }

            public EventItemPresenter EvtPresenter { get; set; }
            public UIntPtr MapHandleEventPos { get; set; }
            public UIntPtr MapHandleConnectionLine { get; set; }
            public UIntPtr MapHandleEventIcon { get; set; }
        }

        /// <summary>
        /// One drawn history point: its handle and the coordinates last copied from the event.
        /// ConnectPathHistory and ConnectEventHistory reuse these coordinates as line endpoints.
        /// </summary>
        public class PathPointContext
        {
            public UIntPtr MapHandle { get; set; }
            public double Latitude { get; set; }
            public double Longitude { get; set; }
        }

        /// <summary>
        /// Releases the three context handles and skips zero ones. They share a single try, so the
        /// first COMException leaves the remaining handles unreleased.
        /// </summary>
        private void ReleaseEventHandles(AppEvMapContext context)
        {
            try
            {
                if ((UIntPtr)0 != context.MapHandleEventPos)
                {
                    this.ax.ReleaseObject(context.MapHandleEventPos, 0);
                }
                if ((UIntPtr)0 != context.MapHandleConnectionLine)
                {
                    this.ax.ReleaseObject(context.MapHandleConnectionLine, 0);
                }
                if ((UIntPtr)0 != context.MapHandleEventIcon)
                {
                    this.ax.ReleaseObject(context.MapHandleEventIcon, 0);
                }
            }
            catch (COMException)
            { }
        }

        /// <summary>
        /// Releases all point handles of a presenter and drops its entry. The try encloses the
        /// whole loop, so a COMException stops it and the entry stays in the dictionary.
        /// </summary>
        private void ReleaseAndRemove_PPC(EventItemPresenter eip, Dictionary<EventItemPresenter, List<PathPointContext>> dictRemoveFrom)
        {
            try
            {
                if (dictRemoveFrom.ContainsKey(eip))
                {
                    foreach (PathPointContext ppc in dictRemoveFrom[eip])
                    {
                        UIntPtr mapHandlePPC = ppc.MapHandle;
                        this.ax.ReleaseObject(mapHandlePPC, 0);
                    }
                    dictRemoveFrom.Remove(eip);
                }
            }
            catch (COMException)
            { }
        }

        /// <summary>
        /// Same pattern for lists of plain handles: a COMException ends the loop and keeps the
        /// entry.
        /// </summary>
        private void ReleaseAndRemove_GFX(EventItemPresenter eip, Dictionary<EventItemPresenter, List<UIntPtr>> dictRemoveFrom)
        {
            try
            {
                if (dictRemoveFrom.ContainsKey(eip))
                {
                    foreach (UIntPtr mapHandle in dictRemoveFrom[eip])
                    {
                        this.ax.ReleaseObject(mapHandle, 0);
                    }
                    dictRemoveFrom.Remove(eip);
                }
            }
            catch (COMException)
            { }
        }

        /// <summary>
        /// Single-handle variant, used for relevance areas; the entry is removed only after a
        /// successful release.
        /// </summary>
        private void ReleaseAndRemove_GFX(EventItemPresenter eip, Dictionary<EventItemPresenter, UIntPtr> dictRemoveFrom)
        {
            try
            {
                if (dictRemoveFrom.ContainsKey(eip))
                {
                    this.ax.ReleaseObject(dictRemoveFrom[eip], 0);
                    dictRemoveFrom.Remove(eip);
                }
            }
            catch (COMException)
            { }

        }

        /// <summary>
        /// Removes one event and everything drawn for it. The context entry is removed before its
        /// handles are released, and the six presenter-keyed dictionaries are then cleared using
        /// the presenter passed in.
        /// </summary>
        internal void RemoveEventObject(EventItemPresenter eip)
        {
            if (this.eventItemToHandle.ContainsKey(eip.AppEventIdentity))
            {
                AppEvMapContext context = this.eventItemToHandle[eip.AppEventIdentity];
                this.eventItemToHandle.Remove(eip.AppEventIdentity);
                this.ReleaseEventHandles(context);

                this.ReleaseAndRemove_PPC(eip, this.pathPointContextToEventItem);
                this.ReleaseAndRemove_PPC(eip, this.eventPointContextToEventItem);
                this.ReleaseAndRemove_GFX(eip, this.linesPathPointsToEventItem);
                this.ReleaseAndRemove_GFX(eip, this.linesEventPointsToEventItem);
                this.ReleaseAndRemove_GFX(eip, this.numerationEventPointsToEventItem);
                this.ReleaseAndRemove_GFX(eip, this.numerationPathPointsToEventItem);
                this.ReleaseAndRemove_GFX(eip, this.relevanceAreaToEventItem);
            }
        }

        /// <summary>
        /// Releases every map-object handle, each in its own try, then empties the dictionary. The
        /// objects stay in simulation.CaplMapObjects, so CreateMapObjects creates them again on the
        /// next update unless they are flagged Delete.
        /// </summary>
        internal void ReleaseAllMapObjects()
        {
            // release map objects
            foreach (UIntPtr handle in this.mapObjectToHandle.Values)
            {
                try
                {
                    this.ax.ReleaseObject(handle, 0);
                }
                catch (COMException)
                {
                }
            }
            this.mapObjectToHandle.Clear();
        }

        /// <summary>
        /// Releases every handle drawn for events: contexts, history points, connection lines,
        /// labels and relevance areas. It then clears all eight dictionaries together, so no entry
        /// outlives its handle. Each release has its own try, except the three handles of one
        /// context, which share one.
        /// </summary>
        internal void ReleaseAllEventObjects()
        {
            foreach (AppEvMapContext context in this.eventItemToHandle.Values)
            {
                try
                {
                    if ((UIntPtr)0 != context.MapHandleEventPos)
                    {
                        this.ax.ReleaseObject(context.MapHandleEventPos, 0);
                    }
                    if ((UIntPtr)0 != context.MapHandleConnectionLine)
                    {
                        this.ax.ReleaseObject(context.MapHandleConnectionLine, 0);
                    }
                    if ((UIntPtr)0 != context.MapHandleEventIcon)
                    {
                        this.ax.ReleaseObject(context.MapHandleEventIcon, 0);
                    }
                }
                catch (COMException)
                { }
            }

            foreach (KeyValuePair<EventItemPresenter, List<PathPointContext>> kvp1 in this.pathPointContextToEventItem)
            {
                foreach (PathPointContext ppc in kvp1.Value)
                {
                    UIntPtr mapHandlePPC = ppc.MapHandle;
                    try
                    {
                        this.ax.ReleaseObject(mapHandlePPC, 0);
                    }
                    catch (COMException)
                    { }
                }
            }

            foreach (KeyValuePair<EventItemPresenter, List<PathPointContext>> kvp1 in this.eventPointContextToEventItem)
            {
                foreach (PathPointContext ppc in kvp1.Value)
                {
                    UIntPtr mapHandlePPC = ppc.MapHandle;
                    try
                    {
                        this.ax.ReleaseObject(mapHandlePPC, 0);
                    }
                    catch (COMException)
                    { }
                }
            }

            foreach (KeyValuePair<EventItemPresenter, List<UIntPtr>> kvp in this.linesPathPointsToEventItem)
            {
                foreach (UIntPtr mapHandle in kvp.Value)
                {
                    try
                    {
                        this.ax.ReleaseObject(mapHandle, 0);
                    }
                    catch (COMException)
                    { }
                }
            }

            foreach (KeyValuePair<EventItemPresenter, List<UIntPtr>> kvp in this.linesEventPointsToEventItem)
            {
                foreach (UIntPtr mapHandle in kvp.Value)
                {
                    try
                    {
                        this.ax.ReleaseObject(mapHandle, 0);
                    }
                    catch (COMException)
                    { }
                }
            }

            foreach (KeyValuePair<EventItemPresenter, List<UIntPtr>> kvp in this.numerationPathPointsToEventItem)
            {
                foreach (UIntPtr mapHandle in kvp.Value)
                {
                    try
                    {
                        this.ax.ReleaseObject(mapHandle, 0);
                    }
                    catch (COMException)
                    { }
                }
            }

            foreach (KeyValuePair<EventItemPresenter, List<UIntPtr>> kvp in this.numerationEventPointsToEventItem)
            {
                foreach (UIntPtr mapHandle in kvp.Value)
                {
                    try
                    {
                        this.ax.ReleaseObject(mapHandle, 0);
                    }
                    catch (COMException)
                    { }
                }
            }

            foreach (KeyValuePair<EventItemPresenter, UIntPtr> kvp in this.relevanceAreaToEventItem)
            {
                try
                {
                    this.ax.ReleaseObject(kvp.Value, 0);
                }
                catch (COMException)
                { }
            }

            this.pathPointContextToEventItem.Clear();
            this.eventPointContextToEventItem.Clear();
            this.eventItemToHandle.Clear();
            this.linesPathPointsToEventItem.Clear();
            this.linesEventPointsToEventItem.Clear();
            this.numerationPathPointsToEventItem.Clear();
            this.numerationEventPointsToEventItem.Clear();
            this.relevanceAreaToEventItem.Clear();
        }

        /// <summary>
        /// Stopping the timer and ExitOnline depend on the simulation state, mirroring what Init
        /// and the simulation handlers started. Clear runs before the view position is read back.
        /// </summary>
        public void Deinit()
        {
            if (simulation.State == SimulationState.Running)
            {
                this.timer.Stop();
            }
            if (simulation.State == SimulationState.Running || simulation.State == SimulationState.Paused)
            {
                try
                {
                    this.ax.ExitOnline();
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                }
            }
            this.Clear();

            // get current position
            try
            {
                // Reads XCoordinate, YCoordinate and ZoomLevelGPSx back into configuration.Map,
                // the keys Init passed in slots 3 to 5. A parse failure or a result that is not a
                // string array ends the whole read, keeping any values already stored.
                object properties;
                this.ax.get_Properties(out properties);
                string[] arrCfgProp = (string[])properties;
                foreach (string strCfgProp in arrCfgProp)
                {
                    string[] arrPropVal = strCfgProp.Split(new char[] { '=' }, 2);
                    if (arrPropVal.Length == 2)
                    {
                        ConfigMap config = this.configuration.Map;
                        switch (arrPropVal[0])
                        {
                            case "XCoordinate":
                                config.X = Int32.Parse(arrPropVal[1]);
                                break;
                            case "YCoordinate":
                                config.Y = Int32.Parse(arrPropVal[1]);
                                break;
                            case "ZoomLevelGPSx":
                                config.Zoom = Int32.Parse(arrPropVal[1]);
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                //no position available
            }

            // Removing a newly created delegate works because delegates compare equal by target
            // and method.
            this.simulation.Resumed -= new EventHandler(simulation_Resumed);
            this.simulation.Paused -= new EventHandler(simulation_Paused);
            this.simulation.AddressRemoved -= new AddressEventHandler(simulation_AddressRemoved);
            this.simulation.Cleared -= new EventHandler(simulation_Cleared);
            this.simulation.Updated -= new TimeEventHandler(simulation_Updated);
            this.simulation.Stopped -= new EventHandler(simulation_Stopped);
            this.simulation.Started -= new EventHandler(simulation_Started);
            try
            {
                // OnDestroy comes after unsubscribing, so no simulation event reaches this sink
                // once ax is torn down; any COMException from it is ignored.
                this.ax.OnDestroy();
            }
            catch (System.Runtime.InteropServices.COMException)
            {
            }
            this.isInit = false;
        }

        /// <summary>
        /// Passes 1 or 0 for updateParent and does nothing while ax is null.
        /// </summary>
        public void SetOverlappedRegion(IntPtr windowHandle, bool updateParent)
        {
            if (null == this.ax)
            {
                return;
            }
            if (updateParent)
            {
                this.ax.SetOverlappedRegion(windowHandle, 1);
            }
            else
            {
                this.ax.SetOverlappedRegion(windowHandle, 0);
            }
        }

        public void SetMDIFrameSize(Int32 x, Int32 y, Int32 width, Int32 height)
        {
            if (null == this.ax)
            {
                return;
            }
            this.ax.SetMDIFrameSize(x, y, width, height);
        }

        /// <summary>
        /// Reorders the colour's bytes so red ends in the low byte and blue in bits 16 to 23,
        /// dropping alpha. Examples: Color.Red (0xFF0000) becomes 0x0000FF, Color.Lime stays
        /// 0x00FF00, and Color.Black is 0.
        /// </summary>
        private int GrbFromColor(System.Drawing.Color color)
        {
            // convert the rgb color into a ABGR
            int rgbColor = color.ToArgb() & 0x00ffffff;
            byte red = (byte)((rgbColor & 0x00ff0000) >> 16);
            byte green = (byte)((rgbColor & 0x0000ff00) >> 8);
            byte blue = (byte)((rgbColor & 0x000000ff) >> 0);
            rgbColor = ((blue) << 16) |
                       ((green) << 8) |
                       ((red) << 0);
            return rgbColor;
        }

        /// <summary>
        /// Synchronises station handles with simulation.Objects at the given time, which is in the
        /// same nanosecond units as simulation.GetTime. Stations heard less than
        /// cFadeOutTimeRetainS seconds before time get a handle, and their ConfigObject is created
        /// or updated first. Any handled station not confirmed that way is unsubscribed and
        /// released. All remaining handles are then positioned, coloured, and shown or hidden.
        /// </summary>
        private void UpdateConfigMapObjects(long time)
        {
            // speed optimization avoiding collection
            List<IGeoNetworkingAddress> handlesToDelete = new List<IGeoNetworkingAddress>();
            // Starts as every handled address. Confirmed addresses are taken out below, and the
            // rest are deleted afterwards, outside any enumeration of objectToHandle.
            foreach (GeoNetworkingAddress addr in this.objectToHandle.Keys)
            {
                handlesToDelete.Add(addr);
            }
            // add objects
            foreach (GeoNetworkingAddress address in this.simulation.Objects)
            {
                // flashing rectangle
                if ((time - this.simulation.GetTime(address)) < MapWindowSink.cFadeOutTimeRetainS * MapWindowSink.cNanoSecondsPerSec)
                {
                    // get object with address
                    if (!this.objectToHandle.ContainsKey(address))
                    {
                        // Reached for a station heard within the retain window that has no handle
                        // yet. Example with the default retain of 8 s: a station last heard 7.9 s
                        // before time is kept, one heard 8 s before is dropped.
                        ConfigObject configObject;
                        // is object unkown?
                        if (!this.configuration.TryGetObject(address, out configObject))
                        {
                            // add a new configObject to the configuration
                            NewObjectInfo newObjInfo;
                            // An unknown address gets a new ConfigObject, built from the
                            // simulation's NewObjectsInfo when that holds the address. Otherwise
                            // it gets an unknown protocol type, RFlag false, empty names and red
                            // colour.
                            if (this.simulation.NewObjectsInfo.ContainsKey(address))
                            {
                                newObjInfo = this.simulation.NewObjectsInfo[address];
                                configObject = this.configuration.AddObject(address, newObjInfo.ProtocolType, newObjInfo.RFlag, newObjInfo.Name, newObjInfo.NodeName, newObjInfo.ObjColor);
                            }
                            else
                            {
                                configObject = this.configuration.AddObject(address, GeoEventProtocolType.UnknownWlanGNDev, false, "", "", System.Drawing.Color.Red);
                            }
                        }
                        else
                        {
                            // A known address only has its protocol type and RFlag refreshed, from
                            // NewObjectsInfo or from the same defaults.
                            if (this.simulation.NewObjectsInfo.ContainsKey(address))
                            {
                                configObject.UpdateObject(this.simulation.NewObjectsInfo[address].ProtocolType, this.simulation.NewObjectsInfo[address].RFlag);
                            }
                            else
                            {
                                configObject.UpdateObject(GeoEventProtocolType.UnknownWlanGNDev, false);
                            }
                        }
                        this.CreateObject(configObject);

                        //don't delete
                        handlesToDelete.Remove(address);
                    }
                    else
                    {
                        //don't delete
                        handlesToDelete.Remove(address);
                    }
                }
            }

            // Left-over stations are unsubscribed and released together with any roadside icon
            // stored for their device ID. The handle entry is removed even if a release fails.
            foreach (GeoNetworkingAddress address in handlesToDelete)
            {
                UIntPtr handle = this.objectToHandle[address];
                ConfigObject fadedObject;
                if (this.configuration.TryGetObject(address, out fadedObject))
                {
                    fadedObject.AutoScrollChanged -= new EventHandler(configObject_AutoScrollChanged);
                    fadedObject.ShowChanged -= new EventHandler(configObject_ShowChanged);
                    fadedObject.ColorChanged -= new EventHandler(configObject_ColorChanged);
                }
                try
                {
                    this.ax.ReleaseObject(handle, 0);

                    if (this.rsuHandlesForDeviceId.ContainsKey(address.DeviceId))
                    {
                        this.ax.ReleaseObject(this.rsuHandlesForDeviceId[address.DeviceId], 0);
                        this.rsuHandlesForDeviceId.Remove(address.DeviceId);
                    }
                }
                catch (COMException)
                {
                }
                this.objectToHandle.Remove(address);
            }

            // set object position
            foreach (KeyValuePair<GeoNetworkingAddress, UIntPtr> kvp in this.objectToHandle)
            {
                // Every station still handled is written on each pass, and a handle whose address
                // has no ConfigObject is left as it is. ApplyTemplateProperty skips keys a
                // template lacks, so the same calls serve every template.
                double longitude = simulation.GetLongitude(kvp.Key);
                double latitude = simulation.GetLatitude(kvp.Key);
                double altitude = simulation.GetAltitude(kvp.Key);
                double heading = simulation.GetCourse(kvp.Key);
                long timestamp = simulation.GetTime(kvp.Key);
                ConfigObject conObj;

                if (configuration.TryGetObject(kvp.Key, out conObj))
                {
                    bool show = conObj.Show;
                    int templateIndex = conObj.TemplateIndex;
                    // Fill and outline colours are rewritten only for templates 9, 1 and 3, and
                    // age is measured from the same timestamp used for retention.
                    if (templateIndex == 9 || templateIndex == 1 || templateIndex == 3)
                    {
                        int grbColor;
                        int grbLineColor;
                        long age = time - timestamp;

                        // Stations heard within the last cFadeOutTimeBeginS seconds keep their
                        // full colour and a black outline. The factor cNanoSecondsPerSec converts
                        // seconds into the nanosecond timestamps that the simulation delivers.
                        if (age < MapWindowSink.cFadeOutTimeBeginS * MapWindowSink.cNanoSecondsPerSec)
                        {
                            grbColor = this.GrbFromColor(conObj.Color);
                            grbLineColor = 0;
                        }
                        else
                        {
                            // fadeOut is the share of the fade window already passed. With begin 3
                            // s and retain 8 s, an age of 5.5 s gives (5.5 - 3) / 5 = 0.5.
                            // Stations older than the retain time were released above, so fadeOut
                            // stays below 1 here.
                            double fadeOut = ((double)(age - MapWindowSink.cFadeOutTimeBeginS * MapWindowSink.cNanoSecondsPerSec) / (double)((MapWindowSink.cFadeOutTimeRetainS - MapWindowSink.cFadeOutTimeBeginS) * MapWindowSink.cNanoSecondsPerSec));
                            int grbColordummy = this.GrbFromColor(conObj.Color);
                            // Each colour byte moves from its own value toward 255 by fadeOut, and
                            // the outline grey rises from black by the same fraction. At 0.5, red
                            // (0x0000FF) becomes 0x7F7FFF and the outline becomes 0x7F7F7F.
                            grbColor = (int)((grbColordummy & 0x000000ff) + fadeOut * (255 - (grbColordummy & 0x000000ff)));
                            grbColor = grbColor | (int)(((grbColordummy & 0x0000ff00) >> 8) + fadeOut * (255 - ((grbColordummy & 0x0000ff00) >> 8))) << 8;
                            grbColor = grbColor | (int)(((grbColordummy & 0x00ff0000) >> 16) + fadeOut * (255 - ((grbColordummy & 0x00ff0000) >> 16))) << 16;
                            grbLineColor = (int)(fadeOut * 255);
                            grbLineColor = grbLineColor | (int)(fadeOut * 255) << 8;
                            grbLineColor = grbLineColor | (int)(fadeOut * 255) << 16;
                        }
                        this.ApplyTemplateProperty(templateIndex, "FillColor", kvp.Value, grbColor);
                        this.ApplyTemplateProperty(templateIndex, "COLOR", kvp.Value, grbLineColor);
                        // A roadside station of template 3 gets a second object from template 7,
                        // kept per device ID. The first pass only creates it; its bitmap, size,
                        // transparency, position, heading and visibility are written from the next
                        // pass on.
                        if (templateIndex == 3 && conObj.StationType == StationType.RSU)
                        {
                            if (!this.rsuHandlesForDeviceId.ContainsKey(conObj.GetDeviceId()))
                            {
                                UIntPtr newRsuHandle = (UIntPtr)0;
                                string username = "";
                                this.ax.CreateObjectFromTemplate(7, 0, out newRsuHandle, out username);
                                this.rsuHandlesForDeviceId.Add(conObj.GetDeviceId(), newRsuHandle);
                            }
                            else
                            {
                                int tpBmp = this.templateProperties[7]["Bitmap_File"];
                                this.ax.SetPropertyValueOfString(this.rsuHandlesForDeviceId[conObj.GetDeviceId()], tpBmp, "\\bmp\\RSU.bmp");
                                this.ApplyTemplateProperty(7, "DimWidth", this.rsuHandlesForDeviceId[conObj.GetDeviceId()], 0.000275);
                                this.ApplyTemplateProperty(7, "DimHeight", this.rsuHandlesForDeviceId[conObj.GetDeviceId()], 0.000275);
                                this.ApplyTemplateProperty(7, "VALUE_TRANSPARENT", this.rsuHandlesForDeviceId[conObj.GetDeviceId()], 0xffffff);
                                this.ApplyTemplateProperty(7, "X1", this.rsuHandlesForDeviceId[conObj.GetDeviceId()], longitude);
                                this.ApplyTemplateProperty(7, "Y1", this.rsuHandlesForDeviceId[conObj.GetDeviceId()], latitude);
                                this.ApplyTemplateProperty(7, "Z1", this.rsuHandlesForDeviceId[conObj.GetDeviceId()], altitude);
                                this.ApplyTemplateProperty(7, "RotationAngle", this.rsuHandlesForDeviceId[conObj.GetDeviceId()], heading);
                                this.ApplyTemplateProperty(7, "VISIBLE", this.rsuHandlesForDeviceId[conObj.GetDeviceId()], show ? 3 : 0);
                            }
                        }
                    }
                    // Template-7 stations of type VAN get a fixed bitmap, size and bitmap index on
                    // every pass, before the common position writes below.
                    if (templateIndex == 7 && conObj.StationType == StationType.VAN)
                    {
                        if (!this.templateProperties.ContainsKey(templateIndex))
                            return;
                        if (!this.templateProperties[templateIndex].ContainsKey("Bitmap_File"))
                            return;
                        int tpBmp = this.templateProperties[templateIndex]["Bitmap_File"];
                        this.ax.SetPropertyValueOfMemberString(kvp.Value, tpBmp, "\\bmp\\traffic_lights.bmp");

                        this.ApplyTemplateProperty(templateIndex, "DimWidth", kvp.Value, 0.0005);
                        this.ApplyTemplateProperty(templateIndex, "DimHeight", kvp.Value, 0.0005);
                        this.ApplyTemplateProperty(templateIndex, "Bitmap_Index", kvp.Value, 0);
                        this.ApplyTemplateProperty(templateIndex, "Bitmap_Count", kvp.Value, 1);
                    }

                    // Position, altitude, heading and visibility come straight from the simulation
                    // and ConfigObject.Show.
                    this.ApplyTemplateProperty(templateIndex, "X1", kvp.Value, longitude);
                    this.ApplyTemplateProperty(templateIndex, "Y1", kvp.Value, latitude);
                    this.ApplyTemplateProperty(templateIndex, "Z1", kvp.Value, altitude);
                    this.ApplyTemplateProperty(templateIndex, "RotationAngle", kvp.Value, heading);
                    this.ApplyTemplateProperty(templateIndex, "VISIBLE", kvp.Value, show ? 3 : 0);
                }
            }
        }

        /// <summary>
        /// Creates the three-handle context the first time an event identity is seen. For a known
        /// identity it only swaps in the newer presenter, and the drawing itself happens in
        /// UpdateEventMapObjects.
        /// </summary>
        internal void ProcessEventMapObject(EventItemPresenter eventItem)
        {
            bool containsKey = false;
            AppEvMapContext context;
            containsKey = this.eventItemToHandle.TryGetValue(eventItem.AppEventIdentity, out context);
            if (containsKey)
            {
                // update ..
                context.EvtPresenter = eventItem;
            }
            else
            {
                // create ..
                AppEvMapContext createdContext = new AppEvMapContext(eventItem);
                createdContext.Create(this.ax);

                this.eventItemToHandle.Add(eventItem.AppEventIdentity, createdContext);
            }
        }

        /// <summary>
        /// Works in two phases. It first collects events whose EventTimeNS is at least
        /// cFadeOutTimeRetainS seconds older than time and releases everything drawn for them. It
        /// then redraws every remaining event that has a position handle. Collecting first keeps
        /// eventItemToHandle unchanged while it is enumerated.
        /// </summary>
        internal void UpdateEventMapObjects(long time)
        {
            // fadeout ..
            Dictionary<ulong, AppEvMapContext> itemsToDelete = new Dictionary<ulong, AppEvMapContext>();
            foreach (var item in eventItemToHandle)
            {
                if ((time - item.Value.EvtPresenter.ApplicationEvent.EventTimeNS) >= MapWindowSink.cFadeOutTimeRetainS * MapWindowSink.cNanoSecondsPerSec)
                {
                    itemsToDelete.Add(item.Key, item.Value);
                }
            }
            foreach (var item in itemsToDelete)
            {
                // Releases the context handles and then each presenter-keyed set in turn, each
                // handle guarded on its own, and removes the identity last.
                AppEvMapContext context = this.eventItemToHandle[item.Key];
                context.Release(this.ax);

                EventItemPresenter eip = context.EvtPresenter;
                if (this.pathPointContextToEventItem.ContainsKey(eip))
                {
                    List<PathPointContext> ppcList = new List<PathPointContext>();
                    this.pathPointContextToEventItem.TryGetValue(eip, out ppcList);
                    foreach (PathPointContext ppc in ppcList)
                    {
                        UIntPtr mapHandlePPC = ppc.MapHandle;
                        try
                        {
                            this.ax.ReleaseObject(mapHandlePPC, 0);
                        }
                        catch (COMException)
                        { }
                    }
                    this.pathPointContextToEventItem.Remove(eip);
                }
                if (this.eventPointContextToEventItem.ContainsKey(eip))
                {
                    List<PathPointContext> ppcList = new List<PathPointContext>();
                    this.eventPointContextToEventItem.TryGetValue(eip, out ppcList);
                    foreach (PathPointContext ppc in ppcList)
                    {
                        UIntPtr mapHandlePPC = ppc.MapHandle;
                        try
                        {
                            this.ax.ReleaseObject(mapHandlePPC, 0);
                        }
                        catch (COMException)
                        { }
                    }
                    this.eventPointContextToEventItem.Remove(eip);
                }
                List<UIntPtr> handleLines = new List<UIntPtr>();
                if (this.linesPathPointsToEventItem.TryGetValue(eip, out handleLines))
                {
                    foreach (UIntPtr handle in handleLines)
                    {
                        try
                        {
                            this.ax.ReleaseObject(handle, 0);
                        }
                        catch (COMException)
                        { }
                    }
                    this.linesPathPointsToEventItem.Remove(eip);
                }
                if (this.linesEventPointsToEventItem.TryGetValue(eip, out handleLines))
                {
                    foreach (UIntPtr handle in handleLines)
                    {
                        try
                        {
                            this.ax.ReleaseObject(handle, 0);
                        }
                        catch (COMException)
                        { }
                    }
                    this.linesEventPointsToEventItem.Remove(eip);
                }
                if (this.numerationPathPointsToEventItem.TryGetValue(eip, out handleLines))
                {
                    foreach (UIntPtr handle in handleLines)
                    {
                        try
                        {
                            this.ax.ReleaseObject(handle, 0);
                        }
                        catch (COMException)
                        { }
                    }
                    this.numerationPathPointsToEventItem.Remove(eip);
                }
                if (this.numerationEventPointsToEventItem.TryGetValue(eip, out handleLines))
                {
                    foreach (UIntPtr handle in handleLines)
                    {
                        try
                        {
                            this.ax.ReleaseObject(handle, 0);
                        }
                        catch (COMException)
                        { }
                    }
                    this.numerationEventPointsToEventItem.Remove(eip);
                }
                UIntPtr mapHandle = (UIntPtr)0;
                if (this.relevanceAreaToEventItem.TryGetValue(eip, out mapHandle))
                {
                    try
                    {
                        this.ax.ReleaseObject(mapHandle, 0);
                    }
                    catch (COMException)
                    { }
                    this.relevanceAreaToEventItem.Remove(eip);
                }
                this.eventItemToHandle.Remove(item.Key);
            }

            // update ..
            foreach (var item in eventItemToHandle)
            {
                if (UIntPtr.Zero != item.Value.MapHandleEventPos)
                {
                    // While the re-enable timer is counting down, SetMasterObject is skipped but
                    // currentAutoFollowId is still updated, so the restore follows this event.
                    // When several events have AutoScroll set, the last one enumerated ends up
                    // followed.
                    if (item.Value.EvtPresenter.AutoScroll)
                    {
                        if (!this.timerReEnableAutoFollow.Enabled)
                        {
                            try
                            {
                                this.ax.SetMasterObject(item.Value.MapHandleEventPos);
                            }
                            catch
                            {
                            }
                        }
                        this.currentAutoFollowId = item.Value.MapHandleEventPos;
                    }
                    // Path and event history are synchronised for the four types below, with the
                    // history arrays read from the converted event; USBSMEvent has only a path
                    // history. A null conversion skips the history for that pass.
                    if (item.Value.EvtPresenter.ApplicationEvent.AppEventType == WlanAppEventType.EmergencyElectronicBrakeLight)
                    {
                        Car2xAppEvEUBase cEeblAE = Car2xAppEventData.AsEEBL(item.Value.EvtPresenter.ApplicationEvent);
                        if (cEeblAE != null)
                        {
                            this.ManagePathHistory(item.Value.EvtPresenter, cEeblAE.PathHistoryGeoPos);
                            this.ManageEventHistory(item.Value.EvtPresenter, cEeblAE.EventHistoryGeoPos);
                        }
                    }
                    else if (item.Value.EvtPresenter.ApplicationEvent.AppEventType == WlanAppEventType.RoadWorkWarning)
                    {
                        Car2xAppEvEURWW cRwwAE = Car2xAppEventData.AsRWW(item.Value.EvtPresenter.ApplicationEvent);
                        if (cRwwAE != null)
                        {
                            this.ManagePathHistory(item.Value.EvtPresenter, cRwwAE.PathHistoryGeoPos);
                            this.ManageEventHistory(item.Value.EvtPresenter, cRwwAE.EventHistoryGeoPos);
                        }
                    }
                    else if (item.Value.EvtPresenter.ApplicationEvent.AppEventType == WlanAppEventType.EmergencyVehicleWarning)
                    {
                        Car2xAppEvEUEmcyVehWarning cEmVeW = Car2xAppEventData.AsEmcyVehWarning(item.Value.EvtPresenter.ApplicationEvent);
                        if (cEmVeW != null)
                        {
                            this.ManagePathHistory(item.Value.EvtPresenter, cEmVeW.PathHistoryGeoPos);
                            this.ManageEventHistory(item.Value.EvtPresenter, cEmVeW.EventHistoryGeoPos);
                        }
                    }
                    else if (item.Value.EvtPresenter.ApplicationEvent.AppEventType == WlanAppEventType.DENMGeneric)
                    {
                        Car2xAppEvEUDENMGeneric cDENM = Car2xAppEventData.AsDENMGeneric(item.Value.EvtPresenter.ApplicationEvent);
                        if (cDENM != null)
                        {
                            this.ManagePathHistory(item.Value.EvtPresenter, cDENM.PathHistoryGeoPos);
                            this.ManageEventHistory(item.Value.EvtPresenter, cDENM.EventHistoryGeoPos);
                        }
                    }
                    else if (item.Value.EvtPresenter.ApplicationEvent.AppEventType == WlanAppEventType.USBSMEvent)
                    {
                        Car2xAppEvUSBSMEvents cEvents = Car2xAppEventData.AsUSBSMEvents(item.Value.EvtPresenter.ApplicationEvent);
                        if (cEvents != null)
                        {
                            this.ManagePathHistory(item.Value.EvtPresenter, cEvents.PathHistoryGeoPos);
                        }
                    }

                    // Events that do not implement IProvidesGeoPos keep their previous position,
                    // while size, pen width and visibility are written in any case.
                    IProvidesGeoPos cCoPoSt = item.Value.EvtPresenter.ApplicationEvent as IProvidesGeoPos;
                    if (cCoPoSt != null)
                    {
                        this.ax.SetPropertyValueOfDouble(item.Value.MapHandleEventPos, this.TP_BMP_longitudeID, cCoPoSt.Longitude, 1, 0);
                        this.ax.SetPropertyValueOfDouble(item.Value.MapHandleEventPos, this.TP_BMP_latitudeID, cCoPoSt.Latitude, 1, 0);
                    }
                    this.ax.SetPropertyValueOfDouble(item.Value.MapHandleEventPos, this.TP_BMP_widthID, 3.5E-4, 1, 0);
                    this.ax.SetPropertyValueOfDouble(item.Value.MapHandleEventPos, this.TP_BMP_heightID, 3.5E-4, 1, 0);
                    this.ax.SetPropertyValueOfDouble(item.Value.MapHandleEventPos, this.TP_BMP_penWidthID, 2, 1, 0);
                    this.ax.SetPropertyValueOfDouble(item.Value.MapHandleEventPos, this.TP_BMP_visibleID, item.Value.EvtPresenter.Show ? 3 : 0, 1, 0);


                    if (cCoPoSt != null)
                    {
                        // lat1 receives the longitude and lon1 the latitude, and they fill the X
                        // and Y arrays respectively as semicolon-separated text. Example from
                        // longitude 10 and latitude 50: X gets 10, 10.00025 and 10.0005, Y gets
                        // 50, 50.000165 and 50.000165. The line ends close to the icon anchor set
                        // further down.
                        double lat1 = cCoPoSt.Longitude;
                        double lon1 = cCoPoSt.Latitude;
                        double lat2 = lat1 + 2.5E-4;
                        double lon2 = lon1 + 1.65E-4;
                        double lat3 = lat2 + 2.5E-4;
                        double lon3 = lon2;
                        this.ax.SetPropertyValueOfDoubles(item.Value.MapHandleConnectionLine, TP_LINE_xArrayID, lat1.ToString() + ";" + lat2.ToString() + ";" + lat3.ToString(), 1, 0);
                        this.ax.SetPropertyValueOfDoubles(item.Value.MapHandleConnectionLine, TP_LINE_yArrayID, lon1.ToString() + ";" + lon2.ToString() + ";" + lon3.ToString(), 1, 0);
                    }
                    this.ax.SetPropertyValueOfDouble(item.Value.MapHandleConnectionLine, TP_BMP_penWidthID, 2, 1, 0);
                    this.ax.SetPropertyValueOfDouble(item.Value.MapHandleConnectionLine, TP_BMP_visibleID, item.Value.EvtPresenter.Show ? 3 : 0, 1, 0);
 

                    // Picks the icon file from resource strings by event type. DENMGeneric is
                    // refined by EventCode, and for DangerousSituation also by EventSubCode, where
                    // a null or unlisted sub code gives the DangerousSituation icon. Any unlisted
                    // type, cause code or vehicle event flag falls back to AppEvent_UnknownEvent.
                    string tmpPath = string.Empty;
                    switch(item.Value.EvtPresenter.ApplicationEvent.AppEventType)
                    {
                        case WlanAppEventType.EmergencyElectronicBrakeLight:
                            tmpPath = Resource.AppEvent_EmergencyElectronicBrakeLight;
                            break;
                        case WlanAppEventType.EmergencyVehicleWarning:
                            tmpPath = Resource.AppEvent_EmergencyVehicleWarning;
                            break;
                        case WlanAppEventType.RoadWorkWarning:
                            tmpPath = Resource.AppEvent_RoadWorksWarning;
                            break;
                        case WlanAppEventType.DENMGeneric:
                            long? myLongNull  = Car2xAppEventData.AsDENMGeneric(item.Value.EvtPresenter.ApplicationEvent).EventSubCode;
                            WlanCauseCodeType myWlanEvtType = Car2xAppEventData.AsDENMGeneric(item.Value.EvtPresenter.ApplicationEvent).EventCode;
                            switch(myWlanEvtType)
                            {
                                case WlanCauseCodeType.AccidentWarning:
                                    tmpPath = Resource.AppEvent_CollisionRiskWarning;
                                    break;
                                case WlanCauseCodeType.AquaplaningWarning:
                                    tmpPath = Resource.AppEvent_DangerousEndOfQueue;
                                    break;
                                case WlanCauseCodeType.DangerousSituation:
                                    if(myLongNull != null)
                                    {
                                        switch(myLongNull)
                                        {
                                            case (long)WlanSubCauseCode_dangerousSituation.dangerousSituation_unavailable:
                                                tmpPath = Resource.AppEvent_DangerousSituation;
                                                break;
                                            case (long)WlanSubCauseCode_dangerousSituation.dangerousSituation_emergencyElectronicBrakeLightActivated:
                                                tmpPath = Resource.AppEvent_EmergencyElectronicBrakeLight;
                                                break;
                                            case (long)WlanSubCauseCode_dangerousSituation.dangerousSituation_preCrashSystemActivated:
                                                tmpPath = Resource.AppEvent_PreCrash;
                                                break;
                                            case (long)WlanSubCauseCode_dangerousSituation.dangerousSituation_espBrakingActivated:
                                                tmpPath = Resource.AppEvent_ESP;
                                                break;
                                            case (long)WlanSubCauseCode_dangerousSituation.dangerousSituation_absBrakingActivated:
                                                tmpPath = Resource.AppEvent_ABS;
                                                break;
                                            case (long)WlanSubCauseCode_dangerousSituation.System_AEBS:
                                                tmpPath = Resource.AppEvent_EmergencyElectronicBrakeLight;
                                                break;
                                            case (long)WlanSubCauseCode_dangerousSituation.System_BA:
                                                tmpPath = Resource.AppEvent_EmergencyElectronicBrakeLight;
                                                break;
                                            case (long)WlanSubCauseCode_dangerousSituation.System_CIWS:
                                                tmpPath = Resource.AppEvent_IntersectionCollisionWarning;
                                                break;
                                            default:
                                                tmpPath = Resource.AppEvent_DangerousSituation;
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        tmpPath = Resource.AppEvent_DangerousSituation;
                                    }
                                    break;
                                case WlanCauseCodeType.EmergencyVehicleApproaching:
                                    tmpPath = Resource.AppEvent_EmergencyVehicleWarning;
                                    break;
                                case WlanCauseCodeType.HumanPresenceOnTheRoad:
                                    tmpPath = Resource.AppEvent_HumanPresenceOnTheRoad;
                                    break;
                                case WlanCauseCodeType.PostCrash:
                                case WlanCauseCodeType.VehicleBreakdown:
                                    tmpPath = Resource.AppEvent_PostCrashWarning;
                                    break;
                                case WlanCauseCodeType.RescueAndRecoveryWorkInProgress:
                                case WlanCauseCodeType.VehiclesSlowingDown:
                                    tmpPath = Resource.AppEvent_RescueAndRecovery;
                                    break;
                                case WlanCauseCodeType.AnimalOnTheRoad:
                                    tmpPath = Resource.AppEvent_RoadHazard_Animal;
                                    break;
                                case WlanCauseCodeType.DangerousEndOfQueue:
                                    tmpPath = Resource.AppEvent_DangerousEndOfQueue;
                                    break;
                                case WlanCauseCodeType.ObstacleOnTheRoad:
                                    tmpPath = Resource.AppEvent_RoadHazard_Obstacle;
                                    break;
                                case WlanCauseCodeType.HazardousLocationSurfaceCondition:
                                    tmpPath = Resource.AppEvent_RoadHazard_SurfaceCondition;
                                    break;
                                case WlanCauseCodeType.RoadWorks:
                                    tmpPath = Resource.AppEvent_RoadWorksWarning;
                                    break;
                                case WlanCauseCodeType.CrossingCollisionRisk:
                                    tmpPath = Resource.AppEvent_SignalViolationWarning;
                                    break;
                                case WlanCauseCodeType.SlowVehicle:
                                    tmpPath = Resource.AppEvent_SlowVehicleIndication;
                                    break;
                                case WlanCauseCodeType.SignalViolationWarning:
                                case WlanCauseCodeType.Incident_OngoingRegulations_in_effect:
                                    tmpPath = Resource.AppEvent_StationaryVehicleWarning;
                                    break;
                                case WlanCauseCodeType.TrafficCondition:
                                    tmpPath = Resource.AppEvent_TrafficCondition;
                                    break;
                                case WlanCauseCodeType.AdverseWeatherCondition_Adhesion:
                                case WlanCauseCodeType.AdverseWeatherCondition_ExtremeWeatherCondition:
                                case WlanCauseCodeType.AdverseWeatherCondition_Precipitation:
                                case WlanCauseCodeType.AdverseWeatherCondition_Visibility:
                                    tmpPath = Resource.AppEvent_WeatherWarning;
                                    break;
                                case WlanCauseCodeType.WrongWayDriving:
                                    tmpPath = Resource.AppEvent_WrongWayDriving;
                                    break;
                                case WlanCauseCodeType.Reserved:
                                    tmpPath = Resource.AppEvent_UnknownEvent;
                                    break;
                                default:
                                    tmpPath = Resource.AppEvent_UnknownEvent;
                                    break;
                            }
                            break;
                        case WlanAppEventType.USBSMEvent:
                            Car2xAppEvUSBSMEvents cEvents = Car2xAppEventData.AsUSBSMEvents(item.Value.EvtPresenter.ApplicationEvent);
                            switch(cEvents.VehicleEventFlags)
                            {
                                case VehicleEventFlagsUSBBSM.AntiLockBrakesActive:
                                    tmpPath = Resource.AppEvent_ABS;
                                    break;
                                case VehicleEventFlagsUSBBSM.AirBagDeployment:
                                    tmpPath = Resource.AppEvent_AirbagDeployment;
                                    break;
                                case VehicleEventFlagsUSBBSM.DisableVehicle:
                                    tmpPath = Resource.AppEvent_StationaryVehicleWarning;
                                    break;
                                case VehicleEventFlagsUSBBSM.FlatTire:
                                    tmpPath = Resource.AppEvent_FlatTire;
                                    break;
                                case VehicleEventFlagsUSBBSM.HardBraking:
                                    tmpPath = Resource.AppEvent_EmergencyElectronicBrakeLight;
                                    break;
                                case VehicleEventFlagsUSBBSM.HazardLightsOn:
                                    tmpPath = Resource.AppEvent_HazardLights;
                                    break;
                                case VehicleEventFlagsUSBBSM.HazardousMaterials:
                                    tmpPath = Resource.AppEvent_HazardousMaterials;
                                    break;
                                case VehicleEventFlagsUSBBSM.HeadlightsChange:
                                    tmpPath = Resource.AppEvent_LightsChanged;
                                    break;
                                case VehicleEventFlagsUSBBSM.StabilityControlActive:
                                    tmpPath = Resource.AppEvent_ESP;
                                    break;
                                case VehicleEventFlagsUSBBSM.StopLineViolation:
                                    tmpPath = Resource.AppEvent_StopLineViolation;
                                    break;
                                case VehicleEventFlagsUSBBSM.TractionControlLoss:
                                    tmpPath = Resource.AppEvent_TractionControlLoss;
                                    break;
                                case VehicleEventFlagsUSBBSM.WiperChanged:
                                    tmpPath = Resource.AppEvent_WipersChanged;
                                    break;
                                case VehicleEventFlagsUSBBSM.Reserved:
                                    tmpPath = Resource.AppEvent_UnknownEvent;
                                    break;
                                default:
                                    tmpPath = Resource.AppEvent_UnknownEvent;
                                    break;
                            }
                            break;
                        case WlanAppEventType.Unknown:
                            tmpPath = Resource.AppEvent_UnknownEvent;
                            break;
                        default:
                            tmpPath = Resource.AppEvent_UnknownEvent;
                            break;
                    }

                    this.ax.SetPropertyValueOfString(item.Value.MapHandleEventIcon, this.TP_BMP_bmpPathID, tmpPath);

                    if (cCoPoSt != null)
                    {
                        // The icon is anchored 6.5E-4 from the event longitude and 1.7E-4 from its
                        // latitude, so it does not cover the position marker.
                        this.ax.SetPropertyValueOfDouble(item.Value.MapHandleEventIcon, this.TP_BMP_longitudeID, cCoPoSt.Longitude + 6.5E-4, 1, 0);
                        this.ax.SetPropertyValueOfDouble(item.Value.MapHandleEventIcon, this.TP_BMP_latitudeID, cCoPoSt.Latitude + 1.7E-4, 1, 0);
                    }
                    this.ax.SetPropertyValueOfDouble(item.Value.MapHandleEventIcon, this.TP_BMP_widthID, 6.4E-4, 1, 0);
                    this.ax.SetPropertyValueOfDouble(item.Value.MapHandleEventIcon, this.TP_BMP_heightID, 6.4E-4, 1, 0);
                    this.ax.SetPropertyValueOfDouble(item.Value.MapHandleEventIcon, this.TP_BMP_visibleID, item.Value.EvtPresenter.Show ? 3 : 0, 1, 0);

                    // Keeps lines, labels and the relevance area in step with the presenter's Show
                    // flag on every pass, since ConnectPathHistory, ConnectEventHistory and
                    // DrawRelAreaForType set visibility only when they create them.
                    List<UIntPtr> localListPathLines = new List<UIntPtr>();
                    List<UIntPtr> localListEventLines = new List<UIntPtr>();
                    List<UIntPtr> localListPathNumbers = new List<UIntPtr>();
                    List<UIntPtr> localListEventNumbers = new List<UIntPtr>();
                    UIntPtr localMapHandle = (UIntPtr)0;
                    if (this.linesPathPointsToEventItem.TryGetValue(item.Value.EvtPresenter, out localListPathLines))
                    {
                        foreach (UIntPtr pHandle in this.linesPathPointsToEventItem[item.Value.EvtPresenter])
                        {
                            this.ax.SetPropertyValueOfDouble(pHandle, TP_BMP_visibleID, item.Value.EvtPresenter.Show ? 3 : 0, 1, 0);
                        }
                    }
                    if (this.linesEventPointsToEventItem.TryGetValue(item.Value.EvtPresenter, out localListEventLines))
                    {
                        foreach (UIntPtr pHandle in this.linesEventPointsToEventItem[item.Value.EvtPresenter])
                        {
                            this.ax.SetPropertyValueOfDouble(pHandle, TP_BMP_visibleID, item.Value.EvtPresenter.Show ? 3 : 0, 1, 0);
                        }
                    }
                    if (this.numerationPathPointsToEventItem.TryGetValue(item.Value.EvtPresenter, out localListPathNumbers))
                    {
                        foreach (UIntPtr pHandle in this.numerationPathPointsToEventItem[item.Value.EvtPresenter])
                        {
                            this.ax.SetPropertyValueOfDouble(pHandle, TP_BMP_visibleID, item.Value.EvtPresenter.Show ? 3 : 0, 1, 0);
                        }
                    }
                    if (this.numerationEventPointsToEventItem.TryGetValue(item.Value.EvtPresenter, out localListEventNumbers))
                    {
                        foreach (UIntPtr pHandle in this.numerationEventPointsToEventItem[item.Value.EvtPresenter])
                        {
                            this.ax.SetPropertyValueOfDouble(pHandle, TP_BMP_visibleID, item.Value.EvtPresenter.Show ? 3 : 0, 1, 0);
                        }
                    }
                    if (this.relevanceAreaToEventItem.TryGetValue(item.Value.EvtPresenter, out localMapHandle))
                    {
                        this.ax.SetPropertyValueOfDouble(localMapHandle, TP_ELLIPSE_visibleID, item.Value.EvtPresenter.Show ? 3 : 0, 1, 0);
                    }
                }
            }

        }

        /// <summary>
        /// Synchronises the drawn path-history points of a presenter with an array of path
        /// histories, using template-3 objects and TP_ELLIPSE IDs. With an existing entry, a null
        /// or empty array releases every point, while each non-null sub-array in turn grows or
        /// shrinks the stored list to its own length. Without an entry, the points of all non-null
        /// sub-arrays are joined into one new list. All stored points are rewritten at the end, but
        /// only for a non-null array.
        /// </summary>
        private void ManagePathHistory(EventItemPresenter eip, GeoPosLonLatAlt[][] pathHistories)
        {
            string username = "";
            int colorRed = GrbFromColor(System.Drawing.Color.Red);
            int colorBlack = GrbFromColor(System.Drawing.Color.Black);
            
            if (this.pathPointContextToEventItem.ContainsKey(eip))
            {
                if (pathHistories == null || pathHistories.Length == 0)
                {
                    List<PathPointContext> ppcList = new List<PathPointContext>();
                    this.pathPointContextToEventItem.TryGetValue(eip, out ppcList);
                    // ppcList is the same list instance as the dictionary value, so removing
                    // shrinks both; walking backwards keeps ppcList[i] valid.
                    for (int i = ppcList.Count - 1; i >= 0; i--)
                    {
                        this.ax.ReleaseObject(ppcList[i].MapHandle, 0);
                        this.pathPointContextToEventItem[eip].Remove(ppcList[i]);
                    }
                }
                else if (pathHistories != null)
                {
                    foreach (GeoPosLonLatAlt[] pathHistory in pathHistories)
                    {
                        if (pathHistory != null)
                        {
                            List<PathPointContext> ppcList = new List<PathPointContext>();
                            this.pathPointContextToEventItem.TryGetValue(eip, out ppcList);
                            // When the counts differ, only the added or removed points change, and
                            // stored coordinates are refreshed only when the counts match.
                            // Example: 3 stored and 5 new creates points 3 and 4 from the new data
                            // and leaves points 0 to 2 as they were.
                            if (pathHistory.Length != ppcList.Count)
                            {
                                if (pathHistory.Length > ppcList.Count)
                                {
                                    for (int i = ppcList.Count; i < pathHistory.Length; i++)
                                    {
                                        PathPointContext newPpc = new PathPointContext();
                                        UIntPtr mapHandle = (UIntPtr)0;
                                        this.ax.CreateObjectFromTemplate(3, 0, out mapHandle, out username);
                                        newPpc.MapHandle = mapHandle;
                                        newPpc.Latitude = pathHistory[i].Latitude;
                                        newPpc.Longitude = pathHistory[i].Longitude;
                                        this.pathPointContextToEventItem[eip].Add(newPpc);
                                    }
                                }
                                else if (pathHistory.Length < ppcList.Count)
                                {
                                    // otherwise delete obsolete ppc's
                                    for (int i = ppcList.Count - 1; i >= pathHistory.Length; i--)
                                    {
                                        // Releases from the end back to index pathHistory.Length
                                        // over the shared list, so the leading points keep their
                                        // handles.
                                        this.ax.ReleaseObject(ppcList[i].MapHandle, 0);
                                        this.pathPointContextToEventItem[eip].Remove(ppcList[i]);
                                    }
                                }
                            }
                            else
                            {
                                // parameters will be updated, if geopoints changed
                                for (int i = 0; i < ppcList.Count; i++)
                                {
                                    this.pathPointContextToEventItem[eip][i].Latitude = pathHistory[i].Latitude;
                                    this.pathPointContextToEventItem[eip][i].Longitude = pathHistory[i].Longitude;
                                }
                            }
                        }
                    }
                }
            }
            else if (pathHistories != null)
            {
                List<PathPointContext> ppcList = new List<PathPointContext>();
                foreach (GeoPosLonLatAlt[] pathHistory in pathHistories)
                {
                    if (pathHistory != null)
                    {
                        for (int i = 0; i < pathHistory.Length; i++)
                        {
                            PathPointContext thisPpc = new PathPointContext();
                            UIntPtr mapHandle = (UIntPtr)0;
                            this.ax.CreateObjectFromTemplate(3, 0, out mapHandle, out username);
                            thisPpc.MapHandle = mapHandle;
                            thisPpc.Latitude = pathHistory[i].Latitude;
                            thisPpc.Longitude = pathHistory[i].Longitude;
                            ppcList.Add(thisPpc);
                        }
                    }
                }
                this.pathPointContextToEventItem.Add(eip, ppcList);
            }

            if (pathHistories != null)
            {
                List<PathPointContext> localList = new List<PathPointContext>();
                this.pathPointContextToEventItem.TryGetValue(eip, out localList);
                // Every stored point gets its position, a fixed size of 125E-6, red fill and black
                // outline on each call, so coordinate changes show without recreating handles.
                foreach (PathPointContext ppc in localList)
                {
                    this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_ELLIPSE_latitudeID, ppc.Latitude, 1, 0);
                    this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_ELLIPSE_longitudeID, ppc.Longitude, 1, 0);
                    this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_ELLIPSE_widthID, 125E-6, 1, 0);
                    this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_ELLIPSE_heightID, 125E-6, 1, 0);
                    this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_ELLIPSE_fillColorID, colorRed, 1, 0);
                    this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_ELLIPSE_lineColorID, colorBlack, 1, 0);
                    this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_ELLIPSE_visibleID, eip.Show ? 3 : 0, 1, 0);
                }
            }
        }

        /// <summary>
        /// Single-array version. An existing entry is resized or refreshed as in the
        /// array-of-arrays version, while a null array leaves it unchanged. Without an entry, a
        /// list is created even for a null array, so the presenter is recorded with no points. All
        /// stored points are rewritten at the end.
        /// </summary>
        private void ManagePathHistory(EventItemPresenter eip, GeoPosLonLatAlt[] pathHistory)
        {
            string username = "";
            int colorRed = GrbFromColor(System.Drawing.Color.Red);
            int colorBlack = GrbFromColor(System.Drawing.Color.Black);
            
            if (this.pathPointContextToEventItem.ContainsKey(eip))
            {
                if (pathHistory != null)
                {
                    List<PathPointContext> ppcList = new List<PathPointContext>();
                    this.pathPointContextToEventItem.TryGetValue(eip, out ppcList);
                    // Example: 4 stored and 2 new releases points 3 and 2, walking backwards over
                    // the shared list; 2 stored and 2 new copies both new coordinates in place.
                    if (pathHistory.Length != ppcList.Count)
                    {
                        if (pathHistory.Length > ppcList.Count)
                        {
                            for (int i = ppcList.Count; i < pathHistory.Length; i++)
                            {
                                PathPointContext newPpc = new PathPointContext();
                                UIntPtr mapHandle = (UIntPtr)0;
                                this.ax.CreateObjectFromTemplate(3, 0, out mapHandle, out username);
                                newPpc.MapHandle = mapHandle;
                                newPpc.Latitude = pathHistory[i].Latitude;
                                newPpc.Longitude = pathHistory[i].Longitude;
                                this.pathPointContextToEventItem[eip].Add(newPpc);
                            }
                        }
                        else if (pathHistory.Length < ppcList.Count)
                        {
                            // otherwise delete obsolete ppc's
                            for (int i = ppcList.Count - 1; i >= pathHistory.Length; i--)
                            {
                                // Releases from the end, so ppcList[i] stays valid while the
                                // shared list shrinks.
                                this.ax.ReleaseObject(ppcList[i].MapHandle, 0);
                                this.pathPointContextToEventItem[eip].Remove(ppcList[i]);
                            }
                        }
                    }
                    else
                    {
                        for (int i  = 0; i < ppcList.Count; i++)
                        {
                            this.pathPointContextToEventItem[eip][i].Latitude = pathHistory[i].Latitude;
                            this.pathPointContextToEventItem[eip][i].Longitude = pathHistory[i].Longitude;
                        }
                    }
                }
            }
            else
            {
                List<PathPointContext> ppcList = new List<PathPointContext>();
                if (pathHistory != null)
                {
                    for (int i = 0; i < pathHistory.Length; i++)
                    {
                        PathPointContext thisPpc = new PathPointContext();
                        UIntPtr mapHandle = (UIntPtr)0;
                        this.ax.CreateObjectFromTemplate(3, 0, out mapHandle, out username);
                        thisPpc.MapHandle = mapHandle;
                        thisPpc.Latitude = pathHistory[i].Latitude;
                        thisPpc.Longitude = pathHistory[i].Longitude;
                        ppcList.Add(thisPpc);
                    }
                }
                this.pathPointContextToEventItem.Add(eip, ppcList);
            }

            List<PathPointContext> localList = new List<PathPointContext>();
            this.pathPointContextToEventItem.TryGetValue(eip, out localList);
            foreach (PathPointContext ppc in localList)
            {
                this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_ELLIPSE_latitudeID, ppc.Latitude, 1, 0);
                this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_ELLIPSE_longitudeID, ppc.Longitude, 1, 0);
                this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_ELLIPSE_widthID, 125E-6, 1, 0);
                this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_ELLIPSE_heightID, 125E-6, 1, 0);
                this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_ELLIPSE_fillColorID, colorRed, 1, 0);
                this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_ELLIPSE_lineColorID, colorBlack, 1, 0);
                this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_ELLIPSE_visibleID, eip.Show ? 3 : 0, 1, 0);
            }
        }

        /// <summary>
        /// Same synchronisation for the event history, but with template-1 objects drawn through
        /// the TP_SQR IDs, a fixed size of 1E-4 and lime fill, stored in
        /// eventPointContextToEventItem.
        /// </summary>
        private void ManageEventHistory(EventItemPresenter eip, GeoPosLonLatAlt[] eventHistory)
        {
            string username = "";
            int colorSquare = GrbFromColor(System.Drawing.Color.Lime);
            int colorBlack = GrbFromColor(System.Drawing.Color.Black);
            
            if (this.eventPointContextToEventItem.ContainsKey(eip))
            {
                if (eventHistory != null)
                {
                    List<PathPointContext> ppcList = new List<PathPointContext>();
                    this.eventPointContextToEventItem.TryGetValue(eip, out ppcList);
                    if (eventHistory.Length != ppcList.Count)
                    {
                        if (eventHistory.Length > ppcList.Count)
                        {
                            for (int i = ppcList.Count; i < eventHistory.Length; i++)
                            {
                                PathPointContext newPpc = new PathPointContext();
                                UIntPtr mapHandle = (UIntPtr)0;
                                this.ax.CreateObjectFromTemplate(1, 0, out mapHandle, out username);
                                newPpc.MapHandle = mapHandle;
                                newPpc.Latitude = eventHistory[i].Latitude;
                                newPpc.Longitude = eventHistory[i].Longitude;
                                this.eventPointContextToEventItem[eip].Add(newPpc);
                            }
                        }
                        else if (eventHistory.Length < ppcList.Count)
                        {
                            for (int i = ppcList.Count - 1; i >= eventHistory.Length; i--)
                            {
                                // Backwards removal over the shared list, as in ManagePathHistory.
                                this.ax.ReleaseObject(ppcList[i].MapHandle, 0);
                                this.eventPointContextToEventItem[eip].Remove(ppcList[i]);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < ppcList.Count; i++)
                        {
                            this.eventPointContextToEventItem[eip][i].Latitude = eventHistory[i].Latitude;
                            this.eventPointContextToEventItem[eip][i].Longitude = eventHistory[i].Longitude;
                        }
                    }
                }
            }
            else
            {
                List<PathPointContext> ppcList = new List<PathPointContext>();
                if (eventHistory != null)
                {
                    for (int i = 0; i < eventHistory.Length; i++)
                    {
                        PathPointContext thisPpc = new PathPointContext();
                        UIntPtr mapHandle = (UIntPtr)0;
                        this.ax.CreateObjectFromTemplate(1, 0, out mapHandle, out username);
                        thisPpc.MapHandle = mapHandle;
                        thisPpc.Latitude = eventHistory[i].Latitude;
                        thisPpc.Longitude = eventHistory[i].Longitude;
                        ppcList.Add(thisPpc);
                    }
                }
                this.eventPointContextToEventItem.Add(eip, ppcList);
            }

            List<PathPointContext> localList = new List<PathPointContext>();
            this.eventPointContextToEventItem.TryGetValue(eip, out localList);
            foreach (PathPointContext ppc in localList)
            {
                this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_SQR_latitudeID, ppc.Latitude, 1, 0);
                this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_SQR_longitudeID, ppc.Longitude, 1, 0);
                this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_SQR_sizeID, 1E-4, 1, 0);
                this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_SQR_fillColorID, colorSquare, 1, 0);
                this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_SQR_lineColorID, colorBlack, 1, 0);
                this.ax.SetPropertyValueOfDouble(ppc.MapHandle, TP_SQR_visibleID, eip.Show ? 3 : 0, 1, 0);
            }
        }

        /// <summary>
        /// Writes a double property by template key. An unknown template or key is skipped silently
        /// instead of throwing, which lets callers send the same key list to any template.
        /// </summary>
        private void ApplyTemplateProperty(int templateIndex, string propertyName, UIntPtr gfxObjHandle, double value)
        {
            if (!this.templateProperties.ContainsKey(templateIndex))
                return;
            if (!this.templateProperties[templateIndex].ContainsKey(propertyName))
                return;
            int tp = this.templateProperties[templateIndex][propertyName];
            this.ax.SetPropertyValueOfDouble(gfxObjHandle, tp, value, 1.0, 0.0);
        }

        /// <summary>
        /// Integer variant, used for IsMarked, with the same rule for skipping unknown templates
        /// and keys.
        /// </summary>
        private void ApplyTemplatePropertyInt(int templateIndex, string propertyName, UIntPtr gfxObjHandle, int value)
        {
            if (!this.templateProperties.ContainsKey(templateIndex))
                return;
            if (!this.templateProperties[templateIndex].ContainsKey(propertyName))
                return;
            int tp = this.templateProperties[templateIndex][propertyName];
            this.ax.SetPropertyValueOfMemberInt(gfxObjHandle, tp, value);
        }

        /// <summary>
        /// Reconciles handles first, then writes every property of every drawn map object whose
        /// template knows the property name, choosing the setter by DataType. A COMException skips
        /// only that property, and data types other than Double, Int and String are ignored.
        /// </summary>
        private void UpdateCaplMapObjects()
        {
            this.CreateMapObjects();
            int mapObjectType = 0;

            // update handles
            foreach (KeyValuePair<MapObject, UIntPtr> kvp in this.mapObjectToHandle)
            {
                mapObjectType = kvp.Key.ObjectType;
                foreach (MapObjectProperty property in kvp.Key.Properties)
                {
                    if (this.templateProperties.ContainsKey(mapObjectType) && this.templateProperties[mapObjectType].ContainsKey(property.Name))
                    {
                        try
                        {
                            int propertyId = this.templateProperties[mapObjectType][property.Name];
                            switch (property.DataType)
                            {
                                case MapPropertyType.Double:
                                    this.ax.SetPropertyValueOfDouble(kvp.Value, propertyId, property.GetValueAsDouble(), 1.0, 0.0);
                                    break;
                                case MapPropertyType.Int:
                                    this.ax.SetPropertyValueOfMemberInt(kvp.Value, propertyId, property.GetValueAsInt32());
                                    break;
                                case MapPropertyType.String:
                                    // Example: with ConfigPath C:\cfg and the value img\car.bmp,
                                    // the file becomes C:\cfg\img\car.bmp, while a rooted value is
                                    // passed unchanged. An empty ConfigPath gives a path that
                                    // starts with a backslash.
                                    if (String.Equals(property.Name, "Bitmap_File"))
                                    {
                                        // make relative paths relative to cfg
                                        if (Path.IsPathRooted(property.GetValueAsString()))
                                        {
                                            this.ax.SetPropertyValueOfString(kvp.Value, propertyId, property.GetValueAsString());
                                        }
                                        else
                                        {
                                            string fileName = this.configPath + "\\" + property.GetValueAsString();
                                            this.ax.SetPropertyValueOfString(kvp.Value, propertyId, fileName);
                                        }
                                    }
                                    else if (String.Equals(property.Name, "NAME"))
                                    {
                                        this.ax.SetPropertyValue(kvp.Value, propertyId, property.GetValueAsString(), 0);
                                    }
                                    else
                                    {
                                        this.ax.SetPropertyValueOfString(kvp.Value, propertyId, property.GetValueAsString());
                                    }
                                    break;
                            }
                        }
                        catch (COMException)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Releases every station, roadside icon, map object and event object, and empties all
        /// handle dictionaries and objects. A station handle is released and its handlers removed
        /// only when its address is in objects and configuration still knows it; objectToHandle is
        /// cleared either way.
        /// </summary>
        private void Clear()
        {
            ConfigObject configObject;
            UIntPtr handle;
            foreach (GeoNetworkingAddress address in this.objects)
            {
                if (this.configuration.TryGetObject(address, out configObject))
                {
                    if (this.objectToHandle.TryGetValue(address, out handle))
                    {
                        configObject.AutoScrollChanged -= new EventHandler(configObject_AutoScrollChanged);
                        configObject.ShowChanged -= new EventHandler(configObject_ShowChanged);
                        configObject.ColorChanged -= new EventHandler(configObject_ColorChanged);

                        try
                        {
                            this.ax.ReleaseObject(handle, 0);
                        }
                        catch (COMException)
                        {
                        }
                    }
                }
            }
            foreach (UIntPtr rsuHandle in this.rsuHandlesForDeviceId.Values)
            {
                try
                {
                    this.ax.ReleaseObject(rsuHandle, 0);
                }
                catch (COMException)
                {
                }
            }
            this.rsuHandlesForDeviceId.Clear();
            this.objectToHandle.Clear();
            this.objects.Clear();
            this.ReleaseAllMapObjects();
            this.ReleaseAllEventObjects();
        }

        /// <summary>
        /// Starting enters online mode and drops map and event objects from an earlier run, then
        /// starts the redraw timer. Station handles are kept, and the next update releases those
        /// that are too old.
        /// </summary>
        void simulation_Started(object sender, EventArgs e)
        {
            this.ax.InitOnline();
            // Reset handles
            this.ReleaseAllMapObjects();
            this.ReleaseAllEventObjects();
            this.timer.Start();
        }

        void simulation_Stopped(object sender, EventArgs e)
        {
            this.timer.Stop();
            this.ax.ExitOnline();
        }

        /// <summary>
        /// Each update handles stations, then events, then map objects. Stations and events use
        /// e.Time for their fade and retention checks; map objects do not.
        /// </summary>
        void simulation_Updated(object sender, TimeEventArgs e)
        {
            this.UpdateConfigMapObjects(e.Time);
            this.UpdateEventMapObjects(e.Time);
            this.UpdateCaplMapObjects();
        }

        void simulation_Cleared(object sender, EventArgs e)
        {
            this.Clear();
        }

        /// <summary>
        /// Removes only this station's handle and handlers. The address stays in objects, so a
        /// later Clear walks it again and finds no handle.
        /// </summary>
        void simulation_AddressRemoved(object sender, AddressEventArgs e)
        {
            // Clear only the object from the map
            ConfigObject configObject;
            UIntPtr handle;
            if (this.configuration.TryGetObject(e.Address, out configObject))
            {
                if (this.objectToHandle.TryGetValue(e.Address, out handle))
                {
                    configObject.AutoScrollChanged -= new EventHandler(configObject_AutoScrollChanged);
                    configObject.ShowChanged -= new EventHandler(configObject_ShowChanged);
                    configObject.ColorChanged -= new EventHandler(configObject_ColorChanged);

                    try
                    {
                        this.ax.ReleaseObject(handle, 0);
                    }
                    catch (COMException)
                    {
                    }
                    this.objectToHandle.Remove(e.Address);
                }
            }
        }

        void simulation_Paused(object sender, EventArgs e)
        {
            this.timer.Stop();
        }

        /// <summary>
        /// Resuming requests one redraw at once instead of waiting for the first tick.
        /// </summary>
        void simulation_Resumed(object sender, EventArgs e)
        {
            this.RequestUpdate();
            this.timer.Start();
        }

        /// <summary>
        /// Folder put in front of relative Bitmap_File values in UpdateCaplMapObjects, joined with
        /// a backslash; empty until set.
        /// </summary>
        string configPath = "";
        public string ConfigPath
        {
            get { return this.configPath; }
            set { this.configPath = value; }
        }

        /// <summary>
        /// License answers are fixed constants; CheckLicenseEx ignores flags and always reports 0
        /// in the high part.
        /// </summary>
        public int CheckLicense()
        {
            return VPROT_GPS;
        }

        /// <summary>
        /// SetModified, the Select and CloseClientDlg members, OnMapBoundsHaveChanged, OnMouseMove
        /// and the button callbacks other than OnLButtonDown have empty bodies and keep no state.
        /// </summary>
        public void SetModified()
        {
        }

        public void CheckLicenseEx(out long pLicenseHi, out long pLicenseLo, uint flags)
        {
            pLicenseHi = 0;
            pLicenseLo = VPROT_ADV_MMEDIA;
        }

        public void SelectMeasurementObject(IntPtr hWnd, bool modalmode, int objectType)
        {
        }

        public void SelectFromDeviceMultiple(IntPtr hWnd, uint flags)
        {
        }

        public void SelectScriptObject(IntPtr hWnd, bool modalmode, uint flags)
        {
        }

        public void SelectFromOfflineFileMultiple(IntPtr hWnd, uint flags)
        {
        }

        public void CloseClientDlg(IntPtr hWnd, uint reserved)
        {
        }

        /// <summary>
        /// Opens help topic "282" whatever dwData and nCmd hold.
        /// </summary>
        public void OnWinHelp(uint dwData, ushort nCmd)
        {
            Wlan.Help.ShowHelp("282");
        }

        /// <summary>
        /// Linear search over the handle map. When no handle matches, foundAddress keeps its
        /// initial value and that address is looked up in configuration, so the result is null
        /// unless configuration holds it.
        /// </summary>
        private ConfigObject GetConfigObjectById(UIntPtr gfxObjectId)
        {
            GeoNetworkingAddress foundAddress = new GeoNetworkingAddress(0ul, 0u);
            foreach (GeoNetworkingAddress address in this.objectToHandle.Keys)
            {
                UIntPtr handle = this.objectToHandle[address];
                if (handle == gfxObjectId)
                {
                    foundAddress = address;
                    break;
                }
            }

            ConfigObject configObject = null;
            this.configuration.TryGetObject(foundAddress, out configObject);
            return configObject;
        }

        /// <summary>
        /// Icon handles are searched before position handles, and a match on either returns the
        /// presenter. The connection-line handle is not matched.
        /// </summary>
        public EventItemPresenter GetEventItemPresenterById(UIntPtr gfxObjectId)
        {
            foreach (ulong identity in this.eventItemToHandle.Keys)
            {
                UIntPtr iconHandle = this.eventItemToHandle[identity].MapHandleEventIcon;
                if (iconHandle == gfxObjectId)
                {
                    return this.eventItemToHandle[identity].EvtPresenter;
                }
            }
            foreach (ulong identity in this.eventItemToHandle.Keys)
            {
                UIntPtr posHandle = this.eventItemToHandle[identity].MapHandleEventPos;
                if (posHandle == gfxObjectId)
                {
                    return this.eventItemToHandle[identity].EvtPresenter;
                }
            }
            return null;
        }

        public void OnMapBoundsHaveChanged(double degreePerPixel, double meterPerPixel, uint pixel)
        {
        }

        public void OnMouseMove(UIntPtr objectHandle, ushort nFlags, int x, int y)
        {
        }

        /// <summary>
        /// Both lookups run on every click. A station match wins and returns at once; otherwise a
        /// matched event is raised, and a click on any other handle does nothing.
        /// </summary>
        public void OnLButtonDown(UIntPtr objectHandle, ushort nFlags, int x, int y)
        {
            ConfigObject configObject = this.GetConfigObjectById(objectHandle);
            EventItemPresenter eventItem = this.GetEventItemPresenterById(objectHandle);
            if (configObject != null)
            {
                this.OnGeoObjectSelected(configObject, MouseButtons.Left);
                return;
            }
            if (eventItem != null)
            {
                this.OnEventItemObjectSelected(eventItem, MouseButtons.Left);
            }
        }

        public void OnLButtonUp(UIntPtr objectHandle, ushort nFlags, int x, int y)
        {
        }

        public void OnRButtonDown(UIntPtr objectHandle, ushort nFlags, int x, int y)
        {
        }

        public void OnRButtonUp(UIntPtr objectHandle, ushort nFlags, int x, int y)
        {
        }
        #endregion
    }
}
