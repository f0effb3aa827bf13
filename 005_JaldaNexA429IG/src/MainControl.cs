/*
 * Lays out the main editing surface: a send-item grid on the upper left, a frame property view on
 * the upper right and a payload view below, divided by two expandable splitters inside MainPanel.
 * Toolbar clicks are passed either to the child controls (add, delete, column setup, import) or
 * out through events that outside code handles (undo, redo, payload suspension, help). The outer
 * code drives the three views together through methods such as SetFocusedItem and
 * SetCANoeSettings, and saves or restores splitter state through a settings object. A 500 ms timer
 * compares each channel's settings with the last ones seen and refreshes all views when any of
 * them changed. Selected or all words can also be exported to a configuration file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.A429.IG.Model.FrameModel;
using JaldaNex.A429.IG.Persistency;
using JaldaNex.A429.IG.Properties;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View.FramePropertyView;
using JaldaNex.A429.IG.View.Presenters;
using JaldaNex.A429.IG.View.SendItemGrid;
using JaldaNex.GraphicalEditor;
using Vector.Common.Forms;

namespace JaldaNex.A429.IG
{
    public partial class MainControl : UserControl
    {

        /// <summary>
        /// Last seen settings per channel number, used by the timer tick to detect changes. The
        /// field is static, so all MainControl instances share it. A channel's first sighting is
        /// only stored and does not count as a change.
        /// </summary>
        private static Dictionary<uint, A429ChannelSettings> LastA429ChnSettings = new Dictionary<uint, A429ChannelSettings>();

        #region MainControl Properties

        /// <summary>
        /// Smallest lower panel height in pixels. AdjustUpperLowerSplitterDistance uses it as a
        /// floor, and MainPanel_Resize uses it to cap the lower panel so at least this much height
        /// is left above it.
        /// </summary>
        private const int mMinLowerPanelHeight = 28;

        private Panel mUpperPanel = new Panel();
        private Panel mUpperLeftPanel = new Panel();
        private Panel mUpperRightPanel = new Panel();
        private Panel mLowerPanel = new Panel();

        private ExpandableSplitter mLeftRightSplitter;
        private ExpandableSplitter mUpperLowerSplitter;
        /// <summary>
        /// Preferred lower panel height, kept apart from mLowerPanel.Height so that a temporary
        /// shrink on resize does not lose it. The constructor, a splitter drag and ApplySettings
        /// update it.
        /// </summary>
        private int mLowerPanelHeight;

        /// <summary>
        /// The settings last passed to SetCANoeSettings, returned by GetCANoeSettings.
        /// </summary>
        private CANWinSettings mCANoeSettings;

        /// <summary>
        /// Main control of a frame item that fills in the upper left panel of the upper panel.
        /// </summary>
        /// <value>The item property view control.</value>
        internal SendItemGridControl SendItemGridControl
        {
            get { return mSendItemControl; }
            private set { mSendItemControl = value; }
        }

        private SendItemGridControl mSendItemControl;

        /// <summary>
        /// Main control of a frame item that fills in the upper right panel of the upper panel.
        /// </summary>
        /// <value>The item property view control.</value>
        internal FramePropertyViewControl FramePropertyViewControl
        {
            get { return mFramePropertyViewControl; }
            private set { mFramePropertyViewControl = value; }
        }
        private FramePropertyViewControl mFramePropertyViewControl;

        /// <summary>
        /// Main control of a frame item that fills in the lower panel of the upper panel.
        /// </summary>
        /// <value>The item property view control.</value>
        internal View.FrameSignalPayloadView.FrameSignalPayloadViewControl FramePayloadViewControl
        {
            get { return mFramePayloadViewControl; }
            private set { mFramePayloadViewControl = value; }
        }

        /// <summary>
        /// Unlike the other two views, this one is built when the field is initialized and takes
        /// its settings only through SetCANoeSettings.
        /// </summary>
        private View.FrameSignalPayloadView.FrameSignalPayloadViewControl mFramePayloadViewControl = new View.FrameSignalPayloadView.FrameSignalPayloadViewControl();

        /// <summary>
        /// Gets a value indicating whether the option to disconnect the payload updates of the 
        /// currently active frame from the signal is allowed. This option can only be offered,
        /// if no participant is added to the send list.
        /// </summary>
        /// <value>
        /// <c>true</c> if payload changes are allowed to be suspended; otherwise, <c>false</c>.
        /// </value>
        internal bool IsPausePayloadChangesAllowed
        {
            // Backed directly by the Enabled state of the suspend toolbar button, so there is no
            // separate flag to keep in sync.
            get { return SuspendPayloadUpdatesToolStripButton.Enabled; }
            set { SuspendPayloadUpdatesToolStripButton.Enabled = value; }
        }

        #endregion

        public MainControl(CANWinSettings settings)
        {
            // Must run first: it creates MainPanel, the toolbar and the timer that every step
            // below uses.
            InitializeComponent();
            
            // Each SuspendLayout below is paired with a ResumeLayout so the panels lay out once,
            // after all children are added.
            MainPanel.SuspendLayout(); // balance with ResumeLayout
            mUpperPanel.SuspendLayout(); // balance with ResumeLayout
            mUpperPanel.Size = new System.Drawing.Size(900, 350);
            // Upper left panel
            mUpperLeftPanel.SuspendLayout();
            SendItemGridControl = new SendItemGridControl(settings);
            SendItemGridControl.Dock = DockStyle.Fill;
            mUpperLeftPanel.Controls.Add(SendItemGridControl);
            mUpperLeftPanel.ResumeLayout();
            // Upper right panel
            mUpperRightPanel.SuspendLayout();
            FramePropertyViewControl = new FramePropertyViewControl(settings);
            FramePropertyViewControl.Dock = DockStyle.Fill;
            mUpperRightPanel.Controls.Add(FramePropertyViewControl);
            mUpperRightPanel.Size = new System.Drawing.Size(300, 400);
            mUpperRightPanel.ResumeLayout();
            // Divide upper panel into left and right
            mLeftRightSplitter = mUpperPanel.ApplyVerticalExpandableSplitter(mUpperLeftPanel, mUpperRightPanel, mUpperRightPanel);
            mLeftRightSplitter.Expanded = false;
            mUpperPanel.ResumeLayout();
            // Lower panel
            mLowerPanel.SuspendLayout();
            mLowerPanel.Size = new System.Drawing.Size(900, 250); ;
            // Kept equal to the initial lower panel size, so OnCreateControl applies 250 unless
            // ApplySettings has stored another value before then.
            mLowerPanelHeight = 250;
            FramePayloadViewControl.Dock = DockStyle.Fill;
            mLowerPanel.Controls.Add(FramePayloadViewControl);
            mLowerPanel.ResumeLayout();
            // Add upper and lower panel as split-controls
            mUpperLowerSplitter = MainPanel.ApplyHorizontalExpandableSplitter(mUpperPanel, mLowerPanel, mLowerPanel);
            // Records each user drag as the new preferred height.
            mUpperLowerSplitter.SplitterMoved += new SplitterEventHandler(mUpperLowerSplitter_SplitterMoved);
            MainPanel.ResumeLayout(); // balance with ResumeLayout
            // place splitters in order to have the send-list display a reasonable minimum height
            MainPanel.Resize += new EventHandler(MainPanel_Resize);

            MainPanel.HelpRequested += new HelpEventHandler(HelpRequestedTriggered);

            // Adjust tip of undo and redo buttons according to current undo and redo descriptions:
            UndoToolStripButton.ToolTipText = JaldaNex.A429.IG.Properties.Resources.UndoCommand;
            RedoToolStripButton.ToolTipText = JaldaNex.A429.IG.Properties.Resources.RedoCommand;
            // Must come after the three child views exist, because it forwards the settings to
            // each of them and also stores them for GetCANoeSettings.
            SetCANoeSettings(settings);

            // The suspend button starts enabled; outside code can switch it off through
            // IsPausePayloadChangesAllowed.
            IsPausePayloadChangesAllowed = true;
        }

        internal void SetPayloadSuspensionButtonChecked(bool active)
        {
            SuspendPayloadUpdatesToolStripButton.Checked = active;
        }

        /// <summary>
        /// Activates the payload tab pages that match the item, then puts keyboard focus back on
        /// the send grid.
        /// </summary>
        internal void UpdateTabControl(FramePresenter item)
        {
            FramePayloadViewControl.ActivateTabPages(item);
            SendItemGridControl.Focus();
        }

        /// <summary>
        /// Applies the preferred height, raising it to the minimum first; for example, a stored 10
        /// becomes 28. The width is kept unchanged.
        /// </summary>
        private void AdjustUpperLowerSplitterDistance()
        {
            if (mLowerPanelHeight < mMinLowerPanelHeight)
            {
                mLowerPanelHeight = mMinLowerPanelHeight;
            }
            mLowerPanel.Size = new System.Drawing.Size(mLowerPanel.Width, mLowerPanelHeight);
        }

        /// <summary>
        /// Disables the whole toolbar, then asks each of the three views to block its own edits.
        /// </summary>
        internal void DisableConfigurationChanges()
        {
            UpperToolbar.Enabled = false;
            mSendItemControl.DisableConfigurationChanges();
            mFramePropertyViewControl.DisableConfigurationChanges();
            mFramePayloadViewControl.DisableConfigurationChanges();
        }

        /// <summary>
        /// Stores panel sizes rather than splitter positions: the lower panel height and the upper
        /// right panel width. ApplySettings reads the same fields back.
        /// </summary>
        internal void FillSettingsInto(Model.Persistence.GUI.MainControlSettings settings)
        {
            settings.UpperLowerSplitterDistance = mLowerPanel.Height;
            settings.IsUpperLowerSplitterExpanded = mUpperLowerSplitter.Expanded;
            settings.LeftRightSplitterDistance = mUpperRightPanel.Width;
            settings.IsLeftRightSplitterExpanded = mLeftRightSplitter.Expanded;
        }

        /// <summary>
        /// The width is applied directly. The height goes through mLowerPanelHeight and
        /// AdjustUpperLowerSplitterDistance, so a saved height below 28 is raised to 28.
        /// </summary>
        internal void ApplySettings(Model.Persistence.GUI.MainControlSettings settings)
        {
            mUpperRightPanel.Width = settings.LeftRightSplitterDistance;
            mLowerPanelHeight = settings.UpperLowerSplitterDistance;
            mUpperLowerSplitter.Expanded = settings.IsUpperLowerSplitterExpanded;
            mLeftRightSplitter.Expanded = settings.IsLeftRightSplitterExpanded;
            AdjustUpperLowerSplitterDistance();
        }

        /// <summary>
        /// Set the description for the undo command.
        /// </summary>
        internal void SetUndoCommandDescription(string description)
        {
            UndoToolStripButton.ToolTipText = description;
        }

        /// <summary>
        /// Set the description for the redo command.
        /// </summary>
        internal void SetRedoCommandDescription(string description)
        {
            RedoToolStripButton.ToolTipText = description;
        }

        /// <summary>
        /// Set the configuration in order to work with
        /// all currently selected database files.
        /// </summary>
        internal void SetCANoeSettings(CANWinSettings settings)
        {
            mCANoeSettings = settings;
            SendItemGridControl.SetCANoeSettings(settings);
            FramePayloadViewControl.SetCANoeSettings(settings);
            FramePropertyViewControl.SetCANoeSettings(settings);
        }

        internal CANWinSettings GetCANoeSettings()
        {
            return mCANoeSettings;
        }

        /// <summary>
        /// Set the item, for which the properties should be displayed.
        /// </summary>
        /// <param name="item">New item whose property grid should think it's time to get attention</param>
        internal void SetFocusedItem(FramePresenter item)
        {
            SendItemGridControl.FocusedPresenter = item;
            FramePropertyViewControl.DisplayedPresenter = item;
            FramePayloadViewControl.SetDisplayedItem(item);
        }

        internal FramePresenter GetFocusedPresenter()
        {
            return SendItemGridControl.FocusedPresenter;
        }

        /// <summary>
        /// Reset the error providers associated with the input fields.
        /// </summary>
        internal void ResetAllErrorProvider()
        {
            mSendItemControl.ResetAllErrorProvider();
        }

        /// <summary>
        /// Set the item, for which the properties should be displayed.
        /// </summary>
        /// <param name="item">
        /// A collection that keeps track of those send items that have been selected in the send list.
        /// </param>
        internal void SetSelectedItems(List<FramePresenter> item)
        {
            SendItemGridControl.SelectedPresenters = item;
        }

        internal List<FramePresenter> GetSelectedPresenters()
        {
            return SendItemGridControl.SelectedPresenters;
        }

        /// <summary>
        /// Adds a new default-constructed word directly, with no database lookup.
        /// </summary>
        private void AddRawCANFrame()
        {
            SendItemGridControl.AddFrame(new ARINC429Word());
        }

        private void AddDatabaseCANFrame()
        {
            // The grid's dialog handles picking and adding the database frame.
            SendItemGridControl.OpenDatabaseFrameDialog();
        }

        internal void DisableDeleteItemCommand()
        {
            DeleteToolStripButton.Enabled = false;
        }

        internal void EnableDeleteItemCommand()
        {
            DeleteToolStripButton.Enabled = true;
        }

        internal void DisableUndoCommand()
        {
            UndoToolStripButton.Enabled = false;
        }

        internal void EnableUndoCommand()
        {
            UndoToolStripButton.Enabled = true;
        }

        internal void DisableRedoCommand()
        {
            RedoToolStripButton.Enabled = false;
        }

        internal void EnableRedoCommand()
        {
            RedoToolStripButton.Enabled = true;
        }

        internal void ExpandSendListProperties()
        {
            // Expands the left/right split so the property view beside the send list is shown.
            mLeftRightSplitter.Expanded = true;
        }

        /// <summary>
        /// Skipped when the grid is null or already disposed, because the timer may still tick
        /// then. The payload view rebuilds its raw frame UI before it is repainted.
        /// </summary>
        internal void OnA429ChannelSettingsChanged()
        {
            if ((null != SendItemGridControl) && (false == SendItemGridControl.IsDisposed))
            {
                SendItemGridControl.Invalidate();
                SendItemGridControl.RefreshSendItemGrid();
                FramePropertyViewControl.Refresh();
                FramePayloadViewControl.UpdateRawFrameUI();
                FramePayloadViewControl.Refresh();
            }
        }
        #region event handling...

        #region Controls events

        protected override void OnCreateControl()
        {
            // The base call raises the CreateControl event. After it, the preferred lower panel
            // height is applied once the control is created.
            base.OnCreateControl(); // mandatory
            AdjustUpperLowerSplitterDistance();
        }

        private void UndoToolStripButton_Click(object sender, EventArgs e)
        {
            OnUndoTriggeredInGUI(EventArgs.Empty);
        }

        private void RedoToolStripButton_Click(object sender, EventArgs e)
        {
            OnRedoTriggeredInGUI(EventArgs.Empty);
        }

        private void ColumnConfigurationButton_Click(object sender, EventArgs e)
        {
            this.SendItemGridControl.OpenColumnConfiguration();
        }

        private void DeleteToolStripButton_Click(object sender, EventArgs e)
        {
            SendItemGridControl.DeleteSelectedItems();
        }

        private void AddDatabaseFrameToolStripButton_Click(object sender, EventArgs e)
        {
            AddDatabaseCANFrame();
        }

        private void AddRawCANFrameButton_Click(object sender, EventArgs e)
        {
            AddRawCANFrame();
        }

        private void SignalViewColumnConfigurationButton_Click(object sender, EventArgs e)
        {
            FramePayloadViewControl.OpenColumnConfiguration();
        }

        #endregion

        #region Splitter events

        private void mUpperLowerSplitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Takes the height after the drag so later resizes and saved settings use the user's
            // choice.
            mLowerPanelHeight = mLowerPanel.Height;
        }

        private void MainPanel_Resize(object sender, EventArgs e)
        {
            // Only when the split is expanded, the lower panel is capped at the MainPanel height
            // minus 28. For example, with a 200 px MainPanel and 250 stored, it becomes 172. The
            // stored preference is kept, so a later larger resize gives back up to 250.
            if (mUpperLowerSplitter.Expanded)
            {
                mLowerPanel.Size = new System.Drawing.Size(mLowerPanel.Width, Math.Min(mLowerPanelHeight, MainPanel.Height - mMinLowerPanelHeight));
            }
        }
        #endregion

        private void SuspendPayloadUpdatesToolStripButton_Click(object sender, EventArgs e)
        {
            // Passes the click's own EventArgs to the handlers; they read the button's Checked
            // state through SetPayloadSuspensionButtonChecked's counterpart on their side.
            OnSuspendPayloadChangesToggledInGUI(e);
        }

        #endregion

        #region Event functions...

        // ! => the undo command is created and registered from outside
        internal event EventHandler UndoTriggeredInGUI;
        /// <summary>
        /// Raised by the undo button; the control does no undo work itself, it only notifies
        /// subscribers.
        /// </summary>
        protected virtual void OnUndoTriggeredInGUI(EventArgs e)
        {
            if (null != UndoTriggeredInGUI)
            {
                UndoTriggeredInGUI(this, e);
            }
        }

        // ! => the redo command is created and registered from outside
        internal event EventHandler RedoTriggeredInGUI;
        /// <summary>
        /// Raised by the redo button and, like undo, only notifies subscribers.
        /// </summary>
        protected virtual void OnRedoTriggeredInGUI(EventArgs e)
        {
            if (null != RedoTriggeredInGUI)
            {
                RedoTriggeredInGUI(this, e);
            }
        }

        internal event EventHandler SuspendPayloadChangesToggledInGUI;
        /// <summary>
        /// Raised on each click of the check-on-click suspend button.
        /// </summary>
        protected virtual void OnSuspendPayloadChangesToggledInGUI(EventArgs e)
        {
            if (null != SuspendPayloadChangesToggledInGUI)
            {
                SuspendPayloadChangesToggledInGUI(this, e);
            }
        }

        internal event HelpEventHandler CANoeHelpRequested;
        protected virtual void OnCANoeHelpRequested(HelpEventArgs e)
        {
            // Copies the delegate to a local first, so an unsubscribe between the null check and
            // the call cannot leave it null.
            HelpEventHandler handler = CANoeHelpRequested;
            if (null != handler)
            {
                handler(this, e);
            }
        }

        #endregion


        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Import is carried out entirely by the grid control.
            SendItemGridControl.OnA429XDataImportTriggeredInGui(EventArgs.Empty);
        }

        /// <summary>
        /// Returns false when the list is empty or the chosen file name is null, empty or
        /// whitespace; otherwise it returns the result of Save. The list must not be null, since
        /// Count is read first. It builds one word entry per presenter, in list order.
        /// </summary>
        public bool ExportA429Words(List<FramePresenter> items)
        {

            if (items.Count == 0)
            {
                return false;
            }
            A429IGConfigFileExport export = new A429IGConfigFileExport();
            string filename = export.GetSaveFileName();

            if (String.IsNullOrWhiteSpace(filename))
            {
                return false;
            }
            A429IGWordDefinitions configdata = new A429IGWordDefinitions();
            foreach (var item in items)
            {
                var sendlistitem = item.GetSendListItem();
                var wordentry = new A429IGWordEntry
                {
                    Channel = (byte)item.Channel.ChannelNumber,
                    Comment = item.UserComment,
                    GapBitTimes = item.GapTime,
                    Label = (byte)sendlistitem.Frame.Label,
                    Name = item.Name,
                    UseChnSettings = item.UseChannelDefaults,
                    SDITypeRaw = (int)sendlistitem.Frame.SDITypeRaw,
                    SSMTypeRaw = (int)sendlistitem.Frame.SSMTypeRaw
                };
                // Zero unless the trigger is periodic. Manual triggers add the key and active flag
                // instead, and any other trigger type leaves the key, the cycle time and the
                // active flag unset.
                wordentry.CycleTime = 0;
                if (item.TriggerCondition is Model.SendItemList.ManualTrigger)
                {
                    var trigger = item.TriggerCondition as Model.SendItemList.ManualTrigger;
                    wordentry.TriggerKey = trigger.TriggerKey;
                    wordentry.TriggerKeyCode = trigger.KeyCode;
                    wordentry.TriggerActive = trigger.IsActive;
                }
                else if (item.TriggerCondition is Model.SendItemList.PeriodicTrigger)
                {
                    var trigger = item.TriggerCondition as Model.SendItemList.PeriodicTrigger;
                    wordentry.CycleTime = trigger.PeriodInMilliseconds;
                    wordentry.TriggerActive = trigger.IsActive;
                }

                // Hardware parity is written as Default. Any parity value not listed here becomes
                // Undefined rather than failing.
                switch (sendlistitem.Frame.Parity)
                {
                    case Model.A429Parity.Hardware:
                        wordentry.ParityMode = A429ParityCalcMode.Default;
                        break;
                    case Model.A429Parity.Disabled:
                        wordentry.ParityMode = A429ParityCalcMode.Disabled;
                        break;
                    case Model.A429Parity.Odd:
                        wordentry.ParityMode = A429ParityCalcMode.Odd;
                        break;
                    case Model.A429Parity.Even:
                        wordentry.ParityMode = A429ParityCalcMode.Even;
                        break;
                    default:
                        wordentry.ParityMode = A429ParityCalcMode.Undefined;
                        break;
                }
                // The payload is always written, whether or not the word has a database link.
                wordentry.Payload = sendlistitem.Frame.FramePayload;
                // The database name and signals are written only when the database connection
                // checks out and a database entry exists; otherwise the entry carries only the raw
                // payload.
                if(sendlistitem.IsDatabaseConnectionOk() && sendlistitem.Frame.FrameDBEntry != null)
                {
                    wordentry.DBCName = sendlistitem.Frame.FrameDBEntry.DatabaseID.DatabaseName;
                    if(sendlistitem.Frame.HasDBSignals)
                    {
                        foreach (var signal in sendlistitem.Frame.GetAllFrameSignals())
                        {
                            // Null signals are skipped rather than exported as empty definitions.
                            if (signal != null)
                            {
                                var sigdef = new A429SignalDef
                                {
                                    Name = signal.Name,
                                    LastRawValue = signal.GetLastRawValue(),
                                    PhysStepSize = signal.GetPhysicalStepSizeAsString(),
                                    RawStepSize = signal.GetRawStepSizeAsString(),
                                    StartValueGenAtMeasStart = signal.StartAtMeasurementStart,
                                    ValueGenState = (int)signal.ValueGeneratorState,
                                    ValueGen = signal.ValueGenerator != null ? signal.ValueGenerator.SerializeForAnlyz() : null
                                };
                                wordentry.A429Signals.Add(sigdef);
                            }

                        }
                    }
                }
                // Every presenter adds one entry, so the file holds as many words as the list had.
                configdata.A429IGWordSequence.Add(wordentry);
            }
            return export.Save(filename, configdata);
        }

        private void exportSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var items = SendItemGridControl.GetSelectedPresenters();
            // The Boolean result is not shown to the user; an empty selection or a blank file name
            // just ends the export.
            ExportA429Words(items);
            
        }

        private void exportAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var items = SendItemGridControl.GetAllRowsAsFramePresenter();
            ExportA429Words(items);
        }

        /// <summary>
        /// Runs each time the menu opens, so the export entries match the current selection and row
        /// count. For example, with 5 rows and nothing selected, only Export All is enabled.
        /// </summary>
        private void toolStripDropDownButton1_DropDownOpening(object sender, EventArgs e)
        {
            var allitems = SendItemGridControl.GetAllRowsAsFramePresenter();
            var selitems = SendItemGridControl.SelectedPresenters;
            exportSelectionToolStripMenuItem.Enabled = selitems.Count > 0;
            exportAllToolStripMenuItem.Enabled = allitems.Count > 0;
        }

        private void HelpRequestedTriggered(object sender, HelpEventArgs hlpevent)
        {
            // Passes the MainPanel help request on to CANoeHelpRequested subscribers.
            OnCANoeHelpRequested(hlpevent);
        }

        private void WatchTimerSysVarChange_Tick(object sender, EventArgs e)
        {
            // One channel number per grid item, so channels may repeat. A repeat is harmless,
            // because after the first update the stored settings already match.
            var chnums = SendItemGridControl.Items.Select(i => i.Channel.ChannelNumber);
            bool changed = false;
            foreach(var chnum in chnums)
            {
                var chsett = A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(chnum);
                // When no current settings are returned, the stored entry is left as it was.
                if (chsett != null)
                {
                    A429ChannelSettings oldsett;
                    if (LastA429ChnSettings.TryGetValue(chnum, out oldsett))
                    {
                        // Only these five fields count as a change; for example, a baud rate
                        // change on channel 1 between two ticks stores the new settings and sets
                        // changed.
                        if ((oldsett.ChannelActive != chsett.ChannelActive)
                            ||  (oldsett.TxChannel!= chsett.TxChannel)
                            || (oldsett.Baudrate != chsett.Baudrate)
                            || (oldsett.Parity != chsett.Parity)
                            || (oldsett.Gap != chsett.Gap)
                            )
                        {
                            LastA429ChnSettings[chnum] = chsett;
                            changed = true;
                        }
                    }
                    else
                    {
                        LastA429ChnSettings[chnum] = chsett;
                    }
                }
            }
            // At most one refresh per tick, however many channels changed.
            if (changed)
            {
                OnA429ChannelSettingsChanged();
            }
        }

        private void MainControl_Enter(object sender, EventArgs e)
        {
            // Each time the control gains focus, the signal list reloads its values.
            this.mFramePayloadViewControl.SignalListControl.UpdateSignalValues();
        }
    }
}
