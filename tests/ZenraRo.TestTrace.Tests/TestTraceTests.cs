/*
 * Drives the test trace window through the Harness the way a user would, by toolbar clicks,
 * context-menu commands and controls in the explorer panel. It then compares what the native
 * control shows (ShownRows, the selected row, DiffTime) with the full Rows list or with the
 * configuration service. Each test builds its own Harness in a using block, so the window is
 * closed and pumped after every test. A modal dialog is worked from an Application.Idle handler
 * that WhenDialogOpens installs before the click that opens it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart.TestTrace034;
using Vector.BufferNavigator;
using Xunit;
using ZenraRo.TestTrace;

public class TestTraceTests
{
    [Fact]
    public void Toolbar_TimeMode_ShowsTheDifferenceToThePreviousRow()
    {
        using (Harness h = new Harness())
        {
            h.Click("mToolStripButtonToggleTimeMode");

            Assert.True(h.Native.DiffTime);
            Assert.True(h.Field<ToolStripButton>("mToolStripButtonToggleTimeMode").Checked);
            // The second column shows the gap to the previous row in seconds with three decimals;
            // for rows at 1,000,000,000 ns and 1,250,000,000 ns the expected text is "0.250".
            TraceRow first = h.Native.ShownRows[0], second = h.Native.ShownRows[1];
            Assert.Equal(((second.TimeNS - first.TimeNS) / 1e9).ToString("F3"), h.Native.MainView.Rows[1].Cells[1].Value);
        }
    }

    [Fact]
    public void Markers_NewMarkerOnARow_IsFoundByGoToMarker()
    {
        using (Harness h = new Harness())
        {
            // Row 3 is marked and the selection is then moved to row 0, so the go-to-marker button
            // has to move it back for the Same check to pass.
            TraceRow marked = h.Native.ShownRows[3];
            h.Select(marked);
            h.Menu("mNewMarkerToolStripMenuItem");
            h.Select(h.Native.ShownRows[0]);

            h.Click("mToolStripButtonGoToMarker");

            // The new marker must have given the row a nonzero ID, and the jump must select that
            // very row object.
            Assert.NotEqual(0, marked.MarkerID);
            Assert.Same(marked, h.Native.MainView.SelectedRow);
        }
    }

    [Fact]
    public void TestStepFilter_OnlyFailed_HidesThePassedSteps()
    {
        using (Harness h = new Harness())
        {
            h.Native.AddTestCase(); // TC_3 fails

            h.Click("mToolStripButtonFilterTeststepsOnlyFailed");

            // Only test-step rows are checked, so other kinds of row may keep a passed verdict.
            // NotEmpty stops a filter that hides every step from passing, since Assert.All
            // succeeds on an empty list.
            List<TraceRow> steps = h.Native.ShownRows.Where(r => r.Kind == TraceRow.TestStepEvaluation || r.Kind == TraceRow.TestStepInformation).ToList();
            Assert.NotEmpty(steps);
            Assert.All(steps, r => Assert.Equal("fail", r.Verdict));
            // The filter entry is read back as a ToolStripMenuItem, and its Checked state shows
            // that the filter is on.
            Assert.True(h.Field<ToolStripMenuItem>("mToolStripButtonFilterTeststepsOnlyFailed").Checked);
        }
    }

    [Fact]
    public void PredefinedFilters_UncheckingWait_HidesTheWaitRows()
    {
        using (Harness h = new Harness())
        {
            // The button opens the predefined filter view in the explorer panel; ExplorerContent
            // is read only after this, because the panel is null until it is first opened.
            h.Click("mToolstripButtonPredefFilter");
            Control filterView = h.ExplorerContent;
            Assert.Equal("PredefinedFilterView", filterView.GetType().Name);
            // The check box is found through a sibling Label reading Wait in the same parent;
            // Single fails if no check box or several match.
            CheckBox wait = Descendants(filterView).OfType<CheckBox>().Single(c => c.Parent.Controls.OfType<Label>().Any(l => l.Text == "Wait"));

            wait.Checked = false;
            Harness.Pump();

            // Wait rows are gone from ShownRows but still present in Rows, so the filter hides
            // them rather than deleting them.
            Assert.DoesNotContain(h.Native.ShownRows, r => r.Kind == TraceRow.Wait);
            Assert.Contains(h.Native.Rows, r => r.Kind == TraceRow.Wait);
        }
    }

    [Fact]
    public void SearchView_FindsTheTextAndPutsItInTheHistory()
    {
        using (Harness h = new Harness())
        {
            h.Click("mToolStripButtonSearch");
            Control searchView = h.ExplorerContent;
            Assert.Equal("SearchView", searchView.GetType().Name);
            // The mixed-case text must still find the row named Door state; the history must keep
            // the text exactly as typed and hold nothing else.
            h.Find<ComboBox>(searchView, "mSearchText").Text = "door STATE";

            h.Find<Button>(searchView, "mTextSearchButton").PerformClick();
            Harness.Pump();

            Assert.Equal("Door state", h.Native.MainView.SelectedRow.Name);
            Assert.Equal(new object[] { "door STATE" }, h.Field<ToolStripComboBox>("mToolStripComboBox").Items.Cast<object>().ToArray());
        }
    }

    [Fact]
    public void AdditionalOutput_Vertical_EmbedsASecondTraceAndHideRemovesIt()
    {
        using (Harness h = new Harness())
        {
            h.Click("mToolStripButtonVerticalSplitter");
            TraceRowsView additional = h.Native.AdditionalView;
            Assert.NotNull(additional);
            // A vertical split docks the second view's parent to the right inside the main view;
            // hiding must both clear AdditionalView and take the control out of the view's tree.
            Assert.True(h.View.Contains(additional));
            Assert.Equal(DockStyle.Right, additional.Parent.Dock);

            h.Click("mToolStripButtonSplitterHide");

            Assert.Null(h.Native.AdditionalView);
            Assert.False(h.View.Contains(additional));
        }
    }

    [Fact]
    public void HistoryNavigator_NewestEvent_SelectsTheNewestRow()
    {
        using (Harness h = new Harness())
        {
            // Six more test cases are added and messages are pumped before the navigator is looked
            // up and its AllowNavigation flag is checked.
            for (int i = 0; i < 6; i++)
                h.Native.AddTestCase();
            Harness.Pump();
            NavigatorControl navigator = h.Find<NavigatorControl>(h.View, "mBufferNavigator");
            Assert.True(navigator.AllowNavigation);

            // Both navigation tests pass the main buffer's newest time stamp as the position.
            navigator.Navigate(NavigationOption.NewestEvent, navigator.MainBufferNewestTimeStampNS);

            Assert.Same(h.Native.ShownRows.Last(), h.Native.MainView.SelectedRow);
        }
    }

    [Fact]
    public void HistoryNavigator_UpHalfScreen_SelectsAnEarlierRow()
    {
        using (Harness h = new Harness())
        {
            for (int i = 0; i < 6; i++)
                h.Native.AddTestCase();
            Harness.Pump();
            NavigatorControl navigator = h.Find<NavigatorControl>(h.View, "mBufferNavigator");
            navigator.Navigate(NavigationOption.NewestEvent, navigator.MainBufferNewestTimeStampNS);

            navigator.Navigate(NavigationOption.GoUpHalfScreen, navigator.MainBufferNewestTimeStampNS);

            // After the jump to the newest row, going up half a screen must leave a row before the
            // last one selected.
            Assert.True(h.Native.ShownRows.IndexOf(h.Native.MainView.SelectedRow) < h.Native.ShownRows.Count - 1);
        }
    }

    [Fact]
    public void ConfigurationDialog_GeneralPage_SwitchesToRelativeTime()
    {
        using (Harness h = new Harness())
        {
            // The handler is installed before the click, because the configuration dialog is modal
            // and the click does not return until the dialog closes.
            WhenDialogOpens(dialog =>
            {
                dialog.Controls.Find("mRelativeTime", true).OfType<RadioButton>().Single().Checked = true;
                dialog.Controls.Find("mOK", true).OfType<Button>().Single().PerformClick();
            });

            h.Click("mToolStripButtonConfiguration");

            // Choosing relative time must reach both the native control and the stored settings.
            Assert.True(h.Native.DiffTime);
            Assert.False(h.Native.ConfigurationService.Settings.GeneralSettings.AbsoluteTimeMode);
        }
    }

    [Fact]
    public void ConfigurationDialog_Cancel_LeavesTheSettings()
    {
        using (Harness h = new Harness())
        {
            // Cancel must keep the very same settings object, not just equal values, and must
            // leave absolute time on.
            TestTraceSettings before = h.Native.ConfigurationService.Settings;
            WhenDialogOpens(dialog =>
            {
                dialog.Controls.Find("mRelativeTime", true).OfType<RadioButton>().Single().Checked = true;
                dialog.Controls.Find("mCancel", true).OfType<Button>().Single().PerformClick();
            });

            h.Click("mToolStripButtonConfiguration");

            Assert.Same(before, h.Native.ConfigurationService.Settings);
            Assert.False(h.Native.DiffTime);
        }
    }

    [Fact]
    public void Host_MeasurementHelpAndKeys_ReachTheHost()
    {
        using (Harness h = new Harness())
        {
            // The pause/resume button is expected to be enabled while the host's measurement runs;
            // the measurement is stopped again at the end.
            h.Native.HostApplication.StartMeasurement();
            Harness.Pump();
            Assert.True(h.Field<ToolStripButton>("mToolStripButtonPauseResume").Enabled);

            // Help is raised by calling OnHelpRequested directly, and the host's log must then
            // name the TraceOverview topic.
            h.View.GetType().GetMethod("OnHelpRequested", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(h.View, new object[] { new HelpEventArgs(Point.Empty) });
            // Opening the predefined filters creates the explorer panel, which is null before
            // this, so the key can be previewed on it.
            h.Click("mToolstripButtonPredefFilter");
            // A key-down window message for F5 is handed to the panel's ProcessKeyPreview, and the
            // host's log must record it.
            Message key = Message.Create(IntPtr.Zero, 0x100, (IntPtr)(int)Keys.F5, IntPtr.Zero);
            object[] keyArgs = { key };
            Control panel = h.ExplorerPanel;
            panel.GetType().GetMethod("ProcessKeyPreview", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, keyArgs);

            Assert.Contains("Help: TraceOverview", h.Native.HostApplication.Log);
            Assert.Contains("Key down: F5", h.Native.HostApplication.Log);
            h.Native.HostApplication.StopMeasurement();
        }
    }

    /// <summary>
    /// Yields every control below parent depth first, each parent before its children, lazily as
    /// the caller enumerates.
    /// </summary>
    private static IEnumerable<Control> Descendants(Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            yield return child;
            foreach (Control inner in Descendants(child))
                yield return inner;
        }
    }

    /// <summary>
    /// Works the modal configuration dialog once it is open (as the user would).
    /// </summary>
    private static void WhenDialogOpens(Action<Form> work)
    {
        // The variable is declared first and assigned afterwards so that the delegate can
        // unsubscribe itself by reference.
        EventHandler idle = null;
        idle = delegate
        {
            Form dialog = Application.OpenForms.OfType<TestTraceConfigurationDialog>().FirstOrDefault();
            // Idle may fire before the dialog exists or while it is still hidden; the handler then
            // simply waits for the next idle.
            if (dialog == null || !dialog.Visible)
                return;
            // Unsubscribing before work runs makes work run once, even if work pumps messages and
            // idle fires again.
            Application.Idle -= idle;
            work(dialog);
        };
        Application.Idle += idle;
    }
}
