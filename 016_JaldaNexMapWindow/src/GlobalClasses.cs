/*
 * Defines event-argument and data-holder types for the map window. They carry a timestamp, a
 * geo-networking address, the settings for a new object, or a map item. Map-window event args wrap
 * either a config object or an event item presenter, and the mouse variant also carries the
 * pressed buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using mapwindow = JaldaNex.MapWindow;
using JaldaNex.Wlan;

namespace JaldaNex.MapWindow
{
    /// <summary>
    /// Holds a time value that is set once in the constructor and is read-only afterward.
    /// </summary>
    public class TimeEventArgs : EventArgs
    {
        private long time;

        public TimeEventArgs(long time)
        {
            this.time = time;
        }

        public long Time
        {
            get { return time; }
        }
    }

    public class AddressEventArgs : EventArgs
    {
        private GeoNetworkingAddress address;
        public AddressEventArgs(GeoNetworkingAddress address)
        {
            this.address = address;
        }
        public GeoNetworkingAddress Address
        {
            get { return address; }
        }
    }

    /// <summary>
    /// A bag of public fields with no constructor, so each field keeps its type default until
    /// assigned.
    /// </summary>
    public class NewObjectInfo
    {
        public JaldaNex.Wlan.GeoEventProtocolType ProtocolType;
        public bool RFlag;
        public string Name;
        public string NodeName;
        public Color ObjColor;
    }

    /// <summary>
    /// Each constructor sets only one of the two properties, so the other stays null until set
    /// through its public setter.
    /// </summary>
    public class MapWindowEventArgs : EventArgs
    {
        internal MapWindowEventArgs(ConfigObject geoEventObject)
        {
            GeoEventObject = geoEventObject;
        }
        public ConfigObject GeoEventObject { get; set; }
        internal MapWindowEventArgs(EventItemPresenter eventItemObject)
        {
            EventItemObject = eventItemObject;
        }
        public EventItemPresenter EventItemObject { get; set; }
    }
    /// <summary>
    /// Chains to the matching base constructor, so the same one-payload-only rule holds, with the
    /// buttons added.
    /// </summary>
    public class MapWindowMouseEventArgs : MapWindowEventArgs
    {
        internal MapWindowMouseEventArgs(ConfigObject configObject, MouseButtons buttons)
            : base(configObject)
        {
            Buttons = buttons;
        }
        internal MapWindowMouseEventArgs(EventItemPresenter eip, MouseButtons buttons)
            : base(eip)
        {
            Buttons = buttons;
        }
        public MouseButtons Buttons { get; set; }
    }
}
