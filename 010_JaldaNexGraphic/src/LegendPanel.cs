/*
 * Hosts a DevExpress grid that lists the graphic window's signals as LegendPresenter rows, plus a
 * block of seven time-info text boxes beside or below the grid. A GraphicView is attached through
 * SetGraphicView and then pushes configuration, per-signal values, selection, fonts, column
 * visibility and X offsets into the panel through the public methods. Row data lives in the bound
 * mLegendList, and many methods use a list index directly as the grid row handle. The
 * mIgnoreUpdate, mSelectProgrammatically and initializing flags carry state across calls.
 * ChangeGraphicMode rewrites a configuration so a chosen signal becomes the X axis of an XY
 * display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using NativeCAN;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using System.Linq;

using JaldaNex;
using JaldaNex.Graphic;
using JaldaNex.DataExchange;
using JaldaNex.Graphic.GUI;
using Tools.Common;
using SystemVariables;
using Microsoft.Win32;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraEditors.Repository;
using Vector.Common.DevExpress;
using DevExpress.XtraEditors.Controls;
using Vector.ValidationFramework;
using Vector.ValidationFramework.Validators;
using DevExpress.Utils;
using JaldaNex.Graphic.GroupingHelper;


namespace JaldaNex.Graphic
{
    /** 
    * Class containing legend panel functions 
    */
    public partial class LegendPanel : UserControl, GroupingHelper.IGroupingPresenterListHost
    {
        /// <summary>
        /// Each mask below is a distinct power of two, so a change mask can carry several at once;
        /// for example ValueMask | SymbolicMask gives 5, and MinMask | MaxMask gives 24.
        /// </summary>
        private const short ValueMask = 1;
        private const short BinaryMask = 2;
        private const short SymbolicMask = 4;
        private const short MinMask = 8;
        private const short MaxMask = 16;
        private const short YSelMinusYMask = 32;
        private const short UnitMask = 64;

        private const string NotDefinedString = "-";
        private const string NotCalculableString = "n/a";

        /// <summary>
        /// UpdateXOffset divides raw offsets by this value before display; a raw offset of
        /// 2,500,000,000 is shown as 2.5.
        /// </summary>
        private const double XOffsetDivisor = 1e+09;
        /// <summary>
        /// Extra pixels added to the summed text box heights when the time-info panel is docked at
        /// the bottom.
        /// </summary>
        private const int FixHeightLbPlaceHolder = 5;
        /// <summary>
        /// Number of time-info text boxes; every loop over mTimeInfoTextList runs exactly this many
        /// times.
        /// </summary>
        private const int TimeTextLinesCount = 7;
        /// <summary>
        /// Number of grid columns that GetLegendGridLayout reads and that mColumnVisible tracks.
        /// </summary>
        private const int ColumnsCount = 12;

        private GraphicView mGraphicView;
        /// <summary>
        /// Data source of the grid; an entry's list index is also used as its row handle throughout
        /// this class.
        /// </summary>
        private BindingList<LegendPresenter> mLegendList;
        private XtraGridGeneralService mGridService;
        private XtraGridKeyboardNavigationService mKeyboardNavigationService;
        private XtraGridMultiSelectEditService mMultiSelectEditService;
        private bool mAllowEdit = true;
        private bool mLockSelectionChanged;
        /// <summary>
        /// While true, UpdateSignalDataInLegend and UpdateAllSignalDataInLegend return without
        /// touching the grid.
        /// </summary>
        private bool mIgnoreUpdate;
        /// <summary>
        /// Raised only while UpdateColumnsForMeasuring changes column visibility.
        /// </summary>
        private bool initializing;

        // Drag and Drop events
        private bool mFileDrag;
        private bool mRightMouseDrag;

        // The actual column while editing a column
        private DevExpress.XtraGrid.Columns.GridColumn mActualColumn;

        // Legend font
        private Font mFont;

        // Bool to determine wether to show markers or not
        private bool mShowSamples;

        // Variables for color changing
        private bool mOldActive;
        private Color mOldColor;

        // Array of time info textboxes
        private TextBox[] mTimeInfoTextList;

        /// <summary>
        /// Created empty with capacity ColumnsCount; the constructor fills it to 12 false entries,
        /// so indexing by column number is valid only after construction.
        /// </summary>
        private List<bool> mColumnVisible = new List<bool>(ColumnsCount);

        private Vector.ValidationFramework.GUIValidator mGuiValidator;

        /// <summary>
        /// When true every row shows its color; when false only selected rows do (see
        /// SetGrayUnmarkedSignals).
        /// </summary>
        private bool mShowColorsAlways = true;
  
        // Grouping helper
        private GroupingHelper.GroupingUtils mGroupingUtils;

        /// <summary>
        /// Raised only for the duration of SetSelection.
        /// </summary>
        private bool mSelectProgrammatically = false;

        // show / hide signals when dragging header
        private bool mIsInternalDragDropOperation = false;

        // Panel TimeInfo
        private bool mMinMaxIsGlobal = true;
        /// <summary>
        /// Reset to 20 by SetLegendData when it is called for initialization.
        /// </summary>
        private int mTimeInfoWidth = 20;

        // hide Y column if XY display is selected
        private int mXSignalIndex = -1;
        private bool mIsOwnData = false;

        // if true signal is dragged
        private bool mMouseDownHere = false;

        // Controls
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl mGraphicLegendGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mGraphicLegendGridView;
        private DevExpress.XtraGrid.Columns.GridColumn mColActivate;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mRepItemCheckEditActivate;
        private DevExpress.XtraGrid.Columns.GridColumn mColColor;
        private GroupingHelper.RepositoryItemSquareColorEdit mRepItemColorEdit;
        private DevExpress.XtraGrid.Columns.GridColumn mColName;
        private DevExpress.XtraGrid.Columns.GridColumn mColY;
        private TextBox mTbTimeInfo0;
        private ContextMenuStrip mContextMenuStrip;
        private ToolStripMenuItem mMenuItemAddSignals;
        private ToolStripMenuItem mMenuItemAddVariables;
        private ToolStripMenuItem mMenuItemAddDiagParams;
        private ToolStripMenuItem mMenuItemUserDefinedSignals;
        private ToolStripMenuItem mMenuItemCANSignals;
        private ToolStripMenuItem mMenuItemJ1939ParmGroup;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mMenuItemChangeValue;
        private ToolStripSeparator mToolStripSeparatorChangeValue;
        private ToolStripMenuItem mMenuItemConfiguration;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mMenuItemConnectionType;
        private ToolStripMenuItem mMenuItemLine;
        private ToolStripMenuItem mMenuItemSteps;
        private ToolStripMenuItem mMenuItemDots;
        private ToolStripMenuItem mMenuItemHorizontal;
        private ToolStripMenuItem mMenuItemSamples;
        private ToolStripMenuItem mMenuItemPoint;
        private ToolStripMenuItem mMenuItemSquare;
        private ToolStripMenuItem mMenuItemCircle;
        private ToolStripMenuItem mMenuItemDisplay;
        private ToolStripMenuItem mMenuItemPhys;
        private ToolStripMenuItem mMenuItemRaw;
        private ToolStripSeparator mToolStripSeparatorTypes;
        private ToolStripMenuItem mMenuItemCut;
        private ToolStripMenuItem mMenuItemCopy;
        private ToolStripMenuItem mMenuItemPaste;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem mMenuItemRemove;
        private ToolStripSeparator mToolStripSeparatorRemove;
        private ToolStripMenuItem mMenuItemYAxisPosition;
        private DevExpress.XtraGrid.Columns.GridColumn mColDy;
        private DevExpress.XtraGrid.Columns.GridColumn mColBin;
        private DevExpress.XtraGrid.Columns.GridColumn mColHex;
        private DevExpress.XtraGrid.Columns.GridColumn mColDiffSignals;
        private DevExpress.XtraGrid.Columns.GridColumn mColMin;
        private DevExpress.XtraGrid.Columns.GridColumn mColMax;
        private DevExpress.XtraGrid.Columns.GridColumn mColFullName;
        private DevExpress.XtraGrid.Columns.GridColumn mColXOffset;
        private DevExpress.XtraGrid.Columns.GridColumn mColOrder;
        private DevExpress.XtraGrid.Columns.GridColumn mColGroupOrder;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit mRepItemMemoEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mRepItemTextEdit;
        private ErrorProvider mErrorProvider;
        private ToolStripMenuItem mMenuItemTriangleUp;
        private ToolStripMenuItem mMenuItemTriangleDown;
        private ToolStripMenuItem mMenuItemPlus;
        private ToolStripMenuItem mMenuItemCross;
        private ToolStripMenuItem mMenuItemAddMOSTSignals;
        private ToolStripMenuItem mMenuItemAddSysVar;
        private ToolStripMenuItem mMenuItemJ1939Indicator;
        private ToolStripMenuItem mMenuItemEdit;
        private ToolStripMenuItem mMenuItemSelectAll;
        private Panel mPanelTimeInfoWithFreePlace;
        private Panel mPanelTimeInfo;
        private Label mLbTimeSignalColor;
        private TextBox mTbTimeInfo6;
        private TextBox mTbTimeInfo5;
        private TextBox mTbTimeInfo4;
        private TextBox mTbTimeInfo3;
        private TextBox mTbTimeInfo2;
        private TextBox mTbTimeInfo1;
        private Label mLbTimeInfoSpace;
        private ToolStripMenuItem mMenuItemShowSamples;
        private ToolStripSeparator toolStripSeparator2;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox mRepItemImageComboBox;
        private DevExpress.Utils.ImageCollection mImageCollectionXSignal;
        private ToolStripMenuItem mMenuItemUseAsXAxis;
        private ToolStripMenuItem mMenuItemCommonAxis;
        private ToolStripMenuItem mMenuItemAddFunctionBusValues;

        // -----------------------
        // Constructor / Destructor
        // -----------------------

        public LegendPanel()
        {
            // Designer-created controls must exist before any of the setup below can reference
            // them.
            InitializeComponent();

            // The tooltip controller is replaced first so the ShowTooltip handler is attached to
            // the controller the grid actually uses.
            mGraphicLegendGridControl.ToolTipController = new Vector.Common.DevExpress.XtraToolTipController();
            mGraphicLegendGridControl.ToolTipController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(ShowTooltip);

            //As dots ('.') can occur in the signal names level 1 node shouldn't be indented to avoid ambiguity in displaying nodes.
            mGraphicLegendGridView.LevelIndent = mColActivate.Width / 3;

            // Initialize XtraGridGeneralService
            mGridService = new XtraGridGeneralService(mGraphicLegendGridView);
            mKeyboardNavigationService = new XtraGridKeyboardNavigationService(mGraphicLegendGridView);
            // Multi-select editing is limited to the Activate and XOffset columns, so only those
            // two columns can be edited for several selected rows at once.
            mMultiSelectEditService = new XtraGridMultiSelectEditService(mGraphicLegendGridView, new GridColumn[] { mColActivate, mColXOffset});


            // This panel is passed as the grouping host, which works because the class implements
            // IGroupingPresenterListHost.
            mGroupingUtils = new JaldaNex.Graphic.GroupingHelper.GroupingUtils(this, mGraphicLegendGridView, false);

            // Initialize list of LegendPresenter
            mLegendList = new BindingList<LegendPresenter>();
            // Binding the BindingList lets the grid follow additions and removals in mLegendList;
            // changes to properties of existing entries are made visible by the explicit
            // RefreshData and RefreshRowCell calls elsewhere.
            mGraphicLegendGridControl.DataSource = mLegendList;

            // Apply additional appearance settings
            mGridService.InitAppearance();

            // The array is filled in reverse, so index 0 holds mTbTimeInfo6 and index 6 holds
            // mTbTimeInfo0.
            mTimeInfoTextList = new TextBox[] {mTbTimeInfo6, mTbTimeInfo5, mTbTimeInfo4, 
               mTbTimeInfo3, mTbTimeInfo2, mTbTimeInfo1, mTbTimeInfo0};

            // allow adding time signals via drag and drop
            for (int i = 0; i < TimeTextLinesCount; i++)
            {
                mTimeInfoTextList[i].AllowDrop = true;
                mTimeInfoTextList[i].DragEnter += new DragEventHandler(TimeInfo_DragEnter);
                mTimeInfoTextList[i].DragDrop += new DragEventHandler(TimeInfo_DragDrop);
            }

            // Initialize the columnVisibleList
            for (int i = 0; i < mColumnVisible.Capacity; i++)
            {
                // Uses Capacity (12) as the bound because the list is still empty at this point.
                mColumnVisible.Add(false);
            }

            mGuiValidator = new GUIValidator();

            //Initialize GuiValidator: knows about validation, error class and err provider for showing errors (one each).
            mGuiValidator.General.RegisterErrorProviderForErrorClass(ValidationErrorClass.FormatError, mErrorProvider);

            //Validation event of control.
            mGraphicLegendGridControl.Validating += new CancelEventHandler(control_Validating);
        }

        /// <summary>
        /// Before disposal, and only when a GraphicView is attached, the current column layout is
        /// read from the grid and handed to the view through SetLegendGridLayout.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (mGraphicView != null)
            {
                // All three lists start empty; GetLegendGridLayout clears and fills them with one
                // entry per column.
                List<int> columnPosition = new List<int>(ColumnsCount);
                List<int> columnWidth = new List<int>(ColumnsCount);
                List<bool> columnVisibleList = new List<bool>(ColumnsCount);

                GetLegendGridLayout(ref columnVisibleList, ref columnPosition, ref columnWidth);

                mGraphicView.SetLegendGridLayout(ref mColumnVisible, ref columnPosition, ref columnWidth);


            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        // -----------------------
        // Public functions
        // -----------------------
        public void SetGraphicView(GraphicView graphicView)
        {
            // A null view is accepted and leaves the existing shortcut keys unchanged.
            mGraphicView = graphicView;

            // Fix X0227241
            if (mGraphicView != null)
            {
                // Ctrl+E goes to exactly one of the two add menu items, chosen by whether the view
                // reports variables as used in the context menu.
                if (mGraphicView.IsVarUsedInContextMenu())
                {
                    mMenuItemAddVariables.ShortcutKeys = Keys.E | Keys.Control;
                }
                else
                {
                    mMenuItemAddSysVar.ShortcutKeys = Keys.E | Keys.Control;
                }
            }
        }

        /// <summary>
        /// When a configuration is loaded this method is called to update the legend.
        /// </summary>
        public void SetLegendData(ref LegendInfoDataNet dataNet, ref List<int> selectedIndexList, bool initialization)
        {
            // For the initial load the time-info width is reset; the negated flag is passed to
            // DoSetUpdateLegendData, so it receives false during initialization and true
            // otherwise.
            if (initialization)
            {
                mTimeInfoWidth = 20;
            }

            // The Min/Max captions follow the current mMinMaxIsGlobal state, which other update
            // methods may have changed.
            if (mMinMaxIsGlobal)
            {
                mColMin.Caption = GlobalStringResources.MinGlobalHeader;
                mColMax.Caption = GlobalStringResources.MaxGlobalHeader;
            }
            else
            {
                mColMin.Caption = GlobalStringResources.MinLocalHeader;
                mColMax.Caption = GlobalStringResources.MaxLocalHeader;
            }
            DoSetUpdateLegendData(ref dataNet, ref selectedIndexList, !initialization);
        }

        /// <summary>
        /// Refreshes one row by index, changing the Min/Max captions only when the global/local
        /// mode actually switches, which avoids touching the column headers on every update.
        /// </summary>
        public void UpdateSignalDataInLegend(ref LegendSignalInfoDataNet signalInfoDataNet, int index, bool isMinMaxGlobal)
        {
            if (mIgnoreUpdate)
            {
                return;
            }
            // Caption-Update only if Local / Global has changed
            if (mMinMaxIsGlobal != isMinMaxGlobal)
            {
                mMinMaxIsGlobal = isMinMaxGlobal;
                if (mMinMaxIsGlobal)
                {
                    mColMin.Caption = GlobalStringResources.MinGlobalHeader;
                    mColMax.Caption = GlobalStringResources.MaxGlobalHeader;
                }
                else
                {
                    mColMin.Caption = GlobalStringResources.MinLocalHeader;
                    mColMax.Caption = GlobalStringResources.MaxLocalHeader;
                }
            }
            // The trailing true marks this as the last (and only) update of the batch.
            DoUpdateSignalData(signalInfoDataNet, index, true);
        }

        /// <summary>
        /// Update all signal data when min/max are recalculated locally
        /// </summary>
        public void UpdateAllSignalDataInLegend(ref List<LegendSignalInfoDataNet> signalListDataNet, bool isMinMaxGlobal)
        {
            // Ignored entirely while mIgnoreUpdate is set, including the caption change.
            if (mIgnoreUpdate)
            {
                return;
            }
            // Caption-Update only if Local / Global has changed
            if (mMinMaxIsGlobal != isMinMaxGlobal)
            {
                mMinMaxIsGlobal = isMinMaxGlobal;
                if (mMinMaxIsGlobal)
                {
                    mColMin.Caption = GlobalStringResources.MinGlobalHeader;
                    mColMax.Caption = GlobalStringResources.MaxGlobalHeader;
                }
                else
                {
                    mColMin.Caption = GlobalStringResources.MinLocalHeader;
                    mColMax.Caption = GlobalStringResources.MaxLocalHeader;
                }
            }

            // Position i in the list is used as row index i, so the list must be in the same order
            // as the grid rows.
            for (int i = 0; i < signalListDataNet.Count; i++)
            {
                // Only the last call gets true; for three signals the flags are false, false,
                // true.
                DoUpdateSignalData(signalListDataNet[i], i, (i >= signalListDataNet.Count - 1));
            }
        }

        /// <summary>
        /// Used for values at the current measurement point, which always show global Min/Max, so
        /// local mode is switched back before the row is filled.
        /// </summary>
        public void SetCurrentLegendData(ref LegendSignalInfoDataNet signalInfoDataNet, int index, short changeMask, List<String> timeInfo)
        {
            // set Min/Max not local
            if (!mMinMaxIsGlobal)
            {
                mMinMaxIsGlobal = true;
                mColMin.Caption = GlobalStringResources.MinGlobalHeader;
                mColMax.Caption = GlobalStringResources.MaxGlobalHeader;
            }

            DoSetCurrentLegendData(ref signalInfoDataNet, changeMask, index);
            // The time-info boxes are refreshed after the row data.
            FillTimeInfo(timeInfo);
        }

        public void InsertSignalToLegend(ref LegendSignalInfoDataNet dataNet, int index)
        {
            // A single insertion is always the last of its batch, so true is passed.
            DoInsertSignalToLegend(dataNet, index, true);
        }

        /// <summary>
        /// dataNet and indexList are parallel lists; indexList must be non-empty because its last
        /// entry becomes the focused row.
        /// </summary>
        public void InsertSignalsToLegend(ref List<LegendSignalInfoDataNet> dataNet, List<int> indexList)
        {
            for (int i = 0; i < dataNet.Count; i++)
            {
                // As in UpdateAllSignalDataInLegend, only the final insert receives true.
                DoInsertSignalToLegend(dataNet[i], indexList[i], (i >= dataNet.Count - 1));
            }

            // Focus moves to the last inserted row before the previous selection is cleared.
            mGraphicLegendGridView.FocusedRowHandle = indexList[indexList.Count - 1];
            for (int i = 0; i < mLegendList.Count; i++)
            {
                // Every previously selected row is unselected and its color shown again only if
                // colors are always shown, so old rows do not keep the selected coloring.
                if (mGraphicLegendGridView.IsRowSelected(i))
                {
                    mGraphicLegendGridView.UnselectRow(i);
                    if (mLegendList[i].ShowColor != mShowColorsAlways)
                    {
                        mLegendList[i].ShowColor = mShowColorsAlways;
                        mGraphicLegendGridView.RefreshRowCell(i, mColColor);
                    }
                }
            }

            // After clearing, exactly the inserted rows end up selected.
            for (int i = 0; i < indexList.Count; i++)
            {
                mGraphicLegendGridView.SelectRow(indexList[i]);
            }
        }

        /// <summary>
        /// columnsNet holds column indices (0 to 11); each is both recorded in mColumnVisible and
        /// applied to the grid so the two stay in step.
        /// </summary>
        public void UpdateColumnsForMeasuring(ref List<int> columnsNet, bool show)
        {
            // The flag is set only around the loop and cleared right after it.
            initializing = true;
            for (int i = 0; (i < columnsNet.Count); i++)
            {
                mColumnVisible[columnsNet[i]] = show;
                mGraphicLegendGridView.Columns[columnsNet[i]].Visible = show;
            }
            initializing = false;
        }

        /// <summary>
        /// The incoming size is converted from pixels to points using the text box's horizontal
        /// DPI, with 96 assumed if no Graphics object is obtained.
        /// </summary>
        public void SetFont(string fontName, int fontSize, bool fontIsItalic, bool fontIsBold, byte fontCharSet)
        {
            // Calculate DPI-independent TimeInfoFontSize
            float dpi = 96.0F;
            Graphics graphics = mTbTimeInfo0.CreateGraphics();
            if (graphics != null)
            {
                dpi = graphics.DpiX;
                // The Graphics object is disposed right after reading the DPI.
                graphics.Dispose();
                graphics = null;
            }
            // Sign is dropped before converting; for example fontSize -16 at 96 DPI gives 16*72/96
            // = 12 pt, and at 120 DPI gives 9.6, rounded to 10 pt.
            int infoFontSize = (int)Math.Round(Math.Abs(fontSize) * 72 / dpi, MidpointRounding.AwayFromZero);

            // Calculate FontStyle
            FontStyle style = FontStyle.Regular;
            if (fontIsBold)
            {
                style |= FontStyle.Bold;
            }
            if (fontIsItalic)
            {
                style |= FontStyle.Italic;
            }

            // The same Font instance is shared by the time-info boxes and every grid appearance.
            mFont = new Font(fontName, infoFontSize, style, GraphicsUnit.Point, fontCharSet);

            // Set Font for TimeInfo-TextBoxes
            for (int i = 0; i < TimeTextLinesCount; i++)
            {
                mTimeInfoTextList[i].Font = mFont;
            }

            // let's check if font changed
            bool fFontChanged = false;
            // The check runs before the appearances are overwritten, since afterwards the row font
            // would already be mFont.
            if (mGraphicLegendGridView.Appearance.Row.Font != mFont)
            {
                fFontChanged = true;
            }

            // Set mFont to all Legend Grid items
            foreach (AppearanceObject item in mGraphicLegendGridView.Appearance)
            {
                item.Font = mFont;
            }
            
            // recalc shortened signals if font changed
            if (fFontChanged)
            {
                // Signal name shortening depends on text width, so it is recalculated after a font
                // change.
                SetSignalNameShortening();
            }
        }

        /// <summary>
        /// color is a Win32 color value converted with ColorTranslator.FromWin32; when setColor is
        /// false the color label is cleared to Color.Empty.
        /// </summary>
        public void SetTimeInfo(List<string> timeInfo, int color, bool setColor)
        {
            if (setColor)
            {
                mLbTimeSignalColor.BackColor = ColorTranslator.FromWin32(color);
            }
            else
            {
                mLbTimeSignalColor.BackColor = Color.Empty;
            }

            FillTimeInfo(timeInfo);
        }

        /// <summary>
        /// Docks the time-info panel to the left or bottom and sizes it from the visible text
        /// boxes; the size is recalculated only when the dock side actually changes.
        /// </summary>
        public void SetTextPosition(bool toLeft)
        {
            int widthLabel = 0;
            int heightPanel = 0;

            for (int i = 0; i < TimeTextLinesCount; i++)
            {
                if (mTimeInfoTextList[i].Visible)
                {
                    // Only visible boxes count: the widest measured text sets the width and their
                    // heights are summed for the height.
                    SizeF size = TextRenderer.MeasureText(mTimeInfoTextList[i].Text, mTimeInfoTextList[i].Font);
                    if (size.Width > widthLabel)
                    {
                        widthLabel = (int)size.Width;
                    }

                    heightPanel = heightPanel + mTimeInfoTextList[i].Height;
                }
            }

            if (toLeft)
            {
                if (mPanelTimeInfoWithFreePlace.Dock != DockStyle.Left)
                {
                    mPanelTimeInfoWithFreePlace.Dock = DockStyle.Left;
                    // Width is the widest text plus the color label and spacer widths; for example
                    // 80 + 6 + 4 gives 90 pixels.
                    mPanelTimeInfoWithFreePlace.Width = widthLabel + mLbTimeSignalColor.Width + mLbTimeInfoSpace.Width;
                }
            }
            else
            {
                if (mPanelTimeInfoWithFreePlace.Dock != DockStyle.Bottom)
                {
                    mPanelTimeInfoWithFreePlace.Dock = DockStyle.Bottom;
                    // Height is the sum of visible box heights plus FixHeightLbPlaceHolder; three
                    // boxes of 20 pixels give 65.
                    mPanelTimeInfoWithFreePlace.Height = heightPanel + FixHeightLbPlaceHolder;
                }
            }
        }

        /// <summary>
        /// Copy the current grid layout to the selected list boxes
        /// </summary>
        public bool GetLegendGridLayout(ref List<bool> columnVisible, ref List<int> columnPosition, ref List<int> columnWidth)
        {
            // The caller's lists are emptied first, then filled with exactly ColumnsCount entries
            // in column order; the method always returns true.
            columnVisible.Clear();
            columnPosition.Clear();
            columnWidth.Clear();

            for (int i = 0; i < ColumnsCount; i++)
            {
                columnVisible.Add(mGraphicLegendGridView.Columns[i].Visible);
                // VisibleIndex gives the on-screen position, which can differ from the column's
                // index in the Columns collection.
                columnPosition.Add(mGraphicLegendGridView.Columns[i].VisibleIndex);
                columnWidth.Add(mGraphicLegendGridView.Columns[i].Width);
            }
            return true;
        }

        /// <summary>
        /// Update / Initialize XOffset from internal sources.
        /// </summary>
        /// <param name="indexList">Indices, where the XOffset should be changed</param>
        /// <param name="xoffsetList">List containing new XOffset-values</param>
        public void UpdateXOffset(ref List<int> indexList, ref List<long> xoffsetList)
        {
            // indexList and xoffsetList are parallel; each index is a row in mLegendList.
            for (int i = 0; i < indexList.Count; i++)
            {
                mLegendList[indexList[i]].XOffset = xoffsetList[i] / XOffsetDivisor;
            }
            // Property changes on existing presenters are not shown until the grid data is
            // refreshed.
            mGraphicLegendGridView.RefreshData();
        }

        /// <summary>
        /// Sets every row's displayed offset to zero and refreshes the grid once at the end.
        /// </summary>
        public void ResetXOffset()
        {
            // reset displayed value
            for (int i = 0; i < mLegendList.Count; i++)
            {
                mLegendList[i].XOffset = 0;
            }
            mGraphicLegendGridView.RefreshData();
        }
        /// <summary>
        /// Only sets the flag; it is read and cleared elsewhere.
        /// </summary>
        public void InternalDragDropOperation()
        {
            mIsInternalDragDropOperation = true;
        }

        /// <summary>
        /// With gray true only selected rows keep their color; with gray false every row shows it.
        /// </summary>
        public void SetGrayUnmarkedSignals(bool gray)
        {
            mShowColorsAlways = !gray;   
            
            for (int ii = 0; ii < mLegendList.Count; ii++)
            {
                // Here the list index is converted to a row handle before asking for selection.
                int handle = mGraphicLegendGridView.GetRowHandle(ii);
                bool needsColor = mShowColorsAlways || mGraphicLegendGridView.IsRowSelected(handle);
                // Only rows whose color state actually changes are repainted.
                if (mLegendList[ii].ShowColor != needsColor)
                {
                    mLegendList[ii].ShowColor = needsColor;
                    mGraphicLegendGridView.RefreshRowCell(handle, mColColor);                    
                }
            }
        }
        /// <summary>
        /// Replaces the selection with selectedIndexList and sets focus, falling back to row 0 if
        /// focusedIndex is out of range and the grid has rows.
        /// </summary>
        public void SetSelection(List<int> selectedIndexList, int focusedIndex)
        {
            // The flag stays true only until the end of this method.
            mSelectProgrammatically = true;
            
            // unselect all
            mGraphicLegendGridView.ClearSelection();

            foreach (int index in selectedIndexList)
            {
                mGraphicLegendGridView.SelectRow(index);
            }

            // focused row has to be selected first
            if (focusedIndex >= 0 && focusedIndex < mLegendList.Count)
            {
                // The focused row always gets its color shown, independent of the gray setting.
                mGraphicLegendGridView.FocusedRowHandle = focusedIndex;
                mLegendList[focusedIndex].ShowColor = true;
            }
            else if (mGraphicLegendGridView.RowCount > 0)
            {
                mGraphicLegendGridView.FocusedRowHandle = 0;
                mLegendList[0].ShowColor = true;
            }

            // select focused row (if none selected before) (# 1274)
            if (mGraphicLegendGridView.GetSelectedRows().GetLength(0) == 0 && mGraphicLegendGridView.FocusedRowHandle != int.MinValue)
            {
                // int.MinValue is the grid's invalid row handle, so this runs only when a row is
                // focused; it ensures at least one row ends up selected.
                mGraphicLegendGridView.SelectRow(mGraphicLegendGridView.FocusedRowHandle);
            }

            mSelectProgrammatically = false;
        }

        /// <summary>
        /// Works like SetSelection but keeps the existing selection and does not raise
        /// mSelectProgrammatically.
        /// </summary>
        public void SetSelectedIndex(int focusedIndex)
        {
            // focused row has to be selected first
            if (focusedIndex >= 0 && focusedIndex < mLegendList.Count)
            {
                mGraphicLegendGridView.FocusedRowHandle = focusedIndex;
                mLegendList[focusedIndex].ShowColor = true;
            }
            else if (mGraphicLegendGridView.RowCount > 0)
            {
                mGraphicLegendGridView.FocusedRowHandle = 0;
                mLegendList[0].ShowColor = true;
            }

            // select focused row (if none selected before) (# 1274)
            if (mGraphicLegendGridView.GetSelectedRows().GetLength(0) == 0 && mGraphicLegendGridView.FocusedRowHandle != int.MinValue)
            {
                mGraphicLegendGridView.SelectRow(mGraphicLegendGridView.FocusedRowHandle);
            }
        }
        /// <summary>
        /// With an X signal chosen, the configuration is switched to XY display and the Y groups
        /// are rebuilt so that signal sits alone in the first group; otherwise only the mode is set
        /// back to time display.
        /// </summary>
        public void ChangeGraphicMode(ref ConfigurationDataNet configData)
        {
            // move signal to X-Axis
            if (mXSignalIndex >= 0)
            {
                // change X display mode
                configData.mXAxisModeData.XAxisMode = EnumXAxisMode.eXYDisplay;
                // show first signal
                configData.mXAxisModeData.SignalIndex = 0;

                // get X signal
                SignalNet signalXAxis = configData.mXAxisModeData.Signals[mXSignalIndex];

                // Get Y group list
                List<SignalsGroupNet> groupsList = configData.mSignalsYAxisData.Groups;

                // The rebuilt group list; it replaces the configuration's groups in one step at
                // the end.
                List<SignalsGroupNet> newGroupsList = new List<SignalsGroupNet>();

                // search for X signal
                SignalNet selectedSignal = null;
                // The X signal is found in the Y groups by OriginalIndex, not by reference, and
                // only its first occurrence is moved.
                foreach (SignalsGroupNet grp in groupsList)
                {
                    foreach (SignalNet signal in grp.Signals)
                    {
                        // got signal
                        if (signal.OriginalIndex == signalXAxis.OriginalIndex)
                        {
                            // The new single-signal group takes color, range and axis caption from
                            // the signal itself.
                            SignalsGroupNet newGroup = new SignalsGroupNet(true); // one signal per group
                            newGroup.Signals.Add(signal);
                            newGroup.Color = signal.Color;
                            newGroup.Min = signal.Min;
                            newGroup.Max = signal.Max;
                            newGroup.YAxisCaption = signal.YAxisCaption;
                            // put X signal to index 0
                            newGroupsList.Add(newGroup);
                            selectedSignal = signal;
                            break;
                        }
                    }
                    // The signal is removed from its old group only after the loop over that group
                    // ends, so the collection is not changed during its enumeration.
                    if (selectedSignal != null)
                    {
                        // remove selected signal
                        grp.Signals.Remove(selectedSignal);
                        break;
                    }
                }

                // now move all groups with single signals to begin of the signal list
                foreach (SignalsGroupNet grp in groupsList)
                {
                    // Groups left with one signal become single-signal groups built from that
                    // signal; groups emptied by the removal are dropped. For example, with groups
                    // A{s1,s2} and B{s3} and X = s2, the result is [s2], [s1], [s3], and s1 now
                    // carries its own color and range instead of A's.
                    if (grp.Signals.Count == 1)
                    {
                        // create new group and add signal
                        SignalsGroupNet newGroup = new SignalsGroupNet(true); // one signal per group
                        SignalNet signal = grp.Signals[0];
                        newGroup.Signals.Add(signal);
                        newGroup.Color = signal.Color;
                        newGroup.Min = signal.Min;
                        newGroup.Max = signal.Max;
                        newGroup.YAxisCaption = signal.YAxisCaption;
                        // add to list
                        newGroupsList.Add(newGroup);
                    }
                    else if (grp.Signals.Count > 1)
                    {
                        // create new group and copy group data
                        SignalsGroupNet newGroup = new SignalsGroupNet(false); // multiple signals per group
                        newGroup.Color = grp.Color;
                        newGroup.Invalid = grp.Invalid;
                        newGroup.Max = grp.Max;
                        newGroup.Min = grp.Min;
                        newGroup.Name = grp.Name;
                        newGroup.YAxisCaption = grp.YAxisCaption;

                        // add signals to new group
                        foreach (SignalNet signal in grp.Signals)
                        {
                            newGroup.Signals.Add(signal);
                        }

                        // add new group to list
                        newGroupsList.Add(newGroup);
                    }
                }

                // The list is cleared and refilled in place, so any holder of the same list
                // instance sees the new groups.
                configData.mSignalsYAxisData.Groups.Clear();
                configData.mSignalsYAxisData.Groups.AddRange(newGroupsList);
                // The first signal of the first group is activated; when the X signal was found
                // this is the X signal.
                configData.mSignalsYAxisData.Groups[0].Signals[0].Active = true;

                // full accuracy
                configData.mOptimizationData.Accuracy = EnumAccuracy.eFull;

                // no vertical line
                configData.mDiagramData.ShowMarkerBar = false;
            }
            else
            {
                // change mode
                configData.mXAxisModeData.XAxisMode = EnumXAxisMode.eTimeDisplay;
            }
        }
    }
}
