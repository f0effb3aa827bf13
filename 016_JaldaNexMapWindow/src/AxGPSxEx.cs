using AxGPSxLib;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using JaldaNex.Wlan;
using JaldaNex.Wlan.Types;
using JaldaNex.MapWindow.Types;

namespace JaldaNex.MapWindow
{
    /// <summary>
    /// Extend AxGPSx control
    /// </summary>
    [DesignTimeVisible(true)]
    public class AxGPSxEx : AxGPSxLib.AxGPSx, IMapVisualizer
    {
        /// <summary>
        /// WM_KEYDOWN_DURING_MT is also treated as a key-down; both codes raise MapKeyDown below
        /// with WParam taken as the key code.
        /// </summary>
        private const Int32 WM_KEYDOWN = 0x0100;
        private const Int32 WM_KEYDOWN_DURING_MT = 0x0087;

        /// <summary>
        /// Key code for CurrentMulticatItem -> Next
        /// </summary>
        private const Int32 KEY_MULTI = 0x6A;

        /// <summary>
        /// Key code for CurrentMulticatItem ->Zoom in
        /// </summary>
        private const Int32 KEY_ADD = 0x6B;

        /// <summary>
        /// Key code for CurrentMulticatItem ->Zoom out
        /// </summary>
        private const Int32 KEY_SUBSTRACT = 0x6D;

        /// <summary>
        /// Mouse button down
        /// </summary>
        private const Int32 WM_MOUSEDOWN = 0x0210;

        /// <summary>
        /// Left button down
        /// </summary>
        private const Int32 WM_LBUTTON = 0x201;

        /// <summary>
        /// Right button down
        /// </summary>
        private const Int32 WM_RBUTTON = 0x204;

        /// <summary>
        /// Canape Active X
        /// </summary>
        private IGrafx canapeActiveX;

        /// <summary>
        /// Canape window sink
        /// </summary>
        private MapWindowSink mapWindowSink;

        /// <summary>
        /// Window sink cookie
        /// </summary>
        private Int32 canapeWindowSinkCookie;

        /// <summary>
        /// Window sink4 cookie
        /// </summary>
        private Int32 canapeWindowSink4Cookie;

        /// <summary>
        /// Window sink5 cookie
        /// </summary>
        private Int32 canapeWindowSink5Cookie;

        /// <summary>
        /// GrafX sink cookie
        /// </summary>
        private Int32 grafXSinkCookie;

        /// <summary>
        /// Raised when a mouse button is pressed on the map
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event MouseEventHandler MapMouseDown;

        /// <summary>
        /// Raised when a key is pressed on the map
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event KeyEventHandler MapKeyDown;

        /// <summary>
        /// AxGPSxEx Constructor
        /// </summary>
        public AxGPSxEx()
            :
            base()
        {
            this.canapeWindowSinkCookie = 0;
            this.canapeWindowSink4Cookie = 0;
            this.canapeWindowSink5Cookie = 0;
            this.grafXSinkCookie = 0;
        }

        /// <summary>
        /// Handles every message of the AxGPSx control
        /// </summary>
        /// <param name="m">Message processed by the window procedure</param>
        protected override void WndProc(ref Message m)
        {
            // Button detection relies on WParam holding the button message code; any other WParam
            // value raises no MapMouseDown.
            if (m.Msg == WM_MOUSEDOWN)
            {
                switch (m.WParam.ToInt32())
                {
                    case WM_LBUTTON:
                        this.RaiseMouseDown(MouseButtons.Left);
                        break;

                    case WM_RBUTTON:
                        this.RaiseMouseDown(MouseButtons.Right);
                        break;

                    default:
                        break;
                }
            }

            // Key and mouse notifications are raised before base.WndProc, so handlers run before
            // the ActiveX control processes the message, and the message is always passed on
            // unchanged.
            if (m.Msg == WM_KEYDOWN ||
                m.Msg == WM_KEYDOWN_DURING_MT)
            {
                this.RaiseMapKeyDownEvent((Keys)(m.WParam.ToInt32()));
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Raise key down event
        /// </summary>
        /// <param name="keyData">Key code</param>
        internal void RaiseMapKeyDownEvent(Keys keyData)
        {
            if (this.MapKeyDown != null)
            {
                this.MapKeyDown(this, new KeyEventArgs(keyData));
            }
        }

        /// <summary>
        /// Raise mouse down event
        /// </summary>
        /// <param name="mouseButtons">Mouse button state</param>
        internal void RaiseMouseDown(MouseButtons mouseButtons)
        {
            if (this.MapMouseDown != null)
            {
                // The message carries no usable coordinates here, so the position is read from the
                // current cursor and mapped to client space; a cursor that moved since the click
                // gives a shifted point.
                Point point = base.PointToClient(Cursor.Position);
                // Always reported as a single click with zero wheel delta.
                this.MapMouseDown(this, new MouseEventArgs(mouseButtons, 1, point.X, point.Y, 0));
            }
        }

        /// <summary>
        /// Attach interfaces
        /// </summary>
        protected override void AttachInterfaces()
        {
            base.AttachInterfaces();
            // canapeActiveX must be set here because CreateSink calls InitLanguage on it.
            this.canapeActiveX = (IGrafx)this.GetOcx();
        }

        /// <summary>
        /// Create sinks
        /// </summary>
        protected override void CreateSink()
        {
            base.CreateSink();

            IntPtr intPtr = IntPtr.Zero;
            // Language is initialised before any sink is advised, so no events can arrive in the
            // wrong language; the returned pointer is not used.
            this.canapeActiveX.InitLanguage(Wlan.Help.Language, out intPtr);

            IConnectionPointContainer container = (IConnectionPointContainer)this.GetOcx();
            // One MapWindowSink instance receives all four event interfaces; each Advise call
            // returns its own cookie, which DetachSink needs to unadvise.
            this.mapWindowSink = new MapWindowSink(this.canapeActiveX);
            IConnectionPoint connectionPoint;

            // Advise Sink
            Guid guid = typeof(ICANapeWindowSink).GUID;
            container.FindConnectionPoint(ref guid, out connectionPoint);
            // If FindConnectionPoint fails for an interface, connectionPoint stays as the previous
            // value or null and Advise would target the wrong point, so all four interfaces must
            // be supported by the control.
            connectionPoint.Advise(mapWindowSink, out this.canapeWindowSinkCookie);

            // Advise Sink4
            guid = typeof(ICANapeWindowSink4).GUID;
            container.FindConnectionPoint(ref guid, out connectionPoint);
            connectionPoint.Advise(mapWindowSink, out this.canapeWindowSink4Cookie);

            // Advise Sink5
            guid = typeof(ICANapeWindowSink5).GUID;
            container.FindConnectionPoint(ref guid, out connectionPoint);
            connectionPoint.Advise(mapWindowSink, out this.canapeWindowSink5Cookie);

            // Advise GrafXSink
            guid = typeof(IGrafXSink).GUID;
            container.FindConnectionPoint(ref guid, out connectionPoint);
            connectionPoint.Advise(mapWindowSink, out this.grafXSinkCookie);

            // Marked live only after every Advise succeeded; an exception above leaves the sink
            // flagged as disposed or unset.
            this.mapWindowSink.IsDisposed = false;
        }

        /// <summary>
        /// Detach the sink
        /// </summary>
        protected override void DetachSink()
        {
            // Flagged disposed first so events delivered while unadvising are treated as arriving
            // at a disposed sink.
            this.mapWindowSink.IsDisposed = true;

            IConnectionPointContainer container = (IConnectionPointContainer)this.GetOcx();
            IConnectionPoint connectionPoint;
            Guid guid = typeof(ICANapeWindowSink4).GUID;
            container.FindConnectionPoint(ref guid, out connectionPoint);
            // Cookies are reset to zero after each Unadvise; the order of detaching differs from
            // advising but each cookie matches its own interface.
            connectionPoint.Unadvise(this.canapeWindowSink4Cookie);
            this.canapeWindowSink4Cookie = 0;

            // Detach canape window sink5
            guid = typeof(ICANapeWindowSink5).GUID;
            container.FindConnectionPoint(ref guid, out connectionPoint);
            connectionPoint.Unadvise(this.canapeWindowSink5Cookie);
            this.canapeWindowSink5Cookie = 0;

            // Detach canape window sink
            guid = typeof(ICANapeWindowSink).GUID;
            container.FindConnectionPoint(ref guid, out connectionPoint);
            connectionPoint.Unadvise(this.canapeWindowSinkCookie);
            this.canapeWindowSinkCookie = 0;

            // Detach GrafX sink
            guid = typeof(IGrafXSink).GUID;
            container.FindConnectionPoint(ref guid, out connectionPoint);
            connectionPoint.Unadvise(this.grafXSinkCookie);
            this.grafXSinkCookie = 0;

            // Base detaching runs last so the control is still available for the connection-point
            // lookups above.
            base.DetachSink();
        }

        /// <summary>
        /// Gets CANape MapWindow Sink
        /// </summary>
        public MapWindowSink MapWindowSink
        {
            get { return this.mapWindowSink; }
        }

        #region IMapVisualizer methods

        /// <summary>
        /// Process presenter
        /// </summary>
        /// <param name="presenter"></param>
        public void ProcessPresenter(Wlan.Types.ItemPresenter presenter)
        {
            // Presenters that are not EventItemPresenter are passed on as null.
            this.MapWindowSink.ProcessEventMapObject(
                presenter as EventItemPresenter);
        }

        #endregion
    }
}
