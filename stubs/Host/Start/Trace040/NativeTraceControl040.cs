// Host stand-in for part 040: the native trace window. It hands the managed frame (TraceViewController) its
// services and its event list, answers the frame's requests (command states, menu items, buffer ranges, refill
// status, settings) and carries out the commands the frame reports (pause, time and display mode, clear, views,
// explorer layout); others it writes to the console.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.Trace;

namespace HostStart.Trace040
{
    public class NativeTraceControl040 : INativeTraceControl
    {
        private readonly HashSet<ControlCommand> mChecked = new HashSet<ControlCommand>();
        private TraceViewController mController;

        public NativeTraceControl040()
        {
            EventList = new TraceEventList040();
            AdditionalList = new TraceEventList040();
            AnalysisView = new ListView { View = View.Details };
            AnalysisView.Columns.Add("Field", 120);
            AnalysisView.Columns.Add("Value", 200);
            HostApplication = new TraceHostApplication040();
            SearchService = new TraceSearchService040(EventList, "ErrorFrame", "Message");
            FilterService = new TraceFilterService040(EventList);
            ConfigurationService = new TraceConfigurationService040();
            EventList.SelectedIndexChanged += (s, e) => mController?.OnMainViewSelectionChanged();
        }

        /// <summary>The trace window the host stand-in opened (Attach).</summary>
        public TraceViewController Controller
        {
            get { return mController; }
        }

        public TraceEventList040 EventList { get; }
        public TraceEventList040 AdditionalList { get; }
        public ListView AnalysisView { get; }
        public TraceHostApplication040 HostApplication { get; }
        public TraceSearchService040 SearchService { get; }
        public TraceFilterService040 FilterService { get; }
        public TraceConfigurationService040 ConfigurationService { get; }

        /// <summary>The commands the frame reported, in order.</summary>
        public List<ControlCommandEventArgs> Commands { get; } = new List<ControlCommandEventArgs>();

        /// <summary>The navigations the frame reported, in order.</summary>
        public List<NavigationEventArgs> Navigations { get; } = new List<NavigationEventArgs>();

        public RefillStatus RefillStatus { get; set; } = RefillStatus.eReady;

        public ITraceHostApplication TraceHostApplication { get { return HostApplication; } }
        public INativeTraceSearchService TraceSearchService { get { return SearchService; } }
        public INativeTraceFilterService TraceFilterService { get { return FilterService; } }
        public INativeTraceConfigurationService TraceConfigurationService { get { return ConfigurationService; } }

        public bool IsChecked(ControlCommand command)
        {
            return mChecked.Contains(command);
        }

        /// <summary>
        /// Does what the host does for a new trace window: advises itself, answers the frame's events and places
        /// its event list in the frame's view.
        /// </summary>
        public void Attach(TraceViewController controller)
        {
            mController = controller;
            controller.AdviseNativeTraceControl(this);
            controller.ControlCommandClicked += Controller_ControlCommandClicked;
            controller.UpdateUICommand += Controller_UpdateUICommand;
            controller.UpdateUIMenuItems += Controller_UpdateUIMenuItems;
            controller.UpdateContextMenuPos += (s, e) => Console.WriteLine("Context menu: " + e.GetType().Name);
            controller.MainBufferRangeRequested += Controller_BufferRangeRequested;
            controller.ViewBufferRangeRequested += (s, e) =>
            {
                // the view buffer holds the newer half of the events
                Controller_BufferRangeRequested(s, e);
                e.OldestTimestampNS = e.NewestTimestampNS / 2;
            };
            controller.RefillStatusRequested += (s, e) => e.RefillStatus = RefillStatus;
            controller.NavigationStarting += (s, e) => { };
            controller.NavigationEnded += (s, e) => Navigations.Add(e);
            controller.ReloadStarted += (s, e) => Console.WriteLine("Reload started");
            controller.ReloadStopped += (s, e) => Console.WriteLine("Reload stopped");
            controller.UpdateGlobalTraceSettings += (s, e) => e.DecimalPlacesTime = 3;
            controller.TraceExplorerContentChanging += (s, e) => { };
            controller.AdditionalViewClosing += (s, e) => mChecked.Remove(ControlCommand.ViewAdditionalOutput);
            controller.MainViewOpening += (s, e) => { };
            controller.MainViewClosing += (s, e) => { };
            Control view = controller.View;
            controller.AdviseMainTraceView(EventList);
            controller.OnAdditionalViewStateChanged(new AdditionalViewStateChangedArgs { AdditionalViewAllowed = true });
            controller.OnUIUpdateRequired(new UIUpdateInfoArgs(UIUpdateElement.eToolbar));
        }

        private void Controller_ControlCommandClicked(object sender, ControlCommandEventArgs e)
        {
            Commands.Add(e);
            ControlCommand command = e.ControlCommand;
            switch (command)
            {
                case ControlCommand.PauseResume:
                case ControlCommand.ToggleTimeMode:
                case ControlCommand.ToggleDisplayMode:
                case ControlCommand.ToggleAnalysisFilter:
                case ControlCommand.HideFadedEvents:
                case ControlCommand.ToggleGlobalCursorActive:
                    if (!mChecked.Remove(command))
                    {
                        mChecked.Add(command);
                    }
                    break;
                case ControlCommand.ClearContent:
                    EventList.SetRows(new string[0][]);
                    break;
                case ControlCommand.AdditionalOutputHorizontal:
                case ControlCommand.AdditionalOutputVertical:
                case ControlCommand.ViewAdditionalOutput:
                    mChecked.Add(ControlCommand.ViewAdditionalOutput);
                    AdditionalList.SetRows(EventList.Rows);
                    mController.AdviseAdditionalTraceView(AdditionalList);
                    break;
                case ControlCommand.AdditionalOutputHide:
                    mChecked.Remove(ControlCommand.ViewAdditionalOutput);
                    mController.UnadviseAdditionalTraceView();
                    break;
                case ControlCommand.ViewDetailView:
                case ControlCommand.ViewDifferenceView:
                case ControlCommand.ViewStatisticView:
                    ShowAnalysis(command);
                    break;
                default:
                    Console.WriteLine("Command: " + command + (e.ItemID >= 0 ? " " + e.ItemID : ""));
                    break;
            }
            mController.OnUIUpdateRequired(new UIUpdateInfoArgs(UIUpdateElement.eToolbar, command));
        }

        private void Controller_UpdateUICommand(object sender, UpdateCommandUIArgs e)
        {
            foreach (CommandUI ui in e.CommandUIs)
            {
                ui.Checked = mChecked.Contains(ui.ControlCommand);
                ui.Enabled = true;
                ui.Visible = true;
            }
        }

        private void Controller_UpdateUIMenuItems(object sender, UpdateMenuItemsUIArgs e)
        {
            string[] items;
            switch (e.Command)
            {
                case ControlCommand.InputSource:
                    items = new[] { "Online", "Logging file" };
                    break;
                case ControlCommand.ColumnLayouts:
                    items = ConfigurationService.Settings.LayoutSettings.OwnLayouts.Select(l => l.LayoutName).ToArray();
                    break;
                default:
                    items = EventList.Rows.Select(r => r[1]).Distinct().ToArray();
                    break;
            }
            for (int i = 0; i < items.Length; i++)
            {
                e.MenuItems.Add(new TraceMenuItem(i, items[i], items[i]));
            }
        }

        private void Controller_BufferRangeRequested(object sender, BufferRangeEventArgs e)
        {
            e.OldestTimestampNS = 0;
            e.NewestTimestampNS = EventList.Rows.Count * 1000000L;
        }

        /// <summary>The detail view (placed in the explorer) shows the fields of the selected event.</summary>
        private void ShowAnalysis(ControlCommand command)
        {
            mController.AdviseNativeAnalysisTraceView(AnalysisView);
            AnalysisView.Items.Clear();
            if (EventList.SelectedItems.Count > 0)
            {
                for (int i = 0; i < EventList.Columns.Count; i++)
                {
                    AnalysisView.Items.Add(new ListViewItem(new[] { EventList.Columns[i].Text, EventList.SelectedItems[0].SubItems[i].Text }));
                }
            }
            Console.WriteLine("Analysis view: " + command);
        }
    }
}
