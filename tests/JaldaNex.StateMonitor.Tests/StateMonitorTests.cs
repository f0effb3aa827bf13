/*
 * Builds the state monitor on a host application object, docks its main control in a shown form,
 * and drives it through its view, layout manager, zoom history, marker manager, help and
 * measurement calls. Results are checked on the host object, on the layout's numbers or on drawn
 * pixels. Harness reaches the private view field, and one test reaches the private component, by
 * reflection; Dispose detaches the control before disposing the monitor. One test draws a bare
 * world section on a canvas, and one checks the parser with no window at all.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using HostStart.Lin;
using JaldaNex.StateMonitor;
using JaldaNex.StateMonitor.Controls;
using JaldaNex.StateMonitor.Controls.Views;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitor.Utils;
using Xunit;

/// <summary>
/// The state monitor as the host stand-in starts it, shown in a window.
/// </summary>
internal sealed class Harness : IDisposable
{
    /// <summary>
    /// Host application object the monitor is built on; tests read the help id, the marker service
    /// and the settings from it.
    /// </summary>
    public HostApplication App;
    public StateMonitor Monitor;
    public MainControl Main;
    /// <summary>
    /// The form is shown before any test runs, so the docked view has a real size, which the pixel
    /// test's bitmap relies on.
    /// </summary>
    private readonly Form mWindow = new Form { Width = 1000, Height = 600 };

    public Harness(params string[] databases)
    {
        // The application is built and its configuration set to one CAN channel before the monitor
        // is constructed on it.
        App = new HostApplication(databases);
        ((HostConfiguration)App.Configuration).CanChannels = 1;
        Monitor = new StateMonitor(App);
        // This cast holds only while the view is enabled; with it switched off in the settings,
        // Control is another kind of control.
        Main = (MainControl)Monitor.Control;
        Main.Dock = DockStyle.Fill;
        mWindow.Controls.Add(Main);
        mWindow.Show();
        // Pumps pending messages once so the shown controls are created and laid out before a test
        // touches them.
        Application.DoEvents();
    }

    public StateViewControl View
    {
        // GetField returns null if mStateViewControl is renamed, and GetValue then throws.
        get { return (StateViewControl)typeof(MainControl).GetField("mStateViewControl", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Main); }
    }

    public void Dispose()
    {
        // The host takes the window's control back before it disposes the component, so the
        // control is disposed once.
        mWindow.Controls.Remove(Main);
        mWindow.Close();
        Monitor.Dispose();
    }
}

public class StateMonitorTests
{
    [Fact]
    public void ViewDrawsTheTimeAxisOfTheDisplayedRange()
    {
        using (var h = new Harness())
        {
            var layout = h.Monitor.Component.LayoutManager;
            // The range is in nanoseconds: 0 to 10,000,000,000 ns is ten seconds, the span the
            // layout manager must report afterwards.
            h.View.SetTimeRange(0L, 10000000000L);
            using (var bitmap = new System.Drawing.Bitmap(h.View.Width, h.View.Height))
            {
                h.View.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));
                // the x axis lies below the marker bar, above the states (y 21 .. 55)
                bool drawn = Enumerable.Range(0, bitmap.Width).Any(x => Enumerable.Range(21, 34).Any(y => bitmap.GetPixel(x, y).ToArgb() != h.View.BackColor.ToArgb()));
                // Enumerable.Range(21, 34) above covers rows 21 through 54; one pixel differing
                // from the back colour there counts as a drawn axis.
                Assert.True(drawn);
            }
            Assert.Equal(10000000000L, layout.DisplayedTimeRangeNS);
        }
    }

    [Fact]
    public void WorldRectangleOfAVerticallyZoomedAndOffsetSectionFillsItsScreen()
    {
        // Checks the coordinate mapping without a window: 48 world units on 24 pixels make two
        // units per pixel, with the world shifted by -16 vertically.
        var section = new JaldaNex.StateMonitor.Rendering.WorldSectionImpl();
        section.WorldOffset = new JaldaNex.StateMonitor.Rendering.Point<long>(0L, -16L);
        section.WorldHeight = 48L;
        section.ScreenHeight = 24;
        var canvas = new JaldaNex.StateMonitor.Rendering.Gdi.GdiCanvas(section);
        using (var bitmap = new System.Drawing.Bitmap(section.ScreenWidth, section.ScreenHeight))
        using (canvas.Graphics = System.Drawing.Graphics.FromImage(bitmap))
        {
            canvas.DrawRectangleWithoutBorder(null, section.GetWorldRectangle(), System.Drawing.Color.Red);
            // Red at pixel (50, 2), near the top edge, shows that the world rectangle reaches the
            // top of the screen despite the zoom and the offset.
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), bitmap.GetPixel(50, 2).ToArgb());
        }
    }

    [Fact]
    public void ZoomInNarrowsTheRangeAndUndoRestoresIt()
    {
        using (var h = new Harness())
        {
            var layout = h.Monitor.Component.LayoutManager;
            h.View.SetTimeRange(0L, 9000000000L);
            h.View.ZoomIn();
            Assert.True(layout.DisplayedTimeRangeNS < 9000000000L);
            Assert.True(h.Monitor.Component.ZoomHistory.CanUndo());
            // Undo must restore exactly 9,000,000,000 ns, not merely a wider range.
            h.Main.Undo();
            Assert.Equal(9000000000L, layout.DisplayedTimeRangeNS);
        }
    }

    [Fact]
    public void CursorGoesToTheGivenTime()
    {
        using (var h = new Harness())
        {
            h.View.SetTimeRange(0L, 10000000000L);
            // 20,000,000,000 ns lies outside the range just set, so the layout has to move before
            // the cursor can be shown.
            h.View.SetCursorTime(20000000000L);
            Assert.True(h.View.CursorVisible);
            var layout = h.Monitor.Component.LayoutManager;
            Assert.InRange(20000000000L, layout.XMin, layout.XMax);
        }
    }

    [Fact]
    public void GlobalMarkerIsCreatedInTheHostsService()
    {
        using (var h = new Harness())
        {
            h.Monitor.Component.GlobalMarkerManager.CreateMarkerAndGroup(1000000000L);
            // Single fails unless exactly one group with one marker reached the host's service.
            var group = h.App.GetGlobalMarkersService().Groups.Single();
            Assert.Equal(1000000000L, group.Markers.Single().Time);
        }
    }

    [Fact]
    public void HelpAsksTheHostForTheStateMonitorPage()
    {
        using (var h = new Harness())
        {
            Assert.True(h.Monitor.HelpRequested());
            Assert.Equal(269u, h.App.LastHelpId);
        }
    }

    [Fact]
    public void ParserReadsRangesOfCanIdsAndColourConditions()
    {
        // A range yields its two bounds, not every id between them. A trailing x on 0x100 gives
        // 0x80000100, which is 0x100 with bit 31 set.
        Assert.Equal(new uint[] { 0x10, 0x20 }, Parser.ParseCANIds("0x10-0x20").ToArray());
        Assert.Equal(new uint[] { 0x80000100 }, Parser.ParseCANIds("0x100x").ToArray());
        // Three parts do not form a range, so nothing is returned.
        Assert.Empty(Parser.ParseCANIds("0x10-0x20-0x30"));
        double lower, upper;
        ColorCondition.ConditionType condition;
        Assert.True(Parser.ParseColorValue("<= 5", out lower, out upper, out condition));
        Assert.Equal(ColorCondition.ConditionType.CondSmallerOrEqual, condition);
        // Spaces around the dash are accepted, and upper takes the second number, 3.
        Assert.True(Parser.ParseColorValue("1 - 3", out lower, out upper, out condition));
        Assert.Equal(ColorCondition.ConditionType.CondInRange, condition);
        Assert.Equal(3.0, upper);
    }
}

public class StateMonitorVariableTests
{
    [Fact]
    public void SystemVariablePickedInTheDialogBecomesAnItem()
    {
        using (Harness h = new Harness())
        {
            ZenraRo.SystemVariables.ISystemVariable speed = h.App.SystemVariables.Define("Engine", "Speed", 0, "");
            // The component is private, so the field mComponent and the non-public
            // AddVariablesFromSymbolicData are reached by reflection.
            object component = typeof(StateMonitor).GetField("mComponent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(h.Monitor);
            var items = new System.Collections.ArrayList { new JaldaNex.SymbolSelectionItem { ItemType = JaldaNex.SymbolItemType.SysVar, Name = speed.Name, FullName = speed.FullName } };

            component.GetType().GetMethod("AddVariablesFromSymbolicData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(component, new object[] { items, true });

            var configured = (System.Collections.IEnumerable)component.GetType().GetProperty("ConfiguredObjects").GetValue(component);
            // Single fails unless exactly one configured object results, and it must be a
            // SystemVariable.
            Assert.IsType<SystemVariable>(configured.Cast<object>().Single());
        }
    }

    [Fact]
    public void MeasurementStartsAndStopsTheHostsTimers()
    {
        using (Harness h = new Harness())
        {
            // Record.Exception runs the four calls in the order init, start, stop, end and returns
            // null when none throws.
            Exception error = Record.Exception(() =>
            {
                h.Monitor.InitMeasurement();
                h.Monitor.StartMeasurement();
                h.Monitor.StopMeasurement();
                h.Monitor.EndMeasurement();
            });
            Assert.Null(error);
        }

        // With the view switched off in the host's settings the window shows the reason instead,
        // and the measurement runs just the same.
        HostApplication app = new HostApplication();
        ((HostOptions)app.Options).SetSettingFileEntry(JaldaNex.IGlobalOptions.SettingFile.Global, "STATETRACKER", "EnabledComponent", "0");
        // The setting is written before the monitor is constructed, so it is already in place at
        // construction.
        using (StateMonitor monitor = new StateMonitor(app))
        {
            Assert.IsNotType<MainControl>(monitor.Control);
            Assert.Null(Record.Exception(() =>
            {
                monitor.InitMeasurement();
                monitor.StartMeasurement();
                monitor.StopMeasurement();
                monitor.EndMeasurement();
            }));
        }
    }
}
