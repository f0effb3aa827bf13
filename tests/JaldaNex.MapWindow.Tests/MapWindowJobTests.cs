/*
 * Tests a map window that opens on an image map. FollowingMap records every object the view is
 * told to follow. Run feeds two stations, Car moving north and Truck standing still, and can raise
 * an application event after the first second. Private handlers are reached by name through Call
 * and Reflect, so every test starts from the same form-hosted window. Stop ends the measurement in
 * the order the window needs. Some tests need no measurement at all; the others check menus,
 * toolbar, station reordering by drag, drag-out data, event pinning and tracing, and the map
 * overlays drawn for a selected event.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using HostStart.Map016;
using JaldaNex.DataExchange;
using JaldaNex.Wlan;
using Xunit;

namespace JaldaNex.MapWindow.Tests
{
    /// <summary>
    /// The map menu, toolbar, grids and drags of a window the host stand-in opened on an image map.
    /// </summary>
    public sealed class MapWindowJobTests : IDisposable
    {
        private static readonly GeoNetworkingAddress Car = new GeoNetworkingAddress(0x0400112233445566UL, 1u);
        private static readonly GeoNetworkingAddress Truck = new GeoNetworkingAddress(0x0400112233445577UL, 2u);
        private readonly WlanApplication016 mApplication = new WlanApplication016 { MapProvider = MapProvider.LOCAL_MAP };
        private readonly FollowingMap mMap = new FollowingMap();
        private readonly Form mForm = new Form { Width = 1000, Height = 650 };
        private readonly MainComponent mWindow;
        private readonly object mControl;

        public MapWindowJobTests()
        {
            // The factory returns the shared mMap, so tests can read back the commands and follow
            // calls that the window sends to its map.
            AxGPSxLib.AxGPSx.CreateMapObject = delegate { return mMap; };
            mWindow = new MainComponent(mApplication);
            Control control = mWindow.Control;
            control.Dock = DockStyle.Fill;
            mForm.Controls.Add(control);
            mForm.Show();
            Application.DoEvents();
            // The window's inner control, reached by name, is the target of every Call.
            mControl = Reflect.Get(mWindow, "control");
        }

        public void Dispose()
        {
            mForm.Close();
            mWindow.Dispose();
        }

        /// <summary>The map object, with the objects the view was told to follow.</summary>
        private sealed class FollowingMap : MapControlObject, IGrafx
        {
            public readonly System.Collections.Generic.List<UIntPtr> Followed = new System.Collections.Generic.List<UIntPtr>();

            /// <summary>
            /// Because the class lists IGrafx again, calls made through that interface map to this
            /// hiding method instead of the base one, and each followed handle is recorded.
            /// UIntPtr.Zero arrives when following stops.
            /// </summary>
            public new void SetMasterObject(UIntPtr objectHandle)
            {
                Followed.Add(objectHandle);
            }
        }

        /// <summary>
        /// Keeps the UI thread processing messages for about the given wall time, in 20 ms sleeps,
        /// so timers and posted updates run.
        /// </summary>
        private static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        private void Call(string method, object sender, EventArgs e)
        {
            // GetMethod returns null for an unknown name, so a renamed handler shows up as a
            // NullReferenceException here.
            mControl.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mControl, new object[] { sender, e });
        }

        private GridView Stations { get { return (GridView)Reflect.Get(mControl, "gridView"); } }

        private int RowOf(GridView view, GeoNetworkingAddress address)
        {
            // Looks at the grid's current row order, so the result changes after sorting or
            // dragging. It throws if the address has no row.
            return Enumerable.Range(0, view.RowCount).First(r => ((ConfigObject)view.GetRow(r)).Address.Equals(address));
        }

        /// <summary>The host feeds both stations for three seconds of a running measurement.</summary>
        private void Run(Action afterFirstSecond = null)
        {
            mApplication.IsMeasurementRunning = true;
            mWindow.InitMeasurement();
            mWindow.StartMeasurement();
            for (long second = 1; second <= 3; second++)
            {
                // Car's latitude steps 48.71, 48.72, 48.73, so it moves between updates. Truck
                // stays at 48.8, 11.3.
                mApplication.Buffer.Feed(Car, second * 1000000000L, 48.7 + second / 100.0, 11.2);
                mApplication.Buffer.Feed(Truck, second * 1000000000L, 48.8, 11.3);
                // The callback runs after both first samples are fed but before any pumping.
                // Stations exist in the buffer when an event raised there is handled, and the
                // following two seconds of pumping show the event.
                if (second == 1 && afterFirstSecond != null)
                    afterFirstSecond();
                DateTime end = DateTime.Now.AddSeconds(1);
                while (DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
        }

        private void Stop()
        {
            // The window is stopped and ended before the application flag is cleared, the reverse
            // of the start order in Run.
            mWindow.StopMeasurement();
            mWindow.EndMeasurement();
            mApplication.IsMeasurementRunning = false;
        }

        [Fact]
        public void MapMenuAndKeysZoomCalibrateAndResetTheImage()
        {
            // No measurement runs here; the handlers only send commands to mMap.
            Call("tsMnuZoomPlus_Click", null, EventArgs.Empty);
            Call("tsMnuZoomMinus_Click", null, EventArgs.Empty);
            Call("tsMnuCalibrate_Click", null, EventArgs.Empty);
            Call("resetImageToolStripMenuItem_Click", null, EventArgs.Empty);
            Call("axGPSx_MapKeyDown", null, new KeyEventArgs(Keys.Add));
            mApplication.IsMeasurementRunning = true;
            Call("axGPSx_MapKeyDown", null, new KeyEventArgs(Keys.Multiply));
            // The filter keeps only commands up to 7. Six calls are expected to leave five
            // entries, so one of them adds none in that range.
            mApplication.IsMeasurementRunning = false;

            Assert.Equal(new[] { 1, 2, 7, 0, 1 }, mMap.Commands.Where(c => c <= 7).ToArray());
        }

        [Fact]
        public void ToolbarShowsDetailsClearsPausesAndOpensManagerAndOptions()
        {
            Run();
            ToolStripButton details = (ToolStripButton)Reflect.Get(mControl, "toolStripButtonDetails");
            // Unchecked details should collapse the split container that holds the detail panel.
            details.Checked = false;
            Call("toolStripButtonDetails_Click", details, EventArgs.Empty);
            Assert.True(((DevExpress.XtraEditors.SplitContainerControl)Reflect.Get(mControl, "splitContainerControl")).Collapsed);

            ToolStripButton pause = (ToolStripButton)Reflect.Get(mControl, "toolStripButtonPause");
            pause.Checked = true;
            Call("toolStripButtonPause_Click", pause, EventArgs.Empty);
            Assert.Equal(SimulationState.Paused, ((Simulation)Reflect.Get(mWindow, "simulation")).State);
            pause.Checked = false;
            Call("toolStripButtonPause_Click", pause, EventArgs.Empty);
            Assert.NotEqual(SimulationState.Paused, ((Simulation)Reflect.Get(mWindow, "simulation")).State);

            // The manager and options handlers report by writing to the console, so output is
            // captured and the console restored in finally, even if a handler throws.
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                Stations.ClearSelection();
                // The focused row decides which station the manager opens for. Truck's row is
                // focused, and the text checked names device 2.
                Stations.FocusedRowHandle = RowOf(Stations, Truck);
                Call("toolStripButtonStationManager_Click", null, EventArgs.Empty);
                Call("toolStripButtonOptions_Click", null, EventArgs.Empty);
                Application.DoEvents();
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("Station manager opened for device 2", output.ToString());
            Assert.Contains("Global map settings opened", output.ToString());

            // Clear empties the station grid even though stations were fed.
            Call("toolStripButtonClear_Click", null, EventArgs.Empty);
            Assert.Equal(0, Stations.RowCount);
            Stop();
        }

        [Fact]
        public void StationsAreReorderedByDragAndDraggedOutAsWlanPdus()
        {
            Run();
            Stop();
            GridControl grid = (GridControl)Reflect.Get(mControl, "gridControl");
            int source = RowOf(Stations, Truck);
            // With exactly two stations the rows are 0 and 1, so 1 − source is always the other
            // row.
            int target = 1 - source;
            DropStation(grid, source, target);

            Assert.Equal(target, RowOf(Stations, Truck));

            Stations.ClearSelection();
            Stations.SelectRow(RowOf(Stations, Truck));
            // Picks the first visible, non-checkbox column with a real width, so the press at +2,
            // +2 falls inside a cell that starts a drag and not on a checkbox.
            int column = Enumerable.Range(0, grid.ColumnCount).First(c => grid.Columns[c].Visible && !(grid.Columns[c] is DataGridViewCheckBoxColumn) && grid.GetCellDisplayRectangle(c, target, false).Width > 4);
            Rectangle nameCell = grid.GetCellDisplayRectangle(column, target, false);
            Call("gridView_MouseDown", Stations, new MouseEventArgs(MouseButtons.Left, 1, nameCell.X + 2, nameCell.Y + 2, 0));

            // The drag's data object is read back after the mouse press, under its list format
            // name. A single entry is expected, for the one selected station.
            ExchangeDataList list = (ExchangeDataList)DragAndDrop.LastDragData.GetData("JaldaNex.DataExchange.List");
            SymbolSelectionItem symbol = list.Entries.Single().Key;
            Assert.Equal(BusType.BUS_WLAN, symbol.BusType);
            Assert.Equal(SymbolItemType.PDU, symbol.ItemType);
            Assert.StartsWith("7755443322110004-", symbol.SignalName);
        }

        /// <summary>Drops the station row on the target row as Windows Forms hands a drop on: only to a control that takes drops, and only where its DragOver shows an effect.</summary>
        private static void DropStation(GridControl grid, int source, int target)
        {
            // The drop point is the centre of the target row's first cell, converted to screen
            // coordinates, because DragEventArgs carries screen positions.
            Rectangle cell = grid.GetCellDisplayRectangle(0, target, false);
            Point drop = grid.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
            DataObject data = new DataObject();
            // The payload names only the source row, as hit information for the grid's drop
            // handler.
            data.SetData(typeof(GridHitInfo), new GridHitInfo { RowHandle = source });
            // The effect starts as None with all effects allowed, so it changes only if the grid's
            // DragOver accepts the drop.
            DragEventArgs e = new DragEventArgs(data, 0, drop.X, drop.Y, DragDropEffects.All, DragDropEffects.None);
            // If the grid refuses drops nothing happens, and the caller's position assert fails.
            if (grid.AllowDrop)
            {
                Reflect.Call(grid, "OnDragOver", e);
                if (e.Effect != DragDropEffects.None)
                    Reflect.Call(grid, "OnDragDrop", e);
            }
        }

        [Fact]
        public void AStationDraggedInTheGridSortedByNameMovesThere()
        {
            // Names the nodes of device ids 1 and 2 so the name column has values to sort by.
            mApplication.Buffer.AddNode(1, "Car", 0xFF0000, null);
            mApplication.Buffer.AddNode(2, "Truck", 0x0000FF, null);
            Run();
            Stop();
            GridControl grid = (GridControl)Reflect.Get(mControl, "gridControl");
            // as a click on the name column's header sorts the grid
            ((DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(mControl, "gridColumnName")).SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
            int source = RowOf(Stations, Truck);

            // The drop should move Truck to the other row even while a column sort is active.
            DropStation(grid, source, 1 - source);

            Assert.Equal(1 - source, RowOf(Stations, Truck));
        }

        [Fact]
        public void OneClickOnAStationsShowCellTogglesIt()
        {
            Run();
            Stop();
            GridControl grid = (GridControl)Reflect.Get(mControl, "gridControl");
            int row = RowOf(Stations, Truck);
            ConfigObject station = (ConfigObject)Stations.GetRow(row);
            bool before = station.Show;
            // The show column is found by its Tag, which refers to the view's gridColumnShow
            // column.
            DataGridViewColumn show = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == Reflect.Get(mControl, "gridColumnShow"));
            Rectangle cell = grid.GetCellDisplayRectangle(show.Index, row, false);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            Reflect.Call(grid, "OnMouseDown", click);
            Reflect.Call(grid, "OnMouseUp", click);
            // Closing the editor commits the toggled value to the bound ConfigObject before it is
            // read.
            Stations.CloseEditor();

            Assert.NotEqual(before, station.Show);
        }

        [Fact]
        public void EventGridPinsAnEventAndTracesToItsTime()
        {
            Run();
            Stop();
            MapWindowHook016 hook = (MapWindowHook016)Reflect.Get(mWindow, "hook");
            // Starts at −1, so an unchanged value shows the handler never fired.
            long synced = -1;
            hook.GlobalSyncTimeChanged += (s, e) => synced = e.SyncTime;
            mApplication.Raise(new Car2xApplicationEvent { AppEventIdentity = 5, EventTimeNS = 2000000000L, EventName = "Brake", DeviceId = 2, Hash = "brake-2", AppEventType = WlanAppEventType.EmergencyElectronicBrakeLight });
            // A single DoEvents is enough for the event to reach the events grid here.
            Application.DoEvents();
            GridView events = (GridView)Reflect.Get(mControl, "gridViewEvents");
            Assert.Equal(1, events.RowCount);
            events.ClearSelection();
            events.SelectRow(0);

            // The pin handler reads the Checked state of its sender. An unchecked item is passed
            // here, and the test expects the event pinned afterwards.
            ToolStripMenuItem pin = new ToolStripMenuItem { Checked = false };
            Call("pinToolStripMenuEventItem_Click", pin, EventArgs.Empty);
            // Tracing should raise GlobalSyncTimeChanged with the event's own time, 2 000 000 000
            // ns, and leave the hook's sync state off.
            Call("traceToolStripenuItem_Click", null, EventArgs.Empty);
            // A checked sender here is expected to leave the presenter's Show off.
            Call("showObjectEventsToolStripMenuItem_Click", new ToolStripMenuItem { Checked = true }, EventArgs.Empty);
            Call("autoFollowEventsToolStripMenuItem_Click", null, EventArgs.Empty);

            EventItemPresenter presenter = (EventItemPresenter)events.GetRow(0);
            Assert.True(presenter.Pinned);
            Assert.False(presenter.Show);
            Assert.True(presenter.AutoScroll);
            Assert.Equal(2000000000L, synced);
            Assert.False(hook.GetSyncState());
            Assert.Equal(0, EventIcon(presenter));
        }

        [Fact]
        public void AStationMovedToStaysInViewWhileAnEventIsFollowed()
        {
            // The event is raised at 1 000 000 000 ns, right after the first samples, so it is in
            // the grid before the follow is switched on.
            Run(() => mApplication.Raise(new Car2xApplicationEvent { AppEventIdentity = 5, EventTimeNS = 1000000000L, EventName = "Brake", DeviceId = 2, Hash = "brake-2", AppEventType = WlanAppEventType.EmergencyElectronicBrakeLight }));
            GridView events = (GridView)Reflect.Get(mControl, "gridViewEvents");
            events.ClearSelection();
            events.SelectRow(0);
            Call("autoFollowEventsToolStripMenuItem_Click", null, EventArgs.Empty);
            // Lets the follow for the event take effect before the earlier follow calls are
            // cleared.
            Pump(300);
            Stations.ClearSelection();
            Stations.SelectRow(RowOf(Stations, Car));
            // Only calls made from the move onwards are recorded.
            mMap.Followed.Clear();

            Call("moveToToolStripMenuItem_Click", null, EventArgs.Empty);
            Pump(500);

            // the view stops following for the move, and the updates leave it so
            Assert.Equal(new[] { UIntPtr.Zero }, mMap.Followed);
            Stop();
        }

        [Fact]
        public void NodeRenamedAndRecolouredByTheHostShowsInItsStationRowAndEvents()
        {
            // Device 2 gets a name, a blue colour and a node name, so station and event rows show
            // "Truck" from the start.
            mApplication.Buffer.AddNode(2, "Truck", 0x0000FF, "Car2x::Truck");
            Run(() => mApplication.Raise(new Car2xApplicationEvent { AppEventIdentity = 5, EventTimeNS = 1000000000L, EventName = "Brake", DeviceId = 2, Hash = "brake-2", AppEventType = WlanAppEventType.EmergencyElectronicBrakeLight }));
            Stop();
            EventItemPresenter appEvent = (EventItemPresenter)((GridView)Reflect.Get(mControl, "gridViewEvents")).GetRow(0);
            Assert.Equal("Truck", appEvent.EventOriginator);

            ICar2xNode node = mApplication.Buffer.GetItsNodeByDeviceId(2);
            mApplication.Buffer.NodeRename(node, "Lorry");
            // No messages are pumped after these calls, so the station row and the event presenter
            // must pick up the change at once.
            mApplication.Buffer.NodeSetColor(node, 0x00FF00);

            ConfigObject station = (ConfigObject)Stations.GetRow(RowOf(Stations, Truck));
            // 0x00FF00 splits into red 0, green 255, blue 0.
            Assert.Equal(new object[] { "Lorry", "Car2x::Truck", Color.FromArgb(0, 255, 0) }, new object[] { station.Name, station.NodeName, station.Color });
            Assert.Equal("Lorry", appEvent.EventOriginator);
        }

        /// <summary>The image index the event grid's type column shows for the event's type.</summary>
        private int EventIcon(EventItemPresenter presenter)
        {
            DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox icons = (DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox)Reflect.Get(mControl, "repositoryItemImageComboBoxEvents");
            DevExpress.XtraEditors.Controls.ImageComboBoxItem item = icons.Items.GetItem(presenter.EventType);
            // −1 stands for an event type with no item in the combo box, so a missing mapping
            // fails the caller's assert plainly.
            return item != null ? item.ImageIndex : -1;
        }

        [Fact]
        public void EventGridShowsTheIconOfAVehicleEvent()
        {
            // A vehicle event with only the wipers flag set is raised for device 2, after the
            // first second.
            Run(() => mApplication.Raise(new Car2xAppEvUSBSMEvents { AppEventIdentity = 11, EventTimeNS = 1000000000L, EventName = "Wipers", DeviceId = 2, Hash = "wipers-11", AppEventType = WlanAppEventType.USBSM, VehicleEventFlags = VehicleEventFlagsUSBBSM.WipersChanged }));
            Stop();
            GridView events = (GridView)Reflect.Get(mControl, "gridViewEvents");

            Assert.Equal(37, EventIcon((EventItemPresenter)events.GetRow(0)));
        }
    
        [Fact]
        public void SelectedEventShowsItsRelevanceAreaPathAndEventHistory()
        {
            // Two points, used both as the single path history and as the event history.
            GeoPosLonLatAlt[] history = { new GeoPosLonLatAlt { Longitude = 11.29, Latitude = 48.79 }, new GeoPosLonLatAlt { Longitude = 11.28, Latitude = 48.78 } };
            Run(() => mApplication.Raise(new Car2xAppEvEUBase
            {
                AppEventIdentity = 9, EventTimeNS = 1000000000L, EventName = "Brake", DeviceId = 2, Hash = "brake-9",
                AppEventType = WlanAppEventType.EmergencyElectronicBrakeLight, RelevanceDistance = WlanRelevanceDistance.lessThan200m,
                PathHistoryGeoPos = new[] { history }, EventHistoryGeoPos = history
            }));
            Stop();
            GridView events = (GridView)Reflect.Get(mControl, "gridViewEvents");
            // The selection is cleared first, so selecting row 0 is a real change that draws the
            // event's overlays.
            events.ClearSelection();

            events.SelectRow(0);

            EventItemPresenter presenter = (EventItemPresenter)events.GetRow(0);
            object sink = ((AxGPSxEx)Reflect.Get(mControl, "axGPSx")).MapWindowSink;
            // The sink keys each overlay by presenter: one relevance area, and one point list each
            // for the path and the event history, two points apiece.
            Assert.True(((System.Collections.IDictionary)Reflect.Get(sink, "relevanceAreaToEventItem")).Contains(presenter));
            Assert.Equal(2, ((System.Collections.IList)((System.Collections.IDictionary)Reflect.Get(sink, "linesPathPointsToEventItem"))[presenter]).Count);
            Assert.Equal(2, ((System.Collections.IList)((System.Collections.IDictionary)Reflect.Get(sink, "linesEventPointsToEventItem"))[presenter]).Count);
        }
    }
}
