using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.ToolTipControllers;
using DevExpress.XtraToolTip;
using DevExpress.Utils.Serializing;
using JaldaNex.DataExchange;
using JaldaNex.StartValues.Helpers;
using JaldaNex.StartValues.Helpers.Commands;
using JaldaNex.StartValues.Helpers.DataExchange;
using JaldaNex.StartValues.Model;
using JaldaNex.StartValues.Presenter;
using JaldaNex.StartValues.Properties;
using Vector.Common.DevExpress;
using ZenraRo.SystemVariables;
using Vector.PopupList.Editors;


namespace JaldaNex.StartValues.GUI
{
    /// <summary>
    /// The main user control for the Start Value Configuration.
    /// </summary>
    public partial class MainStartValuesControl : UserControl, IStartValueObserver, ITreeListCommandHandler
    {
        #region Member
       
        /// <summary>
        /// Maximum number of entries in the search list.
        /// </summary>
        private const int mMaxSearchListLength = 10;

        /// <summary>
        /// The service for the treelist.
        /// </summary>
        private XtraTreeListGeneralService mTreeListService;

        /// <summary>
        /// The keyboard navigation service for the treelist.
        /// </summary>
        private XtraTreeListKeyboardNavigationService mKeyboardNavigationService;

        /// <summary>
        /// The multi select edit service for the treelist.
        /// </summary>
        private XtraTreeListMultiSelectEditService mMultiSelectService;

        /// <summary>
        /// The last hitinformation about the cursorposition.
        /// </summary>
        private TreeListHitInfo mHitInfo;

        /// <summary>
        /// Down hit information (left mouse button down over the treelist).
        /// </summary>
        private TreeListHitInfo mDownHitInfo;

        /// <summary>
        /// <c>true</c> if a drag and drop action is started from within the treelist.
        /// </summary>
        private bool mDragDropActionActive = false;

        /// <summary>
        /// <c>true</c> if the mouse button was pressed within the treelist.
        /// </summary>
        private bool mMouseDownInTree = false;

        /// <summary>
        /// <c>true</c> if the drag and drop action should be initialized.
        /// </summary>
        private bool mInitDragAndDrop = false;

        /// <summary>
        /// <c>true</c> if a drag and drop action is a filedrag action.
        /// </summary>
        private bool mFileDrag = false;

        /// <summary>
        /// <c>true</c> if the save validation flag should be checked.
        /// </summary>
        private bool mSaveValidationChecked = false;

        /// <summary>
        /// <c>true</c> if the activate start value list button should be checked.
        /// </summary>
        private bool mActivateStartValueListChecked = true;

        /// <summary>
        /// Helper for searching within the treelist.
        /// </summary>
        private TreeListSearchHelper mSearchHelper;

        /// <summary>
        /// Manager for the undo and redo functionality.
        /// </summary>
        private TreeListCommandManager mCommandManager = new TreeListCommandManager();

        /// <summary>
        /// The contoller for the Start Value Configuration.
        /// </summary>
        private StartValuesController mController;

        /// <summary>
        /// The data model of the Start Value Configuration.
        /// </summary>
        private StartValuesModel mModel;

        /// <summary>
        /// The symboldataprovider for search list in comboboxes.
        /// </summary>
        private SymbolsPopupListDataProvider mSymbolListDataProvider;

        /// <summary>
        /// The dataexchange client.
        /// </summary>
        private DataExchangeClient mDataExchangeClient;

        /// <summary>
        /// Helper class with common functions.
        /// </summary>
        private GUIHelper mGuiHelper;

        /// <summary>
        /// List to store the inernal type icons.
        /// </summary>
        private static List<Bitmap> sTypeImageList = new List<Bitmap>() 
        {
            Resources.SystemVariable,
            Resources.EnvironmentVariable,
            Resources.Signal,
            Resources.SignalCAN,
            Resources.SignalFR,
            Resources.SignalLIN,
            Resources.SystemVariableMember,
            Resources.signalAFDX,
            Resources.signalARINC,
            Resources.signalEthernet
        };

        #endregion

        #region Designer Member

        private ToolStrip mTreeListToolStrip;
        private ToolStripButton mActivateStartValueList;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton mImportStartValueList;
        private ToolStripButton mAppendStartValueList;
        private ToolStripButton mSaveStartValueList;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton mDeleteToolStripButton;
        private ToolStripButton mCreateNewGroup;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSplitButton mResetSVToDBValues;
        private ToolStripMenuItem mResetAllSVToInitValues;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem mResetSVSignalsToDBValues;
        private ToolStripMenuItem mResetSVSysVarToInitValues;
        private ToolStripMenuItem mResetSVEnvVarToInitValues;
        private ToolStripSplitButton mSetSVToCurrentValues;
        private ToolStripMenuItem mSetAllSVToCurrentValues;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem mSetSVSignalsToCurrentValues;
        private ToolStripMenuItem mSetSVSysVarToCurrentValues;
        private ToolStripMenuItem mSetSVEnvVarToCurrentValues;
        private ToolStripSplitButton mResetSymbVToDBValues;
        private ToolStripMenuItem mResetAllValuesToDBValues;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem mResetSignalValuesToDBValues;
        private ToolStripMenuItem mResetSysVarValuesToInitValues;
        private ToolStripMenuItem mResetEnvVarValuesToDBValues;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripComboBox mSearchToolStripComboBox;
        private ToolStripButton FindPrevToolStripButton;
        private ToolStripButton mValidationToolStripButton;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton mGlobalOptionDlgLink;
        private ContextMenuStrip mContextMenuStrip;
        private ToolStripMenuItem insertSignalToolStripMenuItem;
        private ToolStripMenuItem insertVariableToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem insertGroupWithSymbolsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem resetStartValuesToToolStripMenuItem;
        private ToolStripMenuItem initialValuesToolStripMenuItem;
        private ToolStripMenuItem currentValuesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem findToolStripMenuItem;
        private ToolStripMenuItem findUpToolStripMenuItem;
        private DragDropTreeList mTreeList;
        private TreeListColumn mColActive;
        private RepositoryItemCheckEdit repositoryItemCheckEditEnabled;
        private TreeListColumn mColSymbolType;
        private RepositoryItemImageComboBox repositoryItemImageComboBox;
        private TreeListColumn mColName;
        private RepositoryItemPopupListEdit repositoryItemPopupListEdit;
        private TreeListColumn mColPhysValue;
        private TreeListColumn mColUnit;
        private TreeListColumn mColRawValue;
        private TreeListColumn mColSymbol;
        private TreeListColumn mColComment;
        private RepositoryItemTextEdit repositoryItemTextEdit;
        private RepositoryItemPopupListEdit repositoryItemPopupListGroup;
        private RepositoryItemCheckEdit repositoryItemCheckEditDisabled;
        private RepositoryItemDoubleArrayEdit repositoryItemDoubleArrayEdit;
        private RepositoryItemIntegerArrayEdit repositoryItemIntegerArrayEdit;
        private BindingSource treeListStartValuePresenterBindingSource;
        private ImageCollection mTypeImageList;
        private RepositoryItemComboBox repositoryItemComboBox;
        private ContextMenuStrip mFileDropContextMenuStrip;
        private ToolStripMenuItem mToolStripMenuItemFileDropImport;
        private ToolStripMenuItem mToolStripMenuItemFileDropAppend;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem mToolStripMenuItemFileDropCancel;
        private ToolStripMenuItem insertEmptyGroupToolStripMenuItem;
        private ToolStripMenuItem addEmptyGroupToolStripMenuItem;
        private XtraToolTipController mToolTipController;
        private ToolStripMenuItem setSignalVariableTo;
        private ToolStripMenuItem setSignalVariableToIndividualStartValue;
        private ToolStripMenuItem setSignalVariableToDBValues;
        private ToolStripButton FindNextToolStripButton;
        private RepositoryItemTextEdit repositoryItemTextEditReadOnly;
        private ToolStripMenuItem mExpandCollapse;
        private ToolStripMenuItem mExpandSelected;
        private ToolStripMenuItem mExpandAll;
        private ToolStripMenuItem mCollapseAll;
        private ToolStripMenuItem mCollapseSelected;

        #endregion

        #region Constructor / Dispose

        /// <summary>
        /// Static constructor
        /// </summary>
        static MainStartValuesControl()
        {
            // Custom icons are appended after the built-in bitmaps in InitTypeImageList, so the
            // first custom index equals the number of built-in entries. With the ten bitmaps
            // listed, custom icons start at 10.
            FirstCustomSVIconIndex = sTypeImageList.Count;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MainStartValuesControl(StartValuesController controller)
        {
            mController = controller;
            mModel = controller.Model;
            mCommandManager.UndoStackChanged += mCommandManager_UndoStackChanged;

            // An empty model gets a default group before the tree is bound. Members need a group
            // to live in, because drag and drop refuses member targets that have no preceding
            // group.
            if (mModel.StartValues.Count == 0)
            {
                mModel.CreateDefaultGroup();
            }

            InitializeComponent();
            
            // Column settings are applied only after InitializeComponent, because the columns do
            // not exist before it runs.
            LoadGUISettings();

            // When a new configuration is loaded, the raw value and symbol columns start hidden.
            // This overrides whatever the stored GUI settings just restored.
            if (IsNewConfigrationLoaded())
            {
                mColRawValue.Visible = false;
                mColSymbol.Visible = false;
            }

            Text = JaldaNex.StartValues.Properties.Resources.ControlTitle;

            if (mController.IsCANoe)
            {
                mColName.Caption = JaldaNex.StartValues.Properties.Resources.ColumnCaption_VariableSignal_CANoe;
                setSignalVariableTo.Text = string.Format(JaldaNex.StartValues.Properties.Resources.ContextMenu_Set_Symbol_To,
                                                                        JaldaNex.StartValues.Properties.Resources.ColumnCaption_VariableSignal_CANoe);

                mGlobalOptionDlgLink.ToolTipText = String.Format(JaldaNex.StartValues.Properties.Resources.TooltipGlobalOptions, "CANoe");

            }
            else
            {
                mColName.Caption = JaldaNex.StartValues.Properties.Resources.ColumnCaption_VariableSignal_CANalyzer;
                setSignalVariableTo.Text = string.Format(JaldaNex.StartValues.Properties.Resources.ContextMenu_Set_Symbol_To,
                                                                        JaldaNex.StartValues.Properties.Resources.ColumnCaption_VariableSignal_CANalyzer);

                mGlobalOptionDlgLink.ToolTipText = String.Format(JaldaNex.StartValues.Properties.Resources.TooltipGlobalOptions, "CANalyzer");
            }

            // remove reset button if not allowed
            if (!mController.ShowResetButton)
            {
                toolStripSeparator7.Visible = false;
                mResetSymbVToDBValues.Visible = false;
            }

            // create the services
            mTreeListService = new XtraTreeListGeneralService(mTreeList);
            mKeyboardNavigationService = new XtraTreeListKeyboardNavigationService(mTreeList);
            // Only the listed columns take part in multi-select editing. The name and type columns
            // are left out, so they are edited one row at a time.
            mMultiSelectService = new XtraTreeListMultiSelectEditService(mTreeList, new TreeListColumn[] { mColActive, mColPhysValue, mColUnit, mColRawValue, mColSymbol, mColComment });

            // set appearance style and datasource for the treelist
            mTreeListService.InitAppearance();
            // The flat StartValues list is the data source, so tree nesting comes from each item's
            // parent, and list order decides display order inside a group.
            mTreeList.DataSource = mModel.StartValues;
            InitTypeImageList();
            CreateSymbolListDataProvider();
            // ForceInitialize creates the nodes at once, so ExpandAll and the later node lookups
            // have nodes to work on.
            mTreeList.ForceInitialize();
            mTreeList.ExpandAll();

            StartValuePresenterManager.Instance.AddObserver(this);
            InitializeSearchHelper();

            mController.MeasurementStateChanged += Controller_MeasurementStateChanged;
            mModel.Validated += Model_Validated;
            mController.Configuration.CommitPendingActions += Configuration_CommitPendingActions;
            repositoryItemDoubleArrayEdit.OnArrayEditPopupClosed += repositoryItemArrayEdit_PopupClosedChanged;
            repositoryItemIntegerArrayEdit.OnArrayEditPopupClosed += repositoryItemArrayEdit_PopupClosedChanged;
            // Validation is switched on only after the data source and providers exist, because a
            // Validated event may refresh the tree.
            mController.ActivateValidation(true);
            mSymbolListDataProvider.FilterItems(mModel);

            mGuiHelper = new GUIHelper(this, mController);

            if (mController.IsCANoePEX)
            {
                // This edition opens the tree read-only. Commands and drag and drop are still
                // wired, but cell editing is off.
                mTreeList.OptionsBehavior.Editable = false;
            }
        }

        /// <summary>
        /// Method to dispose the control.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources;
        /// <c>false</c> to release only unmanaged resources.</param>
        protected void OnDispose(bool disposing)
        {
            // dispose typeimagelist
            if (mTypeImageList != null)
            {
                mTypeImageList.Dispose();
            }

            // The observer and every event subscription added in the constructor are removed here.
            // Otherwise the singleton manager and the controller would keep this control alive
            // after disposal.
            StartValuePresenterManager.Instance.RemoveObserver(this);

            // dispose symbolsearch list
            if (mSymbolListDataProvider != null)
            {
                mSymbolListDataProvider.Dispose();
            }
            mCommandManager.UndoStackChanged -= mCommandManager_UndoStackChanged;
            mController.MeasurementStateChanged -= Controller_MeasurementStateChanged;
            mModel.Validated -= Model_Validated;
            mController.Configuration.CommitPendingActions -= Configuration_CommitPendingActions;
            repositoryItemDoubleArrayEdit.OnArrayEditPopupClosed -= repositoryItemArrayEdit_PopupClosedChanged;
            repositoryItemIntegerArrayEdit.OnArrayEditPopupClosed -= repositoryItemArrayEdit_PopupClosedChanged;
            if (mSymbolListDataProvider != null)
            {
                mSymbolListDataProvider.ItemToolTipTextNeeded -= mSymbolListDataProvider_ToolTipTextNeeded;
                mSymbolListDataProvider.Dispose();
                mSymbolListDataProvider = null;
            }
        }

        /// <summary>
        /// Handles the Validated event of the Model control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="JaldaNex.StartValues.Model.StartValuesModel.ValidatedEventArgs"/> instance containing the event data.</param>
        private void Model_Validated(object sender, StartValuesModel.ValidatedEventArgs e)
        {
            if (e.DataRefreshRequired)
            {
                // The expansion and focus state is saved before the data source reloads and
                // restored afterwards, so a refresh does not collapse the tree.
                TreeListViewState tvState = new TreeListViewState(mTreeList);
                tvState.SaveState();
                mTreeList.BeginUpdate();
                // Node reloading is locked during RefreshDataSource, and BeginUpdate suppresses
                // repaints in between, so the user sees one redraw instead of several.
                mTreeList.LockReloadNodes();
                mTreeList.RefreshDataSource();
                mTreeList.UnlockReloadNodes();
                mTreeList.EndUpdate();
                tvState.LoadState();
            }
        }

        private int GetModelElementHandle(TreeListColumn column)
        {
            // -1 is returned for a null column and for any column not mapped below. The GUI
            // settings receive that value for unknown columns.
            int modelElementHandle = -1;

            if (column == null)
            {
                return modelElementHandle;
            }

            if (column == mColSymbolType)
            {
                modelElementHandle = StartValuesModel.Handle_Type;
            }
            else if (column == mColName)
            {
                modelElementHandle = StartValuesModel.Handle_ConfiguredValueObject;
            }
            else if (column == mColPhysValue)
            {
                modelElementHandle = StartValuesModel.Handle_PhysicalValue;
            }
            else if (column == mColRawValue)
            {
                modelElementHandle = StartValuesModel.Handle_RawValue;
            }
            else if (column == mColSymbol)
            {
                modelElementHandle = StartValuesModel.Handle_Symbol;
            }
            else if (column == mColUnit)
            {
                modelElementHandle = StartValuesModel.Handle_Unit;
            }
            else if (column == mColActive)
            {
                modelElementHandle = StartValuesModel.Handle_Active;
            }
            else if (column == mColComment)
            {
                modelElementHandle = StartValuesModel.Handle_Comment;
            }

            return modelElementHandle;
        }

        /// <summary>
        /// Stores the column settings to the gui settings.
        /// </summary>
        internal void StoreGUISettings()
        {
            foreach (TreeListColumn tlc in mTreeList.Columns)
            {
                mController.GUISettings.SetColumnSettings(tlc, GetModelElementHandle(tlc));
            }
        }

        /// <summary>
        /// Load the column settings from the gui settings.
        /// </summary>
        private void LoadGUISettings()
        {
            foreach (TreeListColumn tlc in mTreeList.Columns)
            {
                mController.GUISettings.GetColumnSettings(tlc, GetModelElementHandle(tlc));
            }
        }

        #endregion

        #region Init Stuff

        /// <summary>
        /// Gets or sets the index of the first icon for custom symbol types.
        /// </summary>
        internal static int FirstCustomSVIconIndex { get; set; }

        /// <summary>
        /// Initialize the TypeImageList.
        /// </summary>
        private void InitTypeImageList()
        {
            foreach (Bitmap bmp in sTypeImageList)
            {
                mTypeImageList.Images.Add(bmp);
            }

            foreach (Icon iconBmp in StaticGlobalParameters.GetCustomIcons())
            {
                mTypeImageList.Images.Add(iconBmp.ToBitmap());
            }

            repositoryItemImageComboBox.SmallImages = mTypeImageList;
            for (int i = 0; i < mTypeImageList.Images.Count; i++)
            {
                repositoryItemImageComboBox.Items.Add(new ImageComboBoxItem(string.Empty, i, i));
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Update all commands
        /// </summary>
        private void UpdateCommands()
        {
            UpdateToolStrip();
            UpdatePopupMenu();
        }

        /// <summary>
        /// Handles the MeasurementStateChanged event of the mController control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Controller_MeasurementStateChanged(object sender, EventArgs e)
        {
            if (mController.IsMeasurementRunning)
            {
                // The validation button state is remembered before validation is forced off for
                // the measurement.
                mSaveValidationChecked = mValidationToolStripButton.Checked;
                ActivateValidation(false);
                mValidationToolStripButton.Enabled = false;
            }
            else
            {
                mValidationToolStripButton.Enabled = true;
                // Validation is turned back on unconditionally when the measurement stops.
                this.ActivateValidation(true);
            }

            UpdateCommands();
        }

        /// <summary>
        /// Handles the CommitPendingActions event of the Configuration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Configuration_CommitPendingActions(object sender, EventArgs e)
        {
            // Closing the editor commits any value still being typed, so the configuration saves
            // it.
            mTreeList.CloseEditor();
        }

        /// <summary>
        /// Insert a startvalue before a selected object
        /// </summary>
        /// <param name="newData">The new startvalue to insert.</param>
        /// <param name="before">The startvalue in front of which the new startvalue should be inserted.</param>
        private void InsertStartValue(StartValuePresenter newData, StartValuePresenter before)
        {
            // store view state
            TreeListViewState tvState = new TreeListViewState(mTreeList);
            int index = 0;
            tvState.SaveState();

            // when it is the location of a group, then add to group first position
            if (before.IsGroup)
            {
                // If before is not in the list, IndexOf returns -1 and the index becomes 0, so the
                // item is inserted at the start of the list.
                index = mModel.StartValues.IndexOf(before) + 1;
                newData.Parent = before;
            }
            else
            {
                index = mModel.StartValues.IndexOf(before);
                newData.Parent = before.Parent;
            }

            mModel.StartValues.Insert(index, newData);

            // load view state
            tvState.LoadState();

            // set Focus
            FocusStartValue(newData);
        }

        /// <summary>
        /// Adds the start value to a group.
        /// </summary>
        /// <param name="newData">The new data.</param>
        /// <param name="group">The group.</param>
        /// <param name="focusNewStartValue">Activates the 'FocusStartValue'-method for the created start value</param>
        private void AddStartValueToGroup(StartValuePresenter newData, StartValuePresenter group, bool focusNewStartValue = true)
        {
            // store view state
            TreeListViewState tvState = new TreeListViewState(mTreeList);
            int index = 0;
            tvState.SaveState();

            mTreeList.BeginUpdate();
            mTreeList.LockReloadNodes();

            // add to last position of the group
            index = mModel.StartValues.IndexOf(group) + 1;

            // Members of a group follow the group row contiguously in the flat list. The scan
            // stops at the first item with a different parent, so the insertion point is just
            // after the last member. Example: group at 3 with members at 4 and 5 gives an index of
            // 6.
            for (int i = index; i < mModel.StartValues.Count; i++)
            {
                if (mModel.StartValues[i].ParentID != group.ID)
                {
                    break;
                }
                index++;
            }

            // The parent is set before inserting, so the tree places the node under the group as
            // soon as the list changes.
            newData.Parent = group;
            mModel.StartValues.Insert(index, newData);

            mTreeList.UnlockReloadNodes();
            mTreeList.EndUpdate();

            // load view state
            tvState.LoadState();

            // set Focus
            if (focusNewStartValue)
            {
                FocusStartValue(newData);
            }
        }

        /// <summary>
        /// Inserts a group.
        /// </summary>
        /// <param name="newGroupData">The new group data.</param>
        /// <param name="insertIndex">Index of the insert.</param>
        private void InsertGroup(StartValuePresenter newGroupData, int insertIndex)
        {
            // store view state
            TreeListViewState tvState = new TreeListViewState(mTreeList);
            tvState.SaveState();

            // add item to startvalue list
            if (insertIndex > -1)
            {
                mModel.StartValues.Insert(insertIndex, newGroupData);
            }
            else
            {
                mModel.StartValues.Add(newGroupData);
            }

            // load view state
            tvState.LoadState();

            // set Focus
            FocusStartValue(newGroupData);
        }

        /// <summary>
        /// Moves the startvalue to before the target startvalue.
        /// </summary>
        /// <param name="data">The startvalue to move.</param>
        /// <param name="targetData">The target startvalue.</param>
        private void MoveDataToBeforeTarget(StartValuePresenter data, StartValuePresenter targetData)
        {
            // Both indices are taken before the removal. Removing data shifts every later item
            // down by one, which is why targetIndex is adjusted below. Example: data at 2 and
            // target at 5 means the item is inserted at 4, in front of the target's new position.
            int targetIndex = mModel.StartValues.IndexOf(targetData);
            int startIndex = mModel.StartValues.IndexOf(data);

            mModel.StartValues.Remove(data);

            //we have to decrement the target index, because the StartValue before the target should be
            //the dragged item and the item needs to be removed from list first to avoid wrong positioning
            if (targetIndex > startIndex && startIndex > -1)
            {
                targetIndex--;
            }

            mModel.StartValues.Insert(targetIndex, data);
        }

        /// <summary>
        /// Moves the startvalue to behind the target startvalue.
        /// </summary>
        /// <param name="data">The startvalue to move.</param>
        /// <param name="targetData">The target startvalue.</param>
        private void MoveDataToBehindTarget(StartValuePresenter data, StartValuePresenter targetData)
        {
            // The +1 points just past the target. With data at 2 and target at 5, the index goes
            // from 6 to 5 after the removal, so the item again lands right behind the target.
            int targetIndex = mModel.StartValues.IndexOf(targetData) + 1;
            int startIndex = mModel.StartValues.IndexOf(data);

            mModel.StartValues.Remove(data);

            //we have to decrement the target index, because the StartValue before the target should be
            //the dragged item and the item needs to be removed from list first to avoid wrong positioning
            if (targetIndex > startIndex && startIndex > -1)
            {
                targetIndex--;
            }

            mModel.StartValues.Insert(targetIndex, data);
        }

        /// <summary>
        /// Gets the start value from the node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        private StartValuePresenter GetStartValueFromNode(TreeListNode node)
        {
            if (node == null)
            {
                return null;
            }

            return mTreeList.GetDataRecordByNode(node) as StartValuePresenter;
        }

        /// <summary>
        /// Sets the focus to the data element
        /// </summary>
        /// <param name="focusData">The focus element.</param>
        private void FocusStartValue(StartValuePresenter focusData)
        {
            // This requires the tree to have loaded the node for focusData.ID. If the node is
            // missing, nothing is focused.
            TreeListNode node = mTreeList.FindNodeByKeyID(focusData.ID);
            FocusStartValueNode(node);
        }

        /// <summary>
        /// Sets the focus to the node.
        /// </summary>
        /// <param name="node">The node to focus.</param>
        private void FocusStartValueNode(TreeListNode node)
        {
            if (node != null)
            {
                SetFocusedNode(node, true);
                mTreeList.FocusedColumn = mColName;
            }
        }

        /// <summary>
        /// Sets the selection to the given start values.
        /// </summary>
        /// <param name="dataList">The data list.</param>
        private void SelectStartValues(List<StartValuePresenter> dataList)
        {
            mTreeList.Selection.Clear();
            foreach (StartValuePresenter data in dataList)
            {
                TreeListNode node = mTreeList.FindNodeByKeyID(data.ID);
                if (node != null)
                {
                    // Setting Selected adds the node to the selection without replacing it, so
                    // several nodes can be selected together.
                    node.Selected = true;

                    // if node is a group, expand it
                    if (node.Nodes != null && node.Nodes.Count > 0)
                    {
                        node.Expanded = true;
                    }
                }
            }
            if (mTreeList.Selection.Count > 0)
            {
                SetFocusedNode(mTreeList.Selection[0], true);
            }
        }

        /// <summary>
        /// Determines whether the specified node is selected.
        /// </summary>
        /// <param name="treeList">The treelist.</param>
        /// <param name="node">The node.</param>
        /// <returns>
        ///     <c>true</c> if the specified node is selected; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsSelected(TreeList treeList, TreeListNode node)
        {
            TreeListNode[] selectedNodes = treeList.Selection.Cast<TreeListNode>().ToArray();
            // Nodes are also matched by Id as well as by reference, so a node object that was
            // recreated still counts as selected.
            return selectedNodes.Contains(node) || selectedNodes.Any(e => e.Id == node.Id);
        }

        /// <summary>
        /// Sets the focused node within the treelist and keeps the current selection if the parameter is set.
        /// </summary>
        /// <param name="node">The node to focus.</param>
        /// <param name="keepSelection">if set to <c>true</c> keep the nodes which are selected.</param>
        private static void SetFocusedNode(TreeListNode node, bool keepSelection)
        {
            if (node == null || node.TreeList == null)
            {
                return;
            }

            TreeList treeList = node.TreeList;

            // The visible window is measured before FocusedNode changes, because changing the
            // focus can scroll the tree.
            int topVisibleNodeIndex = treeList.TopVisibleNodeIndex;
            int bottomVisibleNodeIndex = (topVisibleNodeIndex + (treeList.ViewInfo.VisibleRowCount)) - 1;
            int visibleIndex = treeList.GetVisibleIndexByNode(node);

            // The selection is copied before focusing, because setting FocusedNode may reset the
            // selection. It is then re-added when keepSelection is set.
            List<TreeListNode> selectedNodes = treeList.Selection.Cast<TreeListNode>().ToList();

            treeList.FocusedNode = node;

            if (keepSelection)
            {
                foreach (TreeListNode selectedNode in selectedNodes)
                {
                    if (!IsSelected(treeList, selectedNode))
                    {
                        treeList.Selection.Add(selectedNode);
                    }
                }
            }

            if (node == treeList.FocusedNode && node.Expanded != treeList.FocusedNode.Expanded)
            {
                treeList.FocusedNode.Expanded = node.Expanded;
            }

            if (visibleIndex <= bottomVisibleNodeIndex && visibleIndex >= topVisibleNodeIndex)
            {
                // If the node was already in view, the old top row is restored so focusing does
                // not scroll the list.
                treeList.TopVisibleNodeIndex = topVisibleNodeIndex;
            }
            else if (visibleIndex > bottomVisibleNodeIndex || visibleIndex < topVisibleNodeIndex)
            {
                // Otherwise the tree scrolls only as far as needed to reveal the focused node.
                treeList.MakeNodeVisible(treeList.FocusedNode);
            }
        }

        /// <summary>
        /// Gets the nodes of a given draglist.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        private List<TreeListNode> GetDragNodeList(IDataObject data)
        {
            return data.GetData(typeof(List<TreeListNode>)) as List<TreeListNode>;
        }

        /// <summary>
        /// Determines whether the drag drop operation is possible and sets the target node.
        /// </summary>
        /// <param name="dragNodeList">The drag node list.</param>
        /// <param name="targetNode">The target node.</param>
        /// <param name="dragAtEnd">if set to <c>true</c> drag at tree end.</param>
        /// <returns>
        ///     <c>true</c> if this instance can drag drop [the specified drag node list]; otherwise, <c>false</c>.
        /// </returns>
        private bool CanDragDrop(List<TreeListNode> dragNodeList, TreeListNode targetNode, bool dragAtEnd)
        {
            // An empty drag list is rejected before the loop, so the loop always sees at least one
            // node.
            if (dragNodeList.Count == 0)
            {
                return false;
            }

            bool canDragDrop = true;                  // result of the method
            bool containsGroup = false;               // determines whether the node list contains a group node
            bool containsMembers = false;             // determines whether the node list contains member nodes

            foreach (TreeListNode node in dragNodeList)
            {
                StartValuePresenter startvalue = GetStartValueFromNode(node);
                if (startvalue.IsGroup)
                {
                    containsGroup = true;
                }
                else
                {
                    containsMembers = true;
                }

                if (containsGroup && containsMembers)
                {
                    break;
                }
            }

            // A drag that mixes groups and members is refused outright.
            if (containsGroup && containsMembers)
            {
                canDragDrop = false;
            }
            else if (containsMembers)
            {
                // Members cannot sit at the top level. A dropped-on group row redirects the drop
                // to the last member of the previous group. The first group has no previous group,
                // so the drop is refused.
                if (targetNode.ParentNode == null)
                {
                    if (targetNode.PrevNode != null)
                    {
                        // set target to last member of prev group
                        targetNode = targetNode.PrevNode.LastNode;
                    }
                    else
                    {
                        canDragDrop = false;
                    }
                }

                // Members are never dropped at the tree end, because that would make them
                // top-level items.
                mTreeList.DragAtEnd = false;
            }
            else
            {
                // A drag of groups only is lifted to the target's parent group, so groups stay at
                // the top level. At the tree end, the target is kept as it is.
                if (!dragAtEnd && targetNode.ParentNode != null)
                {
                    targetNode = targetNode.ParentNode;
                }

                mTreeList.DragAtEnd = dragAtEnd;
            }

            if (canDragDrop)
            {
                // DragTargetNode is cleared on refusal, so no drop marker remains from a previous
                // position.
                mTreeList.DragTargetNode = targetNode;
            }
            else
            {
                mTreeList.DragTargetNode = null;
            }

            return canDragDrop;
        }

        /// <summary>
        /// Determines whether the drag drop operation is possible and sets the target node.
        /// </summary>
        /// <param name="targetNode">The target node.</param>
        /// <param name="dragAtEnd">if set to <c>true</c> drag at tree end.</param>
        /// <returns>
        ///     <c>true</c> if this instance can drag drop [the specified target node]; otherwise, <c>false</c>.
        /// </returns>
        private bool CanDragDrop(TreeListNode targetNode, bool dragAtEnd)
        {
            bool canDragDrop = true;                  // result of the method

            // This overload checks a drop that comes from outside the tree. The same rule as for
            // members applies: a top-level target redirects to the previous group's last member.
            if (targetNode.ParentNode == null)
            {
                if (targetNode.PrevNode != null)
                {
                    // set target to last member of prev group
                    targetNode = targetNode.PrevNode.LastNode;
                }
                else
                {
                    canDragDrop = false;
                }
            }

            mTreeList.DragAtEnd = false;

            if (canDragDrop)
            {
                mTreeList.DragTargetNode = targetNode;
            }
            else
            {
                mTreeList.DragTargetNode = null;
            }

            return canDragDrop;
        }

        /// <summary>
        /// collects the selected nodes without the newlines from the given node list.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="selectedNodes">The selected nodes.</param>
        private void GetSelectedNodesWithoutNewLines(TreeListNodes nodes, ref List<TreeListNode> selectedNodes)
        {
            if (nodes == null)
            {
                return;
            }

            // add selected nodes
            foreach (TreeListNode node in nodes)
            {
                if (node.Selected)
                {
                    // new line nodes are not selected in the delete process
                    if (node.NextNode != null || node.Nodes.Count > 0)
                    {
                        selectedNodes.Add(node);
                    }
                }

                // recursion for child nodes
                GetSelectedNodesWithoutNewLines(node.Nodes, ref selectedNodes);
            }
        }

        /// <summary>
        /// Gets all start values of a group without the group.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns></returns>
        private List<StartValuePresenter> GetStartValuesOfGroup(StartValuePresenter group)
        {
            List<StartValuePresenter> startValues = new List<StartValuePresenter>();
            bool startFound = false;                // determines whether the first member of the searched group is found

            foreach (StartValuePresenter sv in mModel.StartValues)
            {
                // The scan relies on members being contiguous after their group. It stops at the
                // first non-member after a match, so members placed elsewhere in the list would
                // not be found.
                if (sv.ParentID == group.ID)
                {
                    startValues.Add(sv);
                    startFound = true;
                }
                else if (startFound)
                {
                    break;
                }
            }

            return startValues;
        }

      
        #endregion
    }
}
