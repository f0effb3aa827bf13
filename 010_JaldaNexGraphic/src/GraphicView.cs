/*
 * Builds a graphic window control from a toolbar, a collapsible legend panel with its splitter,
 * and an output view, and routes user actions out of it. Toolbar clicks and keyboard shortcuts
 * become GraphicCommandID values sent to a command service obtained from the component wrapper's
 * proxy. Legend edits, drag and drop, and context menu queries go to that proxy directly. On every
 * application idle pass the service reports enabled and checked states for a fixed list of command
 * IDs, which are copied onto the matching toolbar items; the CheckedChanged events this raises
 * then swap drop-down icons, zoom images and the logging text. Legend placement and sizes, the
 * split buttons' current commands and the navigator flags are loaded from the wrapper's
 * serialization store at construction and written back when the store serializes or the window
 * handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex.Graphic.Properties;
using Vector.Common.Forms;
using DevComponents.DotNetBar;
using Vector.CommonUtilities.Translation;
using JaldaNex.DataExchange;

namespace JaldaNex.Graphic
{
    /// <summary>
    /// User control that owns every toolbar item plus the legend and output views, and depends on
    /// the wrapper given to its constructor for persistence, help, navigation events and each call
    /// into the graphic proxy.
    /// </summary>
    public class GraphicView : UserControl
    {
        #region Member

        /// <summary>
        /// Help topic ID passed unchanged to the wrapper's ShowHelp whenever this control raises
        /// HelpRequested.
        /// </summary>
        private const uint ID_HELP_GRAPHIC_WINDOW = 271u;

        /// <summary>
        /// Pixel height subtracted from the computed minimum size to get the minimum height; it is
        /// assigned only here and is never read back from the real toolbar.
        /// </summary>
        private int TOOLBARHeight = 24;

        /// <summary>
        /// dictionary to associate command IDs and toolstrip buttons
        /// </summary>
        private Dictionary<GraphicCommandID, ToolStripItem> mIDsAndButtons = new Dictionary<GraphicCommandID, ToolStripItem>();

        /// <summary>
        /// command IDs to check on idle
        /// </summary>
        private List<GraphicCommandID> mIDs2CheckOnIdle = new List<GraphicCommandID>();

        /// <summary>
        /// graphic command states returned from command service
        /// </summary>
        private List<GraphicCommandState> mCurrentGraphicCommandStates = new List<GraphicCommandState>();

        /// <summary>
        /// the one and only component wrapper
        /// </summary>
        private ComponentWrapper mComponentWrapper;

        private IConfiguredEventFactory mIConfiguredEventFactory;

        /// <summary>
        /// Looked up from the proxy at the end of the constructor; it stays null if the proxy
        /// returns nothing or an object that does not implement the interface, and then
        /// InvokeCommand and OnIdle do nothing.
        /// </summary>
        private IGraphicCommandService mGraphicCommandService;

        private IContainer components;
        /// <summary>
        /// ScreenshotCaptureRect treats this strip's height as the band to cut off the top of the
        /// client area.
        /// </summary>
        private ToolStrip mToolbar;
        private ToolStripButton mButtonToggleLegend;
        /// <summary>
        /// Legend panel that the splitter expands and collapses; it gets a back reference to this
        /// view in the constructor and receives every legend forwarding call below.
        /// </summary>
        private LegendPanel mLegendPanel;
        /// <summary>
        /// The splitter's Dock is the only record of the legend position, and its MinSize, MinExtra
        /// and thickness bound every legend size set in this class.
        /// </summary>
        private Vector.Common.Forms.ExpandableSplitter mLegendSplitter;
        private ToolStripButton mButtonPauseResume;
        private ToolStripButton mButtonMarkSignalsBold;
        private ToolStripDropDownButton mDropDownGroupDisplayModes;
        private ToolStripMenuItem mMenuItemShowAllSignalsWithColors;
        private ToolStripMenuItem mMenuItemGrayUnmarkedSignals;
        private ToolStripMenuItem mMenuItemShowOnlyMarkedSignals;
        private ToolStripDropDownButton mDropDownGroupModes;
        private ToolStripMenuItem mMenuItemSingleSignal;
        private ToolStripMenuItem mMenuItemMultipleSignals;
        private ToolStripDropDownButton mDropDownGroupScalingModes;
        private ToolStripMenuItem mMenuItemAdjustXAxis;
        private ToolStripMenuItem mMenuItemAdjustYAxis;
        private ToolStripMenuItem mMenuItemAdjustAllDirections;
        /// <summary>
        /// Each auto-repeat zoom button stands for three command IDs (X, Y and XY variants), and
        /// its image is replaced whenever a scaling mode item becomes checked.
        /// </summary>
        private ToolStripAutoRepeatButton mButtonZoomOut;
        private ToolStripAutoRepeatButton mButtonZoomIn;
        private ToolStripSeparator mToolStripSeparator1;
        private ToolStripSeparator mToolStripSeparator2;
        private ToolStripButton mButtonDragZoom;
        private ToolStripSeparator mToolStripSeparator3;
        /// <summary>
        /// Split button whose button part repeats the last fit or scaling command picked from its
        /// drop-down; that command is kept in its Tag.
        /// </summary>
        private ToolStripSplitButton mSplitGroupScale;
        private ToolStripMenuItem mMenuItemFitAllSignals;
        private ToolStripMenuItem mMenuItemFitAllSignalsY;
        private ToolStripMenuItem mMenuItemFitX;
        private ToolStripMenuItem mMenuItemFitAllSignalsToASpecialLine;
        private ToolStripMenuItem mMenuItemFitAllSignalsToASpecialLineY;
        private ToolStripMenuItem mMenuItemFitMarkedSignals;
        private ToolStripMenuItem mMenuItemFitMarkedSignalsY;
        private ToolStripMenuItem mMenuItemZoomInUntilNoCompression;
        private ToolStripMenuItem mMenuItemDefaultScalingAllY;
        private ToolStripMenuItem mMenuItemGetScalings;
        private ToolStripMenuItem mMenuItemStoreScalings;
        private ToolStripSeparator mToolStripSeparator4;
        /// <summary>
        /// Paired auto-repeat split buttons for signal shifting; picking a direction in either one
        /// also sets the other to the opposite direction.
        /// </summary>
        private ToolStripAutoRepeatSplitButton mSplitGroupScrollSignals1;
        private ToolStripMenuItem mMenuItemShiftSignalsLeft;
        private ToolStripMenuItem mMenuItemShiftSignalsRight;
        private ToolStripMenuItem mMenuItemShiftSignalsDown;
        /// <summary>
        /// Same pairing for view scrolling: left, down and oldest value sit on this button, right,
        /// up and newest value on the second one.
        /// </summary>
        private ToolStripAutoRepeatSplitButton mSplitGroupScroll1;
        private ToolStripSeparator mToolStripSeparator5;
        private ToolStripMenuItem mMenuItemScrollToOldestMeasurementValue;
        private ToolStripMenuItem mMenuItemScrollToNewestMeasurementValue;
        private ToolStripMenuItem mMenuItemScrollLeft;
        private ToolStripMenuItem mMenuItemScrollRight;
        private ToolStripMenuItem mMenuItemScrollUp;
        private ToolStripMenuItem mMenuItemScrollDown;
        private ToolStripDropDownButton mDropDownGroupExplorerPosition;
        private ToolStripMenuItem mMenuItemGraphicsExplorerLeft;
        private ToolStripMenuItem mMenuItemGraphicsExplorerBottom;
        private ToolStripMenuItem mMenuItemHideGraphicsExplorer;
        private ToolStripSeparator mToolStripSeparator6;
        private ToolStripButton mButtonUndo;
        private ToolStripButton mButtonRedo;
        private ToolStripSeparator mToolStripSeparator7;
        private ToolStripDropDownButton mDropDownGroupYAxisView;
        private ToolStripMenuItem mMenuItemShowYAxisOfSelectedSignal;
        private ToolStripMenuItem mMenuItemShowAllYAxis;
        private ToolStripMenuItem mMenuItemShowSignalsInSeparateDiagrams;
        private ToolStripButton mButtonGraphicsConfiguration;
        private ToolStripDropDownButton mDropDownGroupOther;
        private ToolStripMenuItem mMenuItemToggleGrid;
        private ToolStripMenuItem mMenuItemToggleSamples;
        private ToolStripMenuItem mMenuItemToggleYaxis;
        private ToolStripMenuItem mMenuItemGoToX;
        private ToolStripMenuItem mMenuItemResetHeightOfYAxis;
        private ToolStripMenuItem mMenuItemLogSignals;
        private ToolStripMenuItem mMenuItemDataHistory;
        private ToolStripSeparator mScaleToolStripSeparator1;
        private ToolStripSeparator mScaleToolStripSeparator2;
        private ToolStripSeparator mOtherToolStripSeparator1;
        /// <summary>
        /// Output view that hosts the nested main control, reports navigation and asks this view
        /// for context menu targets, states and marker bar commands.
        /// </summary>
        private GraphicOutputView mGraphicOutputView;
        private ToolStripAutoRepeatSplitButton mSplitGroupScrollSignals2;
        private ToolStripSeparator mToolStripSeparator8;
        private ToolStripAutoRepeatSplitButton mSplitGroupScroll2;
        private ToolStripMenuItem mMenuItemShiftSignalsUp;
        private ToolStripButton mButtonMeasurementCursor;
        private ToolStripButton mButtonDifferenceCursor;
        private ToolStripMenuItem mMenuItemLoggingConfiguration;
        private ToolStripSeparator mOtherToolStripSeparator2;

        #endregion

        #region Constructor and destructor

        /// <summary>
        /// Order matters here: the controls must exist before the legend panel and the splitter are
        /// used, the command table must be filled before LoadProperties applies the stored split
        /// button commands, and the command service is looked up only after the stored state is in
        /// place.
        /// </summary>
        public GraphicView(ComponentWrapper cmpWrapper, IConfiguredEventFactory iConfiguredEventFactory)
        {
            mComponentWrapper = cmpWrapper;

            mIConfiguredEventFactory = iConfiguredEventFactory;

            InitializeComponent();

            // Gives the legend panel a reference back to this view; it has to follow
            // InitializeComponent, which creates the panel.
            mLegendPanel.SetGraphicView(this);

            // minimum size of this
            int minSize = mLegendSplitter.MinExtra + mLegendSplitter.MinSize;
            // The splitter's own thickness counts along the axis it separates: its width when
            // docked at a side, its height when docked at the top or bottom.
            if (mLegendSplitter.Dock == DockStyle.Left ||
                mLegendSplitter.Dock == DockStyle.Right)
            {
                minSize += mLegendSplitter.Width;
            }
            else
            {
                minSize += mLegendSplitter.Height;
            }
            // Minimum width is MinExtra + MinSize + splitter thickness, and minimum height is that
            // sum minus TOOLBARHeight; for example MinExtra 100, MinSize 50 and a 6 pixel splitter
            // give 156 wide and 132 high.
            this.MinimumSize = new Size(minSize, minSize - TOOLBARHeight);

            // databinding of Tag properties of buttons with Id's of graphic commands
            ConnectCommandIDsWithToolButtons();

            //preset of tag
            SetSplitButtonProperties(this.mSplitGroupScale, this.mMenuItemFitAllSignals, GraphicCommandID.FitAllSignalsXY);

            // Passes true when the legend sits above or below the plot; it reads the splitter dock
            // set by InitializeComponent, because the stored position is applied only by
            // LoadProperties on the next step.
            SetTextPosition(LegendPosition == Position.Bottom || LegendPosition == Position.Top);

            // Applies the stored layout and split button commands; the split button setters look
            // items up in mIDsAndButtons, so the table has to be filled before this call.
            LoadProperties();

            // Copies the current layout into the store each time the store serializes; Dispose
            // removes this handler again.
            mComponentWrapper.SerializationStore.Serializing += new EventHandler(SerializationStore_Serializing);

            // The as-cast yields null instead of throwing when the returned service does not
            // implement IGraphicCommandService.
            mGraphicCommandService = mComponentWrapper.GraphicControlProxy.GetService(typeof(IGraphicCommandService)) as IGraphicCommandService;

            // The output view gets the same service instance, which may be null.
            mGraphicOutputView.AttachCommandService(mGraphicCommandService);
        }

        protected override void Dispose(bool disposing)
        {
            // Only explicit disposal detaches from the store's Serializing event, so the store's
            // event no longer references this control.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                mComponentWrapper.SerializationStore.Serializing -= SerializationStore_Serializing;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Class internals

        /// <summary>
        /// Puts a caller-supplied control into the output view; DisposeNestedControls detaches it
        /// again when the handle is destroyed.
        /// </summary>
        internal void AdviseNestedMainControl(Control control)
        {
            mGraphicOutputView.AttachNestedControl(control);
        }

        /// <summary>
        /// Wraps the splitter's Expanded flag, which shows or collapses the legend panel.
        /// </summary>
        internal bool LegendExpanded
        {
            get { return this.mLegendSplitter.Expanded; }
            set { this.mLegendSplitter.Expanded = value; }
        }

        internal Position LegendPosition
        {
            // Fill or None docking reads as Left through DockStyle2Position.
            get { return DockStyle2Position(this.mLegendSplitter.Dock); }
            set
            {
                // Nothing happens when the panel is missing or the position is unchanged, so
                // setting the current value keeps the current size and expanded state.
                if (mLegendPanel != null && LegendPosition != value)
                {
                    // Before redocking, the size along the old orientation is saved to the store
                    // (width for side docking, height for top or bottom) so it can be restored
                    // after switching back.
                    if (mLegendPanel.Dock == DockStyle.Left || mLegendPanel.Dock == DockStyle.Right)
                    {
                        mComponentWrapper.SerializationStore.LegendPanelWidth = this.mLegendPanel.Width;
                    }
                    else
                    {
                        mComponentWrapper.SerializationStore.LegendPanelHeight = this.mLegendPanel.Height;
                    }

                    // Splitter and panel are docked to the same side in one step so
                    // LegendPosition, which reads the splitter, matches the panel.
                    this.mLegendSplitter.Dock = Position2DockStyle(value);
                    this.mLegendPanel.Dock = Position2DockStyle(value);

                    // The panel's new dock now decides which stored size is restored.
                    if (mLegendPanel.Dock == DockStyle.Left || mLegendPanel.Dock == DockStyle.Right)
                    {
                        int legendWidth = mComponentWrapper.SerializationStore.LegendPanelWidth;

                        // The legend may take at most the control width minus splitter width and
                        // MinExtra; e.g. width 600, splitter 6 and MinExtra 100 give a cap of 494,
                        // so a stored 520 becomes 494.
                        if (legendWidth > this.Width - mLegendSplitter.Width - mLegendSplitter.MinExtra)
                        {
                            legendWidth = this.Width - mLegendSplitter.Width - mLegendSplitter.MinExtra;
                            // When the control is too narrow for any positive width, the panel
                            // falls back to the splitter's MinSize.
                            if (legendWidth <= 0)
                                legendWidth = this.mLegendSplitter.MinSize;
                        }

                        mLegendPanel.Width = legendWidth;
                    }
                    else
                    {
                        int legendHeight = mComponentWrapper.SerializationStore.LegendPanelHeight;

                        // Same cap vertically; e.g. height 400, splitter 6 and MinExtra 100 cap a
                        // stored 350 at 294, and a cap of zero or less falls back to MinSize.
                        if (legendHeight > this.Height - mLegendSplitter.Height - mLegendSplitter.MinExtra)
                        {
                            legendHeight = this.Height - mLegendSplitter.Height - this.mLegendSplitter.MinExtra;
                            if (legendHeight <= 0)
                                legendHeight = this.mLegendSplitter.MinSize;
                        }

                        mLegendPanel.Height = legendHeight;
                    }

                    // A position change always leaves the legend expanded, even if it was
                    // collapsed before.
                    this.LegendExpanded = true;
                }
            }
        }

        /// <summary>
        /// While the legend is docked left or right the width is read live from the panel;
        /// otherwise the width kept in the store is returned, so SaveProperties writes the inactive
        /// orientation's value back unchanged.
        /// </summary>
        public int LegendSplitterWidth
        {
            get {
                if (mLegendPanel != null) {
                    if (this.LegendPosition == Position.Left || this.LegendPosition == Position.Right)
                        return mLegendPanel.Size.Width;
                }
                return mComponentWrapper.SerializationStore.LegendPanelWidth;
            }
            set
            {
                // The cap is applied before choosing where the value goes, so a width parked in
                // the store is also limited by the current control width.
                if (value > this.Width - mLegendSplitter.Width - mLegendSplitter.MinExtra)
                {
                    value = this.Width - mLegendSplitter.Width - mLegendSplitter.MinExtra;
                    if (value <= 0)
                        value = this.mLegendSplitter.MinSize;
                }

                if (mLegendPanel != null) {
                    if (this.LegendPosition == Position.Left || this.LegendPosition == Position.Right)
                    {
                        // Height 0 is passed because a side-docked panel takes its height from
                        // docking; the store is not updated here since the getter reads the panel
                        // in this orientation.
                        this.mLegendPanel.Size = new Size(value, 0);
                        return;
                    }
                }
                // With the legend at the top or bottom the width has no visible effect, so it is
                // kept in the store for a later switch to side docking.
                mComponentWrapper.SerializationStore.LegendPanelWidth = value;
            }
        }

        /// <summary>
        /// Mirrors LegendSplitterWidth for top and bottom docking: live panel height in that
        /// orientation, stored height otherwise.
        /// </summary>
        public int LegendSplitterHeight
        {
            get
            {
                if (mLegendPanel != null) {
                    if (this.LegendPosition == Position.Top || this.LegendPosition == Position.Bottom)
                        return mLegendPanel.Size.Height;
                }

                return mComponentWrapper.SerializationStore.LegendPanelHeight;
            }
            set
            {
                // This cap uses the panel's parent height and is skipped while the panel has no
                // parent; after InitializeComponent the parent is this view.
                if (mLegendPanel.Parent != null && value > this.mLegendPanel.Parent.Height - mLegendSplitter.Height - mLegendSplitter.MinExtra)
                {
                    value = this.mLegendPanel.Parent.Height - mLegendSplitter.Height - mLegendSplitter.MinExtra;
                    if (value <= 0)
                        value = this.mLegendSplitter.MinSize;
                }

                if (mLegendPanel != null) {
                    if (this.LegendPosition == Position.Top || this.LegendPosition == Position.Bottom)
                    {
                        // Width 0 for the same reason as in the width setter: a top- or
                        // bottom-docked panel takes its width from docking.
                        this.mLegendPanel.Size = new Size(0, value);
                        return;
                    }
                }
                mComponentWrapper.SerializationStore.LegendPanelHeight = value;
            }
        }

        /// <summary>
        /// The active command lives in the split button's Tag; until a tag is set the getter
        /// reports ShiftSignalDown.
        /// </summary>
        public GraphicCommandID ScrollSignalsButton1Command
        {
            get { return mSplitGroupScrollSignals1.Tag != null ? (GraphicCommandID)mSplitGroupScrollSignals1.Tag : GraphicCommandID.ShiftSignalDown; }
            set
            {
                ToolStripItem button;
                bool returnValue = mIDsAndButtons.TryGetValue(value, out button);
                // An ID without a mapped item still shows the Shift Signals Down image and
                // tooltip, but the given ID is stored as the tag, so a later button click finds no
                // enabled item for it and does nothing.
                button = returnValue ? button : mMenuItemShiftSignalsDown;
                // An ID mapped to something other than a menu item, such as Undo, fails this cast
                // with InvalidCastException.
                SetSplitButtonProperties(this.mSplitGroupScrollSignals1, (ToolStripMenuItem)button, value);
            }
        }

        public GraphicCommandID ScrollSignalsButton2Command
        {
            // Defaults to ShiftSignalUp until a tag is set; the setter falls back to the Shift
            // Signals Up item for unmapped IDs.
            get { return mSplitGroupScrollSignals2.Tag != null ? (GraphicCommandID)mSplitGroupScrollSignals2.Tag : GraphicCommandID.ShiftSignalUp; }
            set
            {
                ToolStripItem button;
                bool returnValue = mIDsAndButtons.TryGetValue(value, out button);
                button = returnValue ? button : mMenuItemShiftSignalsUp;
                SetSplitButtonProperties(this.mSplitGroupScrollSignals2, (ToolStripMenuItem)button, value);
            }
        }

        public GraphicCommandID ScrollButton1Command
        {
            // Defaults to ShiftLeft until a tag is set; unmapped IDs borrow the Scroll Left item's
            // image and tooltip.
            get { return mSplitGroupScroll1.Tag != null ? (GraphicCommandID)mSplitGroupScroll1.Tag : GraphicCommandID.ShiftLeft; }
            set
            {
                ToolStripItem button;
                bool returnValue = mIDsAndButtons.TryGetValue(value, out button);
                button = returnValue ? button : mMenuItemScrollLeft;
                SetSplitButtonProperties(this.mSplitGroupScroll1, (ToolStripMenuItem)button, value);
            }
        }

        public GraphicCommandID ScrollButton2Command
        {
            // Defaults to ShiftRight until a tag is set; unmapped IDs borrow the Scroll Right
            // item's image and tooltip.
            get { return mSplitGroupScroll2.Tag != null ? (GraphicCommandID)mSplitGroupScroll2.Tag : GraphicCommandID.ShiftRight; }
            set
            {
                ToolStripItem button;
                bool returnValue = mIDsAndButtons.TryGetValue(value, out button);
                button = returnValue ? button : mMenuItemScrollRight;
                SetSplitButtonProperties(this.mSplitGroupScroll2, (ToolStripMenuItem)button, value);
            }
        }

        internal Rectangle ScreenshotCaptureRect
        {
            get
            {
                Rectangle clientRect = ClientRectangle;
                // Client area below the toolbar; e.g. an 800 by 600 client area with a 25 pixel
                // toolbar yields the rectangle (0, 25, 800, 575).
                return new Rectangle(clientRect.Left, mToolbar.Height, ClientRectangle.Width, ClientRectangle.Height - mToolbar.Height);
            }
        }

        /// <summary>
        /// The legend methods from here on pass their arguments to the legend panel unchanged and
        /// do nothing when it is null; ref arguments stay ref, so any reassignment by the panel
        /// reaches the caller.
        /// </summary>
        public void SetLegendData(ref LegendInfoDataNet dataNet, ref List<int> selectedIndexList, bool initialization)
        {
            if (mLegendPanel != null)
                mLegendPanel.SetLegendData(ref dataNet, ref selectedIndexList, initialization);
        }

        public void UpdateSignalDataInLegend(ref LegendSignalInfoDataNet signalInfoDataNet, int index, bool isMinMaxGlobal)
        {
            if (mLegendPanel != null)
                mLegendPanel.UpdateSignalDataInLegend(ref signalInfoDataNet, index, isMinMaxGlobal);
        }

        public void UpdateAllSignalDataInLegend(ref List<LegendSignalInfoDataNet> signalListDataNet, bool isMinMaxGlobal)
        {
            if (mLegendPanel != null)
                mLegendPanel.UpdateAllSignalDataInLegend(ref signalListDataNet, isMinMaxGlobal);
        }

        /// <summary>
        /// changeMask and timeInfo are forwarded as given; their meaning is interpreted by the
        /// legend panel.
        /// </summary>
        public void SetCurrentLegendData(ref LegendSignalInfoDataNet signalInfoDataNet, int index, short changeMask, List<string> timeInfo)
        {
            if (mLegendPanel != null)
                mLegendPanel.SetCurrentLegendData(ref signalInfoDataNet, index, changeMask, timeInfo);
        }

        public void UpdateColumnsForMeasuring(ref List<int> columnsNet, bool show)
        {
            if (mLegendPanel != null)
                mLegendPanel.UpdateColumnsForMeasuring(ref columnsNet, show);
        }

        public void InsertSignalToLegend(ref LegendSignalInfoDataNet dataNet, int index)
        {
            if (mLegendPanel != null)
                mLegendPanel.InsertSignalToLegend(ref dataNet, index);
        }

        public void InsertSignalsToLegend(ref List<LegendSignalInfoDataNet> dataNet, List<int> indexList)
        {
            if (mLegendPanel != null)
                mLegendPanel.InsertSignalsToLegend(ref dataNet, indexList);
        }

        public void SetFont(string fontName, int fontSize, bool fontIsItalic, bool fontIsBold, byte fontCharSet)
        {
            if (mLegendPanel != null)
                mLegendPanel.SetFont(fontName, fontSize, fontIsItalic, fontIsBold, fontCharSet);
        }

        public void SetTimeInfo(List<string> timeInfo, int color, bool setColor)
        {
            if (mLegendPanel != null)
                mLegendPanel.SetTimeInfo(timeInfo, color, setColor);
        }

        /// <summary>
        /// Returns false without touching the lists when there is no panel, otherwise the panel's
        /// own result.
        /// </summary>
        public bool GetLegendGridLayout(ref List<bool> columnVisible, ref List<int> columnPosition, ref List<int> columnWidth)
        {
            return mLegendPanel != null && mLegendPanel.GetLegendGridLayout(ref columnVisible, ref columnPosition, ref columnWidth);
        }

        public void UpdateXOffset(ref List<int> indexList, ref List<long> xoffsetList)
        {
            if (mLegendPanel != null)
                mLegendPanel.UpdateXOffset(ref indexList, ref xoffsetList);
        }

        public void ResetXOffset()
        {
            if (mLegendPanel != null)
                mLegendPanel.ResetXOffset();
        }

        public void InternalDragDropOperation()
        {
            if (mLegendPanel != null)
                mLegendPanel.InternalDragDropOperation();
        }

        public void SetGrayUnmarkedSignals(bool gray)
        {
            if (mLegendPanel != null)
                mLegendPanel.SetGrayUnmarkedSignals(gray);
        }

        public void SetSelection(List<int> selectedIndexList, int focusedIndex)
        {
            if (mLegendPanel != null)
                mLegendPanel.SetSelection(selectedIndexList, focusedIndex);
        }

        public void SetSelectedIndex(int focusedIndex)
        {
            if (mLegendPanel != null)
                mLegendPanel.SetSelectedIndex(focusedIndex);
        }

        /// <summary>
        /// The constructor calls this with true when the legend is docked at the top or bottom.
        /// </summary>
        public void SetTextPosition(bool toLeft)
        {
            if (mLegendPanel != null)
                mLegendPanel.SetTextPosition(toLeft);
        }

        public void ChangeGraphicMode(ref ConfigurationDataNet configData)
        {
            if (mLegendPanel != null)
                mLegendPanel.ChangeGraphicMode(ref configData);
        }

        #endregion

        #region Overridables

        /// <summary>
        /// Maps keyboard shortcuts to graphic commands before normal key routing. A mapped key
        /// returns the InvokeCommand result, which is false when no command service exists, so the
        /// key then counts as unhandled; unmapped keys fall through to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                #region CTRL + Z
                // Undo and Redo shortcuts send the same commands as the two toolbar buttons.
                case Keys.Control | Keys.Z:
                    return InvokeCommand(GraphicCommandID.Undo);
                #endregion
                #region CTRL + Y
                case Keys.Control | Keys.Y:
                   return InvokeCommand(GraphicCommandID.Redo);
                #endregion
                #region CTRL + . / CTRL + ,
                // Ctrl+period and Ctrl+comma send the same commands as the measurement and
                // difference cursor buttons.
                case Keys.Control | Keys.OemPeriod:
                    return InvokeCommand(GraphicCommandID.MeasuringPoint);
                case Keys.Control | Keys.Oemcomma:
                    return InvokeCommand(GraphicCommandID.MeasuringDifference);
                #endregion
                #region CTRL + P
                case Keys.Control | Keys.P:
                    // Ctrl+P is claimed only while printing is enabled; otherwise it goes to base
                    // handling as if unmapped.
                    return ComponentWrapper.IsPrintingEnabled ? InvokeCommand(GraphicCommandID.Print) : base.ProcessCmdKey(ref msg, keyData);
                #endregion
                #region CTRL + F
                case Keys.Control | Keys.F:
                    return InvokeCommand(GraphicCommandID.Search);
                #endregion
                #region CTRL + G
                case Keys.Control | Keys.G:
                    return InvokeCommand(GraphicCommandID.GoTo);
                #endregion
                #region CTRL + W
                case Keys.Control | Keys.W:
                   // Ctrl+W, Ctrl+L and Ctrl+J send fit commands directly and, unlike the menu
                   // items, do not change the scale split button's default command.
                   return InvokeCommand(GraphicCommandID.FitAllSignalsXY);
                #endregion
                #region CTRL + L
                case Keys.Control | Keys.L:
                    return InvokeCommand(GraphicCommandID.FitSignalsXYLine);
                #endregion
                #region CTRL + J
                case Keys.Control | Keys.J:
                    return InvokeCommand(GraphicCommandID.FitSignalsXY);
                #endregion
                #region CTRL + H
                case Keys.Control | Keys.H:
                    // Ctrl+H and Ctrl+K send the same commands as the get and store scalings
                    // items.
                    return InvokeCommand(GraphicCommandID.Home);
                #endregion
                #region CTRL + K
                case Keys.Control | Keys.K:
                    return InvokeCommand(GraphicCommandID.SetHome);
                #endregion
                #region CTRL + Home / End / arrows
                case Keys.Control | Keys.Home:
                    // Ctrl with arrows, Home or End scrolls the view; adding Shift to the arrows
                    // shifts signals instead.
                    return InvokeCommand(GraphicCommandID.GoToStart);
                case Keys.Control | Keys.End:
                    return InvokeCommand(GraphicCommandID.GoToEnd);
                case Keys.Control | Keys.Up:
                    return InvokeCommand(GraphicCommandID.ShiftUp);
                case Keys.Control | Keys.Down:
                    return InvokeCommand(GraphicCommandID.ShiftDown);
                case Keys.Control | Keys.Left:
                    return InvokeCommand(GraphicCommandID.ShiftLeft);
                case Keys.Control | Keys.Right:
                    return InvokeCommand(GraphicCommandID.ShiftRight);
                #endregion
                #region CTRL + SHIFT + arrows
                case Keys.Control | Keys.Shift | Keys.Up:
                    return InvokeCommand(GraphicCommandID.ShiftSignalUp);
                case Keys.Control | Keys.Shift | Keys.Down:
                    return InvokeCommand(GraphicCommandID.ShiftSignalDown);
                case Keys.Control | Keys.Shift | Keys.Left:
                    return InvokeCommand(GraphicCommandID.ShiftSignalLeft);
                case Keys.Control | Keys.Shift | Keys.Right:
                    return InvokeCommand(GraphicCommandID.ShiftSignalRight);
                #endregion
                #region CTRL + B
                // Ctrl+B sends the same command as the mark-signals-bold button.
                case Keys.Control | Keys.B:
                    return InvokeCommand(GraphicCommandID.MSBMode);
                #endregion
                #region CTRL + -
                // The numeric keypad minus and the main keyboard minus map to the same command,
                // here and in the Shift variant below.
                case Keys.Control | Keys.Subtract:
                case Keys.Control | Keys.OemMinus:
                    return InvokeCommand(GraphicCommandID.SSOMode);
                #endregion
                #region CTRL + SHIFT + -
                case Keys.Control | Keys.Shift | Keys.Subtract:
                case Keys.Control | Keys.Shift | Keys.OemMinus:
                    return InvokeCommand(GraphicCommandID.USGMode);
                #endregion
                #region CTRL + I
                case Keys.Control | Keys.I:
                    return InvokeCommand(GraphicCommandID.AddSignals);
                #endregion
                #region CTRL + M
                case Keys.Control | Keys.M:
                    return InvokeCommand(GraphicCommandID.AddMostSignals);
                #endregion
                #region CTRL + E
                case Keys.Control | Keys.E:
                     // Ctrl+E picks one of two insert commands according to a flag of the
                     // component wrapper.
                     return InvokeCommand((mComponentWrapper.IsCANoe ? GraphicCommandID.Insert : GraphicCommandID.InsertExtern));
                #endregion
                #region CTRL + R
                case Keys.Control | Keys.R:
                    return InvokeCommand(GraphicCommandID.AddDiagnosticsParameters);
                #endregion
                #region CTRL + T
                case Keys.Control | Keys.T:
                   // Ctrl+T sends ShowConfigurationDialog through the command service, whereas the
                   // configuration toolbar button calls the proxy directly.
                   return InvokeCommand(GraphicCommandID.ShowConfigurationDialog);
                #endregion
                #region CTRL + SHIFT + A
                case Keys.Control | Keys.Shift | Keys.A:
                    return InvokeCommand(GraphicCommandID.ModeA);
                #endregion
                #region CTRL + SHIFT + C
                case Keys.Control | Keys.Shift | Keys.C:
                    return InvokeCommand(GraphicCommandID.CaptureScreenshot);
                #endregion
                #region CTRL + SHIFT + D
                case Keys.Control | Keys.Shift | Keys.D:
                    // The zoom shortcuts go through ZoomOut and ZoomIn, so the axis follows
                    // whichever scaling mode item is checked; with none checked the key is not
                    // handled.
                    return ZoomOut();
                #endregion
                #region CTRL + SHIFT + E
                case Keys.Control | Keys.Shift | Keys.E:
                    return ZoomIn();
                #endregion
                #region CTRL + SHIFT + G
                case Keys.Control | Keys.Shift | Keys.G:
                   // Ctrl+Shift+G, M and V send the same commands as the grid, samples and Y axis
                   // toggles in the other drop-down.
                   return InvokeCommand(GraphicCommandID.Grid);
                #endregion
                #region CTRL + SHIFT + J
                case Keys.Control | Keys.Shift | Keys.J:
                   return InvokeCommand(GraphicCommandID.FitSignalsY);
                #endregion
                #region CTRL + SHIFT + L
                case Keys.Control | Keys.Shift | Keys.L:
                    return InvokeCommand(GraphicCommandID.FitSignalsYLine);
                #endregion
                #region CTRL + SHIFT + M
                case Keys.Control | Keys.Shift | Keys.M:
                    return InvokeCommand(GraphicCommandID.Mark);
                #endregion
                #region CTRL + SHIFT + O
                case Keys.Control | Keys.Shift | Keys.O:
                    // Ctrl+Shift+O and A switch between the single and multiple signal modes
                    // offered by the modes drop-down.
                    return InvokeCommand(GraphicCommandID.ModeO);
                #endregion
                #region CTRL + SHIFT + S
                case Keys.Control | Keys.Shift | Keys.S:
                   return InvokeCommand(GraphicCommandID.ShowStatisticsDialog);
                #endregion
                #region CTRL + SHIFT + T
                case Keys.Control | Keys.Shift | Keys.T:
                   return InvokeCommand(GraphicCommandID.FitSignalsX);
                #endregion
                #region CTRL + SHIFT + V
                case Keys.Control | Keys.Shift | Keys.V:
                    return InvokeCommand(GraphicCommandID.ToggleY);
                #endregion
                #region CTRL + SHIFT + W
                case Keys.Control | Keys.Shift | Keys.W:
                    return InvokeCommand(GraphicCommandID.FitAllSignalsY);
                #endregion
                #region CTRL + SHIFT + X
                case Keys.Control | Keys.Shift | Keys.X:
                    // Ctrl+Shift+X, Y and Z select the X, Y and XY scaling modes that ZoomOut and
                    // ZoomIn later read.
                    return InvokeCommand(GraphicCommandID.ModeX);
                #endregion
                #region CTRL + SHIFT + Y
                case Keys.Control | Keys.Shift | Keys.Y:
                    return InvokeCommand(GraphicCommandID.ModeY);
                #endregion
                #region CTRL + SHIFT + Z
                case Keys.Control | Keys.Shift | Keys.Z:
                    return InvokeCommand(GraphicCommandID.ModeXY);
                #endregion
                #region CTRL + ALT + Left / Right
                case Keys.Control | Keys.Alt | Keys.Left:
                    // Ctrl+Alt with left or right moves the measurement cursor.
                    return InvokeCommand(GraphicCommandID.ShiftMeasurementCursorLeft);
                case Keys.Control | Keys.Alt | Keys.Right:
                    return InvokeCommand(GraphicCommandID.ShiftMeasurementCursorRight);
                #endregion
                #region SHIFT + ALT + Left / Right
                case Keys.Shift | Keys.Alt | Keys.Left:
                    // Shift+Alt with left or right moves the difference cursor.
                    return InvokeCommand(GraphicCommandID.ShiftDifferenceCursorLeft);
                case Keys.Shift | Keys.Alt | Keys.Right:
                    return InvokeCommand(GraphicCommandID.ShiftDifferenceCursorRight);
                #endregion

                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // The idle handler is attached once a window handle exists and removed in
            // OnHandleDestroyed, so a recreated handle attaches it again without doubling it.
            Application.Idle += this.OnIdle;
        }


        /// <summary>
        /// Saves the properties and disposes nested controls.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Saving here as well as on Serializing keeps the store current even when the window
            // goes away without a serialization pass.
            SaveProperties();
            base.OnHandleDestroyed(e);

            DisposeNestedControls();

            // Removing the handler stops OnIdle from updating toolbar items after the handle is
            // gone.
            Application.Idle -= this.OnIdle;
        }

        #endregion

        #region Event handler

        /// <summary>
        /// called when help button clicked
        /// </summary>
        /// <param name="sender">the calling object</param>
        /// <param name="hlpevent">additional help information</param>
        private void GraphicView_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The wrapper opens the topic; every help request on this control shows the same
            // topic.
            mComponentWrapper.ShowHelp(ID_HELP_GRAPHIC_WINDOW);
        }

        /// <summary>
        /// called when our plugin should save properties
        /// </summary>
        private void SerializationStore_Serializing(object sender, EventArgs e)
        {
            // Writes the current layout and commands into the store just before it serializes.
            SaveProperties();
        }

        /// <summary>
        /// Runs on each application idle pass to bring toolbar items in line with the command
        /// service.
        /// </summary>
        private void OnIdle(Object sender, EventArgs e)
        {
            // Without a service no states are queried and the items keep whatever state they have.
            if (mGraphicCommandService == null)
                return;

            // The service fills mCurrentGraphicCommandStates for the IDs listed in
            // mIDs2CheckOnIdle.
            mGraphicCommandService.UpdateCommandUI(mIDs2CheckOnIdle, mCurrentGraphicCommandStates);

            ToolStripItem item = null;
            // Each returned state is applied to its mapped item; several zoom IDs share one
            // button, so the last of them in the returned list decides that button's state.
            for (int i = 0; i < mCurrentGraphicCommandStates.Count; i++)
            {
                Boolean found = mIDsAndButtons.TryGetValue(mCurrentGraphicCommandStates[i].CommandID, out item);
                if (found && item != null)
                {
                    // Only plain buttons and menu items are updated; the Y axis drop-down mapped
                    // to YModeList is neither type, so its state is not applied here. Changing
                    // Checked raises the CheckedChanged handlers that update icons and texts.
                    if (item is ToolStripButton)
                    {
                        ((ToolStripButton)item).Enabled = mCurrentGraphicCommandStates[i].IsEnabled;
                        ((ToolStripButton)item).Checked = mCurrentGraphicCommandStates[i].IsChecked;
                    }
                    else if (item is ToolStripMenuItem)
                    {
                        ((ToolStripMenuItem)item).Enabled = mCurrentGraphicCommandStates[i].IsEnabled;
                        ((ToolStripMenuItem)item).Checked = mCurrentGraphicCommandStates[i].IsChecked;
                    }
                }
            }

            // Cleared after use so the next idle pass applies only the states returned in that
            // pass.
            mCurrentGraphicCommandStates.Clear();
        }

        /// <summary>
        /// The handlers from here on only send a command; several of these buttons check themselves
        /// on click, and the state shown afterwards is corrected from the service on the next idle
        /// pass.
        /// </summary>
        private void mButtonToggleLegend_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ShowLegend);
        }

        private void mButtonPauseResume_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.Pause);
        }

        private void mButtonMeasurementCursor_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.MeasuringPoint);
        }
        
        private void mButtonDifferenceCursor_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.MeasuringDifference);
        }

        /// <summary>
        /// Same command as the Ctrl+B shortcut.
        /// </summary>
        private void mButtonMarkSignalsBold_Click(object sender, EventArgs e)
        {
            // SET MODE MARK SIGNALS BOLD
            InvokeCommand(GraphicCommandID.MSBMode);
        }

        private void mMenuItemShowAllSignalsWithColors_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ASWCMode);
        }

        private void mMenuItemGrayUnmarkedSignals_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.USGMode);
        }

        private void mMenuItemShowOnlyMarkedSignals_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.SSOMode);
        }

        private void mMenuItemSingleSignal_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ModeO);
        }

        private void mMenuItemMultipleSignals_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ModeA);
        }
        
        private void mMenuItemAdjustXAxis_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ModeX);
        }
        
        private void mMenuItemAdjustYAxis_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ModeY);
        }

        private void mMenuItemAdjustAllDirections_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ModeXY);
        }

        private void mButtonZoomOut_Click(object sender, EventArgs e)
        {
            // Zooms along the axis of the checked scaling mode; the button's repeat behaviour can
            // fire this several times while held.
            ZoomOut();
        }

        private void mButtonZoomIn_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }

        private void mButtonDragZoom_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.DragZoom);
        }

        /// <summary>
        /// The fit and scaling handlers run the command and then make the clicked item the split
        /// button's default, so the button part repeats it next time.
        /// </summary>
        private void mMenuItemFitAllSignals_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.FitAllSignalsXY);
            SetSplitButtonProperties(mSplitGroupScale, mMenuItemFitAllSignals, GraphicCommandID.FitAllSignalsXY);
        }

        private void mMenuItemFitAllSignalsY_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.FitAllSignalsY);
            SetSplitButtonProperties(mSplitGroupScale, mMenuItemFitAllSignalsY, GraphicCommandID.FitAllSignalsY);
        }

        private void mMenuItemFitX_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.FitSignalsX);
            SetSplitButtonProperties(mSplitGroupScale, mMenuItemFitX, GraphicCommandID.FitSignalsX);
        }

        private void mMenuItemFitAllSignalsToASpecialLine_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.FitSignalsXYLine);
            SetSplitButtonProperties(mSplitGroupScale, mMenuItemFitAllSignalsToASpecialLine, GraphicCommandID.FitSignalsXYLine);
        }

        private void mMenuItemFitAllSignalsToASpecialLineY_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.FitSignalsYLine);
            SetSplitButtonProperties(mSplitGroupScale, mMenuItemFitAllSignalsToASpecialLineY, GraphicCommandID.FitSignalsYLine);
        }

        private void mMenuItemFitMarkedSignals_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.FitSignalsXY);
            SetSplitButtonProperties(mSplitGroupScale, mMenuItemFitMarkedSignals, GraphicCommandID.FitSignalsXY);
        }

        private void mMenuItemFitMarkedSignalsY_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.FitSignalsY);
            SetSplitButtonProperties(mSplitGroupScale, mMenuItemFitMarkedSignalsY, GraphicCommandID.FitSignalsY);
        }

        private void mMenuItemZoomInUntilNoCompression_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.DataZoom);
            SetSplitButtonProperties(mSplitGroupScale, mMenuItemZoomInUntilNoCompression, GraphicCommandID.DataZoom);
        }

        private void mMenuItemDefaultScalingAllY_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ScaleDefault);
            SetSplitButtonProperties(mSplitGroupScale, mMenuItemDefaultScalingAllY, GraphicCommandID.ScaleDefault);
        }

        private void mMenuItemGetScalings_Click(object sender, EventArgs e)
        {
            // The get scalings item sends Home and the store scalings item below sends SetHome,
            // matching Ctrl+H and Ctrl+K.
            InvokeCommand(GraphicCommandID.Home);
            SetSplitButtonProperties(mSplitGroupScale, mMenuItemGetScalings, GraphicCommandID.Home);
        }

        private void mMenuItemStoreScalings_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.SetHome);
            SetSplitButtonProperties(mSplitGroupScale, mMenuItemStoreScalings, GraphicCommandID.SetHome);
        }
        
        /// <summary>
        /// Repeats the split button's current command, but only while its menu item is enabled as
        /// last reported by OnIdle; without a tag nothing happens.
        /// </summary>
        private void mSplitGroupScale_ButtonClick(object sender, EventArgs e)
        {
            if (mSplitGroupScale.Tag != null)
            {
                GraphicCommandID graphicCommandID = (GraphicCommandID)mSplitGroupScale.Tag;
                if (IsAssociatedMenuItemEnabled(graphicCommandID))
                    InvokeCommand(graphicCommandID);
            }
        }

        /// <summary>
        /// Picking a direction sets both signal split buttons: the clicked one to this direction
        /// and the other to the opposite, so Left here gives button 1 Left and button 2 Right.
        /// </summary>
        private void mMenuItemShiftSignalsLeft_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ShiftSignalLeft);
            SetSplitButtonProperties(mSplitGroupScrollSignals1, mMenuItemShiftSignalsLeft, GraphicCommandID.ShiftSignalLeft);
            SetSplitButtonProperties(mSplitGroupScrollSignals2, mMenuItemShiftSignalsRight, GraphicCommandID.ShiftSignalRight);
        }

        private void mMenuItemShiftSignalsRight_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ShiftSignalRight);
            SetSplitButtonProperties(mSplitGroupScrollSignals2, mMenuItemShiftSignalsRight, GraphicCommandID.ShiftSignalRight);
            SetSplitButtonProperties(mSplitGroupScrollSignals1, mMenuItemShiftSignalsLeft, GraphicCommandID.ShiftSignalLeft);
        }

        /// <summary>
        /// Up goes to button 2 and its opposite Down to button 1, matching the getters' defaults of
        /// Down for button 1 and Up for button 2.
        /// </summary>
        private void mMenuItemShiftSignalsUp_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ShiftSignalUp);
            SetSplitButtonProperties(mSplitGroupScrollSignals2, mMenuItemShiftSignalsUp, GraphicCommandID.ShiftSignalUp);
            SetSplitButtonProperties(mSplitGroupScrollSignals1, mMenuItemShiftSignalsDown, GraphicCommandID.ShiftSignalDown);
        }

        private void mMenuItemShiftSignalsDown_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ShiftSignalDown);
            SetSplitButtonProperties(mSplitGroupScrollSignals1, mMenuItemShiftSignalsDown, GraphicCommandID.ShiftSignalDown);
            SetSplitButtonProperties(mSplitGroupScrollSignals2, mMenuItemShiftSignalsUp, GraphicCommandID.ShiftSignalUp);
        }

        /// <summary>
        /// Same enabled check as the scale split button before repeating the stored signal shift.
        /// </summary>
        private void mSplitGroupScrollSignals1_ButtonClick(object sender, EventArgs e)
        {
            if (mSplitGroupScrollSignals1.Tag != null)
            {
                GraphicCommandID graphicCommandID = (GraphicCommandID)mSplitGroupScrollSignals1.Tag;
                if (IsAssociatedMenuItemEnabled(graphicCommandID))
                    InvokeCommand(graphicCommandID);
            }
        }

        private void mSplitGroupScrollSignals2_ButtonClick(object sender, EventArgs e)
        {
            if (mSplitGroupScrollSignals2.Tag != null)
            {
                GraphicCommandID graphicCommandID = (GraphicCommandID)mSplitGroupScrollSignals2.Tag;
                if (IsAssociatedMenuItemEnabled(graphicCommandID))
                    InvokeCommand(graphicCommandID);
            }
        }

        /// <summary>
        /// Oldest and newest values pair up like the directions: oldest is always put on button 1
        /// and newest on button 2.
        /// </summary>
        private void mMenuItemScrollToOldestMeasurementValue_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.GoToStart);
            SetSplitButtonProperties(mSplitGroupScroll1, mMenuItemScrollToOldestMeasurementValue, GraphicCommandID.GoToStart);
            SetSplitButtonProperties(mSplitGroupScroll2, mMenuItemScrollToNewestMeasurementValue, GraphicCommandID.GoToEnd);
        }

        private void mMenuItemScrollToNewestMeasurementValue_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.GoToEnd);
            SetSplitButtonProperties(mSplitGroupScroll2, mMenuItemScrollToNewestMeasurementValue, GraphicCommandID.GoToEnd);
            SetSplitButtonProperties(mSplitGroupScroll1, mMenuItemScrollToOldestMeasurementValue, GraphicCommandID.GoToStart);
        }
        
        /// <summary>
        /// Left goes to button 1 and Right to button 2, matching the order of the two drop-downs.
        /// </summary>
        private void mMenuItemScrollLeft_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ShiftLeft);
            SetSplitButtonProperties(mSplitGroupScroll1, mMenuItemScrollLeft, GraphicCommandID.ShiftLeft);
            SetSplitButtonProperties(mSplitGroupScroll2, mMenuItemScrollRight, GraphicCommandID.ShiftRight);
        }

        private void mMenuItemScrollRight_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ShiftRight);
            SetSplitButtonProperties(mSplitGroupScroll2, mMenuItemScrollRight, GraphicCommandID.ShiftRight);
            SetSplitButtonProperties(mSplitGroupScroll1, mMenuItemScrollLeft, GraphicCommandID.ShiftLeft);
        }

        /// <summary>
        /// Up is put on button 2 and Down on button 1, the same split as in the drop-downs, where
        /// Down belongs to button 1.
        /// </summary>
        private void mMenuItemScrollUp_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ShiftUp);
            SetSplitButtonProperties(mSplitGroupScroll2, mMenuItemScrollUp, GraphicCommandID.ShiftUp);
            SetSplitButtonProperties(mSplitGroupScroll1, mMenuItemScrollDown, GraphicCommandID.ShiftDown);
        }

        private void mMenuItemScrollDown_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ShiftDown);
            SetSplitButtonProperties(mSplitGroupScroll1, mMenuItemScrollDown, GraphicCommandID.ShiftDown);
            SetSplitButtonProperties(mSplitGroupScroll2, mMenuItemScrollUp, GraphicCommandID.ShiftUp);
        }

        /// <summary>
        /// Same enabled check before repeating the stored scroll command.
        /// </summary>
        private void mSplitGroupScroll1_ButtonClick(object sender, EventArgs e)
        {
            if (mSplitGroupScroll1.Tag != null)
            {
                GraphicCommandID graphicCommandID = (GraphicCommandID)mSplitGroupScroll1.Tag;
                if (IsAssociatedMenuItemEnabled(graphicCommandID))
                    InvokeCommand(graphicCommandID);
            }
        }

        private void mSplitGroupScroll2_ButtonClick(object sender, EventArgs e)
        {
            if (mSplitGroupScroll2.Tag != null)
            {
                GraphicCommandID graphicCommandID = (GraphicCommandID)mSplitGroupScroll2.Tag;
                if (IsAssociatedMenuItemEnabled(graphicCommandID))
                    InvokeCommand(graphicCommandID);
            }
        }

        private void mMenuItemGraphicsExplorerLeft_Click(object sender, EventArgs e)
        {
            // The three explorer items only send commands; which one appears checked comes back
            // from the service through OnIdle.
            InvokeCommand(GraphicCommandID.ExplorerLeft);
        }

        private void mMenuItemGraphicsExplorerBottom_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ExplorerBottom);
        }

        private void mMenuItemHideGraphicsExplorer_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ExplorerHidden);
        }

        private void mButtonUndo_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.Undo);
        }

        private void mButtonRedo_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.Redo);
        }

        private void mMenuItemShowYAxisOfSelectedSignal_Click(object sender, EventArgs e)
        {
            // The three Y axis view items send their commands; the drop-down icon follows
            // whichever item the service then reports as checked.
            InvokeCommand(GraphicCommandID.YOneSignal);
        }

        private void mMenuItemShowAllYAxis_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.YAllSignals);
        }

        private void mMenuItemShowSignalsInSeparateDiagrams_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.YDiagramSignal);
        }
        
        private void mButtonGraphicsConfiguration_Click(object sender, EventArgs e)
        {
            // Opens the configuration dialog through the proxy rather than the command service, so
            // it works even when no service was found.
            ShowConfigDialog();
        }

        private void mMenuItemToggleGrid_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.Grid);
        }

        private void mMenuItemToggleSamples_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.Mark);
        }

        private void mMenuItemToggleYaxis_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.ToggleY);
        }
        
        private void mMenuItemGoToX_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.GoTo);
        }

        private void mMenuItemResetHeightOfYAxis_Click(object sender, EventArgs e)
        {
            // The reset item sends ResetSeparateViews.
            InvokeCommand(GraphicCommandID.ResetSeparateViews);
        }

        private void mMenuItemLoggingConfiguration_Click(object sender, EventArgs e)
        {
            // The logging configuration item sends LogSignals, while the Log Signals item below
            // sends StartLogging, whose text CheckedChanged switches.
            InvokeCommand(GraphicCommandID.LogSignals);
        }

        private void mMenuItemLogSignals_Click(object sender, EventArgs e)
        {
            InvokeCommand(GraphicCommandID.StartLogging);
        }

        private void mMenuItemDataHistory_Click(object sender, EventArgs e)
        {
            // Data history goes straight to the proxy and has no entry in the idle state table.
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
            {
                mComponentWrapper.GraphicControlProxy.ShowDataHistory();
            }
        }

        private void mButtonToggleLegend_CheckedChanged(object sender, EventArgs e)
        {
            // The hide-explorer item mirrors the legend toggle inversely: a shown legend means not
            // hidden.
            mMenuItemHideGraphicsExplorer.Checked = !mButtonToggleLegend.Checked;
        }

        private void mMenuItemShowAllSignalsWithColors_CheckedChanged(object sender, EventArgs e)
        {
            // The display mode, signal mode, scaling mode and Y axis view drop-downs show the icon
            // of whichever item is checked; these handlers run whenever OnIdle or a click changes
            // Checked.
            SetDropDownButtonIcon(mDropDownGroupDisplayModes, mMenuItemShowAllSignalsWithColors);
        }

        private void mMenuItemGrayUnmarkedSignals_CheckedChanged(object sender, EventArgs e)
        {
            SetDropDownButtonIcon(mDropDownGroupDisplayModes, mMenuItemGrayUnmarkedSignals);
        }

        private void mMenuItemShowOnlyMarkedSignals_CheckedChanged(object sender, EventArgs e)
        {
            SetDropDownButtonIcon(mDropDownGroupDisplayModes, mMenuItemShowOnlyMarkedSignals);
        }

        private void mMenuItemSingleSignal_CheckedChanged(object sender, EventArgs e)
        {
            SetDropDownButtonIcon(mDropDownGroupModes, mMenuItemSingleSignal);
        }

        private void mMenuItemMultipleSignals_CheckedChanged(object sender, EventArgs e)
        {
            SetDropDownButtonIcon(mDropDownGroupModes, mMenuItemMultipleSignals);
        }

        private void mMenuItemAdjustXAxis_CheckedChanged(object sender, EventArgs e)
        {
            SetDropDownButtonIcon(mDropDownGroupScalingModes, mMenuItemAdjustXAxis);
            // Besides the group icon, checking the X mode gives both zoom buttons X images; on
            // unchecking the images stay until another mode item becomes checked.
            if (mMenuItemAdjustXAxis.Checked)
            {
                mButtonZoomOut.Image = Resources.Graph_DezX;
                mButtonZoomIn.Image = Resources.Graph_EnzX;
            }
        }

        private void mMenuItemAdjustYAxis_CheckedChanged(object sender, EventArgs e)
        {
            SetDropDownButtonIcon(mDropDownGroupScalingModes, mMenuItemAdjustYAxis);
            if (mMenuItemAdjustYAxis.Checked)
            {
                // Y mode gives both zoom buttons the Y variant images.
                mButtonZoomOut.Image = Resources.Graph_DezY;
                mButtonZoomIn.Image = Resources.Graph_EnzY;
            }
        }

        private void mMenuItemAdjustAllDirections_CheckedChanged(object sender, EventArgs e)
        {
            SetDropDownButtonIcon(mDropDownGroupScalingModes, mMenuItemAdjustAllDirections);
            if (mMenuItemAdjustAllDirections.Checked)
            {
                // XY mode gives both zoom buttons the combined images.
                mButtonZoomOut.Image = Resources.Graph_DezXY;
                mButtonZoomIn.Image = Resources.Graph_EnzXY;
            }
        }

        private void mMenuItemShowYAxisOfSelectedSignal_CheckedChanged(object sender, EventArgs e)
        {
            SetDropDownButtonIcon(mDropDownGroupYAxisView, mMenuItemShowYAxisOfSelectedSignal);
        }

        private void mMenuItemShowAllYAxis_CheckedChanged(object sender, EventArgs e)
        {
            SetDropDownButtonIcon(mDropDownGroupYAxisView, mMenuItemShowAllYAxis);
        }

        private void mMenuItemShowSignalsInSeparateDiagrams_CheckedChanged(object sender, EventArgs e)
        {
            SetDropDownButtonIcon(mDropDownGroupYAxisView, mMenuItemShowSignalsInSeparateDiagrams);
        }

        private void mMenuItemLogSignals_CheckedChanged(object sender, EventArgs e)
        {
            // The text names the action the next click takes: stop while logging is checked, start
            // otherwise.
            if (mMenuItemLogSignals.Checked)
            {
                mMenuItemLogSignals.Text = JaldaNex.Graphic.GUI.GlobalStringResources.StopLogging;
            }
            else
            {
                mMenuItemLogSignals.Text = JaldaNex.Graphic.GUI.GlobalStringResources.StartLogging;
            }
        }

        public bool IsVarUsedInContextMenu()
        {
            // Answers true when the wrapper or its proxy is missing, otherwise whatever the proxy
            // reports.
            return mComponentWrapper == null || mComponentWrapper.GraphicControlProxy == null ? true : this.mComponentWrapper.GraphicControlProxy.IsVarUsedInContextMenu();
        }

        /// <summary>
        /// The public methods from here on pass calls to the proxy unchanged and do nothing when
        /// the wrapper or proxy is missing.
        /// </summary>
        public void ColumnVisibleChanged(int columnIndex)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.ColumnVisibleChanged(columnIndex);
        }

        public void SelectedIndexChanged(int displayListIndex)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.SelectedIndexChanged(displayListIndex);
        }

        /// <summary>
        /// The list is passed by ref to the proxy, so the caller's variable sees any replacement
        /// the proxy makes; the other list-taking forwarders below work the same way.
        /// </summary>
        public void SelectedSymbolsChanged(ref List<int> symbolIndexList)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.SelectedSymbolsChanged(ref symbolIndexList);
        }

        public void NameChanged(String name, int displayListIndex)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.NameChanged(name, displayListIndex);
        }
        
        public void XOffsetChanged(long xoffset, int displayListIndex)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.XOffsetChanged(xoffset, displayListIndex);
        }

        public void ActiveChanged(bool isActive, int displayListIndex)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.ActiveChanged(isActive, displayListIndex);
        }

        public void SignalColorChanged(Color color, int displayListIndex)
        {
            // The color is converted to a Win32 COLORREF integer before forwarding, e.g. pure red
            // becomes 0x000000FF.
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.SignalColorChanged(System.Drawing.ColorTranslator.ToWin32(color), displayListIndex);
        }
        
        public void RemoveSignals(List<int> symbolIndexList)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.RemoveSignals(ref symbolIndexList);
        }

        public int CopySymbols(List<int> selectedIndexList)
        {
            // Returns the proxy's result, or the fixed value 100 when there is no proxy;
            // CutSymbols and PasteSymbols below use the same fallback.
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                return mComponentWrapper.GraphicControlProxy.CopySymbols(ref selectedIndexList);
            return 100;
        }

        public int CutSymbols(List<int> selectedIndexList)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                return mComponentWrapper.GraphicControlProxy.CutSymbols(ref selectedIndexList);
            return 100;
        }

        public int PasteSymbols(int insertIndex)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                return mComponentWrapper.GraphicControlProxy.PasteSymbols(insertIndex);
            return 100;
        }

        /// <summary>
        /// Both the symbol indices and the target axes are passed by ref to the proxy.
        /// </summary>
        public void MoveSignals(List<int> symbolIndexList, List<LegendAxisDataNet> targetAxisList)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.MoveSignals(ref symbolIndexList, ref targetAxisList);
        }

        /// <summary>
        /// symbolType is passed through as an int; its values are defined by the proxy.
        /// </summary>
        public void AddSymbols(int symbolType)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.AddSymbols(symbolType);
        }

        public void EditSymbol(int displayListIndex)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.EditSymbol(displayListIndex);
        }

        public void ChangeValue(int displayListIndex)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.ChangeValue(displayListIndex);
        }

        public void ConnectionTypeChanged(List<int> symbolIndexList, int connectionType)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.ConnectionTypeChanged(ref symbolIndexList, connectionType);
        }

        public void ToggleShowSamples()
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.ToggleShowSamples();
        }
        
        public void SampleTypeChanged(List<int> symbolIndexList, int sampleType)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.SampleTypeChanged(ref symbolIndexList, sampleType);
        }

        /// <summary>
        /// isRawDisplay is forwarded together with the affected symbol indices.
        /// </summary>
        public void DisplayTypeChanged(List<int> symbolIndexList, bool isRawDisplay)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.DisplayTypeChanged(ref symbolIndexList, isRawDisplay);
        }

        public void J1939IndicatorEnabledChanged(List<int> symbolIndexList, bool isEnabled)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.J1939IndicatorEnabledChanged(ref symbolIndexList, isEnabled);
        }

        public void ToggleYAxisLeftRight(ref List<int> selectedIndexList)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.ToggleYAxisLeftRight(ref selectedIndexList);
        }

        public void RequestGraphicModeChange()
        {
            // Asks the proxy to change the mode; the legend is updated separately through
            // ChangeGraphicMode when the new configuration arrives.
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.ChangeGraphicMode();
        }

        public void ShowConfigDialog()
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.ShowConfigDialog();
        }

        /// <summary>
        /// The proxy fills contextMenuInfoList and showSamples through the ref parameters; without
        /// a proxy they keep the caller's values.
        /// </summary>
        public void GetContextMenuInfoForSymbols(ref List<int> selectedIndexList, int selectedIndex, ref List<ContextMenuInfoNet> contextMenuInfoList, ref bool showSamples)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.GetContextMenuInfoForSymbols(ref selectedIndexList, selectedIndex, ref contextMenuInfoList, ref showSamples);
        }

        /// <summary>
        /// Sends the legend's column layout to the proxy; GetLegendGridLayout reads the same three
        /// lists from the legend panel.
        /// </summary>
        public void SetLegendGridLayout(ref List<bool> columnVisible, ref List<int> columnPosition, ref List<int> columnWidth)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.SetLegendGridLayout(ref columnVisible, ref columnPosition, ref columnWidth);
        }

        public void GetAllShortenedSignalNames(ref IList<string> resultList, Graphics g, Font font, int maxWidth)
        {
            // The list object is passed to the proxy without ref, so only changes to its contents
            // reach the caller, not a replacement list.
            mComponentWrapper.GraphicControlProxy.GetAllShortenedSignalNames(resultList, g, font, maxWidth);
        }

        #endregion

        #region Member: helper

        /// <summary>
        /// called to set loaded properties
        /// </summary>
        private void LoadProperties()
        {
            // Layout is suspended while dock and sizes change so the control lays out once at
            // ResumeLayout.
            SuspendLayout();
            // Dock is applied before the sizes because the size setters route by position: with a
            // left dock the width goes to the panel and the height only to the store.
            mLegendSplitter.Dock = Position2DockStyle(mComponentWrapper.SerializationStore.LegendPosition);
            mLegendPanel.Dock = Position2DockStyle(mComponentWrapper.SerializationStore.LegendPosition);

            LegendExpanded = mComponentWrapper.SerializationStore.LegendExpanded;
            // Stored sizes below 80 are raised to 80, e.g. a stored width of 30 loads as 80,
            // before the setters apply their own cap.
            LegendSplitterWidth = mComponentWrapper.SerializationStore.LegendPanelWidth < 80 ? 80 : mComponentWrapper.SerializationStore.LegendPanelWidth;
            LegendSplitterHeight = mComponentWrapper.SerializationStore.LegendPanelHeight < 80 ? 80 : mComponentWrapper.SerializationStore.LegendPanelHeight;

            // These setters need mIDsAndButtons, and a stored ID with no mapping still becomes the
            // tag.
            ScrollSignalsButton1Command = mComponentWrapper.SerializationStore.ScrollSignalsButton1Command;
            ScrollSignalsButton2Command = mComponentWrapper.SerializationStore.ScrollSignalsButton2Command;
            ScrollButton1Command = mComponentWrapper.SerializationStore.ScrollButton1Command;
            ScrollButton2Command = mComponentWrapper.SerializationStore.ScrollButton2Command;
            // Navigator visibility and navigation permission come from the store, replacing the
            // true values set by InitializeComponent.
            mGraphicOutputView.NavigatorVisible = mComponentWrapper.SerializationStore.NavigatorVisible;
            mGraphicOutputView.AllowNavigation = mComponentWrapper.SerializationStore.AllowNavigation;
            ResumeLayout();
        }

        /// <summary>
        /// called to save properties
        /// </summary>
        private void SaveProperties()
        {
            // Each size getter returns the live panel size for the active orientation and the
            // stored value for the other, so both survive a later orientation switch.
            mComponentWrapper.SerializationStore.LegendExpanded = LegendExpanded;
            mComponentWrapper.SerializationStore.LegendPanelWidth = LegendSplitterWidth;
            mComponentWrapper.SerializationStore.LegendPanelHeight = LegendSplitterHeight;
            // The position is read back from the splitter's dock.
            mComponentWrapper.SerializationStore.LegendPosition = LegendPosition;

            // The split button getters return the tag or a fixed default, so each of the four
            // stored commands is always some ID.
            mComponentWrapper.SerializationStore.ScrollSignalsButton1Command = ScrollSignalsButton1Command;
            mComponentWrapper.SerializationStore.ScrollSignalsButton2Command = ScrollSignalsButton2Command;
            mComponentWrapper.SerializationStore.ScrollButton1Command = ScrollButton1Command;
            mComponentWrapper.SerializationStore.ScrollButton2Command = ScrollButton2Command;
            mComponentWrapper.SerializationStore.NavigatorVisible = mGraphicOutputView.NavigatorVisible;
            mComponentWrapper.SerializationStore.AllowNavigation = mGraphicOutputView.AllowNavigation;
        }

        private void DisposeNestedControls()
        {
            // Detaches whatever control AdviseNestedMainControl attached.
            mGraphicOutputView.DetachNestedControl();
        }

        /// <summary>
        /// Fills the ID-to-item table and the idle poll list; Dictionary.Add throws on a duplicate
        /// key, so this runs only once and each ID appears once even where several IDs share an
        /// item.
        /// </summary>
        private void ConnectCommandIDsWithToolButtons()
        {
            #region command IDs with buttons

            mIDsAndButtons.Add(GraphicCommandID.ShowLegend, this.mButtonToggleLegend);

            mIDsAndButtons.Add(GraphicCommandID.Pause, this.mButtonPauseResume);
            mIDsAndButtons.Add(GraphicCommandID.MeasuringPoint, this.mButtonMeasurementCursor);
            mIDsAndButtons.Add(GraphicCommandID.MeasuringDifference, this.mButtonDifferenceCursor);

            mIDsAndButtons.Add(GraphicCommandID.MSBMode, this.mButtonMarkSignalsBold);
            mIDsAndButtons.Add(GraphicCommandID.ASWCMode, mMenuItemShowAllSignalsWithColors);
            mIDsAndButtons.Add(GraphicCommandID.USGMode, this.mMenuItemGrayUnmarkedSignals);
            mIDsAndButtons.Add(GraphicCommandID.SSOMode, this.mMenuItemShowOnlyMarkedSignals);

            mIDsAndButtons.Add(GraphicCommandID.ModeO, mMenuItemSingleSignal);
            mIDsAndButtons.Add(GraphicCommandID.ModeA, this.mMenuItemMultipleSignals);

            mIDsAndButtons.Add(GraphicCommandID.ModeX, mMenuItemAdjustXAxis);
            mIDsAndButtons.Add(GraphicCommandID.ModeY, mMenuItemAdjustYAxis);
            mIDsAndButtons.Add(GraphicCommandID.ModeXY, mMenuItemAdjustAllDirections);

            // Six zoom IDs map onto two buttons, one ID per X, Y and XY variant of each direction.
            mIDsAndButtons.Add(GraphicCommandID.DezoomX, this.mButtonZoomOut);
            mIDsAndButtons.Add(GraphicCommandID.DezoomY, this.mButtonZoomOut);
            mIDsAndButtons.Add(GraphicCommandID.DezoomXY, this.mButtonZoomOut);
            mIDsAndButtons.Add(GraphicCommandID.EnzoomX, this.mButtonZoomIn);
            mIDsAndButtons.Add(GraphicCommandID.EnzoomY, this.mButtonZoomIn);
            mIDsAndButtons.Add(GraphicCommandID.EnzoomXY, this.mButtonZoomIn);
            mIDsAndButtons.Add(GraphicCommandID.DragZoom, this.mButtonDragZoom);

            // Fit and scaling IDs map to the scale split button's menu items, which also supply
            // the split button's image and tooltip.
            mIDsAndButtons.Add(GraphicCommandID.FitAllSignalsXY, mMenuItemFitAllSignals);
            mIDsAndButtons.Add(GraphicCommandID.FitAllSignalsY, mMenuItemFitAllSignalsY);
            mIDsAndButtons.Add(GraphicCommandID.FitSignalsX, mMenuItemFitX);
            mIDsAndButtons.Add(GraphicCommandID.FitSignalsXYLine, mMenuItemFitAllSignalsToASpecialLine);
            mIDsAndButtons.Add(GraphicCommandID.FitSignalsYLine, mMenuItemFitAllSignalsToASpecialLineY);
            mIDsAndButtons.Add(GraphicCommandID.FitSignalsXY, mMenuItemFitMarkedSignals);
            mIDsAndButtons.Add(GraphicCommandID.FitSignalsY, mMenuItemFitMarkedSignalsY);
            mIDsAndButtons.Add(GraphicCommandID.DataZoom, mMenuItemZoomInUntilNoCompression);
            mIDsAndButtons.Add(GraphicCommandID.ScaleDefault, mMenuItemDefaultScalingAllY);
            mIDsAndButtons.Add(GraphicCommandID.Home, mMenuItemGetScalings);
            mIDsAndButtons.Add(GraphicCommandID.SetHome, mMenuItemStoreScalings);

            // The split button setters look up signal and scroll IDs here, so any ID meant for a
            // split button must map to a menu item.
            mIDsAndButtons.Add(GraphicCommandID.ShiftSignalLeft, this.mMenuItemShiftSignalsLeft);
            mIDsAndButtons.Add(GraphicCommandID.ShiftSignalRight, this.mMenuItemShiftSignalsRight);
            mIDsAndButtons.Add(GraphicCommandID.ShiftSignalUp, this.mMenuItemShiftSignalsUp);
            mIDsAndButtons.Add(GraphicCommandID.ShiftSignalDown, this.mMenuItemShiftSignalsDown);

            mIDsAndButtons.Add(GraphicCommandID.GoToStart, this.mMenuItemScrollToOldestMeasurementValue);
            mIDsAndButtons.Add(GraphicCommandID.GoToEnd, this.mMenuItemScrollToNewestMeasurementValue);
            mIDsAndButtons.Add(GraphicCommandID.ShiftLeft, this.mMenuItemScrollLeft);
            mIDsAndButtons.Add(GraphicCommandID.ShiftRight, this.mMenuItemScrollRight);
            mIDsAndButtons.Add(GraphicCommandID.ShiftUp, this.mMenuItemScrollUp);
            mIDsAndButtons.Add(GraphicCommandID.ShiftDown, this.mMenuItemScrollDown);

            mIDsAndButtons.Add(GraphicCommandID.ExplorerLeft, mMenuItemGraphicsExplorerLeft);
            mIDsAndButtons.Add(GraphicCommandID.ExplorerBottom, mMenuItemGraphicsExplorerBottom);
            mIDsAndButtons.Add(GraphicCommandID.ExplorerHidden, mMenuItemHideGraphicsExplorer);

            mIDsAndButtons.Add(GraphicCommandID.Undo, this.mButtonUndo);
            mIDsAndButtons.Add(GraphicCommandID.Redo, this.mButtonRedo);

            // YModeList maps to a drop-down button; OnIdle does not update that type, but
            // IsAssociatedMenuItemEnabled still reads its Enabled.
            mIDsAndButtons.Add(GraphicCommandID.YModeList, mDropDownGroupYAxisView);
            mIDsAndButtons.Add(GraphicCommandID.YOneSignal, mMenuItemShowYAxisOfSelectedSignal);
            mIDsAndButtons.Add(GraphicCommandID.YAllSignals, mMenuItemShowAllYAxis);
            mIDsAndButtons.Add(GraphicCommandID.YDiagramSignal, mMenuItemShowSignalsInSeparateDiagrams);

            mIDsAndButtons.Add(GraphicCommandID.Grid, mMenuItemToggleGrid);
            mIDsAndButtons.Add(GraphicCommandID.Mark, mMenuItemToggleSamples);
            mIDsAndButtons.Add(GraphicCommandID.ToggleY, mMenuItemToggleYaxis);
            mIDsAndButtons.Add(GraphicCommandID.GoTo, mMenuItemGoToX);
            mIDsAndButtons.Add(GraphicCommandID.ResetSeparateViews, mMenuItemResetHeightOfYAxis);
            // StartLogging is mapped, LogSignals is not, so only the Log Signals item gets its
            // state from the service.
            mIDsAndButtons.Add(GraphicCommandID.StartLogging, mMenuItemLogSignals);

            #endregion

            #region command IDs to check manually

            // The poll list holds exactly the table's keys; an ID added only to the table never
            // receives state from the service, and one added only here receives state that is
            // never applied.
            mIDs2CheckOnIdle.Add(GraphicCommandID.ShowLegend);

            mIDs2CheckOnIdle.Add(GraphicCommandID.Pause);
            mIDs2CheckOnIdle.Add(GraphicCommandID.MeasuringPoint);
            mIDs2CheckOnIdle.Add(GraphicCommandID.MeasuringDifference);

            mIDs2CheckOnIdle.Add(GraphicCommandID.MSBMode);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ASWCMode);
            mIDs2CheckOnIdle.Add(GraphicCommandID.USGMode);
            mIDs2CheckOnIdle.Add(GraphicCommandID.SSOMode);

            mIDs2CheckOnIdle.Add(GraphicCommandID.ModeO);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ModeA);

            mIDs2CheckOnIdle.Add(GraphicCommandID.ModeX);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ModeY);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ModeXY);

            mIDs2CheckOnIdle.Add(GraphicCommandID.DezoomX);
            mIDs2CheckOnIdle.Add(GraphicCommandID.DezoomY);
            mIDs2CheckOnIdle.Add(GraphicCommandID.DezoomXY);
            mIDs2CheckOnIdle.Add(GraphicCommandID.EnzoomX);
            mIDs2CheckOnIdle.Add(GraphicCommandID.EnzoomY);
            mIDs2CheckOnIdle.Add(GraphicCommandID.EnzoomXY);
            mIDs2CheckOnIdle.Add(GraphicCommandID.DragZoom);

            mIDs2CheckOnIdle.Add(GraphicCommandID.FitAllSignalsXY);
            mIDs2CheckOnIdle.Add(GraphicCommandID.FitAllSignalsY);
            mIDs2CheckOnIdle.Add(GraphicCommandID.FitSignalsX);
            mIDs2CheckOnIdle.Add(GraphicCommandID.FitSignalsXYLine);
            mIDs2CheckOnIdle.Add(GraphicCommandID.FitSignalsYLine);
            mIDs2CheckOnIdle.Add(GraphicCommandID.FitSignalsXY);
            mIDs2CheckOnIdle.Add(GraphicCommandID.FitSignalsY);
            mIDs2CheckOnIdle.Add(GraphicCommandID.DataZoom);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ScaleDefault);
            mIDs2CheckOnIdle.Add(GraphicCommandID.Home);
            mIDs2CheckOnIdle.Add(GraphicCommandID.SetHome);

            mIDs2CheckOnIdle.Add(GraphicCommandID.ShiftSignalLeft);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ShiftSignalRight);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ShiftSignalUp);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ShiftSignalDown);

            mIDs2CheckOnIdle.Add(GraphicCommandID.GoToStart);
            mIDs2CheckOnIdle.Add(GraphicCommandID.GoToEnd);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ShiftLeft);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ShiftRight);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ShiftUp);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ShiftDown);

            mIDs2CheckOnIdle.Add(GraphicCommandID.ExplorerLeft);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ExplorerBottom);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ExplorerHidden);

            mIDs2CheckOnIdle.Add(GraphicCommandID.Undo);
            mIDs2CheckOnIdle.Add(GraphicCommandID.Redo);

            mIDs2CheckOnIdle.Add(GraphicCommandID.YModeList);
            mIDs2CheckOnIdle.Add(GraphicCommandID.YOneSignal);
            mIDs2CheckOnIdle.Add(GraphicCommandID.YAllSignals);
            mIDs2CheckOnIdle.Add(GraphicCommandID.YDiagramSignal);

            mIDs2CheckOnIdle.Add(GraphicCommandID.Grid);
            mIDs2CheckOnIdle.Add(GraphicCommandID.Mark);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ToggleY);
            mIDs2CheckOnIdle.Add(GraphicCommandID.GoTo);
            mIDs2CheckOnIdle.Add(GraphicCommandID.ResetSeparateViews);
            mIDs2CheckOnIdle.Add(GraphicCommandID.StartLogging);
            #endregion
        }

        /// <summary>
        /// Picks the X, Y or XY variant from whichever scaling item is checked, testing X first;
        /// with none checked it returns false without sending anything.
        /// </summary>
        private bool ZoomOut()
        {
            if (this.mMenuItemAdjustXAxis.Checked)
            {
                return InvokeCommand(GraphicCommandID.DezoomX);
            }
            if (this.mMenuItemAdjustYAxis.Checked)
            {
                return InvokeCommand(GraphicCommandID.DezoomY);
            }
            if (this.mMenuItemAdjustAllDirections.Checked)
            {
                return InvokeCommand(GraphicCommandID.DezoomXY);
            }
            return false;
        }

        /// <summary>
        /// Same selection as ZoomOut, for zooming in.
        /// </summary>
        private bool ZoomIn()
        {
            if (this.mMenuItemAdjustXAxis.Checked)
            {
                return InvokeCommand(GraphicCommandID.EnzoomX);
            }
            if (this.mMenuItemAdjustYAxis.Checked)
            {
                return InvokeCommand(GraphicCommandID.EnzoomY);
            }
            if (this.mMenuItemAdjustAllDirections.Checked)
            {
                return InvokeCommand(GraphicCommandID.EnzoomXY);
            }
            return false;
        }

        /// <summary>
        /// Returns false only when there is no service; once the command is handed over, it reports
        /// true whatever the service does with it.
        /// </summary>
        private Boolean InvokeCommand(GraphicCommandID commandID)
        {
            if (mGraphicCommandService == null)
                return false;

            mGraphicCommandService.InvokeCommand(commandID);

            return true;
        }

        /// <summary>
        /// Only a checked item changes the icon, so unchecking one leaves the icon until another
        /// item in the group becomes checked.
        /// </summary>
        private void SetDropDownButtonIcon(ToolStripDropDownButton drowDownButton, ToolStripMenuItem menuItem)
        {
            if (menuItem.Checked)
                drowDownButton.Image = menuItem.Image;
        }

        private void SetSplitButtonProperties(ToolStripSplitButton splitButton, ToolStripMenuItem menuItem, GraphicCommandID commandID)
        {
            splitButton.Image = menuItem.Image;
            splitButton.Tag = commandID;
            // The tooltip is the item text, plus its shortcut in parentheses when one is shown,
            // e.g. "Fit" with "Ctrl+W" becomes "Fit (Ctrl+W)".
            splitButton.ToolTipText = string.IsNullOrEmpty(menuItem.ShortcutKeyDisplayString) ? menuItem.Text : menuItem.Text + " (" + menuItem.ShortcutKeyDisplayString + ")";
        }

        private Boolean IsAssociatedMenuItemEnabled(GraphicCommandID commandID)
        {
            ToolStripItem item = null;
            bool found = mIDsAndButtons.TryGetValue(commandID, out item);

            // An ID counts as enabled only when it maps to an item whose Enabled, last set by
            // OnIdle, is true.
            return found && item != null && item.Enabled;
        }

        private static Position DockStyle2Position(DockStyle dockStyle)
        {
            switch (dockStyle)
            {
                case DockStyle.Bottom:
                    return Position.Bottom;
                case DockStyle.Left:
                    return Position.Left;
                case DockStyle.Right:
                    return Position.Right;
                case DockStyle.Top:
                    return Position.Top;
                // Fill and None map to Left, so an undocked splitter reads as a left legend.
                default:
                    return Position.Left;
            }
        }

        private static DockStyle Position2DockStyle(Position position)
        {
            switch (position)
            {
                case Position.Bottom:
                    return DockStyle.Bottom;
                case Position.Left:
                    return DockStyle.Left;
                case Position.Right:
                    return DockStyle.Right;
                case Position.Top:
                    return DockStyle.Top;
                // Unknown positions dock left; with DockStyle2Position, the four sides convert
                // both ways unchanged.
                default:
                    return DockStyle.Left;
            }
        }

        internal void Drop(IDataObject iDataObject, bool rightMouseDrag)
        {
            // The drag and drop helpers forward to the proxy; without one, Drop and DragList do
            // nothing and the two queries below report false.
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.Drop(iDataObject, rightMouseDrag);
        }

        internal bool CanDrop(IDataObject iDataObject)
        {
            return mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null && mComponentWrapper.GraphicControlProxy.CanDrop(iDataObject);
        }

        internal bool IsOwnDraggedData()
        {
            // Reports false without a proxy, so no drag is treated as this window's own.
            return mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null && mComponentWrapper.GraphicControlProxy.IsOwnDraggedData();
        }

        internal void DragList(List<int> indexList)
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.DragList( ref indexList);
        }

        /// <summary>
        /// LockUpdate and UnlockUpdate pass through to the proxy as a pair and do nothing without
        /// one.
        /// </summary>
        internal void LockUpdate()
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.LockUpdate();
        }

        internal void UnlockUpdate() 
        {
            if (mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.UnlockUpdate();
        }

        #endregion

        #region NavigationControl stuff

        /// <summary>
        /// The navigator flags live in the output view; SaveProperties copies them into the store
        /// and LoadProperties back.
        /// </summary>
        public bool NavigatorVisible
        {
            get { return mGraphicOutputView.NavigatorVisible; }
            set { mGraphicOutputView.NavigatorVisible = value; }
        }

        public bool AllowNavigation
        {
            get { return mGraphicOutputView.AllowNavigation; }
            set { mGraphicOutputView.AllowNavigation = value; }
        }

        private void mGraphicOutputView_NavigationCompleted(object sender, NavigationEventArgs e)
        {
            // Re-raises the output view's navigation result through the wrapper.
            mComponentWrapper.RaiseNavigationCompleted(e);
        }

        /// <summary>
        /// Both time ranges are handed to the output view unchanged.
        /// </summary>
        public void SetViewBufferTimeRange(TimeRange range)
        {
            mGraphicOutputView.SetViewBufferTimeRange(range);
        }

        public void SetMainBufferTimeRange(TimeRange range)
        {
            mGraphicOutputView.SetMainBufferTimeRange(range);
        }

        // ******************** ContextMenu ********************

        private void mGraphicOutputView_ContextMenuTargetRequested(object sender, ContextMenuTargetEventArgs e)
        {
            // Each context menu query fills its event argument from the proxy; without a proxy the
            // argument stays as the output view supplied it.
            if (e != null && mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                e.Target = mComponentWrapper.GraphicControlProxy.GetContextMenuTarget(e.Location);
        }

        private void mGraphicOutputView_ContextMenuStateRequested(object sender, ContextMenuStateEventArgs e)
        {
            // The proxy writes into the supplied States collection instead of returning a new one.
            if (e != null && mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.GetContextMenuStates(e.States);
        }

        private void mGraphicOutputView_MarkerBarCommandRequested(object sender, MarkerBarCommandEventArgs e)
        {
            // Marker bar commands are likewise added to the supplied collection by the proxy.
            if (e != null && mComponentWrapper != null && mComponentWrapper.GraphicControlProxy != null)
                mComponentWrapper.GraphicControlProxy.GetMarkerBarCommands(e.Commands);
        }

        #endregion

        #region WinForm CodeGenerator generated code

        // any changes made to the method InitializeComponent() will be lost if regenerated with the CodeDom designer
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(GraphicView));
            this.mToolbar = new global::System.Windows.Forms.ToolStrip();
            this.mButtonToggleLegend = new global::System.Windows.Forms.ToolStripButton();
            this.mButtonPauseResume = new global::System.Windows.Forms.ToolStripButton();
            this.mButtonMeasurementCursor = new global::System.Windows.Forms.ToolStripButton();
            this.mButtonDifferenceCursor = new global::System.Windows.Forms.ToolStripButton();
            this.mToolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
            this.mButtonMarkSignalsBold = new global::System.Windows.Forms.ToolStripButton();
            this.mDropDownGroupDisplayModes = new global::System.Windows.Forms.ToolStripDropDownButton();
            this.mMenuItemShowAllSignalsWithColors = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemGrayUnmarkedSignals = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemShowOnlyMarkedSignals = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mDropDownGroupModes = new global::System.Windows.Forms.ToolStripDropDownButton();
            this.mMenuItemSingleSignal = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemMultipleSignals = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mDropDownGroupScalingModes = new global::System.Windows.Forms.ToolStripDropDownButton();
            this.mMenuItemAdjustXAxis = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemAdjustYAxis = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemAdjustAllDirections = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripSeparator2 = new global::System.Windows.Forms.ToolStripSeparator();
            this.mButtonZoomOut = new JaldaNex.Graphic.ToolStripAutoRepeatButton();
            this.mButtonZoomIn = new JaldaNex.Graphic.ToolStripAutoRepeatButton();
            this.mButtonDragZoom = new global::System.Windows.Forms.ToolStripButton();
            this.mToolStripSeparator3 = new global::System.Windows.Forms.ToolStripSeparator();
            this.mSplitGroupScale = new global::System.Windows.Forms.ToolStripSplitButton();
            this.mMenuItemFitAllSignals = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemFitAllSignalsY = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemFitX = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mScaleToolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
            this.mMenuItemFitAllSignalsToASpecialLine = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemFitAllSignalsToASpecialLineY = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemFitMarkedSignals = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemFitMarkedSignalsY = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemZoomInUntilNoCompression = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemDefaultScalingAllY = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mScaleToolStripSeparator2 = new global::System.Windows.Forms.ToolStripSeparator();
            this.mMenuItemGetScalings = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemStoreScalings = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripSeparator4 = new global::System.Windows.Forms.ToolStripSeparator();
            this.mSplitGroupScrollSignals1 = new ToolStripAutoRepeatSplitButton();
            this.mMenuItemShiftSignalsDown = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemShiftSignalsLeft = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mSplitGroupScrollSignals2 = new ToolStripAutoRepeatSplitButton();
            this.mMenuItemShiftSignalsUp = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemShiftSignalsRight = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripSeparator8 = new global::System.Windows.Forms.ToolStripSeparator();
            this.mSplitGroupScroll1 = new ToolStripAutoRepeatSplitButton();
            this.mMenuItemScrollLeft = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemScrollDown = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemScrollToOldestMeasurementValue = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mSplitGroupScroll2 = new ToolStripAutoRepeatSplitButton();
            this.mMenuItemScrollRight = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemScrollUp = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemScrollToNewestMeasurementValue = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripSeparator5 = new global::System.Windows.Forms.ToolStripSeparator();
            this.mDropDownGroupExplorerPosition = new global::System.Windows.Forms.ToolStripDropDownButton();
            this.mMenuItemGraphicsExplorerLeft = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemGraphicsExplorerBottom = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemHideGraphicsExplorer = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mToolStripSeparator6 = new global::System.Windows.Forms.ToolStripSeparator();
            this.mButtonUndo = new global::System.Windows.Forms.ToolStripButton();
            this.mButtonRedo = new global::System.Windows.Forms.ToolStripButton();
            this.mToolStripSeparator7 = new global::System.Windows.Forms.ToolStripSeparator();
            this.mDropDownGroupYAxisView = new global::System.Windows.Forms.ToolStripDropDownButton();
            this.mMenuItemShowYAxisOfSelectedSignal = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemShowAllYAxis = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemShowSignalsInSeparateDiagrams = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mButtonGraphicsConfiguration = new global::System.Windows.Forms.ToolStripButton();
            this.mDropDownGroupOther = new global::System.Windows.Forms.ToolStripDropDownButton();
            this.mMenuItemToggleGrid = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemToggleSamples = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemToggleYaxis = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mOtherToolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
            this.mMenuItemLoggingConfiguration = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemLogSignals = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mOtherToolStripSeparator2 = new global::System.Windows.Forms.ToolStripSeparator();
            this.mMenuItemGoToX = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemResetHeightOfYAxis = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mMenuItemDataHistory = new global::System.Windows.Forms.ToolStripMenuItem();
            this.mGraphicOutputView = new JaldaNex.Graphic.GraphicOutputView();
            this.mLegendSplitter = new global::Vector.Common.Forms.ExpandableSplitter();
            this.mLegendPanel = new JaldaNex.Graphic.LegendPanel();
            this.mToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // mToolbar
            // 
            this.mToolbar.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolbar.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mButtonToggleLegend,
            this.mButtonPauseResume,
            this.mButtonMeasurementCursor,
            this.mButtonDifferenceCursor,
            this.mToolStripSeparator1,
            this.mButtonMarkSignalsBold,
            this.mDropDownGroupDisplayModes,
            this.mDropDownGroupModes,
            this.mDropDownGroupScalingModes,
            this.mToolStripSeparator2,
            this.mButtonZoomOut,
            this.mButtonZoomIn,
            this.mButtonDragZoom,
            this.mToolStripSeparator3,
            this.mSplitGroupScale,
            this.mToolStripSeparator4,
            this.mSplitGroupScrollSignals1,
            this.mSplitGroupScrollSignals2,
            this.mToolStripSeparator8,
            this.mSplitGroupScroll1,
            this.mSplitGroupScroll2,
            this.mToolStripSeparator5,
            this.mDropDownGroupExplorerPosition,
            this.mToolStripSeparator6,
            this.mButtonUndo,
            this.mButtonRedo,
            this.mToolStripSeparator7,
            this.mDropDownGroupYAxisView,
            this.mButtonGraphicsConfiguration,
            this.mDropDownGroupOther});
            resources.ApplyResources(this.mToolbar, "mToolbar");
            this.mToolbar.Name = "mToolbar";
            // 
            // mButtonToggleLegend
            // 
            this.mButtonToggleLegend.CheckOnClick = true;
            this.mButtonToggleLegend.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mButtonToggleLegend, "mButtonToggleLegend");
            this.mButtonToggleLegend.Name = "mButtonToggleLegend";
            this.mButtonToggleLegend.CheckedChanged += new global::System.EventHandler(this.mButtonToggleLegend_CheckedChanged);
            this.mButtonToggleLegend.Click += new global::System.EventHandler(this.mButtonToggleLegend_Click);
            // 
            // mButtonPauseResume
            // 
            this.mButtonPauseResume.CheckOnClick = true;
            this.mButtonPauseResume.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mButtonPauseResume, "mButtonPauseResume");
            this.mButtonPauseResume.Name = "mButtonPauseResume";
            this.mButtonPauseResume.Click += new global::System.EventHandler(this.mButtonPauseResume_Click);
            // 
            // mButtonMeasurementCursor
            // 
            this.mButtonMeasurementCursor.CheckOnClick = true;
            this.mButtonMeasurementCursor.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mButtonMeasurementCursor, "mButtonMeasurementCursor");
            this.mButtonMeasurementCursor.Name = "mButtonMeasurementCursor";
            this.mButtonMeasurementCursor.Click += new global::System.EventHandler(this.mButtonMeasurementCursor_Click);
            // 
            // mButtonDifferenceCursor
            // 
            this.mButtonDifferenceCursor.CheckOnClick = true;
            this.mButtonDifferenceCursor.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mButtonDifferenceCursor, "mButtonDifferenceCursor");
            this.mButtonDifferenceCursor.Name = "mButtonDifferenceCursor";
            this.mButtonDifferenceCursor.Click += new global::System.EventHandler(this.mButtonDifferenceCursor_Click);
            // 
            // mToolStripSeparator1
            // 
            this.mToolStripSeparator1.Name = "mToolStripSeparator1";
            resources.ApplyResources(this.mToolStripSeparator1, "mToolStripSeparator1");
            // 
            // mButtonMarkSignalsBold
            // 
            this.mButtonMarkSignalsBold.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mButtonMarkSignalsBold, "mButtonMarkSignalsBold");
            this.mButtonMarkSignalsBold.Name = "mButtonMarkSignalsBold";
            this.mButtonMarkSignalsBold.Click += new global::System.EventHandler(this.mButtonMarkSignalsBold_Click);
            // 
            // mDropDownGroupDisplayModes
            // 
            this.mDropDownGroupDisplayModes.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mDropDownGroupDisplayModes.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemShowAllSignalsWithColors,
            this.mMenuItemGrayUnmarkedSignals,
            this.mMenuItemShowOnlyMarkedSignals});
            resources.ApplyResources(this.mDropDownGroupDisplayModes, "mDropDownGroupDisplayModes");
            this.mDropDownGroupDisplayModes.Name = "mDropDownGroupDisplayModes";
            // 
            // mMenuItemShowAllSignalsWithColors
            // 
            resources.ApplyResources(this.mMenuItemShowAllSignalsWithColors, "mMenuItemShowAllSignalsWithColors");
            this.mMenuItemShowAllSignalsWithColors.Name = "mMenuItemShowAllSignalsWithColors";
            this.mMenuItemShowAllSignalsWithColors.CheckedChanged += new global::System.EventHandler(this.mMenuItemShowAllSignalsWithColors_CheckedChanged);
            this.mMenuItemShowAllSignalsWithColors.Click += new global::System.EventHandler(this.mMenuItemShowAllSignalsWithColors_Click);
            // 
            // mMenuItemGrayUnmarkedSignals
            // 
            resources.ApplyResources(this.mMenuItemGrayUnmarkedSignals, "mMenuItemGrayUnmarkedSignals");
            this.mMenuItemGrayUnmarkedSignals.Name = "mMenuItemGrayUnmarkedSignals";
            this.mMenuItemGrayUnmarkedSignals.CheckedChanged += new global::System.EventHandler(this.mMenuItemGrayUnmarkedSignals_CheckedChanged);
            this.mMenuItemGrayUnmarkedSignals.Click += new global::System.EventHandler(this.mMenuItemGrayUnmarkedSignals_Click);
            // 
            // mMenuItemShowOnlyMarkedSignals
            // 
            resources.ApplyResources(this.mMenuItemShowOnlyMarkedSignals, "mMenuItemShowOnlyMarkedSignals");
            this.mMenuItemShowOnlyMarkedSignals.Name = "mMenuItemShowOnlyMarkedSignals";
            this.mMenuItemShowOnlyMarkedSignals.CheckedChanged += new global::System.EventHandler(this.mMenuItemShowOnlyMarkedSignals_CheckedChanged);
            this.mMenuItemShowOnlyMarkedSignals.Click += new global::System.EventHandler(this.mMenuItemShowOnlyMarkedSignals_Click);
            // 
            // mDropDownGroupModes
            // 
            this.mDropDownGroupModes.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mDropDownGroupModes.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemSingleSignal,
            this.mMenuItemMultipleSignals});
            resources.ApplyResources(this.mDropDownGroupModes, "mDropDownGroupModes");
            this.mDropDownGroupModes.Name = "mDropDownGroupModes";
            // 
            // mMenuItemSingleSignal
            // 
            resources.ApplyResources(this.mMenuItemSingleSignal, "mMenuItemSingleSignal");
            this.mMenuItemSingleSignal.Name = "mMenuItemSingleSignal";
            this.mMenuItemSingleSignal.CheckedChanged += new global::System.EventHandler(this.mMenuItemSingleSignal_CheckedChanged);
            this.mMenuItemSingleSignal.Click += new global::System.EventHandler(this.mMenuItemSingleSignal_Click);
            // 
            // mMenuItemMultipleSignals
            // 
            resources.ApplyResources(this.mMenuItemMultipleSignals, "mMenuItemMultipleSignals");
            this.mMenuItemMultipleSignals.Name = "mMenuItemMultipleSignals";
            this.mMenuItemMultipleSignals.CheckedChanged += new global::System.EventHandler(this.mMenuItemMultipleSignals_CheckedChanged);
            this.mMenuItemMultipleSignals.Click += new global::System.EventHandler(this.mMenuItemMultipleSignals_Click);
            // 
            // mDropDownGroupScalingModes
            // 
            this.mDropDownGroupScalingModes.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mDropDownGroupScalingModes.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemAdjustXAxis,
            this.mMenuItemAdjustYAxis,
            this.mMenuItemAdjustAllDirections});
            resources.ApplyResources(this.mDropDownGroupScalingModes, "mDropDownGroupScalingModes");
            this.mDropDownGroupScalingModes.Name = "mDropDownGroupScalingModes";
            // 
            // mMenuItemAdjustXAxis
            // 
            resources.ApplyResources(this.mMenuItemAdjustXAxis, "mMenuItemAdjustXAxis");
            this.mMenuItemAdjustXAxis.Name = "mMenuItemAdjustXAxis";
            this.mMenuItemAdjustXAxis.CheckedChanged += new global::System.EventHandler(this.mMenuItemAdjustXAxis_CheckedChanged);
            this.mMenuItemAdjustXAxis.Click += new global::System.EventHandler(this.mMenuItemAdjustXAxis_Click);
            // 
            // mMenuItemAdjustYAxis
            // 
            resources.ApplyResources(this.mMenuItemAdjustYAxis, "mMenuItemAdjustYAxis");
            this.mMenuItemAdjustYAxis.Name = "mMenuItemAdjustYAxis";
            this.mMenuItemAdjustYAxis.CheckedChanged += new global::System.EventHandler(this.mMenuItemAdjustYAxis_CheckedChanged);
            this.mMenuItemAdjustYAxis.Click += new global::System.EventHandler(this.mMenuItemAdjustYAxis_Click);
            // 
            // mMenuItemAdjustAllDirections
            // 
            resources.ApplyResources(this.mMenuItemAdjustAllDirections, "mMenuItemAdjustAllDirections");
            this.mMenuItemAdjustAllDirections.Name = "mMenuItemAdjustAllDirections";
            this.mMenuItemAdjustAllDirections.CheckedChanged += new global::System.EventHandler(this.mMenuItemAdjustAllDirections_CheckedChanged);
            this.mMenuItemAdjustAllDirections.Click += new global::System.EventHandler(this.mMenuItemAdjustAllDirections_Click);
            // 
            // mToolStripSeparator2
            // 
            this.mToolStripSeparator2.Name = "mToolStripSeparator2";
            resources.ApplyResources(this.mToolStripSeparator2, "mToolStripSeparator2");
            // 
            // mButtonZoomOut
            // 
            this.mButtonZoomOut.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mButtonZoomOut, "mButtonZoomOut");
            this.mButtonZoomOut.Name = "mButtonZoomOut";
            this.mButtonZoomOut.Click += new global::System.EventHandler(this.mButtonZoomOut_Click);
            // 
            // mButtonZoomIn
            // 
            this.mButtonZoomIn.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mButtonZoomIn, "mButtonZoomIn");
            this.mButtonZoomIn.Name = "mButtonZoomIn";
            this.mButtonZoomIn.Click += new global::System.EventHandler(this.mButtonZoomIn_Click);
            // 
            // mButtonDragZoom
            // 
            this.mButtonDragZoom.CheckOnClick = true;
            this.mButtonDragZoom.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mButtonDragZoom, "mButtonDragZoom");
            this.mButtonDragZoom.Name = "mButtonDragZoom";
            this.mButtonDragZoom.Click += new global::System.EventHandler(this.mButtonDragZoom_Click);
            // 
            // mToolStripSeparator3
            // 
            this.mToolStripSeparator3.Name = "mToolStripSeparator3";
            resources.ApplyResources(this.mToolStripSeparator3, "mToolStripSeparator3");
            // 
            // mSplitGroupScale
            // 
            this.mSplitGroupScale.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mSplitGroupScale.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemFitAllSignals,
            this.mMenuItemFitAllSignalsY,
            this.mMenuItemFitX,
            this.mScaleToolStripSeparator1,
            this.mMenuItemFitAllSignalsToASpecialLine,
            this.mMenuItemFitAllSignalsToASpecialLineY,
            this.mMenuItemFitMarkedSignals,
            this.mMenuItemFitMarkedSignalsY,
            this.mMenuItemZoomInUntilNoCompression,
            this.mMenuItemDefaultScalingAllY,
            this.mScaleToolStripSeparator2,
            this.mMenuItemGetScalings,
            this.mMenuItemStoreScalings});
            resources.ApplyResources(this.mSplitGroupScale, "mSplitGroupScale");
            this.mSplitGroupScale.Name = "mSplitGroupScale";
            this.mSplitGroupScale.ButtonClick += new global::System.EventHandler(this.mSplitGroupScale_ButtonClick);
            // 
            // mMenuItemFitAllSignals
            // 
            resources.ApplyResources(this.mMenuItemFitAllSignals, "mMenuItemFitAllSignals");
            this.mMenuItemFitAllSignals.Name = "mMenuItemFitAllSignals";
            this.mMenuItemFitAllSignals.Click += new global::System.EventHandler(this.mMenuItemFitAllSignals_Click);
            // 
            // mMenuItemFitAllSignalsY
            // 
            resources.ApplyResources(this.mMenuItemFitAllSignalsY, "mMenuItemFitAllSignalsY");
            this.mMenuItemFitAllSignalsY.Name = "mMenuItemFitAllSignalsY";
            this.mMenuItemFitAllSignalsY.Click += new global::System.EventHandler(this.mMenuItemFitAllSignalsY_Click);
            // 
            // mMenuItemFitX
            // 
            resources.ApplyResources(this.mMenuItemFitX, "mMenuItemFitX");
            this.mMenuItemFitX.Name = "mMenuItemFitX";
            this.mMenuItemFitX.Click += new global::System.EventHandler(this.mMenuItemFitX_Click);
            // 
            // mScaleToolStripSeparator1
            // 
            this.mScaleToolStripSeparator1.Name = "mScaleToolStripSeparator1";
            resources.ApplyResources(this.mScaleToolStripSeparator1, "mScaleToolStripSeparator1");
            // 
            // mMenuItemFitAllSignalsToASpecialLine
            // 
            resources.ApplyResources(this.mMenuItemFitAllSignalsToASpecialLine, "mMenuItemFitAllSignalsToASpecialLine");
            this.mMenuItemFitAllSignalsToASpecialLine.Name = "mMenuItemFitAllSignalsToASpecialLine";
            this.mMenuItemFitAllSignalsToASpecialLine.Click += new global::System.EventHandler(this.mMenuItemFitAllSignalsToASpecialLine_Click);
            // 
            // mMenuItemFitAllSignalsToASpecialLineY
            // 
            resources.ApplyResources(this.mMenuItemFitAllSignalsToASpecialLineY, "mMenuItemFitAllSignalsToASpecialLineY");
            this.mMenuItemFitAllSignalsToASpecialLineY.Name = "mMenuItemFitAllSignalsToASpecialLineY";
            this.mMenuItemFitAllSignalsToASpecialLineY.Click += new global::System.EventHandler(this.mMenuItemFitAllSignalsToASpecialLineY_Click);
            // 
            // mMenuItemFitMarkedSignals
            // 
            resources.ApplyResources(this.mMenuItemFitMarkedSignals, "mMenuItemFitMarkedSignals");
            this.mMenuItemFitMarkedSignals.Name = "mMenuItemFitMarkedSignals";
            this.mMenuItemFitMarkedSignals.Click += new global::System.EventHandler(this.mMenuItemFitMarkedSignals_Click);
            // 
            // mMenuItemFitMarkedSignalsY
            // 
            resources.ApplyResources(this.mMenuItemFitMarkedSignalsY, "mMenuItemFitMarkedSignalsY");
            this.mMenuItemFitMarkedSignalsY.Name = "mMenuItemFitMarkedSignalsY";
            this.mMenuItemFitMarkedSignalsY.Click += new global::System.EventHandler(this.mMenuItemFitMarkedSignalsY_Click);
            // 
            // mMenuItemZoomInUntilNoCompression
            // 
            resources.ApplyResources(this.mMenuItemZoomInUntilNoCompression, "mMenuItemZoomInUntilNoCompression");
            this.mMenuItemZoomInUntilNoCompression.Name = "mMenuItemZoomInUntilNoCompression";
            this.mMenuItemZoomInUntilNoCompression.Click += new global::System.EventHandler(this.mMenuItemZoomInUntilNoCompression_Click);
            // 
            // mMenuItemDefaultScalingAllY
            // 
            resources.ApplyResources(this.mMenuItemDefaultScalingAllY, "mMenuItemDefaultScalingAllY");
            this.mMenuItemDefaultScalingAllY.Name = "mMenuItemDefaultScalingAllY";
            this.mMenuItemDefaultScalingAllY.Click += new global::System.EventHandler(this.mMenuItemDefaultScalingAllY_Click);
            // 
            // mScaleToolStripSeparator2
            // 
            this.mScaleToolStripSeparator2.Name = "mScaleToolStripSeparator2";
            resources.ApplyResources(this.mScaleToolStripSeparator2, "mScaleToolStripSeparator2");
            // 
            // mMenuItemGetScalings
            // 
            resources.ApplyResources(this.mMenuItemGetScalings, "mMenuItemGetScalings");
            this.mMenuItemGetScalings.Name = "mMenuItemGetScalings";
            this.mMenuItemGetScalings.Click += new global::System.EventHandler(this.mMenuItemGetScalings_Click);
            // 
            // mMenuItemStoreScalings
            // 
            resources.ApplyResources(this.mMenuItemStoreScalings, "mMenuItemStoreScalings");
            this.mMenuItemStoreScalings.Name = "mMenuItemStoreScalings";
            this.mMenuItemStoreScalings.Click += new global::System.EventHandler(this.mMenuItemStoreScalings_Click);
            // 
            // mToolStripSeparator4
            // 
            this.mToolStripSeparator4.Name = "mToolStripSeparator4";
            resources.ApplyResources(this.mToolStripSeparator4, "mToolStripSeparator4");
            // 
            // mSplitGroupScrollSignals1
            // 
            this.mSplitGroupScrollSignals1.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mSplitGroupScrollSignals1.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemShiftSignalsDown,
            this.mMenuItemShiftSignalsLeft});
            resources.ApplyResources(this.mSplitGroupScrollSignals1, "mSplitGroupScrollSignals1");
            this.mSplitGroupScrollSignals1.Name = "mSplitGroupScrollSignals1";
            this.mSplitGroupScrollSignals1.ButtonClick += new global::System.EventHandler(this.mSplitGroupScrollSignals1_ButtonClick);
            // 
            // mMenuItemShiftSignalsDown
            // 
            resources.ApplyResources(this.mMenuItemShiftSignalsDown, "mMenuItemShiftSignalsDown");
            this.mMenuItemShiftSignalsDown.Name = "mMenuItemShiftSignalsDown";
            this.mMenuItemShiftSignalsDown.Click += new global::System.EventHandler(this.mMenuItemShiftSignalsDown_Click);
            // 
            // mMenuItemShiftSignalsLeft
            // 
            resources.ApplyResources(this.mMenuItemShiftSignalsLeft, "mMenuItemShiftSignalsLeft");
            this.mMenuItemShiftSignalsLeft.Name = "mMenuItemShiftSignalsLeft";
            this.mMenuItemShiftSignalsLeft.Click += new global::System.EventHandler(this.mMenuItemShiftSignalsLeft_Click);
            // 
            // mSplitGroupScrollSignals2
            // 
            this.mSplitGroupScrollSignals2.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mSplitGroupScrollSignals2.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemShiftSignalsUp,
            this.mMenuItemShiftSignalsRight});
            resources.ApplyResources(this.mSplitGroupScrollSignals2, "mSplitGroupScrollSignals2");
            this.mSplitGroupScrollSignals2.Name = "mSplitGroupScrollSignals2";
            this.mSplitGroupScrollSignals2.ButtonClick += new global::System.EventHandler(this.mSplitGroupScrollSignals2_ButtonClick);
            // 
            // mMenuItemShiftSignalsUp
            // 
            resources.ApplyResources(this.mMenuItemShiftSignalsUp, "mMenuItemShiftSignalsUp");
            this.mMenuItemShiftSignalsUp.Name = "mMenuItemShiftSignalsUp";
            this.mMenuItemShiftSignalsUp.Click += new global::System.EventHandler(this.mMenuItemShiftSignalsUp_Click);
            // 
            // mMenuItemShiftSignalsRight
            // 
            resources.ApplyResources(this.mMenuItemShiftSignalsRight, "mMenuItemShiftSignalsRight");
            this.mMenuItemShiftSignalsRight.Name = "mMenuItemShiftSignalsRight";
            this.mMenuItemShiftSignalsRight.Click += new global::System.EventHandler(this.mMenuItemShiftSignalsRight_Click);
            // 
            // mToolStripSeparator8
            // 
            this.mToolStripSeparator8.Name = "mToolStripSeparator8";
            resources.ApplyResources(this.mToolStripSeparator8, "mToolStripSeparator8");
            // 
            // mSplitGroupScroll1
            // 
            this.mSplitGroupScroll1.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mSplitGroupScroll1.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemScrollLeft,
            this.mMenuItemScrollDown,
            this.mMenuItemScrollToOldestMeasurementValue});
            resources.ApplyResources(this.mSplitGroupScroll1, "mSplitGroupScroll1");
            this.mSplitGroupScroll1.Name = "mSplitGroupScroll1";
            this.mSplitGroupScroll1.ButtonClick += new global::System.EventHandler(this.mSplitGroupScroll1_ButtonClick);
            // 
            // mMenuItemScrollLeft
            // 
            resources.ApplyResources(this.mMenuItemScrollLeft, "mMenuItemScrollLeft");
            this.mMenuItemScrollLeft.Name = "mMenuItemScrollLeft";
            this.mMenuItemScrollLeft.Click += new global::System.EventHandler(this.mMenuItemScrollLeft_Click);
            // 
            // mMenuItemScrollDown
            // 
            resources.ApplyResources(this.mMenuItemScrollDown, "mMenuItemScrollDown");
            this.mMenuItemScrollDown.Name = "mMenuItemScrollDown";
            this.mMenuItemScrollDown.Click += new global::System.EventHandler(this.mMenuItemScrollDown_Click);
            // 
            // mMenuItemScrollToOldestMeasurementValue
            // 
            resources.ApplyResources(this.mMenuItemScrollToOldestMeasurementValue, "mMenuItemScrollToOldestMeasurementValue");
            this.mMenuItemScrollToOldestMeasurementValue.Name = "mMenuItemScrollToOldestMeasurementValue";
            this.mMenuItemScrollToOldestMeasurementValue.Click += new global::System.EventHandler(this.mMenuItemScrollToOldestMeasurementValue_Click);
            // 
            // mSplitGroupScroll2
            // 
            this.mSplitGroupScroll2.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mSplitGroupScroll2.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemScrollRight,
            this.mMenuItemScrollUp,
            this.mMenuItemScrollToNewestMeasurementValue});
            resources.ApplyResources(this.mSplitGroupScroll2, "mSplitGroupScroll2");
            this.mSplitGroupScroll2.Name = "mSplitGroupScroll2";
            this.mSplitGroupScroll2.ButtonClick += new global::System.EventHandler(this.mSplitGroupScroll2_ButtonClick);
            // 
            // mMenuItemScrollRight
            // 
            resources.ApplyResources(this.mMenuItemScrollRight, "mMenuItemScrollRight");
            this.mMenuItemScrollRight.Name = "mMenuItemScrollRight";
            this.mMenuItemScrollRight.Click += new global::System.EventHandler(this.mMenuItemScrollRight_Click);
            // 
            // mMenuItemScrollUp
            // 
            resources.ApplyResources(this.mMenuItemScrollUp, "mMenuItemScrollUp");
            this.mMenuItemScrollUp.Name = "mMenuItemScrollUp";
            this.mMenuItemScrollUp.Click += new global::System.EventHandler(this.mMenuItemScrollUp_Click);
            // 
            // mMenuItemScrollToNewestMeasurementValue
            // 
            resources.ApplyResources(this.mMenuItemScrollToNewestMeasurementValue, "mMenuItemScrollToNewestMeasurementValue");
            this.mMenuItemScrollToNewestMeasurementValue.Name = "mMenuItemScrollToNewestMeasurementValue";
            this.mMenuItemScrollToNewestMeasurementValue.Click += new global::System.EventHandler(this.mMenuItemScrollToNewestMeasurementValue_Click);
            // 
            // mToolStripSeparator5
            // 
            this.mToolStripSeparator5.Name = "mToolStripSeparator5";
            resources.ApplyResources(this.mToolStripSeparator5, "mToolStripSeparator5");
            // 
            // mDropDownGroupExplorerPosition
            // 
            this.mDropDownGroupExplorerPosition.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mDropDownGroupExplorerPosition.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemGraphicsExplorerLeft,
            this.mMenuItemGraphicsExplorerBottom,
            this.mMenuItemHideGraphicsExplorer});
            resources.ApplyResources(this.mDropDownGroupExplorerPosition, "mDropDownGroupExplorerPosition");
            this.mDropDownGroupExplorerPosition.Name = "mDropDownGroupExplorerPosition";
            // 
            // mMenuItemGraphicsExplorerLeft
            // 
            resources.ApplyResources(this.mMenuItemGraphicsExplorerLeft, "mMenuItemGraphicsExplorerLeft");
            this.mMenuItemGraphicsExplorerLeft.Name = "mMenuItemGraphicsExplorerLeft";
            this.mMenuItemGraphicsExplorerLeft.Click += new global::System.EventHandler(this.mMenuItemGraphicsExplorerLeft_Click);
            // 
            // mMenuItemGraphicsExplorerBottom
            // 
            resources.ApplyResources(this.mMenuItemGraphicsExplorerBottom, "mMenuItemGraphicsExplorerBottom");
            this.mMenuItemGraphicsExplorerBottom.Name = "mMenuItemGraphicsExplorerBottom";
            this.mMenuItemGraphicsExplorerBottom.Click += new global::System.EventHandler(this.mMenuItemGraphicsExplorerBottom_Click);
            // 
            // mMenuItemHideGraphicsExplorer
            // 
            resources.ApplyResources(this.mMenuItemHideGraphicsExplorer, "mMenuItemHideGraphicsExplorer");
            this.mMenuItemHideGraphicsExplorer.Name = "mMenuItemHideGraphicsExplorer";
            this.mMenuItemHideGraphicsExplorer.Click += new global::System.EventHandler(this.mMenuItemHideGraphicsExplorer_Click);
            // 
            // mToolStripSeparator6
            // 
            this.mToolStripSeparator6.Name = "mToolStripSeparator6";
            resources.ApplyResources(this.mToolStripSeparator6, "mToolStripSeparator6");
            // 
            // mButtonUndo
            // 
            this.mButtonUndo.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mButtonUndo, "mButtonUndo");
            this.mButtonUndo.Name = "mButtonUndo";
            this.mButtonUndo.Click += new global::System.EventHandler(this.mButtonUndo_Click);
            // 
            // mButtonRedo
            // 
            this.mButtonRedo.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mButtonRedo, "mButtonRedo");
            this.mButtonRedo.Name = "mButtonRedo";
            this.mButtonRedo.Click += new global::System.EventHandler(this.mButtonRedo_Click);
            // 
            // mToolStripSeparator7
            // 
            this.mToolStripSeparator7.Name = "mToolStripSeparator7";
            resources.ApplyResources(this.mToolStripSeparator7, "mToolStripSeparator7");
            // 
            // mDropDownGroupYAxisView
            // 
            this.mDropDownGroupYAxisView.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mDropDownGroupYAxisView.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemShowYAxisOfSelectedSignal,
            this.mMenuItemShowAllYAxis,
            this.mMenuItemShowSignalsInSeparateDiagrams});
            resources.ApplyResources(this.mDropDownGroupYAxisView, "mDropDownGroupYAxisView");
            this.mDropDownGroupYAxisView.Name = "mDropDownGroupYAxisView";
            // 
            // mMenuItemShowYAxisOfSelectedSignal
            // 
            resources.ApplyResources(this.mMenuItemShowYAxisOfSelectedSignal, "mMenuItemShowYAxisOfSelectedSignal");
            this.mMenuItemShowYAxisOfSelectedSignal.Name = "mMenuItemShowYAxisOfSelectedSignal";
            this.mMenuItemShowYAxisOfSelectedSignal.CheckedChanged += new global::System.EventHandler(this.mMenuItemShowYAxisOfSelectedSignal_CheckedChanged);
            this.mMenuItemShowYAxisOfSelectedSignal.Click += new global::System.EventHandler(this.mMenuItemShowYAxisOfSelectedSignal_Click);
            // 
            // mMenuItemShowAllYAxis
            // 
            resources.ApplyResources(this.mMenuItemShowAllYAxis, "mMenuItemShowAllYAxis");
            this.mMenuItemShowAllYAxis.Name = "mMenuItemShowAllYAxis";
            this.mMenuItemShowAllYAxis.CheckedChanged += new global::System.EventHandler(this.mMenuItemShowAllYAxis_CheckedChanged);
            this.mMenuItemShowAllYAxis.Click += new global::System.EventHandler(this.mMenuItemShowAllYAxis_Click);
            // 
            // mMenuItemShowSignalsInSeparateDiagrams
            // 
            resources.ApplyResources(this.mMenuItemShowSignalsInSeparateDiagrams, "mMenuItemShowSignalsInSeparateDiagrams");
            this.mMenuItemShowSignalsInSeparateDiagrams.Name = "mMenuItemShowSignalsInSeparateDiagrams";
            this.mMenuItemShowSignalsInSeparateDiagrams.CheckedChanged += new global::System.EventHandler(this.mMenuItemShowSignalsInSeparateDiagrams_CheckedChanged);
            this.mMenuItemShowSignalsInSeparateDiagrams.Click += new global::System.EventHandler(this.mMenuItemShowSignalsInSeparateDiagrams_Click);
            // 
            // mButtonGraphicsConfiguration
            // 
            this.mButtonGraphicsConfiguration.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.mButtonGraphicsConfiguration, "mButtonGraphicsConfiguration");
            this.mButtonGraphicsConfiguration.Name = "mButtonGraphicsConfiguration";
            this.mButtonGraphicsConfiguration.Click += new global::System.EventHandler(this.mButtonGraphicsConfiguration_Click);
            // 
            // mDropDownGroupOther
            // 
            this.mDropDownGroupOther.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mDropDownGroupOther.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.mMenuItemToggleGrid,
            this.mMenuItemToggleSamples,
            this.mMenuItemToggleYaxis,
            this.mOtherToolStripSeparator1,
            this.mMenuItemLoggingConfiguration,
            this.mMenuItemLogSignals,
            this.mOtherToolStripSeparator2,
            this.mMenuItemGoToX,
            this.mMenuItemResetHeightOfYAxis,
            this.mMenuItemDataHistory});
            resources.ApplyResources(this.mDropDownGroupOther, "mDropDownGroupOther");
            this.mDropDownGroupOther.Name = "mDropDownGroupOther";
            // 
            // mMenuItemToggleGrid
            // 
            resources.ApplyResources(this.mMenuItemToggleGrid, "mMenuItemToggleGrid");
            this.mMenuItemToggleGrid.Name = "mMenuItemToggleGrid";
            this.mMenuItemToggleGrid.Click += new global::System.EventHandler(this.mMenuItemToggleGrid_Click);
            // 
            // mMenuItemToggleSamples
            // 
            resources.ApplyResources(this.mMenuItemToggleSamples, "mMenuItemToggleSamples");
            this.mMenuItemToggleSamples.Name = "mMenuItemToggleSamples";
            this.mMenuItemToggleSamples.Click += new global::System.EventHandler(this.mMenuItemToggleSamples_Click);
            // 
            // mMenuItemToggleYaxis
            // 
            resources.ApplyResources(this.mMenuItemToggleYaxis, "mMenuItemToggleYaxis");
            this.mMenuItemToggleYaxis.Name = "mMenuItemToggleYaxis";
            this.mMenuItemToggleYaxis.Click += new global::System.EventHandler(this.mMenuItemToggleYaxis_Click);
            // 
            // mOtherToolStripSeparator1
            // 
            this.mOtherToolStripSeparator1.Name = "mOtherToolStripSeparator1";
            resources.ApplyResources(this.mOtherToolStripSeparator1, "mOtherToolStripSeparator1");
            // 
            // mMenuItemLoggingConfiguration
            // 
            resources.ApplyResources(this.mMenuItemLoggingConfiguration, "mMenuItemLoggingConfiguration");
            this.mMenuItemLoggingConfiguration.Name = "mMenuItemLoggingConfiguration";
            this.mMenuItemLoggingConfiguration.Click += new global::System.EventHandler(this.mMenuItemLoggingConfiguration_Click);
            // 
            // mMenuItemLogSignals
            // 
            resources.ApplyResources(this.mMenuItemLogSignals, "mMenuItemLogSignals");
            this.mMenuItemLogSignals.Name = "mMenuItemLogSignals";
            this.mMenuItemLogSignals.CheckedChanged += new global::System.EventHandler(this.mMenuItemLogSignals_CheckedChanged);
            this.mMenuItemLogSignals.Click += new global::System.EventHandler(this.mMenuItemLogSignals_Click);
            // 
            // mOtherToolStripSeparator2
            // 
            this.mOtherToolStripSeparator2.Name = "mOtherToolStripSeparator2";
            resources.ApplyResources(this.mOtherToolStripSeparator2, "mOtherToolStripSeparator2");
            // 
            // mMenuItemGoToX
            // 
            resources.ApplyResources(this.mMenuItemGoToX, "mMenuItemGoToX");
            this.mMenuItemGoToX.Name = "mMenuItemGoToX";
            this.mMenuItemGoToX.Click += new global::System.EventHandler(this.mMenuItemGoToX_Click);
            // 
            // mMenuItemResetHeightOfYAxis
            // 
            resources.ApplyResources(this.mMenuItemResetHeightOfYAxis, "mMenuItemResetHeightOfYAxis");
            this.mMenuItemResetHeightOfYAxis.Name = "mMenuItemResetHeightOfYAxis";
            this.mMenuItemResetHeightOfYAxis.Click += new global::System.EventHandler(this.mMenuItemResetHeightOfYAxis_Click);
            // 
            // mMenuItemDataHistory
            // 
            resources.ApplyResources(this.mMenuItemDataHistory, "mMenuItemDataHistory");
            this.mMenuItemDataHistory.Name = "mMenuItemDataHistory";
            this.mMenuItemDataHistory.Click += new global::System.EventHandler(this.mMenuItemDataHistory_Click);
            // 
            // mGraphicOutputView
            // 
            this.mGraphicOutputView.AllowNavigation = true;
            resources.ApplyResources(this.mGraphicOutputView, "mGraphicOutputView");
            this.mGraphicOutputView.Name = "mGraphicOutputView";
            this.mGraphicOutputView.NavigatorVisible = true;
            this.mGraphicOutputView.NavigationCompleted += new global::System.EventHandler<JaldaNex.Graphic.NavigationEventArgs>(this.mGraphicOutputView_NavigationCompleted);
            this.mGraphicOutputView.ContextMenuTargetRequested += new global::System.EventHandler<JaldaNex.Graphic.ContextMenuTargetEventArgs>(this.mGraphicOutputView_ContextMenuTargetRequested);
            this.mGraphicOutputView.ContextMenuStateRequested += new global::System.EventHandler<JaldaNex.Graphic.ContextMenuStateEventArgs>(this.mGraphicOutputView_ContextMenuStateRequested);
            this.mGraphicOutputView.MarkerBarCommandRequested += new global::System.EventHandler<JaldaNex.Graphic.MarkerBarCommandEventArgs>(this.mGraphicOutputView_MarkerBarCommandRequested);
            // 
            // mLegendSplitter
            // 
            this.mLegendSplitter.AnimationTime = 0;
            this.mLegendSplitter.BackColor = global::System.Drawing.SystemColors.Control;
            this.mLegendSplitter.BackColor2 = global::System.Drawing.SystemColors.ControlDarkDark;
            this.mLegendSplitter.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.mLegendSplitter.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.mLegendSplitter.ExpandableControl = this.mLegendPanel;
            this.mLegendSplitter.ExpandFillColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.mLegendSplitter.ExpandFillColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.mLegendSplitter.ExpandLineColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mLegendSplitter.ExpandLineColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.mLegendSplitter.GripDarkColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mLegendSplitter.GripDarkColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.mLegendSplitter.GripLightColor = global::System.Drawing.SystemColors.ControlLightLight;
            this.mLegendSplitter.GripLightColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.mLegendSplitter.HotBackColor = global::System.Drawing.SystemColors.ActiveCaption;
            this.mLegendSplitter.HotBackColor2 = global::System.Drawing.SystemColors.ControlLightLight;
            this.mLegendSplitter.HotBackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.mLegendSplitter.HotBackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.mLegendSplitter.HotExpandFillColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.mLegendSplitter.HotExpandFillColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.mLegendSplitter.HotExpandLineColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mLegendSplitter.HotExpandLineColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.mLegendSplitter.HotGripDarkColor = global::System.Drawing.SystemColors.ControlDarkDark;
            this.mLegendSplitter.HotGripDarkColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.mLegendSplitter.HotGripLightColor = global::System.Drawing.SystemColors.ControlLightLight;
            this.mLegendSplitter.HotGripLightColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            resources.ApplyResources(this.mLegendSplitter, "mLegendSplitter");
            this.mLegendSplitter.Name = "mLegendSplitter";
            this.mLegendSplitter.Style = global::DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.mLegendSplitter.TabStop = false;
            // 
            // mLegendPanel
            // 
            resources.ApplyResources(this.mLegendPanel, "mLegendPanel");
            this.mLegendPanel.LockSelectionChanged = false;
            this.mLegendPanel.Name = "mLegendPanel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mGraphicOutputView);
            this.Controls.Add(this.mLegendSplitter);
            this.Controls.Add(this.mLegendPanel);
            this.Controls.Add(this.mToolbar);
            this.Name = "GraphicView";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.GraphicView_HelpRequested);
            this.mToolbar.ResumeLayout(false);
            this.mToolbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
