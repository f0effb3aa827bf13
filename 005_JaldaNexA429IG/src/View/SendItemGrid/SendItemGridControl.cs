/*
 * Shows the send list as a DevExpress grid with one row per FramePresenter, each built from a
 * SendListItem. Most actions do not change the list here: add, delete, copy, paste, drop, undo,
 * redo, send toggles and cell edits are raised as internal events for subscribers. AddItems and
 * RemoveItems are the methods that change which rows exist. After AddItems, the grid's DataSource
 * and the Items property are the same List<FramePresenter>, filled by hand with the currency
 * manager off. Presenters get their change handlers when added and lose them when removed. Grid
 * event handlers drive cell drawing, editor choice, custom sorting, the drop-position marker and
 * keyboard shortcuts, and new rows get a decimal list position between their neighbours or past
 * the current maximum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Model.FrameModel;
using JaldaNex.A429.IG.Model.Persistence.GUI;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Properties;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View.Presenters;
using JaldaNex.A429.IG.View.SendItemGrid.DragDropAndCopyPaste;
using JaldaNex.Miscellaneous;
using Vector.Common.DevExpress;
using Vector.ValidationFramework;

namespace JaldaNex.A429.IG.View.SendItemGrid
{
    public partial class SendItemGridControl : UserControl
    {
        /// <summary>
        /// Set to true by OpenColumnConfiguration and back to false when the customization form
        /// hides or the handle is destroyed. The HandleDestroyed handler calls DestroyCustomization
        /// only while this is true.
        /// </summary>
        bool mCustomizationFormOpen = false;

        /// <summary>
        /// Popup host for the TriggerConditionEditorControl used by the trigger column.
        /// ConfigureGridCellEditors creates it and adds it to components, so the designer's Dispose
        /// disposes it along with the other components.
        /// </summary>
        DevExpress.XtraEditors.PopupContainerControl mTriggerPopupContainerControl;
        /// <summary>
        /// Before the first AddItems this is an empty list that is not bound to the grid. AddItems
        /// then points it at the grid's DataSource list, so a later Items.Remove in
        /// RemovePresenters takes the row out of the data the grid shows.
        /// </summary>
        internal List<FramePresenter> Items { get; private set; }
        /// <summary>
        /// Hit info of a left press inside a valid row with no modifier keys held. MouseMove uses
        /// its HitPoint as the centre of the drag threshold, and every MouseDown resets it to null.
        /// </summary>
        DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo mDragAndDropSourceInfo = null;

        internal event EventHandler UndoTriggeredInSendList;

        internal event EventHandler RedoTriggeredInSendList;

        /// <summary>
        /// Raised with the sender presenter whenever a presenter reports ListPositionChangedInGUI.
        /// </summary>
        internal event EventHandler<SendItemChangedEventArgs> ItemPositionChanged;

        internal event EventHandler<DbFrameAddedEventArgs> DbFrameAdded;

        internal event EventHandler<RawFrameAddedEventArgs> RawFrameAdded;

        internal event EventHandler<SendItemChangedEventArgs> FramePropertiesChanged;

        internal event EventHandler<SendItemChangedEventArgs> UserCommentChanged;

        internal event EventHandler<SendItemChangedEventArgs> TriggerConditionChanged;

        /// <summary>
        /// Raised by the manual send button, and by OnTriggerActiveChangedInGUI once for each
        /// periodic row it stops and once for the focused row.
        /// </summary>
        internal event EventHandler<SendItemChangedEventArgs> ToggleSendItemCommandIssued;

        internal event EventHandler<MultipleSendItemChangedEventArgs> SendItemSelectionChanged;

        /// <summary>
        /// Carries the presenters that were selected for deletion plus the focused row.
        /// OnDeleteSelectedSendItem recomputes the next free position only when this event has
        /// subscribers.
        /// </summary>
        internal event EventHandler<MultipleSendItemChangedEventArgs> DeleteSendItemCommandIssued;

        /// <summary>
        /// The args carry the selected presenters and this control's hash code, which lets
        /// receivers tell which grid produced the copy.
        /// </summary>
        internal event EventHandler<SendListItemCopyEventArgs> SendItemCopy;

        /// <summary>
        /// Used for both clipboard paste and drag-and-drop. The args' DataType tells the two apart,
        /// and drops also carry the original DragEventArgs.
        /// </summary>
        internal event EventHandler<DropOrPasteEventArgs> SendItemDropOrPaste;

        /// <summary>
        /// Raised on every DragOver with the grid hit info, the drag args and this control's hash
        /// code.
        /// </summary>
        internal event EventHandler<ItemDragOverSendListItemEventArgs> ItemDragOverSendList;

        internal event EventHandler SelectDatabaseItemTriggered;

        internal event EventHandler DragAndDropTriggered;

        internal event EventHandler A429XDataImportTriggeredInGui;

        //Whether the context menu of the SendList was opened without selection or hit info
        bool mContextMenuOpenedWithoutRowSelection = false;
        /// <summary>
        /// Backing field of EnableManualSendingButtons. The send button only raises a toggle while
        /// this is true, and while it is true rows with an active trigger lock their ID and Channel
        /// cells.
        /// </summary>
        bool mEnableManualSendButtons = false;
        /// <summary>
        /// Holds the inverse of the last AssignValueToProperty result from ValidatingEditor. True
        /// makes ReactivateCurrentEditor show the editor again so the entry can be corrected.
        /// </summary>
        bool mContainsInvalidValue = false;
        /// <summary>
        /// True only while AddItems fills the list. During that time
        /// mSendItemGridView_FocusedRowChanged leaves the selection alone and raises no
        /// SendItemSelectionChanged.
        /// </summary>
        bool mIsDataSourceUpdate = false;

        /// <summary>
        /// Filled by InitColumnsNeedSetEditorExplicit with colID and colName. Only for these
        /// columns does ReactivateCurrentEditor hide the active editor and show it again.
        /// </summary>
        List<GridColumn> mColumnsSetEditorAfterSorting;

        /// <summary>
        /// One past the highest PositionInList seen so far. New frames use it when there is no pair
        /// of neighbours to place them between. For items at positions 0, 1 and 4 it becomes 5.
        /// </summary>
        private decimal mCurrentMaxPositionNumber = 0;
        
        /// <summary>
        /// Both services wrap the grid view, so InitializeVectorServices must run after
        /// InitializeComponent has created mSendItemGridView.
        /// </summary>
        protected XtraGridGeneralService XtraGridUtilityService { get; private set; }
        protected XtraGridKeyboardNavigationService XtraGridKeyboardNavigationService { get; private set; }

        //Drag and drop traits
        DevExpress.XtraGrid.Views.Grid.GridView mDragDropGridView;
        /// <summary>
        /// int.MinValue means no drop target, and SendItemList_Paint then draws nothing. A value
        /// equal to or greater than the row count means after the last row.
        /// </summary>
        private int mDropTargetRowHandle = int.MinValue;

        /// <summary>
        /// Setting this refreshes the grid, so that read-only drawing and the send-button behaviour
        /// that depend on it are shown at once.
        /// </summary>
        internal bool EnableManualSendingButtons
        {
            get
            {
                return mEnableManualSendButtons;
            }
            set
            {
                mEnableManualSendButtons = value;
                RefreshSendItemGrid();
            }
        }

        /// <summary>
        /// The setter invalidates the grid control so that SendItemList_Paint redraws the drop
        /// marker at the new position. Nothing is invalidated before a drag or mouse press has set
        /// mDragDropGridView.
        /// </summary>
        internal int DropTargetRowHandle
        {
            get
            {
                return mDropTargetRowHandle;
            }
            set
            {
                mDropTargetRowHandle = value;
                if (mDragDropGridView != null)
                {
                    mDragDropGridView.GridControl.Invalidate();
                }
            }
        }

        /// <summary>
        /// Reads row handles from GetSelectedRows and maps each one to its row object. Rows that
        /// are not FramePresenter give null entries here; GetAllRowsAsFramePresenter leaves such
        /// rows out instead.
        /// </summary>
        internal List<FramePresenter> GetSelectedRowsAsFramePresenter()
        {
            List<FramePresenter> selectedPresenters = new List<FramePresenter>();
            int[] selectedIndices = mSendItemGridView.GetSelectedRows();
            foreach (int index in selectedIndices)
            {
                selectedPresenters.Add(mSendItemGridView.GetRow(index) as FramePresenter);
            }
            return selectedPresenters;
        }

        /// <summary>
        /// Walks visible row handles 0 to RowCount-1, so the result follows the current sort order
        /// rather than the order of Items.
        /// </summary>
        internal List<FramePresenter> GetAllRowsAsFramePresenter()
        {
            List<FramePresenter> allPresenters = new List<FramePresenter>();
            for (int i = 0; i < mSendItemGridView.RowCount; i++)
            {
                FramePresenter presenter = mSendItemGridView.GetRow(i) as FramePresenter;
                if (presenter != null)
                {
                    allPresenters.Add(presenter);
                }
            }
            return allPresenters;
        }

        /// <summary>
        /// The getter builds a new list on every read. The setter adds to the current selection
        /// without clearing it first. It finds each presenter by ItemID in Items and then converts
        /// that data source index to a row handle. Null clears the selection.
        /// </summary>
        internal List<FramePresenter> SelectedPresenters
        {
            get
            {
                return GetSelectedRowsAsFramePresenter();
            }
            set
            {
                if (value != null)
                {
                    foreach (FramePresenter presenter in value)
                    {
                        int rowHandle = mSendItemGridView.GetRowHandle(GetDataSourceIndexByItemId(presenter.GetSendListItem().ItemID));
                        mSendItemGridView.SelectRow(rowHandle);
                    }
                }
                else
                {
                    mSendItemGridView.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Setting a presenter focuses its row by ItemID, replacing the selection with that row.
        /// Setting null only clears the selection and leaves the focused row where it was.
        /// </summary>
        internal FramePresenter FocusedPresenter
        {
            get { return mSendItemGridView.GetFocusedRow() as FramePresenter; }
            set
            {
                if (value != null)
                {
                    FocusSendItemByID(value.GetSendListItem().ItemID);
                }
                else
                {
                    mSendItemGridView.ClearSelection();
                }
            }
        }

        /// <summary>
        /// The order matters. InitializeComponent creates the view that the services wrap,
        /// FieldNames must be bound before any data arrives, and ConfigureGridCellEditors fills the
        /// channel combo from settings.NumberOfA429Channels.
        /// </summary>
        public SendItemGridControl(Util.CANWinSettings settings)
        {
            HandleDestroyed += new EventHandler(XtraGridUserControl_HandleDestroyed);
            InitializeComponent();
            InitializeVectorServices();

            BindColumnsToProperties();
            InitColumnsNeedSetEditorExplicit();

            // fill data source manually instead of binding to a BindingSource for code tracing purposes
            mSendItemGridView.DisableCurrencyManager = true;
            // DisableCurrencyManager is set before any data source exists, so AddItems later binds
            // a plain list whose changes appear only through RefreshData.
            Items = new List<FramePresenter>();

            ConfigureGridCellEditors(settings.NumberOfA429Channels);
        }

        /// <summary>
        /// Builds the same list as GetSelectedRowsAsFramePresenter, null entries included.
        /// OnCopySendItems uses it to decide whether there is anything to copy.
        /// </summary>
        internal List<FramePresenter> GetSelectedPresenters()
        {
            int[] selectedIndices = mSendItemGridView.GetSelectedRows();
            List<FramePresenter> selectedPresenters = new List<FramePresenter>();
            FramePresenter selectedPresenter;
            foreach (int index in selectedIndices)
            {
                selectedPresenter = mSendItemGridView.GetRow(index) as FramePresenter;
                selectedPresenters.Add(selectedPresenter);
            }

            return selectedPresenters;
        }

        /// <summary>
        /// The insert position is the row after the last handle that GetSelectedRows returns, or -1
        /// with no selection. CreateDropOrPasteEventArgs turns that position into the position pair
        /// for the event. The grid is refreshed after subscribers have handled the paste.
        /// </summary>
        private void PasteItems()
        {
            DropOrPasteEventArgs eventArgs = CreateDropOrPasteEventArgs(GetRowHandleForInsertPosition());
            eventArgs.DataType = TypeOfInsert.Paste;
            SendItemDropOrPaste(this, eventArgs);
            RefreshSendItemGrid();
        }

        /// <summary>
        /// Hides every column first by setting VisibleIndex to -1. Columns that the stored settings
        /// do not mention therefore stay hidden. The settings then reapply through the
        /// name-to-column mapping.
        /// </summary>
        internal void ApplySettings(GridViewSettings settings)
        {
            foreach (GridColumn col in GetXtraGridView().Columns)
            {
                col.VisibleIndex = -1;
            }

            settings.ApplySettings(GetPersistenceNameToColumnMapping());
        }

        /// <summary>
        /// Writes each of the columns in GetPersistenceNameToColumnMapping under its persistence
        /// name. ApplySettings reads them back through the same mapping.
        /// </summary>
        internal void FillSettingsInto(GridViewSettings settings)
        {
            foreach (Tuple<string, GridColumn> columnMapping in GetPersistenceNameToColumnMapping())
            {
                settings.AddColumn(columnMapping.Item2, columnMapping.Item1);
            }
        }

        /// <summary>
        /// Subscribes view_HideCustomizationForm on every call. That handler removes itself when
        /// the form hides, so each open leaves a single subscription.
        /// </summary>
        internal void OpenColumnConfiguration()
        {
            GridView view = GetXtraGridView();
            view.HideCustomizationForm += new EventHandler(view_HideCustomizationForm);
            view.ColumnsCustomization();
            mCustomizationFormOpen = true;
        }

        private void InitializeVectorServices()
        {
            XtraGridUtilityService = new XtraGridGeneralService(GetXtraGridView());
            XtraGridKeyboardNavigationService = new XtraGridKeyboardNavigationService(GetXtraGridView());
        }

        /// <summary>
        /// Only presenters whose ArePropertyValuesValid is already true get their general
        /// validation results reset. Presenters currently flagged invalid keep their results.
        /// </summary>
        internal void ResetAllErrorProvider()
        {
            foreach (FramePresenter preseneter in Items)
            {
                if(preseneter.ArePropertyValuesValid)
                {
                    preseneter.ValidationResultContainer.General.Reset(true, true);
                    preseneter.ArePropertyValuesValid = true;
                }
            }
        }

        private void InitColumnsNeedSetEditorExplicit()
        {
            // this is a bug in the DevExpress-Grid, that it's not set correctly if there are multiple columns with drop downs
            mColumnsSetEditorAfterSorting = new List<GridColumn>();
            // ReactivateCurrentEditor looks only at these two columns when it decides whether to
            // hide and reshow the editor after validation.
            mColumnsSetEditorAfterSorting.Add(colID);
            mColumnsSetEditorAfterSorting.Add(colName);
        }

        internal void DisableConfigurationChanges()
        {
            // Disables the whole user control, so the grid, its editors and the context menu stop
            // taking input.
            Enabled = false;
        }

        internal List<Tuple<string, GridColumn>> GetPersistenceNameToColumnMapping()
        {
            // Returns a new list on every call, pairing each stored column name with its designer
            // column. ApplySettings and FillSettingsInto both rely on this mapping, so a column
            // missing here is neither saved nor restored.
            return new List<Tuple<string, GridColumn>>()
            {
                new Tuple<string, GridColumn>(PersistentColumnNames.colName, colName),
                new Tuple<string, GridColumn>(PersistentColumnNames.colDatabaseComment, colDatabaseComment),
                new Tuple<string, GridColumn>(PersistentColumnNames.colChannelSettingsDisplay, colChannelSettingsDisplay),
                new Tuple<string, GridColumn>(PersistentColumnNames.colUserComment, colUserComment),
                new Tuple<string, GridColumn>(PersistentColumnNames.colID, colID),
                new Tuple<string, GridColumn>(PersistentColumnNames.colChannel, colChannel),
                new Tuple<string, GridColumn>(PersistentColumnNames.colTriggerType, colTriggerType),
                new Tuple<string, GridColumn>(PersistentColumnNames.colSend, colSend),
                new Tuple<string, GridColumn>(PersistentColumnNames.colPositionInList, colPositionInList),
                new Tuple<string, GridColumn>(PersistentColumnNames.colRowNumber, colRowNumber),
                new Tuple<string, GridColumn>(PersistentColumnNames.colGapTime, colGapTime),
                new Tuple<string, GridColumn>(PersistentColumnNames.colUseChnDefaults, colUseChnDefaults),
                new Tuple<string, GridColumn>(PersistentColumnNames.colParity, colParity)
            };
        }

        /// <summary>
        /// Keys under which FillSettingsInto writes the columns and ApplySettings looks them up.
        /// They equal the designer names of the columns.
        /// </summary>
        private static class PersistentColumnNames
        {
            internal static readonly string colItemType = "colItemType";
            internal static readonly string colName = "colName";
            internal static readonly string colDatabaseComment = "colDatabaseComment";
            internal static readonly string colChannelSettingsDisplay = "colChannelSettingsDisplay";
            internal static readonly string colUserComment = "colUserComment";
            internal static readonly string colGapTime = "colGapTime";
            internal static readonly string colUseChnDefaults = "colUseChnDefaults";
            internal static readonly string colParity = "colParity";
            internal static readonly string colID = "colID";
            internal static readonly string colChannel = "colChannel";
            internal static readonly string colDataLengthCode = "colDataLengthCode";
            internal static readonly string colTriggerType = "colTriggerType";
            internal static readonly string colSend = "colSend";
            internal static readonly string colPositionInList = "colPositionInList";
            internal static readonly string colRowNumber = "colRowNumber";

        }

        internal GridView GetXtraGridView()
        {
            // The control has a single view. Persistence, the services and the customization form
            // all work on this view.
            return mSendItemGridView;
        }

        internal void OpenDatabaseFrameDialog()
        {
            // Only raises SelectDatabaseItemTriggered. With no subscriber nothing happens.
            OnSendItemDatabaseSelection(EventArgs.Empty);
        }

        internal void SetCANoeSettings(CANWinSettings settings)
        {
            //Update combo box choices
            XtraGridUtilities.SetSelectableChannelsForEditor(settings.NumberOfA429Channels, repositoryItemChannelComboBox);
            // The combo's channel choices are refilled before the refresh, so the cells are
            // redrawn against the new channel count.
            RefreshSendItemGrid();
        }

        private void BindColumnsToProperties()
        {
            // Each FieldName is the presenter property that the column shows. The same name is
            // passed to AssignValueToProperty when an edit is validated, and to
            // ShouldPropertyBeReadOnly when cells are drawn or edited.
            colName.FieldName = FramePresenter.PropertyNames.Name;
            colDatabaseComment.FieldName = FramePresenter.PropertyNames.DatabaseComment;
            colChannelSettingsDisplay.FieldName = FramePresenter.PropertyNames.ChannelSettingsDisplay;
            colUserComment.FieldName = FramePresenter.PropertyNames.UserComment;
            colGapTime.FieldName = FramePresenter.PropertyNames.GapTime;
            colUseChnDefaults.FieldName = FramePresenter.PropertyNames.UseChannelDefaults;
            colParity.FieldName = FramePresenter.PropertyNames.Parity;
            colID.FieldName = FramePresenter.PropertyNames.ID;
            colChannel.FieldName = FramePresenter.PropertyNames.Channel;
            colTriggerType.FieldName = FramePresenter.PropertyNames.TriggerCondition;
            colSend.FieldName = FramePresenter.PropertyNames.TriggerActive;
            colPositionInList.FieldName = FramePresenter.PropertyNames.ListPosition;
            colRowNumber.FieldName = FramePresenter.PropertyNames.RowNumber;
        }

        private bool AssignColumnValueToFramePresenter(GridColumn column, FramePresenter presenter, object value)
        {
            // The presenter does the conversion and validation. Its bool result decides in
            // ValidatingEditor whether the editor is reopened.
            string propertyName = column.FieldName;

            return presenter.AssignValueToProperty(propertyName, value);
        }

        /// <summary>
        /// Callback for the trigger editor. It returns null when no row is focused, or when the
        /// focused row's channel is unknown, inactive, not a transmit channel or has a zero baud
        /// rate. Otherwise it gives the word duration and the minimum cycle that includes the row's
        /// GapTime, both in milliseconds.
        /// </summary>
        internal TriggerConditionEditorControl.A429WordDuration GetSelectedA429WordDurationCallback()
        {
            TriggerConditionEditorControl.A429WordDuration result = null;
            if (FocusedPresenter != null)
            {
                A429ChannelSettings currentChannel = A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(FocusedPresenter.Channel.ChannelNumber); 

                if (currentChannel != null && currentChannel.ChannelActive && currentChannel.TxChannel && currentChannel.Baudrate > 0u)
                {
                    result = new TriggerConditionEditorControl.A429WordDuration();
                    result.DurationWithActualGap = A429BitTiming.GetWordValidMinCycleInmS(currentChannel.Baudrate, FocusedPresenter.GapTime);
                    result.Duration = A429BitTiming.GetWordDurationInmS(currentChannel.Baudrate);
                }
            }
            return result;
        }

        private void ConfigureGridCellEditors(uint numberOfChannels)
        {
            //Two level popup to get actual value
            mTriggerPopupContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
            // The popup host gets one TriggerConditionEditorControl. Its ValueChanged is routed to
            // TriggerConditionValueChanged, which writes into the focused row. The repository
            // item's QueryPopUp is routed to the editor's own OnQueryPopUp.
            this.mTriggerPopupContainerControl.SuspendLayout();
            TriggerConditionEditorControl editor = new TriggerConditionEditorControl();
            editor.SetA429WordDurationCallback(new TriggerConditionEditorControl.SelectedA429WordDurationDelegate(GetSelectedA429WordDurationCallback));
            editor.ValueChanged += new EventHandler<TriggerConditionChangedEventArgs>(TriggerConditionValueChanged);
            repositoryItemTriggerTypeEditor.QueryPopUp += new CancelEventHandler(editor.OnQueryPopUp);
            this.mTriggerPopupContainerControl.Controls.Add(editor);
            this.mTriggerPopupContainerControl.AutoSize = true;
            this.mTriggerPopupContainerControl.ResumeLayout();
            // Adding the host to components ties its lifetime to this control's Dispose.
            this.components.Add(this.mTriggerPopupContainerControl);
            repositoryItemTriggerTypeEditor.PopupControl = this.mTriggerPopupContainerControl;

            // The channel combo gets its choices from the channel count, and the parity image
            // combo gets the fixed parity choices from XtraGridUtilities.
            XtraGridUtilities.SetSelectableChannelsForEditor(numberOfChannels, repositoryItemChannelComboBox);
            XtraGridUtilities.SetSelectableParitySettings(repositoryItemComboBoxParity);
        }

        internal void FocusSendItemByID(uint itemIDToFocus)
        {
            // An unknown ID makes GetDataSourceIndexByItemId return Items.Count, which the range
            // check in FocusItemByDataSourceIndex rejects, so nothing changes.
            FocusItemByDataSourceIndex(GetDataSourceIndexByItemId(itemIDToFocus));
        }

        private void FocusItemByDataSourceIndex(int dataSourceIndex)
        {
            // Setting SelectedItem leads to Grid_Scroll Event and is not what we want here.
            // Set focused row handle. This leads to Grid_Scroll event and displays the correct part of the Grid
            // Then set selected row handle for visual effect
            if (dataSourceIndex < Items.Count && dataSourceIndex >= 0)
            {
                // Focus moves first so the grid scrolls to the row. The selection is then reduced
                // to that one row.
                mSendItemGridView.FocusedRowHandle = mSendItemGridView.GetRowHandle(dataSourceIndex);
                mSendItemGridView.ClearSelection();
                mSendItemGridView.SelectRow(mSendItemGridView.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Linear search by ItemID. When nothing matches the loop runs to the end and returns
        /// Items.Count. With three items and no match the result is 3.
        /// </summary>
        private int GetDataSourceIndexByItemId(uint itemIDToFocus)
        {
            int i = 0;
            for (; i < Items.Count; i++)
            {
                if (Items[i].GetSendListItem().ItemID == itemIDToFocus)
                {
                    break;
                }
            }
            return i;
        }

        private FramePresenter GetPresenterByDatasourceIndex(int index)
        {
            // Indexes the DataSource list directly, so the index counts list positions, not row
            // handles. An index at or past DataRowCount gives null.
            if (index < mSendItemGridView.DataRowCount)
            {
                List<FramePresenter> presenters = mSendItemGridView.DataSource as List<FramePresenter>;
                return presenters[index];
            }
            return null;
        }

        private decimal GetPositionForNewFrame()
        {
            // Starts from the value past the highest position. This is kept when nothing is
            // selected (insert index -1), or when the row after the last selected handle does not
            // exist.
            decimal newPositionNumber = mCurrentMaxPositionNumber;

            int rowIndex = GetRowHandleForInsertPosition();
            // GetRowHandleForInsertPosition gives either -1 or a handle plus one, so rowIndex is
            // never 0 here.
            if (rowIndex > 0)
            {
                FramePresenter previousPresenter = mSendItemGridView.GetRow(rowIndex - 1) as FramePresenter;
                FramePresenter nextPresenter = mSendItemGridView.GetRow(rowIndex) as FramePresenter;
                if (previousPresenter != null && nextPresenter != null)
                {
                    // Halving the neighbours' sum places the new frame between them without
                    // renumbering. Positions 4 and 6 give 5, and 1 and 2 give 1.5, which is why
                    // positions are decimal.
                    newPositionNumber = (previousPresenter.PositionInList + nextPresenter.PositionInList) / 2;
                }
            }
            return newPositionNumber;
        }

        internal void AddFrame(ARINC429Word frame)
        {
            // The grid does not add a row here. Subscribers to RawFrameAdded receive the word and
            // the computed position and are expected to add it.
            RawFrameAddedEventArgs eventArgs = new RawFrameAddedEventArgs(frame, GetPositionForNewFrame());
            OnFrameAdded(eventArgs);
        }

        internal void AddFrameFromSymbolSelectionItem(SymbolSelectionItem item)
        {
            // Only message items on the bus429 bus type are added. Any other item, or null, is
            // ignored without notice.
            if (item != null && item.ItemType == SymbolItemType.SymbolItemTypeMessage && item.BusType == BusType.bus429)
            {
                DatabaseFrameID frameID = new DatabaseFrameID(item.DatabaseName, item.NodeName, item.MessageName, item.NetworkName);
                DbFrameAddedEventArgs eventArgs = new DbFrameAddedEventArgs(frameID, GetPositionForNewFrame());
                OnDbFrameAdded(eventArgs);
            }
        }

        /// <summary>
        /// Also chooses the row handle to focus afterwards. With rows 0 to 4 and rows 1 and 2
        /// selected, row 1 is skipped because 2 is selected. Row 2 picks handle 2, since row 3
        /// exists and after deletion sits at handle 2. With only the last row 4 selected, there is
        /// no row 5, so handle 3 is chosen.
        /// </summary>
        internal void DeleteSelectedItems()
        {
            int[] selectedIndices = mSendItemGridView.GetSelectedRows();
            int newIndexToSelectAfterDelete = -1;
            List<FramePresenter> itemsToDelete = new List<FramePresenter>();
            foreach (int index in selectedIndices)
            {
                itemsToDelete.Add(mSendItemGridView.GetRow(index) as FramePresenter);

                //Check if a neighbour that isn't to be also deleted exists
                if (newIndexToSelectAfterDelete == -1)
                {
                    // The first selected row whose next row is not also selected fixes the choice,
                    // and later rows no longer change it.
                    if (!selectedIndices.Contains(index + 1))
                    {//Index + 1 not selected
                        if (index + 1 < mSendItemGridView.RowCount)
                        {//Index + 1 exists
                            newIndexToSelectAfterDelete = index;
                        }
                        else
                        {//Take the predecessor
                            newIndexToSelectAfterDelete = index - 1;
                        }
                    }
                }
            }

            // Nothing happens with an empty selection. Otherwise subscribers delete first, and
            // only then are the selection and focus reset to the chosen handle.
            if (itemsToDelete.Count > 0)
            {
                OnDeleteSelectedSendItem(itemsToDelete);

                mSendItemGridView.ClearSelection();
                mSendItemGridView.FocusedRowHandle = newIndexToSelectAfterDelete;
                mSendItemGridView.SelectRow(newIndexToSelectAfterDelete);
            }
        }

        /// <summary>
        /// Creates one presenter per item, appends it to the given list and raises
        /// mCurrentMaxPositionNumber past each position. Starting from 0 with items at 0 and 3, the
        /// maximum becomes 1 and then 4. The handlers attached here must match those detached in
        /// RemovePresenters.
        /// </summary>
        private void AddFramePresentersForItems(IList<SendListItem> sendListItems, List<FramePresenter> existingPresenters)
        {
            FramePresenter newPresenter;

            foreach (SendListItem item in sendListItems)
            {
                //Update next position in list
                if (item.PositionInList >= mCurrentMaxPositionNumber)
                    mCurrentMaxPositionNumber = item.PositionInList + 1;

                // The presenter is subscribed only after construction, so property values set in
                // its constructor raise nothing here.
                newPresenter = new FramePresenter(item);
                // Attach must happen here as the properties are set in the constructor
                newPresenter.PropertiesModifiedInGUI += FramePropertiesChangedInGUI;
                newPresenter.UserCommentModifiedInGUI += UserCommentChangedInGUI;
                newPresenter.TriggerConditionModifiedInGUI += TriggerConditionChangedInGUI;
                newPresenter.TriggerActiveModifiedInGUI += OnTriggerActiveChangedInGUI;
                // Changes coming from the model, whether properties, trigger or list position,
                // only refresh the grid. Changes made in the GUI are forwarded as this control's
                // events.
                newPresenter.PropertiesOrTriggerModifiedInModel += OnModelUpdated;
                newPresenter.ListPositionChangedInGUI += ListPositionChangedInGUI;
                newPresenter.ListPositionChangedInModel += OnModelUpdated;

                //Add new Presenter
                existingPresenters.Add(newPresenter);
            }
        }

        /// <summary>
        /// The first call creates the list and makes it the DataSource. Later calls append to that
        /// same list, and Items is pointed at it either way. The flag keeps focus changes caused by
        /// the update from resetting the selection.
        /// </summary>
        internal void AddItems(IList<SendListItem> items)
        {
            mIsDataSourceUpdate = true;
            List<FramePresenter> newFramePresenters = null;
            if (SendItemList.DataSource == null)
            {
                newFramePresenters = new List<FramePresenter>();
                SendItemList.DataSource = newFramePresenters;
            }
            else
            {
                newFramePresenters = SendItemList.DataSource as List<FramePresenter>;
            }

            AddFramePresentersForItems(items, newFramePresenters);
            Items = newFramePresenters;
            mIsDataSourceUpdate = false;
            RefreshSendItemGrid();
        }

        /// <summary>
        /// With five items and start index 2, items 2 to 4 are selected and item 2 is focused. With
        /// start index 7, only the last item is focused and no extra rows are selected. The focus
        /// handler is then called directly, so subscribers hear about the selection even when the
        /// focused handle did not change.
        /// </summary>
        internal void SetSelectedItemByIndex(int startSelectionIndex)
        {
            if (Items.Count > 0)
            {
                List<FramePresenter> selectedPresenters = new List<FramePresenter>();
                if (Items.Count > startSelectionIndex)
                {
                    for (int i = startSelectionIndex; i < Items.Count; i++)
                    {
                        selectedPresenters.Add(Items[i]);
                    }
                    FocusedPresenter = Items[startSelectionIndex];
                }
                else //Select last item
                {
                    FocusedPresenter = Items[Items.Count - 1];
                }
                //Set selection (FocusedSendItemPresenter changed Event will be called from the Grid)
                FramePresenter selectedPresenter = mSendItemGridView.GetFocusedRow() as FramePresenter;
                if (selectedPresenter != null)
                {
                    // The row handle comes from the item's data source index, so it matches the
                    // current sort order.
                    int dataSourceIndex = GetDataSourceIndexByItemId(selectedPresenter.GetSendListItem().ItemID);
                    int rowHandle = mSendItemGridView.GetRowHandle(dataSourceIndex);
                    mSendItemGridView_FocusedRowChanged(this, new FocusedRowChangedEventArgs(0, rowHandle));
                }

                if (selectedPresenters.Count > 0)
                {
                    SelectedPresenters = selectedPresenters;
                }
            }
            else
            {
                // reset, there are no selections here ;-)
                mSendItemGridView.ClearSelection();
                // With no items, the focus handler still runs with int.MinValue so subscribers are
                // told the selection is now empty.
                mSendItemGridView_FocusedRowChanged(this, new FocusedRowChangedEventArgs(0, int.MinValue));
            }
        }

        internal void RemoveItems(IList<SendListItem> items)
        {
            // Presenters are found through each item's FramePresenter back-reference. A null or
            // empty list does nothing, not even a refresh.
            if (items != null && items.Count > 0)
            {
                List<FramePresenter> presentersToRemove = new List<FramePresenter>();
                foreach (SendListItem item in items)
                {
                    presentersToRemove.Add(item.FramePresenter);
                }

                RemovePresenters(presentersToRemove);

                // Clears the data-update flag so focus changes during the refresh that follows go
                // through the normal selection handling.
                mIsDataSourceUpdate = false;

                RefreshSendItemGrid();
            }

        }

        /// <summary>
        /// Undoes AddFramePresentersForItems for each presenter. It detaches the seven handlers,
        /// disconnects the presenter from its model and clears the item's back-reference. Removing
        /// the presenter from Items also removes it from the grid data, because Items is the
        /// DataSource list.
        /// </summary>
        private void RemovePresenters(List<FramePresenter> presentersToRemove)
        {
            if (presentersToRemove != null)
            {
                foreach (FramePresenter presenter in presentersToRemove)
                {
                    //Remove events
                    presenter.PropertiesModifiedInGUI -= FramePropertiesChangedInGUI;
                    presenter.UserCommentModifiedInGUI -= UserCommentChangedInGUI;
                    presenter.TriggerConditionModifiedInGUI -= TriggerConditionChangedInGUI;
                    presenter.TriggerActiveModifiedInGUI -= OnTriggerActiveChangedInGUI;
                    presenter.PropertiesOrTriggerModifiedInModel -= OnModelUpdated;
                    presenter.ListPositionChangedInGUI -= this.ListPositionChangedInGUI;
                    presenter.ListPositionChangedInModel -= OnModelUpdated;

                    //Disconnect model (clear event handlers)
                    presenter.DisconnectFromModel();
                    // The back-reference is cleared after disconnecting, so the item no longer
                    // leads to a presenter that this grid has dropped.
                    presenter.GetSendListItem().FramePresenter = null;

                    //Remove from datasource
                    Items.Remove(presenter);
                }
            }
        }

        internal void RefreshSendItemGrid()
        {
            // The first RefreshData updates row handles to the current data and sort. The
            // renumbering reads those handles, and the second RefreshData shows the new numbers.
            mSendItemGridView.RefreshData();
            UpdateRowNumberColumn();
            mSendItemGridView.RefreshData();
            // The open editor is rebuilt in every column except the trigger column, whose popup
            // editor is left as it is.
            if (mSendItemGridView.FocusedColumn != colTriggerType)
            {
                mSendItemGridView.RefreshEditor(true);
            }
        }

        /// <summary>
        /// Acts only for colID and colName with an open editor. It always hides the editor, and
        /// reopens it on the same cell when showNewEditor is true, which is the case after an
        /// invalid value.
        /// </summary>
        private void ReactivateCurrentEditor(bool showNewEditor)
        {
            if (mColumnsSetEditorAfterSorting.Contains(mSendItemGridView.FocusedColumn))
            {
                if (mSendItemGridView.ActiveEditor != null)
                {
                    mSendItemGridView.HideEditor();
                    if (showNewEditor)
                    {
                        mSendItemGridView.SelectCell(mSendItemGridView.FocusedRowHandle, mSendItemGridView.FocusedColumn);
                        mSendItemGridView.ShowEditor();
                    }
                }
            }
        }

        private void UpdateRowNumberColumn()
        {
            // Numbers are one-based in visible order. After a sort the top row gets 1, whatever
            // its PositionInList is.
            for (int i = 0; i < mSendItemGridView.RowCount; i++)
            {
                FramePresenter row = (FramePresenter)mSendItemGridView.GetRow(i);
                row.RowNumber = i + 1;
            }
        }

        private void DisplaySendButtonState(RowCellCustomDrawEventArgs e)
        {
            if (e.Column == colSend)
            {

                // Forces the first button of the send editor into the Normal state for drawing, so
                // its look does not follow hover or press state.
                GridCellInfo cellInfo = (GridCellInfo)e.Cell;
                if (cellInfo.Editor == repositoryItemSendButton)
                {
                    DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo buttonInfo = cellInfo.ViewInfo as DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo;
                    if (buttonInfo != null)
                    {
                        buttonInfo.RightButtons[0].State = DevExpress.Utils.Drawing.ObjectState.Normal;
                    }
                }
            }
        }

        private void DisplayValidationResults(RowCellCustomDrawEventArgs e)
        {
            // only display errors on available cells
            int dataSourceIndex = mSendItemGridView.GetDataSourceRowIndex(e.RowHandle);
            // Rows whose handle does not map to an index between 0 and DataRowCount-1 have no
            // presenter data and get no error display.
            if (dataSourceIndex >= 0 && dataSourceIndex < mSendItemGridView.DataRowCount)
            {
                // ErrorPopUp will only be displayed in direct validation, because the Presenter uses a ModelElementCollection without a ModelElement
                ModelElementCollection mec = new ModelElementCollection();
                // The collection pairs this row's presenter with the cell's field name, so only
                // that property's results are drawn for this cell.
                FramePresenter presenter = mSendItemGridView.GetRow(e.RowHandle) as FramePresenter;
                mec.AddModelElement(presenter, e.Column.FieldName);
                presenter.ValidationResultContainer.Grid.DisplayErrorWithoutMapping(e.Column, dataSourceIndex, e, mec);
            }
        }

        /// <summary>
        /// Highlighted values are drawn black on the highlight colour in bold. The name cell gets
        /// an error icon and a shortened name. The service then draws the cell with the computed
        /// read-only and error flags.
        /// </summary>
        private void HandleCellAppeareance(RowCellCustomDrawEventArgs e)
        {
            e.Handled = false;

            IHighlightableValue hlValue = e.CellValue as IHighlightableValue;

            if (hlValue != null && hlValue.ShouldHighlight)
            {
                e.Appearance.ForeColor = Color.Black;
                e.Appearance.BackColor = XtraGridUtilities.ColorForHighlightedValues;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }

            FramePresenter presenter = mSendItemGridView.GetRow(e.RowHandle) as FramePresenter;

            bool drawAsReadOnly = false;
            // Holds presenter.IsValid and is negated when passed on as the error flag. A row
            // without a presenter keeps true, so it is drawn without the error look.
            bool drawWithError = true;
            if (presenter != null)
            {
                drawAsReadOnly = ShouldCellBeReadOnly(presenter, e.Column);
                drawWithError = presenter.IsValid;
                if (e.Column == colName)
                {
                    DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo cell = e.Cell as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo;
                    if (cell != null)
                    {
                        if (!drawWithError)
                        {
                            cell.ViewInfo.ErrorIcon = JaldaNex.A429.IG.Properties.Resources.messageNoDatabase;
                            cell.ViewInfo.ShowErrorIcon = true;
                            cell.ViewInfo.ErrorIconText = JaldaNex.A429.IG.Properties.Resources.DatabaseConnectionLost;
                            // After the error icon is set, the cell's view info is recalculated so
                            // the icon is part of the layout before drawing.
                            cell.ViewInfo.CalcViewInfo(e.Graphics);
                        }
                    }

                    if (presenter.IsNameQualified)
                    {
                        // The name is shortened to fit the cell width. Qualified names and plain
                        // names use different shortening routines, both cutting in the LeftToRight
                        // direction.
                        e.DisplayText = QualifiedNameShortening.ShortenQualifiedMessageName(presenter.Name, e.Graphics, e.Appearance.Font, e.Bounds.Width, ShorteningDirection.LeftToRight);
                    }
                    else
                    {
                        e.DisplayText = QualifiedNameShortening.ShortenMessageName(presenter.Name, e.Graphics, e.Appearance.Font, e.Bounds.Width, ShorteningDirection.LeftToRight);
                    }
                }
            }

            XtraGridUtilityService.CustomDrawCell(e, drawAsReadOnly, !drawWithError);
        }

        /// <summary>
        /// Starts at Parent. If that has a parent, it takes Parent.Parent. If that one has a parent
        /// too, it goes two more levels up. The control reached is returned only if it is a
        /// MainControl, otherwise null.
        /// </summary>
        MainControl GetParentMainControl()
        {
            Control upperParent = this.Parent;

            if (upperParent != null && upperParent.Parent != null)
            {
                upperParent = this.Parent.Parent;

                if (upperParent != null && upperParent.Parent != null)
                {
                    upperParent = upperParent.Parent.Parent;
                }
            }

            return upperParent as MainControl;
        }

        /// <summary>
        /// Only the row-number column is treated as read-only for every row. The other columns go
        /// through ShouldCellBeReadOnly.
        /// </summary>
        private bool ShouldColumnBeDrawnAsReadOnly(FramePresenter presenter, GridColumn column)
        {
            if (column == colRowNumber)
            {
                return true;
            }
            return false;
        }

        private bool ShouldCellBeReadOnly(FramePresenter presenter, GridColumn column)
        {
            if (EnableManualSendingButtons && presenter.TriggerCondition.IsActive == true)
            {	//As long as a value is being sent, you cannot change any config values
                // The check is on FieldName, so it follows whichever columns are bound to the ID
                // and Channel properties.
                if (column.FieldName == FramePresenter.PropertyNames.ID ||
                    column.FieldName == FramePresenter.PropertyNames.Channel)
                {
                    return true;
                }
            }

            // In all other cases the presenter decides per property name.
            return presenter.ShouldPropertyBeReadOnly(column.FieldName);
        }

        private void repositoryItemButtonEditChSettings_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Does nothing if the expected MainControl ancestor is not found.
            MainControl mainControl = GetParentMainControl();
            if (mainControl != null)
            {
                mainControl.ExpandSendListProperties();
            }

        }
        #region event handler
        private void view_HideCustomizationForm(object sender, EventArgs e)
        {
            // The handler removes itself, so the next OpenColumnConfiguration starts again with a
            // single subscription.
            mCustomizationFormOpen = false;
            GridView gridView = GetXtraGridView();
            gridView.HideCustomizationForm -= new EventHandler(view_HideCustomizationForm);
        }

        protected void Control_Load(object sender, EventArgs e)
        {
            // Appearance is set up on Load rather than in the constructor.
            XtraGridUtilityService.InitAppearance();
        }

        protected void GridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            XtraGridUtilityService.FocusedColumnChanged(e);
        }

        private void XtraGridUserControl_HandleDestroyed(object sender, EventArgs e)
        {
            GridView gridView = GetXtraGridView();
            if (gridView != null && mCustomizationFormOpen)
            {
                // Tears down a customization form that is still open when the control's handle
                // goes away, and clears the flag to match.
                gridView.DestroyCustomization();
                mCustomizationFormOpen = false;
            }
        }

        void repositoryItemTriggerTypeEditor_Closed(object sender, ClosedEventArgs e)
        {
            // inform the grid that the editor closed, otherwise the grid can't process keyboard events any more
            mSendItemGridView.CloseEditor();
        }

        private void mSendItemGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Shortcuts fire only when Control is the sole modifier, so Ctrl+Shift+C is not
            // handled. Delete is checked without looking at modifiers, so Shift+Delete also
            // deletes. Handled keys are suppressed so the grid does not act on them too.
            bool eventWasHandled = false;

            if (e.Modifiers == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.A:
                        selectAllToolStripMenuItem_Click(this, EventArgs.Empty);
                        eventWasHandled = true;
                        break;
                    case Keys.C:
                        OnCopySendItems();
                        eventWasHandled = true;
                        break;
                    case Keys.V:
                        PasteItems();
                        eventWasHandled = true;
                        break;
                    case Keys.Y:
                        OnRedoTriggeredInSendList(EventArgs.Empty);
                        eventWasHandled = true;
                        break;
                    case Keys.X:
                        CutSelectedItems();
                        eventWasHandled = true;
                        break;
                    case Keys.Z:
                        OnUndoTriggeredInSendList(EventArgs.Empty);
                        eventWasHandled = true;
                        break;
                }
            }

            switch (e.KeyCode)
            {
                case Keys.Delete:
                    DeleteSelectedItems();
                    eventWasHandled = true;
                    break;
            }

            if (eventWasHandled == true)
            {
                e.SuppressKeyPress = true; // Set this to true to indicate that the shortcut is handled and not passed further to the control
                e.Handled = true;
            }
        }

        private void mSendItemGridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            // The edit is written into the focused presenter by property name, except for the
            // trigger and send columns, which have their own editors.
            FramePresenter presenter = this.FocusedPresenter;
            GridColumn column = mSendItemGridView.FocusedColumn;

            if (presenter != null && column != null && e.Value != null)
            {
                if (column != colTriggerType && column != colSend)
                {
                    bool valuesValid = AssignColumnValueToFramePresenter(column, presenter, e.Value);
                    mContainsInvalidValue = !valuesValid;
                    ReactivateCurrentEditor(mContainsInvalidValue);
                }

                // Marking the edit invalid stops the grid from writing the editor value itself, so
                // the presenter assignment above is the only way a value reaches the row. The grid
                // then raises InvalidValueException, which the handler below silences.
                e.Valid = false;
            }
        }

        private void mSendItemGridView_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            // do not show stock DevExpress warnings, DataChangeFailed will show a proper error message
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        void TriggerConditionValueChanged(object sender, TriggerConditionChangedEventArgs e)
        {
            //Update Model
            FramePresenter presenter = mSendItemGridView.GetFocusedRow() as FramePresenter;
            // Writes into the focused row, which is the row whose trigger popup was open.
            presenter.TriggerCondition = e.NewValue;
        }

        void mSendItemGridView_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            // Triggers are compared by the trigger's own CompareTo. Channels are compared by
            // channel number, and a channel sorts after a value that is not a channel. If Value1
            // is not of the expected type, Handled stays false and the grid sorts with its default
            // comparison.
            if (e.Column == colTriggerType)
            {
                TriggerConditionBase trigger = e.Value1 as TriggerConditionBase;
                if (trigger != null)
                {
                    e.Result = trigger.CompareTo(e.Value2);
                    e.Handled = true;
                }
            }
            else if (e.Column == colChannel)
            {
                if (e.Value1 is ApplicationChannel)
                {
                    ApplicationChannel first = (ApplicationChannel)e.Value1;
                    if (e.Value2 is ApplicationChannel)
                    {
                        ApplicationChannel second = (ApplicationChannel)e.Value2;
                        e.Result = first.ChannelNumber.CompareTo(second.ChannelNumber);
                    }
                    else
                    {
                        e.Result = 1;
                    }
                    e.Handled = true;
                }
            }
        }

        void repositoryItemCheckEditForHighlightableValue_QueryValueByCheckState(object sender, QueryValueByCheckStateEventArgs e)
        {
            // The two handlers convert between the check state and the IHighlightableValue stored
            // in the cell, in each direction.
            XtraGridUtilities.GetHighlightableValueForCheckState(e);
        }

        void repositoryItemCheckEditForHighlightableValue_QueryCheckStateByValue(object sender, QueryCheckStateByValueEventArgs e)
        {
            XtraGridUtilities.SetCheckStateForHighlightableValue(e);
        }

        private void repositoryItemCheckBoxEditWithDirectCommit_CheckedChanged(object sender, EventArgs e)
        {
            // Closing the editor when the box changes commits the value at once, without waiting
            // for the cell to lose focus.
            mSendItemGridView.CloseEditor();
        }

        private void repositoryItemCheckEditForHighlightableValue_CheckedChanged(object sender, EventArgs e)
        {
            mSendItemGridView.CloseEditor();
            XtraGridUtilities.SetEditorBackColor(sender);
        }

        private void SendItemGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Column header menus get a handler on Clear Sorting. Any other menu type opens this
            // control's own context menu instead.
            XtraGridUtilityService.PopupMenuShowing(e);

            if (e.MenuType == GridMenuType.Column)
            {
                DevExpress.Utils.Menu.DXMenuItem clearSortingMenuButton = GetItemByStringId(e.Menu, DevExpress.XtraGrid.Localization.GridStringId.MenuColumnClearSorting);
                if (clearSortingMenuButton != null)
                {
                    clearSortingMenuButton.Click += new EventHandler(ClearSortingClicked);
                }
            }
            else
            {
                //Enable commands almost all commands
                bool enabled = mSendItemGridView.SelectedRowsCount > 0;

                // Cut, copy and delete need at least one selected row. Paste is enabled from the
                // transfer format currently on the clipboard, whatever the selection.
                cutToolStripMenuItem.Enabled = enabled;
                copyToolStripMenuItem.Enabled = enabled;
                pasteToolStripMenuItem.Enabled = IGDataExchangeClient.IsSupportedDropFormat(JaldaNex.DataExchange.Clipboard.ExtractTransferFormat());
                deleteToolStripMenuItem.Enabled = enabled;

                //Save context where menu was openend
                mContextMenuOpenedWithoutRowSelection = (!e.HitInfo.InRow);
                // The menu is shown at the click point relative to this control. The line before
                // it records whether the click was outside any row.
                mSendItemListContextMenu.Show(this, e.Point);
            }
        }

        private DevExpress.Utils.Menu.DXMenuItem GetItemByStringId(DevExpress.Utils.Menu.DXPopupMenu menu, DevExpress.XtraGrid.Localization.GridStringId id)
        {
            foreach (DevExpress.Utils.Menu.DXMenuItem item in ((DevExpress.Utils.Menu.DXSubMenuItem)menu).Items)
            {//Compare with localized string so we don't have to create our own localizer
                // Items are matched by comparing captions with the active localizer's text for the
                // id, so the lookup follows the current language. No match returns null.
                if (item.Caption == DevExpress.XtraGrid.Localization.GridLocalizer.Active.GetLocalizedString(id))
                {
                    return item;
                }
            }

            return null;
        }

        private void ClearSortingClicked(object sender, EventArgs e)
        {
            // Sorting goes back to list position ascending, the same order the designer sets up,
            // and the rows are then renumbered.
            colPositionInList.SortOrder = ColumnSortOrder.Ascending;
            mSendItemGridView.SortInfo.ClearAndAddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(colPositionInList, ColumnSortOrder.Ascending) });
            RefreshSendItemGrid();
        }

        private void SendItemList_DragOver(object sender, DragEventArgs e)
        {
            GridHitInfo hitInfo = mSendItemGridView.CalcHitInfo(mSendItemGridView.GridControl.PointToClient(new Point(e.X, e.Y)));

            //Actions everywhere
            ItemDragOverSendListItemEventArgs eventArgs = new ItemDragOverSendListItemEventArgs(hitInfo, e, GetHashCode());

            //Check if target is a row
            mDragDropGridView = mSendItemGridView;
            // Hovering the empty area below the rows targets DataRowCount, which means after the
            // last row. Hovering a row targets that row's handle. Anywhere else the previous
            // target is kept.
            if (hitInfo.HitTest == GridHitTest.EmptyRow)
            {
                DropTargetRowHandle = mSendItemGridView.DataRowCount;
            }
            else if (hitInfo.InRow == true)
            {
                DropTargetRowHandle = hitInfo.RowHandle;
            }

            // Raised on every DragOver, so subscribers can set the drag effect from the hit info.
            ItemDragOverSendList(this, eventArgs);
        }


        private void SendItemList_DragLeave(object sender, EventArgs e)
        {
            // Leaving the grid removes the marker, because int.MinValue means no target.
            DropTargetRowHandle = int.MinValue;
        }

        private void SendItemList_DragDrop(object sender, DragEventArgs e)
        {
            // The drop goes to the last target set by DragOver. The event args are built exactly
            // as for paste, and the target is cleared after subscribers return.
            DropOrPasteEventArgs dropOrPasteEventArgs = CreateDropOrPasteEventArgs(DropTargetRowHandle);

            //Lift to business logic, the only difference is that the presenter positions are determined differently.
            dropOrPasteEventArgs.DataType = TypeOfInsert.DragNDrop;
            dropOrPasteEventArgs.DragEventArgs = e;
            SendItemDropOrPaste(this, dropOrPasteEventArgs);

            DropTargetRowHandle = int.MinValue;
        }

        private void SendItemGridView_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && mDragAndDropSourceInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                // The zone is DragSize wide and high and centred on the press point. With a 4 by 4
                // size and a press at (100, 50), it covers x 98 to 101 and y 48 to 51, so moving
                // to (103, 50) starts the drag.
                Rectangle allowedDragZone = new System.Drawing.Rectangle(new Point(mDragAndDropSourceInfo.HitPoint.X - dragSize.Width / 2, mDragAndDropSourceInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if (!allowedDragZone.Contains(new Point(e.X, e.Y)))
                {
                    OnDragAndDropTriggered();
                }
            }
        }

        private void SendItemGridView_MouseDown(object sender, MouseEventArgs e)
        {
            mDragAndDropSourceInfo = null;
            mDragDropGridView = sender as GridView;
            // Hit info is taken in the coordinates of the view that raised the event.
            GridHitInfo hitInfo = mDragDropGridView.CalcHitInfo(new Point(e.X, e.Y));
            if (ModifierKeys != Keys.None)
            {
                if (ModifierKeys == Keys.Control)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        if (hitInfo.InRow)
                        {
                            // Ctrl plus left click toggles the clicked row's selection. The mouse
                            // event is marked handled so the grid does not apply its own selection
                            // on top.
                            if (mSendItemGridView.IsRowSelected(hitInfo.RowHandle))
                            {
                                mSendItemGridView.UnselectRow(hitInfo.RowHandle);
                            }
                            else
                            {
                                mSendItemGridView.SelectRow(hitInfo.RowHandle);
                            }
                            mSendItemGridView.RefreshRow(hitInfo.RowHandle);
                        }
                        OnSelectedSendItemChanged();
                        DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Any other modifier combination returns before the utility service sees the
                    // press.
                    return;
                }
            }
            else if (hitInfo.InRow && hitInfo.RowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
            {
                // A plain left press in a valid row records where a drag might start.
                if (e.Button == MouseButtons.Left)
                {
                    mDragAndDropSourceInfo = hitInfo; //Check if user waits for draganddrop
                }
            }

            XtraGridUtilityService.MouseDown(e);
        }

        private void SendItemList_Paint(object sender, PaintEventArgs e)
        {
            // Abort if there's no valid drop target
            if (DropTargetRowHandle == int.MinValue || mDragDropGridView == null)
            {
                // Nothing is drawn without a target or a view to measure rows in.
                return;
            }

            // If "pen" and "brush" were defined as 
            // member variables, they would be disposed 
            // only when the parent GridView is disposed. 
            using (Pen pen = new Pen(SystemColors.WindowText, 2))
            using (Brush brush = new SolidBrush(SystemColors.WindowText))
            {
                // With no rows, the marker sits at the top of the empty area. With a target past
                // the end, it sits at the bottom of the last row. Otherwise it sits at the top of
                // the target row.
                Rectangle rect;
                int y;

                GridViewInfo viewInfo = mDragDropGridView.GetViewInfo() as GridViewInfo;
                if (mDragDropGridView.RowCount == 0)
                {
                    rect = viewInfo.ViewRects.EmptyRows;
                    y = rect.Top;
                }
                else if (DropTargetRowHandle >= mDragDropGridView.RowCount)
                {
                    GridRowInfo rowInfo = viewInfo.GetGridRowInfo(mDragDropGridView.RowCount - 1);
                    if (rowInfo == null)
                    {
                        return;
                    }
                    rect = rowInfo.Bounds;
                    y = rect.Bottom;
                }
                else
                {
                    GridRowInfo rowInfo = viewInfo.GetGridRowInfo(DropTargetRowHandle);
                    if (rowInfo == null)
                    {
                        return;
                    }
                    rect = rowInfo.Bounds;
                    y = rect.Top;
                }

                // Each end gets a small triangle from y-5 to y+4, with its tip 4 pixels inward on
                // the line. The line itself runs between the two tips.
                Point[] triangleLeft = new Point[] {
    new Point(rect.X, y - 5),
    new Point(rect.X + 4, y),
    new Point(rect.X, y + 4) };

                Point[] lineCorpus = new Point[] {
    new Point(rect.X + 4, y),
    new Point(rect.X + rect.Width - 3, y) };

                Point[] triangleRight = new Point[] {
    new Point(rect.X + rect.Width, y - 5),
    new Point(rect.X + rect.Width - 4, y),
    new Point(rect.X + rect.Width, y + 4) };

                e.Graphics.DrawLine(pen, lineCorpus[0], lineCorpus[1]); // Horizontal line
                e.Graphics.FillPolygon(brush, triangleLeft); // Triangle
                e.Graphics.FillPolygon(brush, triangleRight); // Triangle at the other end
            }
        }

        private void mSendItemGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Validation output is drawn first, then the send button state, and then the
            // appearance pass, which ends in the service's CustomDrawCell.
            DisplayValidationResults(e);
            DisplaySendButtonState(e);
            HandleCellAppeareance(e);
        }

        private void mSendItemGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            FramePresenter presenter = mSendItemGridView.GetRow(e.RowHandle) as FramePresenter;
            if (e.Column == colSend && presenter != null)
            {
                // Periodic rows show Stop while active and Start while inactive. All other trigger
                // types show the one-shot send button.
                if (presenter.TriggerCondition.Type == TriggerType.Periodic)
                {
                    if (presenter.TriggerCondition.IsActive)
                    {
                        e.RepositoryItem = repositoryItemStopButton;
                    }
                    else
                    {
                        e.RepositoryItem = repositoryItemStartButton;
                    }
                }
                else
                {
                    e.RepositoryItem = repositoryItemSendButton;
                }
            }
        }

        private void repositoryItemSendButton_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Find the focuped row					
            FramePresenter presenter = mSendItemGridView.GetFocusedRow() as FramePresenter;
            if (EnableManualSendingButtons)
            {
                // The button raises a toggle only while manual send buttons are enabled. Otherwise
                // the press does nothing.
                OnToggleSendCommand(presenter);
            }
        }

        private void repositoryItemStartButton_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            HandleStartStopButtonPress(true);
        }

        private void repositoryItemStopButton_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            HandleStartStopButtonPress(false);
        }

        private void HandleStartStopButtonPress(bool started)
        {	//close editor or the send button will disappear for a short while
            // The editor is closed first. The presenter's IsTriggerActive setter then does the
            // work. UpdateCurrentRow and InvalidateRow redraw the row, so CustomRowCellEdit swaps
            // Start and Stop.
            mSendItemGridView.CloseEditor();

            FramePresenter presenter = (FramePresenter)mSendItemGridView.GetFocusedRow();

            //Setting the isTriggerActive property directly fires the checks and forms for correctly handling the Send/Stop command
            presenter.IsTriggerActive = started;
            mSendItemGridView.UpdateCurrentRow();
            mSendItemGridView.InvalidateRow(mSendItemGridView.FocusedRowHandle);
        }

        private void repositoryItemChannelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Closing on selection commits the chosen channel at once.
            mSendItemGridView.CloseEditor();
        }

        private void repositoryItemDLCComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            mSendItemGridView.CloseEditor();
            XtraGridUtilities.SetEditorBackColor(sender);
        }

        private void repositoryItemFrameTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            mSendItemGridView.CloseEditor();
        }

        /// <summary>
        /// If the newly focused row is already selected, a multi-selection is kept. Otherwise the
        /// selection is replaced by the focused row alone. Subscribers hear of it either way,
        /// except while AddItems runs.
        /// </summary>
        private void mSendItemGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (!mIsDataSourceUpdate)
            {
                int[] selectedRows = mSendItemGridView.GetSelectedRows();
                bool needsAdditionalSelection = true;
                foreach (int selectedRow in selectedRows)
                {
                    if (e.FocusedRowHandle == selectedRow)
                    {
                        needsAdditionalSelection = false;
                    }
                }

                XtraGridUtilityService.FocusedRowChanged(e);
                if (needsAdditionalSelection)
                {
                    mSendItemGridView.ClearSelection();
                    mSendItemGridView.SelectRow(e.FocusedRowHandle);
                }

                OnSelectedSendItemChanged();
            }
        }

        private void mSendItemGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            FramePresenter presenter = FocusedPresenter;
            // The service decides whether to cancel the editor, using the two predicates for
            // column-wide and per-cell read-only state.
            XtraGridUtilityService.ShowingEditor(e, presenter, mSendItemGridView.FocusedColumn,
                this.ShouldColumnBeDrawnAsReadOnly,
                this.ShouldCellBeReadOnly);
        }

        private void mSendItemGridView_ShownEditor(object sender, EventArgs e)
        {
            if (mSendItemGridView.FocusedColumn == colSend)
            {
                FramePresenter presetner = mSendItemGridView.GetFocusedRow() as FramePresenter;
                // For rows with a manual trigger, the first button of the shown editor is enabled.
                if (presetner.TriggerCondition.Type == TriggerType.Manual)
                {
                    DevExpress.XtraEditors.BaseEdit edit = (sender as BaseView).ActiveEditor;
                    DevExpress.XtraEditors.ButtonEdit buttonEdit = edit as DevExpress.XtraEditors.ButtonEdit;
                    buttonEdit.Properties.Buttons[0].Enabled = true;
                }
            }
        }

        private void mSendItemGridView_EndSorting(object sender, EventArgs e)
        {
            // A new sort order changes the visible position of each row, so the numbers are
            // rebuilt.
            UpdateRowNumberColumn();
        }

        private void OnTriggerActiveChangedInGUI(object sender, EventArgs e)
        {
            FramePresenter presenter = (FramePresenter)mSendItemGridView.GetFocusedRow();
            
            List<FramePresenter> allPresenters = this.Items;
            var id = presenter.TriggerCondition as PeriodicTrigger;
            
            if (id != null && id.IsActive)
            {
                // When the focused row's periodic trigger turns active, other active periodic rows
                // with the same ID and channel number are stopped. Each one is refreshed and gets
                // its own toggle. For example, if row A runs and row B with the same ID on the
                // same channel is started, A is set inactive and toggled, then B is toggled.
                var otherActivePresensters = from i in allPresenters
                                             where i.TriggerCondition.IsActive == true && i != presenter && i.TriggerCondition.Type == TriggerType.Periodic
                                             && i.ID == presenter.ID && i.Channel.ChannelNumber == presenter.Channel.ChannelNumber
                                             select i;
                //set all messages to inactiv
                foreach (FramePresenter messageId in otherActivePresensters)
                {
                    messageId.TriggerCondition.IsActive = false;
                    int rowHandle = mSendItemGridView.FindRow(messageId);
                    mSendItemGridView.RefreshRow(rowHandle);
                    OnToggleSendCommand(messageId);
                }
            }
            // The focused row is always toggled last, whether its trigger was started or stopped.
            OnToggleSendCommand((FramePresenter)mSendItemGridView.GetFocusedRow());
        }

        private void OnModelUpdated(object sender, EventArgs e)
        {
            // Model-side changes only need a redraw. Row numbers are rebuilt as part of it.
            RefreshSendItemGrid();
        }

        private void ListPositionChangedInGUI(object sender, EventArgs e)
        {
            // The sender is the presenter whose position changed in the GUI.
            SendItemChangedEventArgs eventArgs = new SendItemChangedEventArgs(sender as FramePresenter);
            OnItemPositionChanged(eventArgs);
        }

        internal virtual void OnA429XDataImportTriggeredInGui(EventArgs e)
        {
            // Each On method raises its event only when there are subscribers, and otherwise does
            // nothing.
            if (A429XDataImportTriggeredInGui != null)
            {
                A429XDataImportTriggeredInGui(this, e);
            }
        }

        protected virtual void OnUndoTriggeredInSendList(EventArgs e)
        {
            if (UndoTriggeredInSendList != null)
            {
                UndoTriggeredInSendList(this, e);
            }
        }

        protected virtual void OnRedoTriggeredInSendList(EventArgs e)
        {
            if (RedoTriggeredInSendList != null)
            {
                RedoTriggeredInSendList(this, e);
            }
        }

        protected virtual void OnItemPositionChanged(SendItemChangedEventArgs e)
        {
            if (ItemPositionChanged != null)
            {
                ItemPositionChanged(this, e);
            }
        }

        protected virtual void OnDbFrameAdded(DbFrameAddedEventArgs e)
        {
            if (DbFrameAdded != null)
            {
                DbFrameAdded(this, e);
            }
        }

        protected virtual void OnFrameAdded(RawFrameAddedEventArgs e)
        {
            if (RawFrameAdded != null)
            {
                RawFrameAdded(this, e);
            }
        }

        protected virtual void OnFramePropertiesChangedInGUI(object changedPresenter)
        {
            if (FramePropertiesChanged != null)
            {
                FramePropertiesChanged(this, new SendItemChangedEventArgs((FramePresenter)changedPresenter));
            }
        }
        private void FramePropertiesChangedInGUI(object sender, EventArgs e)
        {
            // Grid data is refreshed before subscribers are told, so the row already shows the new
            // values when they run.
            mSendItemGridView.RefreshData();
            OnFramePropertiesChangedInGUI(sender);
        }


        protected virtual void OnUserCommentChangedInGUI(object changedPresenter)
        {
            if (UserCommentChanged != null)
            {
                UserCommentChanged(this, new SendItemChangedEventArgs((FramePresenter)changedPresenter));
            }
        }

        protected virtual void OnDragAndDropTriggered()
        {
            if (DragAndDropTriggered != null)
            {
                DragAndDropTriggered(this, EventArgs.Empty);
            }
        }

        private void UserCommentChangedInGUI(object sender, EventArgs e)
        {
            OnUserCommentChangedInGUI(sender);
        }

        protected virtual void OnTriggerConditionChangedInGUI(FramePresenter changedPresenter)
        {
            if (TriggerConditionChanged != null)
            {
                TriggerConditionChanged(this, new SendItemChangedEventArgs(changedPresenter));
            }
        }
        void TriggerConditionChangedInGUI(object sender, EventArgs e)
        {
            // As for property changes, the grid is refreshed before subscribers get the presenter
            // whose trigger changed.
            mSendItemGridView.RefreshData();
            OnTriggerConditionChangedInGUI((FramePresenter)sender);
        }

        protected virtual void OnToggleSendCommand(FramePresenter itemToBeSend)
        {
            if (ToggleSendItemCommandIssued != null)
            {
                ToggleSendItemCommandIssued(this, new SendItemChangedEventArgs(itemToBeSend));
            }
        }

        protected virtual void OnSelectedSendItemChanged()
        {
            if (SendItemSelectionChanged != null)
            {
                // The args carry the selected rows in GetSelectedRows order together with the
                // focused row.
                MultipleSendItemChangedEventArgs eventArgs = new MultipleSendItemChangedEventArgs(
                    GetSelectedRowsAsFramePresenter(),
                    mSendItemGridView.GetFocusedRow() as FramePresenter);

                SendItemSelectionChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Subscribers run first, so RowCount and the rows are read after they have handled the
        /// deletion. mCurrentMaxPositionNumber becomes one past the highest PositionInList, or 0 for
        /// an empty list.
        /// </summary>
        protected virtual void OnDeleteSelectedSendItem(List<FramePresenter> itemToDelete)
        {
            if (DeleteSendItemCommandIssued != null)
            {
                DeleteSendItemCommandIssued(this, new MultipleSendItemChangedEventArgs(itemToDelete, mSendItemGridView.GetFocusedRow() as FramePresenter));

                //Get Max Position Number
                if (mSendItemGridView.RowCount == 0)
                {
                    mCurrentMaxPositionNumber = 0;
                }
                else
                {
                    // After the deletion, with remaining positions 0, 1.5 and 3, the next free
                    // position becomes 4.
                    mCurrentMaxPositionNumber = GetAllRowsAsFramePresenter().Max(p => p.PositionInList) + 1;
                }
            }
        }

        protected virtual void OnSendItemDatabaseSelection(EventArgs e)
        {
            if (SelectDatabaseItemTriggered != null)
            {
                SelectDatabaseItemTriggered(this, e);
            }
        }

        private void addRawFrameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A default-constructed word is added at the position chosen from the current
            // selection.
            AddFrame(new ARINC429Word());
        }

        private void addDBFrameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnSendItemDatabaseSelection(EventArgs.Empty);
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selecting all rows does not go through focus changes, so subscribers are notified
            // here directly.
            mSendItemGridView.SelectAll();
            OnSelectedSendItemChanged();
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CutSelectedItems();
        }

        private void CutSelectedItems()
        {
            // Copying runs before deleting, because DeleteSelectedItems clears the selection that
            // the copy reads.
            OnCopySendItems();
            DeleteSelectedItems();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnCopySendItems();
        }

        private void OnCopySendItems()
        {
            List<FramePresenter> presenters = GetSelectedPresenters();
            // With nothing selected, no copy event is raised.
            if (presenters.Count > 0)
            {
                SendListItemCopyEventArgs eventArgs = new SendListItemCopyEventArgs(presenters, GetHashCode());
                SendItemCopy(this, eventArgs);
            }
        }

        private DropOrPasteEventArgs CreateDropOrPasteEventArgs(int selectionIndex)
        {
            //Insert was triggered through context menu
            FramePresenter previousPresenter = null;
            // Index -1 means no selection and gives the pair (DataRowCount, DataRowCount). Index 0
            // gives (p, p-1) from row 0's position p. With rows at positions 0, 1 and 2, index 1
            // gives (0, 1), and index 3 has no next row, so it gives (3, 3).
            FramePresenter nextPresenter = null;

            if (selectionIndex > 0)
            {
                previousPresenter = mSendItemGridView.GetRow(selectionIndex - 1) as FramePresenter;
                nextPresenter = mSendItemGridView.GetRow(selectionIndex) as FramePresenter;
            }
            if (selectionIndex == 0)
            {
                nextPresenter = mSendItemGridView.GetRow(selectionIndex) as FramePresenter;
            }

            DropOrPasteEventArgs eventArgs = null;
            //Create new pasteEventArgs. Positions (PositionBefore = Offset and PositionAfter) are setup correctly so we can revert the operation later
            if (previousPresenter == null)
            {
                if (nextPresenter == null)
                {
                    eventArgs = new DropOrPasteEventArgs(mSendItemGridView.DataRowCount, mSendItemGridView.DataRowCount);
                }
                else
                {
                    eventArgs = new DropOrPasteEventArgs(nextPresenter.PositionInList, nextPresenter.PositionInList - 1);
                }
            }
            else
            {
                if (nextPresenter == null)
                {
                    eventArgs = new DropOrPasteEventArgs(previousPresenter.PositionInList + 1, previousPresenter.PositionInList + 1);
                }
                else
                {
                    eventArgs = new DropOrPasteEventArgs(previousPresenter.PositionInList, nextPresenter.PositionInList);
                }
            }
            return eventArgs;
        }

        private int GetRowHandleForInsertPosition()
        {
            //Insert here
            int selectionIndex;

            // Uses the last handle that GetSelectedRows returns. With handles [0, 2] the insert
            // index is 3, and with none it is -1.
            int[] selectedRows = mSendItemGridView.GetSelectedRows();
            //Check if at least one item is selected
            if (selectedRows.Length > 0)
            {
                selectionIndex = selectedRows[selectedRows.Length - 1] + 1;
            }
            else
            {
                selectionIndex = -1;
            }
            return selectionIndex;
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteItems();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedItems();
        }

        private void repositoryItemComboBoxParity2_Closed(object sender, ClosedEventArgs e)
        {
            // Closing the editor when the dropdown closes commits the chosen parity at once.
            mSendItemGridView.CloseEditor();
        }

        private void mSendItemGridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Rows that use channel defaults show the channel's parity as text instead of their
            // own value. When the channel parity is null, the grid's default text stays.
            if (e.Column == colParity)
            {
                GridView view = (GridView)sender;
                int rowHandle = view.GetRowHandle(e.ListSourceRowIndex);
                FramePresenter presenter = view.GetRow(rowHandle) as FramePresenter;
                if (presenter != null && presenter.UseChannelDefaults == true)
                {
                    A429Parity? parity = presenter.ChannelParity;
                    if (parity.HasValue)
                    {
                        e.DisplayText = EnumLookups.ConvertParity(parity.Value);
                    }
                }
            }
        }

        #endregion

    }
}
