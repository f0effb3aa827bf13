/*
 * Drives the map window as a host would: a form hosts the window's control, a running measurement
 * feeds one station for three seconds, and private grid and toolbar handlers are then called by
 * reflection. The map object factory is replaced before the window is built, so the window never
 * needs a real map. One test pins and pauses, then saves and reloads the window and checks that
 * the pinned station survives. The other removes the station and checks that both the
 * configuration and the grid drop it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart;
using HostStart.Map016;
using JaldaNex.Wlan;
using Xunit;

namespace JaldaNex.MapWindow.Tests
{
    /// <summary>
    /// The window as the host stand-in opens, runs and closes it.
    /// </summary>
    public sealed class MapWindowHostTests : IDisposable
    {
        private static readonly GeoNetworkingAddress Car = new GeoNetworkingAddress(0x0400112233445566UL, 1u);
        private readonly WlanApplication016 mApplication = new WlanApplication016();
        private readonly Form mForm = new Form { Width = 1000, Height = 650 };
        private readonly MainComponent mWindow;

        public MapWindowHostTests()
        {
            // This must be set before MainComponent is constructed, so the map control the window
            // builds gets this object.
            AxGPSxLib.AxGPSx.CreateMapObject = delegate { return new MapControlObject(); };
            mWindow = new MainComponent(mApplication);
            Control control = mWindow.Control;
            control.Dock = DockStyle.Fill;
            mForm.Controls.Add(control);
            mForm.Show();
            // Lets the newly shown form handle its pending messages, so the control is created and
            // laid out before any test uses it.
            Application.DoEvents();
        }

        /// <summary>
        /// The form closes before the window is disposed. A window created by HostPart.SaveAndLoad
        /// is not covered here, so tests dispose it themselves.
        /// </summary>
        public void Dispose()
        {
            mForm.Close();
            mWindow.Dispose();
        }

        /// <summary>
        /// Feeds Car at 1, 2 and 3 seconds of measurement time (second × 1 000 000 000 ns) at one
        /// fixed position. After each feed it pumps messages for one real second, so the window's
        /// timer-driven updates see every sample.
        /// </summary>
        private void Run()
        {
            mApplication.IsMeasurementRunning = true;
            mWindow.InitMeasurement();
            mWindow.StartMeasurement();
            for (long second = 1; second <= 3; second++)
            {
                mApplication.Buffer.Feed(Car, second * 1000000000L, 48.75, 11.2);
                DateTime end = DateTime.Now.AddSeconds(1);
                while (DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
        }

        [Fact]
        public void ClosedWindowIsSavedAndLoadsBackWithItsPinnedStation()
        {
            Run();
            object control = Reflect.Get(mWindow, "control");
            // the user pins the station, so the configuration keeps it
            var grid = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(control, "gridView");
            grid.ClearSelection();
            // First throws if Car has no row, so a station that never reached the grid fails here.
            grid.SelectRow(Enumerable.Range(0, grid.RowCount).First(r => ((ConfigObject)grid.GetRow(r)).Address.Equals(Car)));
            ToolStripMenuItem pin = (ToolStripMenuItem)Reflect.Get(control, "pinToolStripMenuItem");
            // Checked is set before the handler runs, so the click starts from a known menu state
            // whatever the grid left.
            pin.Checked = false;
            control.GetType().GetMethod("pinToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { pin, EventArgs.Empty });
            ToolStripButton pause = (ToolStripButton)Reflect.Get(control, "toolStripButtonPause");
            pause.Checked = true;
            control.GetType().GetMethod("toolStripButtonPause_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { pause, EventArgs.Empty });
            Assert.Equal(SimulationState.Paused, ((Simulation)Reflect.Get(mWindow, "simulation")).State);
            mWindow.StopMeasurement();
            mWindow.EndMeasurement();
            mApplication.IsMeasurementRunning = false;
            // The measurement is fully stopped and the form closed before saving, so the saved
            // state is that of an idle window.
            mWindow.SetGlobalSyncTime(1000000000L);
            mForm.Close();

            MainComponent reloaded = HostPart.SaveAndLoad(mWindow);
            try
            {
                Configuration configuration = (Configuration)Reflect.Get(reloaded, "configuration");
                Assert.Contains(configuration.Objects, o => o.Address.Equals(Car));
                Assert.NotNull(reloaded.Control);
            }
            finally
            {
                // The reloaded window is a separate object that the fixture's Dispose never sees.
                reloaded.Dispose();
            }
        }
    
        [Fact]
        public void StationRemovedInTheGridLeavesTheWindow()
        {
            Run();
            object control = Reflect.Get(mWindow, "control");
            var grid = (DevExpress.XtraGrid.Views.Grid.GridView)Reflect.Get(control, "gridView");
            grid.ClearSelection();
            grid.SelectRow(Enumerable.Range(0, grid.RowCount).First(r => ((ConfigObject)grid.GetRow(r)).Address.Equals(Car)));

            // The remove handler gets a null sender, so it works only from the grid's selection.
            control.GetType().GetMethod("removeToolStripMenuItem_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { null, EventArgs.Empty });

            Assert.DoesNotContain(((Configuration)Reflect.Get(mWindow, "configuration")).Objects, o => o.Address.Equals(Car));
            Assert.DoesNotContain(Enumerable.Range(0, grid.RowCount).Select(r => (ConfigObject)grid.GetRow(r)), o => o.Address.Equals(Car));
            mWindow.StopMeasurement();
            mWindow.EndMeasurement();
        }
}
}
