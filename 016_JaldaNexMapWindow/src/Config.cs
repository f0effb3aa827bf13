/*
 * Holds the map window's saved settings and moves them through a versioned ISerializable scheme.
 * Configuration is the root: it owns a ConfigMap position, ConfigView entries with their
 * ConfigColumn layouts, ConfigObject entries keyed by GeoNetworkingAddress, and EventItemPresenter
 * entries keyed by event hash id. Each type writes named entries in GetObjectData and reads them
 * back in a protected serialization constructor. For Configuration, ConfigObject and
 * ConfiguredMapItemPresenter, the StreamingContext's Context must carry a SerializationVersion,
 * which decides which later entries are written or expected. Only pinned objects and app events
 * are saved. ContextActivatiton wraps the Kernel32 activation-context calls, and
 * ConfiguredMapItemPresenter adds show, pin, scroll, color and device state to an item presenter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using JaldaNex.Wlan;

namespace JaldaNex.MapWindow
{
    /// <summary>
    /// Mutable value pair of a template index and a bitmap index, copied on assignment like any
    /// struct.
    /// </summary>
    public struct TemplateInfo
    {
        private int templateIndex;
        private int bitmapIndex;

        public int TemplateIndex
        {
            get { return templateIndex; }
            set { templateIndex = value; }
        }

        public int BitmapIndex
        {
            get { return bitmapIndex; }
            set { bitmapIndex = value; }
        }
    }

    /// <summary>
    /// Settings for one station on the map, keyed in Configuration by its address. Show, Color and
    /// AutoScroll raise their change event only when the new value differs, and pass null as the
    /// event args. Name, NodeName, Address, Pinned and RowIndex change without any event. The
    /// station type, and from it the template index, is derived from the protocol type and R flag
    /// rather than stored.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 1)]
    public class ConfigObject : ISerializable
    {
        public event EventHandler ColorChanged;
        public event EventHandler ShowChanged;
        public event EventHandler AutoScrollChanged;

        bool show;
        Color color;
        string name;
        bool autoScroll;
        GeoNetworkingAddress address;
        GeoEventProtocolType protocolType;
        /// <summary>
        /// Only meaningful for CPM, where it chooses between road side unit and vehicle; it is
        /// serialized only for that protocol.
        /// </summary>
        bool rflag;
        string nodeName;

        /// <summary>
        /// Pinned and RowIndex go through their auto-properties. nodeName is not a parameter and
        /// stays null until NodeName is set, as Configuration.AddObject does.
        /// </summary>
        public ConfigObject(GeoNetworkingAddress address, Color color, string name,
            bool show, bool autoScroll, bool pinned, int rowIndex, GeoEventProtocolType protocolType, bool rflag)
        {
            this.address = address;
            this.color = color;
            this.name = name;
            this.show = show;
            this.autoScroll = autoScroll;
            this.protocolType = protocolType;
            this.rflag = rflag;

            this.Pinned = pinned;
            this.RowIndex = rowIndex;
        }

        /// <summary>
        /// Address, Color, Name and Show are required and throw if absent. Every later entry has a
        /// fallback, so data from older writers still loads. A loaded object is always pinned,
        /// because only pinned objects are saved.
        /// </summary>
        protected ConfigObject(SerializationInfo info, StreamingContext context)
        {
            this.address = (GeoNetworkingAddress)info.GetValue("Address", typeof(GeoNetworkingAddress));
            this.color = (Color)info.GetValue("Color", typeof(Color));
            this.name = info.GetString("Name");
            this.show = info.GetBoolean("Show");
            // AutoScroll may be missing, in which case it defaults to off.
            try {
                this.autoScroll = info.GetBoolean("AutoScroll");
            }
            catch (SerializationException) {
                this.autoScroll = false;
            }
            this.Pinned = true;
            try
            {
                this.RowIndex = info.GetInt32("RowIndex");
            }
            catch (SerializationException)
            {
                // -1 marks a row index that was not stored.
                this.RowIndex = -1;
            }
            try {
				// ProtocolType is written only above version 4.5.2; when it is missing, the object
				// is treated as GeoBeacon with the R flag cleared. RFlag is read only for CPM,
				// matching the writer. A CPM entry without RFlag also lands in the catch and is
				// reset to GeoBeacon.
				this.protocolType = (GeoEventProtocolType)info.GetValue("ProtocolType", typeof(GeoEventProtocolType));
                if (this.protocolType == GeoEventProtocolType.Cpm)
                {
                    this.rflag = info.GetBoolean("RFlag");
                }
                else
                {
                    this.rflag = false;
                }
            }
            catch (SerializationException) {
				this.protocolType = GeoEventProtocolType.GeoBeacon;
                this.rflag = false;
            }
            try
            {
                // NodeName exists from version 4.8.3 on; older data gets an empty string.
                this.nodeName = info.GetString("NodeName");
            }
            catch (SerializationException)
            {
                this.nodeName = "";
            }
            try
            {
                // DeviceId is written from 4.8.4 on. Any failure here leaves the device id that
                // came with the deserialized address. Configuration then drops objects whose
                // device id ends up 0.
                this.address.DeviceId = info.GetUInt32("DeviceId");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the available/visible state  of the pseudo node.
        /// </summary>
        public bool Show
        {
            get { return this.show; }
            set {
                if (value != this.show) 
                {
                    this.show = value;
                    if (this.ShowChanged != null) {
                        this.ShowChanged(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the drawing color for the pseudo node.
        /// </summary>
        public Color Color
        {
            // Stations of type Other report Color.Empty whatever is stored. The setter compares
            // against the stored field, so on such a station a new color is still stored and
            // ColorChanged still fires while the getter keeps returning Color.Empty.
            get { return this.StationType == Wlan.StationType.Other ? Color.Empty : this.color; }
            set { 
                if (value != this.color) 
                {
                    this.color = value;
                    if (this.ColorChanged != null) {
                        this.ColorChanged(this, null);
                    }
                }
             }
        }

        public GeoEventProtocolType ProtocolType
        {
            get { return this.protocolType; }
        }

        public bool RFlag
        {
            get { return this.rflag; }
        }

        public StationType StationType
        {
            get 
            {
                // For CPM the R flag alone decides: true gives RoadSideUnit and false gives
                // VehicleStation. Every other protocol asks the address, passing the protocol type
                // along.
                if (this.protocolType == GeoEventProtocolType.Cpm)
                {
                    return this.rflag ? StationType.RoadSideUnit : StationType.VehicleStation;
                }
                else
                {
                    return this.address.GetStationType(this.protocolType);
                }
            }
        }

        public int TemplateIndex
        {
            get 
            { 
                // RoadSideUnit gives 3, Other gives 7, and all remaining types, including values
                // outside the listed cases, give 9. For example, a CPM object with the R flag set
                // is a RoadSideUnit, so it gets 3.
                switch (this.StationType)
                {
                    case StationType.Unknown:
                    case StationType.PersonalStation:
                    case StationType.VehicleStation:
                    case StationType.Infrastructure:
                        return 9;
                    case StationType.Other:
                        return 7;
					case StationType.RoadSideUnit:
						return 3;
                    default:
                        return 9;
                }
            }
        }

        /// <summary>
        /// Returns the station name of the pseudo node.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                this.name = value;
            }
        }

        public string NodeName
        {
            get { return this.nodeName; }
            set
            {
                this.nodeName = value;
            }
        }

        /// <summary>
        /// Returns the auto scroll mode.
        /// </summary>
        public bool AutoScroll
        {
            get { return this.autoScroll; }
            set {
                if (value != this.autoScroll)
                {
                    this.autoScroll = value;
                    if (this.AutoScrollChanged != null) {
                        this.AutoScrollChanged(this, null);
                    }
                }
            }
        }

        public GeoNetworkingAddress Address
        {
            get 
            { 
                return this.address; 
            }
            set
            {
                this.address = value;
            }
        }

        /// <summary>
        /// Pinned decides whether Configuration saves this object. RowIndex is the object count at
        /// the time Configuration.AddObject created it, or -1 when it was not stored.
        /// </summary>
        public bool Pinned { get; set; }
        public int RowIndex { get; set; }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // If Context holds anything other than a SerializationVersion, this cast throws. Later
            // entries are gated, so data written for an older version holds only the entries that
            // existed by then.
            SerializationVersion version = (SerializationVersion)context.Context;

            info.AddValue("Show", this.show);
            info.AddValue("Color", this.color);
            info.AddValue("Name", this.name);
            info.AddValue("AutoScroll", this.autoScroll);
            // This test is strictly greater than 4.5.2, unlike the later >= checks. RFlag follows
            // only for CPM, which the reader mirrors.
            if (version > new SerializationVersion(4,5,2))
            {
                info.AddValue("ProtocolType", this.protocolType);
                if (this.protocolType == GeoEventProtocolType.Cpm)
                {
                    info.AddValue("RFlag", this.rflag);
                }
            }
            info.AddValue("Address", this.address);
            info.AddValue("RowIndex", this.RowIndex);

            if (version >= new SerializationVersion(4, 8, 3))
            {
                info.AddValue("NodeName", this.nodeName);
            }
            if (version >= new SerializationVersion(4, 8, 4))
            {
                // The device id is written separately from Address, and the reader applies it on
                // top of the deserialized address.
                info.AddValue("DeviceId", this.address.DeviceId);
            }
        }

        /// <summary>
        /// Changes the protocol and R flag together without raising any event, so StationType,
        /// TemplateIndex and the Color getter can change with no notification.
        /// </summary>
        internal void UpdateObject(GeoEventProtocolType geoEventProtocolType, bool rflag)
        {
            this.protocolType = geoEventProtocolType;
            this.rflag = rflag;
        }

        internal void SetDeviceId(uint deviceId)
        {
            this.address.DeviceId = deviceId;
        }

        internal uint GetDeviceId()
        {
            return this.address.DeviceId;
        }
    }

    /// <summary>
    /// Map position and zoom as three ints. All three entries are required when reading, and no
    /// version gating applies.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    public class ConfigMap : ISerializable
    {
        int x;
        int y;
        int zoom;

        public ConfigMap(int x, int y, int zoom)
        {
            this.x = x;
            this.y = y;
            this.zoom = zoom;
        }

        protected ConfigMap(SerializationInfo info, StreamingContext context)
        {
            this.x = info.GetInt32("X");
            this.y = info.GetInt32("Y");
            this.zoom = info.GetInt32("Zoom");
        }

        public int X
        {
            get { return this.x; }
            set { this.x = value; }
        }

        public int Y
        {
            get { return this.y; }
            set { this.y = value; }
        }

        public int Zoom
        {
            get { return this.zoom; }
            set { this.zoom = value; }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("X", this.x);
            info.AddValue("Y", this.y);
            info.AddValue("Zoom", this.zoom);
        }
    }

    /// <summary>
    /// Layout of one list column: display index, width, sort index and sort order. Index, width and
    /// sort index start at 0 when created from a Column.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    public class ConfigColumn : ISerializable
    {
        Column column;
        int index;
        int width;
        int sortIndex;
        SortOrder sortOrder;

        public ConfigColumn(Column column)
        {
            this.column = column;
        }

        protected ConfigColumn(SerializationInfo info, StreamingContext context)
        {
            // Read as int and cast, because GetObjectData stores the enum as its int value;
            // SortOrder below is handled the same way.
            this.column = (Column)info.GetValue("Column", typeof(int));
            this.index = info.GetInt32("Index");
            this.width = info.GetInt32("Width");
            this.sortIndex = info.GetInt32("SortIndex");
            this.sortOrder = (SortOrder)info.GetInt32("SortOrder");
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Column", (int)this.column);
            info.AddValue("Index", this.index);
            info.AddValue("Width", this.width);
            info.AddValue("SortIndex", this.sortIndex);
            info.AddValue("SortOrder", (int)this.sortOrder);
        }

        public Column Column
        {
            get { return this.column; }
            set { this.column = value; }
        }

        public int Index
        {
            get { return this.index; }
            set { this.index = value; }
        }

        public int Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        public int SortIndex
        {
            get { return this.sortIndex; }
            set { this.sortIndex = value; }
        }

        public SortOrder SortOrder
        {
            get { return this.sortOrder; }
            set { this.sortOrder = value; }
        }
    }

    /// <summary>
    /// Column layouts of one view, with at most one ConfigColumn per Column value.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    public class ConfigView : ISerializable
    {
        View view;
        Dictionary<Column, ConfigColumn> columns = new Dictionary<Column, ConfigColumn>();

        public ConfigView(View view)
        {
            this.view = view;
        }

        protected ConfigView(SerializationInfo info, StreamingContext context)
        {
            this.view = (View)info.GetValue("View", typeof(int));

            // Columns are stored as Column_0 up to Column_{count-1}. A later entry with the same
            // Column replaces an earlier one.
            int count = info.GetInt32("ColumnCount");
            for (int i = 0; i < count; ++i)
            {
                ConfigColumn column = (ConfigColumn)info.GetValue("Column_" + i.ToString(), typeof(ConfigColumn));

                this.columns[column.Column] = column;
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("View", (int)this.view);

            // Indices follow the dictionary's enumeration order and run from 0 without gaps, as
            // the reading loop expects. On reading, the keys are rebuilt from each column's Column
            // property.
            info.AddValue("ColumnCount", this.columns.Values.Count);
            int i = 0;
            foreach (ConfigColumn column in this.columns.Values)
            {
                info.AddValue("Column_" + i.ToString(), column);
                i++;
            }
        }

        public View Type
        {
            get { return this.view; }
        }

        public IDictionary<Column, ConfigColumn> Columns
        {
            get { return this.columns; }
        }
    }

    /// <summary>
    /// Root of the saved map window state. Depending on the method, adds either overwrite an
    /// existing entry or keep the first one. Saving writes only pinned objects and app events;
    /// loading skips objects and app events that fail to read.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 1)]
    public class Configuration : ISerializable
    {
        ConfigMap map;
        bool paused;
        View enabledView;
        Dictionary<View, ConfigView> views = new Dictionary<View, ConfigView>();
        int splitterPosition;
        Dictionary<Wlan.GeoNetworkingAddress, ConfigObject> configObjects = new Dictionary<Wlan.GeoNetworkingAddress, ConfigObject>();
        Dictionary<string, EventItemPresenter> appEventObjects = new Dictionary<string, EventItemPresenter>();
        int[] stationTypeCount = new int[16];
        Wlan.ICar2xDataManager mDataMgr;
        List<ConfigObject> _serializedObjects = new List<ConfigObject>();
        List<EventItemPresenter> _serializedAppEventObjects = new List<EventItemPresenter>();
        
        public Configuration()
        {
            // Default map coordinates with zoom 16, no objects, views or app events, not paused
            // and no enabled view.
            this.map = new ConfigMap(9094632, 48825228, 16);
            this.enabledView = View.None;
            this.splitterPosition = 0;
        }

        protected Configuration(SerializationInfo info, StreamingContext context)
        {
            // As in ConfigObject, Context must hold a SerializationVersion; here it gates only the
            // app event block.
            SerializationVersion version = (SerializationVersion)context.Context;

            this.map = (ConfigMap)info.GetValue("Map", typeof(ConfigMap));
            this.paused = info.GetBoolean("Paused");
            this.enabledView = (View)info.GetValue("EnabledView", typeof(int));
            this.splitterPosition = info.GetInt32("SplitterPosition");

            int objectCount = info.GetInt32("ObjectCount");
            for (int i = 0; i < objectCount; ++i)
            {
                try
                {
                    // Each object is read inside its own try. A bad entry, or a duplicate address
                    // (where Add throws), is skipped without stopping the rest, and an object with
                    // device id 0 is left out. With three stored objects where the second repeats
                    // the first's address, two are loaded.
                    ConfigObject configObject = (ConfigObject)info.GetValue("Object_" + i.ToString(), typeof(ConfigObject));

                    if (configObject.GetDeviceId() != 0)
                    {
                        this.configObjects.Add(configObject.Address, configObject);
                    }
                }
                catch
                {
                }
            }

            int viewCount = info.GetInt32("ViewCount");
            for (int i = 0; i < viewCount; ++i)
            {
                // View entries are not guarded, so a failing one fails the whole load. A repeated
                // view type overwrites the earlier one.
                ConfigView configView = (ConfigView)info.GetValue("View_" + i.ToString(), typeof(ConfigView));

                this.views[configView.Type] = configView;
            }
            // App events are read only for data from version 4.11.0 on, while GetObjectData always
            // writes them. The outer try covers a missing AppEventCount and the inner one a single
            // bad entry. Entries with an empty hash id, and duplicates (where Add throws), are
            // dropped.
            if (version >= new Serialization.SerializationVersion(4, 11, 0))
            {
                try
                {
                    int appEventObjectCount = info.GetInt32("AppEventCount");
                    for (int i = 0; i < appEventObjectCount; ++i)
                    {
                        try
                        {
                            EventItemPresenter appEventObject = (EventItemPresenter)info.GetValue("AppEventObject_" + i, typeof(EventItemPresenter));
                            if (appEventObject.EventHashId != String.Empty)
                            {
                                this.appEventObjects.Add(appEventObject.EventHashId, appEventObject);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Live view of the dictionary values, not a copy, so it reflects later adds and removes.
        /// </summary>
        public ICollection<ConfigObject> Objects
        {
            get { return this.configObjects.Values; }
        }

        internal ICollection<ConfigObject> SerializedObjects
        {
            get { return this._serializedObjects; }
        }

        public ICollection<EventItemPresenter> AppEventObjects
        {
            get { return this.appEventObjects.Values; }
        }

        internal ICollection<EventItemPresenter> SerializedAppEventObjects
        {
            get { return this._serializedAppEventObjects; }
        }

        public bool Paused
        {
            get { return this.paused; }
            set { this.paused = value; }
        }

        public View EnabledView
        {
            get { return this.enabledView; }
            set { this.enabledView = value; }
        }

        public int SplitterPosition
        {
            get { return this.splitterPosition; }
            set { this.splitterPosition = value; }
        }

        public IDictionary<View, ConfigView> Views
        {
            get { return this.views; }
        }

        public ConfigMap Map
        {
            get { return this.map; }
        }

        public ConfigObject AddObject(GeoNetworkingAddress address, GeoEventProtocolType protocolType, bool rflag, string name, string nodeName, Color color)
        {
            // The object starts shown, unpinned and not auto-scrolling, with the current object
            // count as its row index: the first object gets row 0, the next 1, and so on. It is
            // created red and then given the requested color. The indexer replaces any existing
            // object with the same address.
            ConfigObject configObject = new ConfigObject(address, Color.Red, name, true, false, false, this.configObjects.Count, protocolType, rflag);
            configObject.NodeName = nodeName;
            configObject.Color = color;
            

            this.configObjects[configObject.Address] = configObject;

            return configObject;
        }

        /// <summary>
        /// Keeps the existing entry when the address is already present, so the first object for an
        /// address wins.
        /// </summary>
        public void AddObject(ConfigObject configObject)
        {
            if (!this.configObjects.ContainsKey(configObject.Address))
            {
                this.configObjects.Add(configObject.Address, configObject);
            }
        }

        /// <summary>
        /// Does nothing when the address is not present.
        /// </summary>
        public void RemoveObject(GeoNetworkingAddress address)
        {
            if (this.configObjects.ContainsKey(address))
            {
                this.configObjects.Remove(address);
            }
        }

        /// <summary>
        /// Stores the presenter under its hash id, replacing any entry with that id.
        /// </summary>
        public EventItemPresenter AddAppEventObject(Car2xApplicationEvent applicationEvent, bool show, bool pinned, bool autoscroll)
        {
            EventItemPresenter itemPresenter = new EventItemPresenter(applicationEvent, show, pinned, autoscroll);
            this.appEventObjects[itemPresenter.EventHashId] = itemPresenter;
            return itemPresenter;
        }

        public void AddOrUpdateAppEventObject(EventItemPresenter appEventObject)
        {
            if (!this.appEventObjects.ContainsKey(appEventObject.EventHashId))
            {
                this.appEventObjects.Add(appEventObject.EventHashId, appEventObject);
            }
            else
            {
                this.appEventObjects[appEventObject.EventHashId] = appEventObject;
            }
        }

        public void RemoveAppEventObject(string id)
        {
            if (this.appEventObjects.ContainsKey(id))
            {
                this.appEventObjects.Remove(id);
            }
        }

        /// <summary>
        /// Clears objects and app events only; the map, views, paused state and splitter position
        /// stay.
        /// </summary>
        public void ClearAllObjects()
        {
            this.configObjects.Clear();
            this.appEventObjects.Clear();
        }

        public bool TryGetObject(GeoNetworkingAddress address, out ConfigObject configObject)
        {
            return this.configObjects.TryGetValue(address, out configObject);
        }

        public bool TryGetAppEventObject(string id, out EventItemPresenter appEventObject)
        {
            return this.appEventObjects.TryGetValue(id, out appEventObject);
        }

        /// <summary>
        /// Turns auto scroll off everywhere. Each changed object raises AutoScrollChanged. Looping
        /// over ToList copies means changes to the dictionaries made during those callbacks cannot
        /// break the enumeration.
        /// </summary>
        public void DeleteAutoFollow()
        {
            foreach (ConfigObject configObject in this.configObjects.Values.ToList())
            {
                if (configObject.AutoScroll)
                {
                    configObject.AutoScroll = false;
                }
            }
            foreach (EventItemPresenter appEventObject in this.appEventObjects.Values.ToList())
            {
                if (appEventObject.AutoScroll)
                {
                    appEventObject.AutoScroll = false;
                }
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            SerializationVersion version = (SerializationVersion)context.Context;
            info.AddValue("Map", this.map);
            info.AddValue("Paused", this.paused);
            info.AddValue("EnabledView", (int)this.enabledView);
            info.AddValue("SplitterPosition", this.splitterPosition);

            // These queries are deferred, so Count and the foreach each enumerate them. The pinned
            // set must stay the same in between, or ObjectCount and the Object_i entries disagree.
            var configObjects = from o in this.configObjects.Values where o.Pinned select o;
            var appEventConfigObjects = from o in this.appEventObjects.Values where o.Pinned select o;
            
            info.AddValue("ObjectCount", configObjects.Count<ConfigObject>());
            int i = 0;
            foreach (ConfigObject configObject in configObjects)
            {
                info.AddValue("Object_" + i.ToString(), configObject);
                i++;
            }
            
            // All views are saved, pinned or not.
            info.AddValue("ViewCount", this.views.Values.Count);
            i = 0;
            foreach (ConfigView view in this.views.Values)
            {
                info.AddValue("View_" + i.ToString(), view);
                i++;
            }

            int appEventObjectCount = appEventConfigObjects.Count<EventItemPresenter>();
            info.AddValue("AppEventCount", appEventObjectCount);
            i = 0;
            foreach (EventItemPresenter agv in appEventConfigObjects)
            {
                info.AddValue("AppEventObject_" + i, agv);
                i++;
            }
        }

        /// <summary>
        /// Linear scan over all app events. Returns a new list, which is empty when nothing
        /// matches.
        /// </summary>
        internal List<EventItemPresenter> FindConfigAppEventItems(uint deviceId)
        {
            List<EventItemPresenter> result = new List<EventItemPresenter>();
            foreach(EventItemPresenter item in this.appEventObjects.Values)
            {
                if (item.DeviceID == deviceId)
                {
                    result.Add(item);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Wraps the Windows activation-context API from Kernel32 around the manifest embedded in the
    /// running assembly. Calls go Activate, then Deactivate, then Release. The context is created
    /// on the first Activate and reused by later activations until Release.
    /// </summary>
    public class ContextActivatiton
    {
        IntPtr handle;
        UIntPtr lpCookie = System.UIntPtr.Zero;

        bool created = false;
        bool activated = false;

        public bool Activate() {
            if (this.activated) {
                // Already activated
                return true;
            }

            if (!this.created) {
                // Not yet created
                ACTCTX actctx = new ACTCTX();
                actctx.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(ACTCTX));
                // 0x8 is ACTCTX_FLAG_RESOURCE_NAME_VALID, which tells Windows to use
                // lpResourceName to pick the manifest resource from lpSource.
                actctx.dwFlags = 0x8;
                actctx.lpSource = System.Reflection.Assembly.GetExecutingAssembly().Location;
                actctx.lpResourceName = 2; /* assembly manifest resource id*/
                this.handle = CreateActCtx(ref actctx);
                this.created = true;
            }

            // Try to activate
            if (!ActivateActCtx(this.handle, out this.lpCookie))
            {
                // On failure created stays true, so a later Activate retries with the same handle
                // instead of creating a new one.
                return false;
            }
            this.activated = true;

            return true;
        }
        public void Deactivate() {
            if (this.activated) {
                this.activated = false;
                // The cookie returned by ActivateActCtx identifies which activation to undo; flag
                // 0 requests a plain deactivation.
                DeactivateActCtx(0, this.lpCookie);
            }
        }

        public void Release() {
            if (this.created) {
                this.created = false;
                // Release does not deactivate first, so Deactivate must be called before it.
                ReleaseActCtx(this.handle);
            }
        }

        [System.Runtime.InteropServices.DllImport("Kernel32.dll", SetLastError = true)]
        private static extern IntPtr CreateActCtx(ref ACTCTX actctx);

        [System.Runtime.InteropServices.DllImport("Kernel32.dll", SetLastError = true)]
        private static extern bool ActivateActCtx(IntPtr hActCtx, out UIntPtr lpCookie);

        [System.Runtime.InteropServices.DllImport("Kernel32.dll", SetLastError = true)]
        private static extern bool DeactivateActCtx(uint dwFlags, UIntPtr lpCookie);

        [System.Runtime.InteropServices.DllImport("Kernel32.dll", SetLastError = true)]
        private static extern bool ReleaseActCtx(IntPtr hActCtx);

        /// <summary>
        /// Managed mirror of the native ACTCTX structure. The field order must match the native
        /// layout, because the struct is passed by reference to CreateActCtx; cbSize tells Windows
        /// the size it received.
        /// </summary>
        private struct ACTCTX
        {
            public int cbSize;
            public uint dwFlags;
            public string lpSource;
            public ushort wProcessorArchitecture;
            public ushort wLangId;
            public string lpAssemblyDirectory;
            public ushort lpResourceName;
            public string lpApplicationName;
        }
    }

    /// <summary>
    /// Presenter state for a map entry: show, pin, auto scroll, color, device id and row index,
    /// held in protected fields. Only Show and Pinned report changes through NotifyPropertyChanged;
    /// the other setters just store the value.
    /// </summary>
    public class ConfiguredMapItemPresenter : JaldaNex.Wlan.Types.ItemPresenter
    {
        public ConfiguredMapItemPresenter(bool show, bool pinned, bool autoScroll, Color color, int rowIndex)
        {
            mShow = show;
            mPinned = pinned;
            mAutoScroll = autoScroll;
            mColor = color;
            mRowIndex = rowIndex;
        }

        protected ConfiguredMapItemPresenter(SerializationInfo info, StreamingContext context)
        {
            // A single try covers all reads, so the first missing entry stops the rest and leaves
            // them at their defaults: if AutoScroll is absent, EventHashId stays unset. Pinned is
            // set first, so it survives any failure. Color and row index are not read.
            try
            {
                this.Pinned = true;
                this.Name = info.GetString("Name");
                mDeviceID = info.GetUInt32("DeviceID");
                mShow = info.GetBoolean("Show");
                mAutoScroll = info.GetBoolean("AutoScroll");
                EventHashId = info.GetString("EventHashId");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes exactly the entries the protected constructor reads; Color and RowIndex are not
        /// saved. Context must hold a SerializationVersion, or the cast throws.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            SerializationVersion version = (SerializationVersion)context.Context;

            info.AddValue("Name", Name);
            info.AddValue("DeviceID", mDeviceID);
            info.AddValue("Show", mShow);
            info.AddValue("AutoScroll", mAutoScroll);
            info.AddValue("EventHashId", EventHashId);
        }

        virtual public string EventHashId { get; set; }

        public bool Show
        {
            get
            {
                return this.mShow;
            }
            set
            {
                if (value != this.mShow)
                {
                    this.mShow = value;
                    NotifyPropertyChanged("Show");
                }
            }
        }

        public bool Pinned
        {
            get
            {
                return this.mPinned;
            }
            set
            {
                if (value != this.mPinned)
                {
                    this.mPinned = value;
                    NotifyPropertyChanged("Pinned");
                }
            }
        }

        public bool AutoScroll
        {
            get
            {
                return mAutoScroll;
            }
            set
            {
                if (value != this.mAutoScroll)
                {
                    this.mAutoScroll = value;
                }
            }
        }

        public Color Color
        {
            get
            {
                return mColor;
            }
            set
            {
                if (this.mColor != value)
                {
                    this.mColor = value;
                }
            } 
        }

        public uint DeviceID
        {
            get
            {
                return this.mDeviceID;
            }
            set
            {
                if (mDeviceID != value)
                {
                    mDeviceID = value;
                }
            }
        }

        public int RowIndex
        {
            get
            {
                return this.mRowIndex;
            }
            set
            {
                if(value != this.mRowIndex)
                {
                    this.mRowIndex = value;
                }
            }
        }

        protected bool mShow;
        protected bool mPinned;
        protected bool mAutoScroll;
        protected uint mDeviceID;
        protected Color mColor;
        protected int mRowIndex;
    }
}
