/*
 * Drives the trace window through its private toolbar buttons, menu items and event handlers, then
 * checks what reaches the host: commands, filters, searches, navigation targets, settings and
 * saved window state. Each test builds a Harness that exposes the view, its Controller and the
 * Host, and disposes it at the end. Private members are passed to Reflect as strings, so a renamed
 * field or handler fails only at run time. Some private state is set by hand, such as the control
 * a context menu acts on or the list of dragged IDs. That is needed because the tests call
 * handlers directly instead of opening menus or running a real drag.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.Trace;
using Vector.BufferNavigator;
using Xunit;

/// <summary>
/// The jobs of the trace window, each from the start the host stand-in makes (HostStart 040).
/// </summary>
public class TraceTests
{
    [Fact]
    public void ToolbarCommandGoesToTheHostAndItsStateComesBack()
    {
        using (var h = new Harness())
        {
            // One click must do two things: the host must receive PauseResume, and the controller
            // must then report itself paused.
            Harness.Click(Reflect.Get<ToolStripItem>(h.View, "mToolStripButtonPauseResume"));

            Assert.Contains(h.Host.Commands, c => c.ControlCommand == ControlCommand.PauseResume);
            Assert.True(h.Controller.IsPaused);
        }
    }

    [Fact]
    public void MainContextMenuOffersQuickHighlightAndTheImportTheHostAllows()
    {
        using (var h = new Harness())
        {
            // The menu is updated by calling its update method directly instead of opening it.
            // Available and Enabled therefore reflect what that method computes from the host.
            Reflect.Call(h.View, "UpdateMainContextMenu");

            Assert.True(Reflect.Get<ToolStripItem>(h.View, "mQuickHLToolStripMenuItem").Available);
            Assert.True(Reflect.Get<ToolStripItem>(h.View, "mImportToolStripMenuItem").Enabled);
        }
    }

    [Fact]
    public void ExplorerSwitchesBetweenItsViewsAndTheHostsDetailView()
    {
        using (var h = new Harness())
        {
            Harness.Click(Reflect.Get<ToolStripItem>(h.View, "mToolStripButtonSearch"));
            Assert.Equal(TraceExplorerContent.SearchView, h.View.TraceExplorerPanel.ActiveExplorerContent);
            Assert.NotNull(Harness.Find<SearchView>(h.View.TraceExplorerPanel));

            // The details view shows the selected event, so event 0 is selected before the Details
            // button is pressed.
            h.Host.EventList.Items[0].Selected = true;
            Harness.Click(Reflect.Get<ToolStripItem>(h.View, "mToolStripButtonDetails"));
            Assert.Equal(TraceExplorerContent.DetailView, h.View.TraceExplorerPanel.ActiveExplorerContent);
            // The host's own AnalysisView must be moved into the explorer panel. For event 0, its
            // row 1, column 1 must read EngineData.
            Assert.Same(h.View.TraceExplorerPanel, h.Host.AnalysisView.Parent);
            Assert.Equal("EngineData", h.Host.AnalysisView.Items[1].SubItems[1].Text);
        }
    }

    [Fact]
    public void AnalysisFilterConditionOnAnEventLeavesOnlyThatEvent()
    {
        using (var h = new Harness())
        {
            // A pass filter whose only condition is the third event must leave just that event
            // shown. That row's second column reads ErrorFrame.
            AddFilterWithCondition(h, "mAddPassFilterToolStripMenuItem", out _, out _);

            Assert.Equal(new[] { "ErrorFrame" }, h.Host.EventList.ShownRows.Select(r => r[1]).ToArray());
        }
    }

    [Fact]
    public void EditConditionRenamesTheConditionInTheTree()
    {
        using (var h = new Harness())
        {
            AnalysisFilter filter = AddFilterWithCondition(h, "mAddStopFilterToolStripMenuItem", out AnalysisFilterView view, out _);
            TreeView tree = Reflect.Get<TreeView>(filter, "mFilterConditionsTreeView");
            // The condition node is selected and event 0 is made the selection before Edit. The
            // condition must then take event 0, and its name becomes the node text.
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
            h.Host.EventList.Items[0].Selected = true;
            Harness.Click(Reflect.Get<ToolStripItem>(view, "mEditConditionToolStripMenuItem"));

            Assert.Equal("EngineData", tree.Nodes[0].Nodes[0].Text);
        }
    }

    [Fact]
    public void PressOnTheFocusedFilterRowThenDeleteRemovesTheFilter()
    {
        using (var h = new Harness())
        {
            AnalysisFilter filter = AddFilterWithCondition(h, "mAddStopFilterToolStripMenuItem", out _, out AnalysisFilterGroup group);
            TreeView tree = Reflect.Get<TreeView>(filter, "mFilterConditionsTreeView");

            // the new condition is selected, the filter row keeps the focus; the user presses the filter row
            Rectangle row = tree.Nodes[0].Bounds;
            // OnMouseDown is called through Reflect with a left press 5 px in from the row's left
            // edge, at the row's vertical middle.
            Reflect.Call(tree, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, row.X + 5, row.Y + row.Height / 2, 0));
            // The key code goes straight to ProcessKeyDownEvent. With the filter row pressed, the
            // whole filter, not just its condition, must leave the group.
            filter.ProcessKeyDownEvent(0x2E);

            Assert.Null(Harness.Find<AnalysisFilter>(group));
        }
    }

    [Fact]
    public void DeletedConditionsLeaveTheSelectionADragTakes()
    {
        using (var h = new Harness())
        {
            AnalysisFilter filter = AddFilterWithCondition(h, "mAddStopFilterToolStripMenuItem", out AnalysisFilterView view, out _);
            var tree = Reflect.Get<DevExpress.XtraTreeList.TreeList>(filter, "mFilterConditionsTreeView");
            // Events 0 and 1 add two more conditions after the one on event 2, so the filter holds
            // three.
            for (int i = 0; i < 2; i++)
            {
                h.Host.EventList.Items[i].Selected = true;
                Harness.Click(Reflect.Get<ToolStripItem>(view, "mAddEventConditionToolStripMenuItem"));
            }
            DevExpress.XtraTreeList.Nodes.TreeListNode[] conditions = tree.Nodes[0].Nodes.ToArray();
            tree.Focus();
            // The first two conditions are selected and then deleted. Afterwards the third
            // condition must be the only selected node.
            tree.Selection.Set(conditions.Take(2));
            filter.ProcessKeyDownEvent(0x2E);

            Assert.Equal(new[] { conditions[2] }, tree.Selection.ToArray());
        }
    }

    [Fact]
    public void RenameInlineRenamesTheFilterGroup()
    {
        using (var h = new Harness())
        {
            AnalysisFilterView view = OpenFilterGroup(h, out AnalysisFilterGroup group);
            // The rename item acts on the control stored here, so the group is set as the menu's
            // target before the click.
            Reflect.Set(view, "mContextMenuControl", group);
            Harness.Click(Reflect.Get<ToolStripItem>(view, "mRenameFilterGroupToolStripMenuItem"));
            RenameControl rename = Reflect.Get<RenameControl>(view, "mRenameControl");
            Reflect.Get<TextBox>(rename, "mNameTextBox").Text = "Errors";
            // The popup is closed after the new name is typed. Both the host's group names and the
            // group control must then carry Errors.
            Reflect.Get<PopupControl>(view, "mRenamePopup").Close();
            Harness.Pump();

            Assert.Equal(new[] { "Errors" }, h.Host.FilterService.GroupNames);
            Assert.Equal("Errors", group.GroupName);
        }
    }

    [Fact]
    public void PredefinedFilterSwitchedOffReachesTheHost()
    {
        using (var h = new Harness())
        {
            Harness.Click(Reflect.Get<ToolStripItem>(h.View, "mToolstripButtonPredefFilter"));
            PredefFilterControl control = Harness.Find<PredefFilterControl>(h.View.TraceExplorerPanel);
            int id = Reflect.Get<PredefFilterData>(control, "mPredefFilterData").ID;

            // Only the check box changes here, with no OK or apply step. The host's filter service
            // must still report this ID as no longer shown.
            Reflect.Get<CheckBox>(control, "mFilterVisibleCheckBox").Checked = false;

            Assert.False(h.Host.FilterService.IsPredefFilterShown(id));
        }
    }

    [Fact]
    public void TextSearchSelectsTheNextMatchingEvent()
    {
        using (var h = new Harness())
        {
            Harness.Click(Reflect.Get<ToolStripItem>(h.View, "mToolStripButtonSearch"));
            SearchView search = Harness.Find<SearchView>(h.View.TraceExplorerPanel);
            // The search starts after the selected event at index 1. The next match for gearbox is
            // expected at index 5, and the host must record a text search.
            h.Host.EventList.Items[1].Selected = true;

            Reflect.Get<ComboBox>(search, "mSearchText").Text = "gearbox";
            Reflect.Get<Button>(search, "mTextSearchButton").PerformClick();

            Assert.Equal(5, h.Host.EventList.SelectedIndices[0]);
            Assert.Equal(SearchType.TextSearch, h.Host.SearchService.LastSearchType);
        }
    }

    [Fact]
    public void PatternItemsDroppedOnOneOfThemKeepTheHostsOrder()
    {
        using (var h = new Harness())
        {
            // Seven pattern events, A to G, each with 9 as the second argument, exist in the host
            // before the search view opens.
            foreach (string name in new[] { "A", "B", "C", "D", "E", "F", "G" })
                h.Host.SearchService.AddPatternEvent(name, 9);
            Harness.Click(Reflect.Get<ToolStripItem>(h.View, "mToolStripButtonSearch"));
            SearchView search = Harness.Find<SearchView>(h.View.TraceExplorerPanel);
            Reflect.Call(search, "mPatternSearchLabel_LinkClicked", null, null);
            ListView patterns = Reflect.Get<ListView>(search, "mPatternsView");
            Harness.Pump();

            // A, C, E and G are dragged and dropped on G while the drag runs
            foreach (int i in new[] { 0, 2, 4, 6 })
            {
                patterns.Items[i].Selected = true;
                Reflect.Get<System.Collections.Generic.List<int>>(search, "mDraggedIDs").Add(((PatternSearchItem)patterns.Items[i]).ItemID);
            }
            // The drop point is 2 px inside item G, at index 6. It is converted to screen
            // coordinates because DragEventArgs carries screen positions.
            Point drop = patterns.PointToScreen(new Point(5, patterns.Items[6].Bounds.Y + 2));
            Reflect.Call(search, "mPatternsView_DragDrop", patterns, new DragEventArgs(new DataObject(DataFormats.Text, "A\nC\nE\nG"), 0, drop.X, drop.Y, DragDropEffects.All, DragDropEffects.Move));

            var hosts = new System.Collections.Generic.List<PatternSearchItem>();
            h.Host.SearchService.GetSearchPattern(hosts);
            // Dropping on G, which is itself dragged, moves A, C, E and G after the items left in
            // place, in their old order: B, D, F, A, C, E, G. The list view must show the same
            // order as the host.
            Assert.Equal(new[] { "B", "D", "F", "A", "C", "E", "G" }, hosts.Select(p => p.Text).ToArray());
            Assert.Equal(hosts.Select(p => p.Text), patterns.Items.Cast<ListViewItem>().Select(i => i.Text));
        }
    }

    [Fact]
    public void TheHostsEnabledSearchConditionsShowChecked()
    {
        using (var h = new Harness())
        {
            Harness.Click(Reflect.Get<ToolStripItem>(h.View, "mToolStripButtonSearch"));
            SearchView search = Harness.Find<SearchView>(h.View.TraceExplorerPanel);
            Reflect.Call(search, "mConditionSearchLabel_LinkClicked", null, null);
            // After the configure button is pressed, the tree must hold the host's four
            // conditions. DoOperation runs the check on every node, so each of them must be
            // checked.
            Reflect.Get<Button>(search, "mConditionSearchCfgButton").PerformClick();

            var tree = Reflect.Get<DevExpress.XtraTreeList.TreeList>(search, "mSearchConditionTree");
            Assert.Equal(4, tree.AllNodesCount);
            tree.NodesIterator.DoOperation(node => Assert.True(node.Checked));
        }
    }

    [Fact]
    public void NavigationPastTheNewestEventMovesToTheNewestEvent()
    {
        using (var h = new Harness())
        {
            NavigatorControl navigator = Reflect.Get<NavigatorControl>(Reflect.Get<TraceOutputView>(h.View, "mMainOutputView"), "mBufferNavigator");
            Assert.True(navigator.AllowNavigation);

            // Moving to the buffer's mid timestamp must ask the host for eMoveUp50. A user
            // timestamp of 1000000000000 ns, past the newest event, must ask for eNewestEvent. The
            // two requests must arrive in that order.
            navigator.Navigate(NavigationOption.eMoveToViewBufferMidTimestamp, 0);
            navigator.Navigate(NavigationOption.eUserDefinedTimestamp, 1000000000000L);

            Assert.Equal(new[] { NavigatonTarget.eMoveUp50, NavigatonTarget.eNewestEvent }, h.Host.Navigations.Select(n => n.NavigationTarget).ToArray());
        }
    }

    [Fact]
    public void ConfigurationDialogHandsChangedSettingsToTheHost()
    {
        using (var h = new Harness())
        {
            // The dialog handler is set up before OnOpenConfigurationDialog opens the dialog. It
            // clears absolute time mode and presses OK. The call must return true, and the host's
            // settings must show the change.
            Harness.OnDialog<TraceConfigurationDialog>(dialog =>
            {
                Harness.Find<PageGeneralCfgView>(dialog).AbsoluteTimeMode = false;
                Reflect.Get<Button>(dialog, "mOK").PerformClick();
            });

            Assert.True(h.Controller.OnOpenConfigurationDialog(0));
            Assert.False(h.Host.ConfigurationService.Settings.GeneralSettings.AbsoluteTimeMode);
        }
    }

    [Fact]
    public void ColumnLayoutDialogAddsALayoutFromATemplate()
    {
        // The service's own layout list goes straight to the dialog, so the dialog's additions
        // land in that list. It starts with one layout, since one press makes the count 2.
        var layouts = new HostStart.Trace040.TraceConfigurationService040().Settings.LayoutSettings.OwnLayouts;
        using (var dialog = new ColumnLayoutCfgDialog(null))
        {
            dialog.OwnLayouts = layouts;
            dialog.PredefinedLayouts = new System.Collections.Generic.List<ColumnLayout>();
            dialog.ForeignLayouts = new System.Collections.Generic.Dictionary<string, ColumnLayout>();
            dialog.Show();
            Harness.Pump();

            Reflect.Get<Button>(dialog, "mNewFromTemplate").PerformClick();

            Assert.True(dialog.Changed);
            Assert.Equal(2, layouts.Count);
            // The new layout must have as many columns as the first layout.
            Assert.Equal(layouts[0].Columns.Count, layouts[1].Columns.Count);
        }
    }

    [Fact]
    public void ColumnLayoutDialogRefusesOkOnANameAnotherLayoutHas()
    {
        var layouts = new HostStart.Trace040.TraceConfigurationService040().Settings.LayoutSettings.OwnLayouts;
        using (var dialog = new ColumnLayoutCfgDialog(null))
        {
            dialog.OwnLayouts = layouts;
            dialog.PredefinedLayouts = new System.Collections.Generic.List<ColumnLayout>();
            dialog.ForeignLayouts = new System.Collections.Generic.Dictionary<string, ColumnLayout>();
            dialog.Show();
            Harness.Pump();
            Reflect.Get<Button>(dialog, "mNewFromTemplate").PerformClick();
            Reflect.Get<TextBox>(dialog, "mLayoutName").Text = layouts[0].LayoutName;
            Form warning = null;
            // Idle still fires while a modal form runs its own message loop. The handler closes
            // the first visible form whose type is named MessageBoxForm, and warning stays set so
            // it never closes a second one.
            System.EventHandler idle = (s, e) =>
            {
                if (warning == null && (warning = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm")) != null)
                    warning.Close();
            };
            Application.Idle += idle;

            // Enter presses OK while the focus stays in the name box
            dialog.DialogResult = DialogResult.OK;
            // Closing with DialogResult OK runs the dialog's check on the duplicate name. The
            // warning must appear, and the new layout must keep a name different from the first.
            dialog.Close();
            // The handler is removed so it cannot close forms in later tests.
            Application.Idle -= idle;

            Assert.NotNull(warning);
            Assert.NotEqual(layouts[0].LayoutName, layouts[1].LayoutName);
        }
    }

    [Fact]
    public void WindowStateComesBackThroughTheHost()
    {
        GUIConfiguration state;
        using (var h = new Harness())
        {
            Harness.Click(Reflect.Get<ToolStripItem>(h.View, "mToolStripButtonSearch"));
            // The state is taken while the search view is active. A second Harness started from it
            // must report the same active explorer view.
            state = h.Controller.GetSerializationData();
        }
        using (var h = new Harness(state))
        {
            Assert.Equal(TraceExplorerContent.SearchView, h.Controller.GetSerializationData().ActiveExplorerView);
        }
    }

    /// <summary>
    /// Opens the analysis filter explorer and adds one filter group. Find then returns that group
    /// to the caller.
    /// </summary>
    private static AnalysisFilterView OpenFilterGroup(Harness h, out AnalysisFilterGroup group)
    {
        Harness.Click(Reflect.Get<ToolStripItem>(h.View, "mToolStripButtonAnalysisFilter"));
        AnalysisFilterView view = Harness.Find<AnalysisFilterView>(h.View.TraceExplorerPanel);
        Harness.Click(Reflect.Get<ToolStripItem>(view, "mAddNewFilterGroupToolStripMenuItem"));
        group = Harness.Find<AnalysisFilterGroup>(view);
        return view;
    }

    /// <summary>Adds a filter by the group menu's item and a condition on the third event, the filter row focused as the tree's focus leaves it.</summary>
    private static AnalysisFilter AddFilterWithCondition(Harness h, string addFilterItem, out AnalysisFilterView view, out AnalysisFilterGroup group)
    {
        view = OpenFilterGroup(h, out group);
        Reflect.Set(view, "mContextMenuControl", group);
        Harness.Click(Reflect.Get<ToolStripItem>(view, addFilterItem));
        AnalysisFilter filter = Harness.Find<AnalysisFilter>(group);
        TreeView tree = Reflect.Get<TreeView>(filter, "mFilterConditionsTreeView");
        // Selecting the root node puts the new condition under this filter. Event 2 is the event
        // the condition takes.
        tree.SelectedNode = tree.Nodes[0];
        h.Host.EventList.Items[2].Selected = true;
        // The menu's target changes from the group to the filter between the two clicks. The first
        // item adds the filter to the group, and the second adds the condition to the filter.
        Reflect.Set(view, "mContextMenuControl", filter);
        Harness.Click(Reflect.Get<ToolStripItem>(view, "mAddEventConditionToolStripMenuItem"));
        return filter;
    }
}
