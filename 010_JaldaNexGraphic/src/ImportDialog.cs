/*
 * Loads signal names from a chosen file through the graphic proxy, shows each imported signal as a
 * grid row, and lets the user choose per row whether it is added under a new name or replaces an
 * existing signal. Choosing a path, or pressing the extract button after a finished or stopped
 * load, calls LoadData, which blocks in the proxy while SetProgress pumps messages so a stop can
 * arrive. SetData builds rows whose list position matches the index into every list of the
 * exchange data. On OK, ValidateData checks the rows, UpdateData writes them back, and the caller
 * reads the result with GetData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Vector.Common.DevExpress;
using JaldaNex.Graphic.GUI;

namespace JaldaNex.Graphic
{
    /// <summary>
    /// Dialog
    /// </summary>
    /// 

    public partial class ImportDialog : Form
    {
        /// <summary>
        /// Help topic identifier passed to the component wrapper by both the help button and the F1
        /// help request.
        /// </summary>
        private const uint ID_HELP_GRAPHIC_WINDOW_IMPORT = 272;

        private ComponentWrapper mComponentWrapper;
        private IGraphicControlProxy mGraphicNativeProxy;

        private XtraGridGeneralService mGeneralService;
        private XtraGridKeyboardNavigationService mKeyboardNavigationService;

        /// <summary>
        /// Rows shown in the grid, kept in the same order as the exchange data lists; the grid
        /// sorts only its view, so a row's position here is its data-source index.
        /// </summary>
        private BindingList<ImportedSignal> mSignals;
        /// <summary>
        /// Data of the last load that passed the count check in SetData; null before any load,
        /// while loading, or after a rejected load.
        /// </summary>
        private ImportDialogData mExchangeData;
        /// <summary>
        /// Refers to the same list object as the exchange data's SignalMappings, not a copy; used
        /// to restore the proposed mapping per row.
        /// </summary>
        private List<SignalMapping> mDefaultMapping;
        /// <summary>
        /// Number of loaded mappings whose proposed action is Replace, shown in the info text.
        /// </summary>
        private int mMatchingSignals;
        /// <summary>
        /// Count of checked rows, kept up to date by SelectAll and by each check-box change instead
        /// of being recounted.
        /// </summary>
        private int mSelectedSignals;
        private DialogState mState;
        /// <summary>
        /// Upper limit on the total signal count checked in ValidateData; stays 0 until
        /// SetMaxSignalCount is called.
        /// </summary>
        private int mMaxSignalCount;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public ImportDialog(IGraphicControlProxy graphicNativeProxy, ComponentWrapper componentWrapper)
        {
            mGraphicNativeProxy = graphicNativeProxy;
            mComponentWrapper = componentWrapper;

            // Must run before InitializeGrid and InitializeData, which use the grid view and grid
            // control it creates.
            InitializeComponent();

            InitializeGrid();
            InitializeData();

            //Change default font to match the standard
            this.Font = new Font("Microsoft Sans Serif", this.Font.Size, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));

            //Change the minimum size so that the CANoe path edit will always show the path, even if it is longer than the group
            this.MinimumSize = new System.Drawing.Size(this.Size.Width, Math.Max(200, (int)System.Math.Ceiling(this.Size.Height * .8)));
        }

        private void InitializeGrid()
        {
            // Both services wrap the grid view; the grid event handlers further down forward their
            // events to them.
            mGeneralService = new XtraGridGeneralService(mGridView);
            mKeyboardNavigationService = new XtraGridKeyboardNavigationService(mGridView);

            mGeneralService.InitAppearance();

            mGridControl.ToolTipController = new XtraToolTipController();
        }

        private void InitializeData()
        {                           
            mSignals = new BindingList<ImportedSignal>();           
            // Replaces the designer's binding source as the grid's data source, so the grid shows
            // exactly the rows added to this list.
            mGridControl.DataSource = mSignals;

            mState = DialogState.LoadNotStarted;
        }

        /// <summary>
        /// Updates the progress bar and text while a load runs; calls in any other state are
        /// ignored.
        /// </summary>
        public void SetProgress(int percent)
        {
            if (mState != DialogState.Loading)
            {
                return;
            }

            // Clamps the value to 0..100, the range the progress text is formatted for; for
            // example 130 becomes 100 and -5 becomes 0.
            if (percent < 0)
            {
                percent = 0;
            }

            if (percent > 100)
            {
                percent = 100;
            }

            mProgressBar.Value = percent;
            mInfoLabel1.Text = string.Format(GlobalStringResources.ProgressInfo, percent);
            // Lets queued UI messages, such as a click on the extract/stop button, run while the
            // load still holds the UI thread.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Get the result
        /// </summary>
        /// <param name="data">result data</param>
        public void GetData(ImportDialogData data)
        {
            // clear first
            data.ExistingSignals.Clear();
            data.ImportedSignals.Clear();
            data.SignalMappings.Clear();
            data.UserDefinedSignals.Clear();

            if (mExchangeData != null)
            {
                foreach (var val in mExchangeData.ExistingSignals)
                {
                    data.ExistingSignals.Add(val);
                }

                foreach (var val in mExchangeData.ImportedSignals)
                {
                    data.ImportedSignals.Add(val);
                }

                foreach (var val in mExchangeData.SignalMappings)
                {
                    data.SignalMappings.Add(val);
                }

                foreach (var val in mExchangeData.UserDefinedSignals)
                {
                    data.UserDefinedSignals.Add(val);
                }
            }
        }


        /// <summary>
        /// Returns the path currently shown in the path edit, whether or not a load from it
        /// finished.
        /// </summary>
        public string GetFilePath()
        {
            return mCANoePathEdit.Path;
        }

        /// <summary>
        /// Set the file path
        /// </summary>
        /// <param name="path"></param>
        public void SetFilePath(string path)
        {
            mCANoePathEdit.Path = path;
        }

        /// <summary>
        /// Set supported file formats
        /// </summary>
        /// <param name="fileTypes">dos filter format</param>
        public void SetFileTypes(string fileTypes)
        {
            // The filter string is handed to the path edit unchanged and controls which files its
            // file chooser offers.
            mCANoePathEdit.Filter = fileTypes;
        }
        public void SetMaxSignalCount(int maxSignalCount)
        {
            // Refreshes the selection text at once so the new limit is visible even before any
            // data is loaded.
            mMaxSignalCount = maxSignalCount;
            mInfoLabel2.Text = string.Format(GlobalStringResources.Info3, mSelectedSignals, mMaxSignalCount);
        }        

        private void SetData(ImportDialogData data)
        {
            int importedCount = data.ImportedSignals.Count;
            int userDefinedCount = data.UserDefinedSignals.Count;
            int mappingCount = data.SignalMappings.Count;

            // Every row needs an imported name, a mapping and a user-defined name at the same
            // index; if the counts differ the load is dropped and the grid stays empty.
            if (((importedCount != mappingCount) || 
                (importedCount != userDefinedCount) || 
                (mappingCount != userDefinedCount)))
            {
                return;
            }

            mExchangeData = data;

            // The default mapping is the loaded mappings list itself, so Replace button and
            // operation-combo fallbacks read from it.
            mDefaultMapping = data.SignalMappings;
            mMatchingSignals = 0;
            for (int index = 0; index < data.SignalMappings.Count; index++)
            {
               SignalMapping mapping = data.SignalMappings[index];
               if (mapping.Action == ImportAction.Replace)
               {
                    mMatchingSignals++;                    
               }
            }

            // Updates and sorting are suspended so adding many rows does not trigger a redraw or
            // resort for each one.
            mGridView.BeginUpdate();
            mGridView.BeginDataUpdate();
            mGridView.BeginSort();
            // The Replace choice is offered only when existing signals exist, since a replacement
            // needs a target.
            mRepositoryItemComboBoxOperation.Items.Clear();
            mRepositoryItemComboBoxOperation.Items.Add(GlobalStringResources.Add);
            if (data.ExistingSignals.Count > 0)
            {
                mRepositoryItemComboBoxOperation.Items.Add(GlobalStringResources.Replace);
            }

            for (int index = 0; index < data.SignalMappings.Count; index++)
            {
                ImportedSignal signal = new ImportedSignal();

                SignalMapping mapping = data.SignalMappings[index];

                signal.ImportedName = data.ImportedSignals[index];
                signal.Selected = data.SignalMappings[index].SelectedForImport;
                
                UpdateSignalWithMapping(signal, mapping, index);

                mSignals.Add(signal);
            }
            // The selected count is recounted from the built rows because each row's initial check
            // state comes from its mapping.
            mSelectedSignals = 0;
            foreach (ImportedSignal signal in mSignals)
            {
                if (signal.Selected == true)
                {
                    mSelectedSignals++;
                }
            }

            mGridView.EndUpdate();
            mGridView.EndDataUpdate();
            mGridView.EndSort();

            //Strange workaround to update the selected rows
            mGridView.FocusedColumn = mColMappedName;
            mGridView.FocusedColumn = mColSelected;
        }        

        /// <summary>
        /// Clears the previous result, locks the controls that must not be used during the load,
        /// then calls the proxy synchronously with a fresh data object.
        /// </summary>
        private void LoadData()
        {
            mSignals.Clear();
            if (mExchangeData != null)
            {
                mExchangeData = null;
            }
            mState = DialogState.Loading;

            mExtractStopButton.Text = GlobalStringResources.ButtonStop;
            mExtractStopButton.Enabled = true;
            mCANoePathEdit.Enabled = false;
            mOKButton.Enabled = false;
            mCancelButton.Enabled = false;
            mInfoLabel1.Text = string.Format(GlobalStringResources.ProgressInfo, 0);

            ImportDialogData data = new ImportDialogData();
            // Blocks until the proxy returns; a stop pressed during this call sets the state to
            // LoadStopped through StopLoadData.
            mGraphicNativeProxy.LoadSignalInformation(mCANoePathEdit.Path, data);

            // A stopped load is discarded: its partial data is never passed to SetData, and
            // StopLoadData has already re-enabled the controls.
            if (mState != DialogState.LoadStopped)
            {
                mProgressBar.Value = 100;
                mState = DialogState.LoadFinished;
                mExtractStopButton.Text = GlobalStringResources.ButtonExtract;
                mCANoePathEdit.Enabled = true;
                mOKButton.Enabled = true;
                mCancelButton.Enabled = true;
                SetData(data);
                UpdateInfo();
            }
        }

        /// <summary>
        /// Setting the state first makes LoadData discard the result once the proxy call returns.
        /// </summary>
        private void StopLoadData()
        {
            mState = DialogState.LoadStopped;
            mGraphicNativeProxy.StopLoadSignalInformation();
            mInfoLabel1.Text += Environment.NewLine + GlobalStringResources.ExtractionStopped;
            mProgressBar.Value = 100;
            mExtractStopButton.Text = GlobalStringResources.ButtonExtract;
            mCANoePathEdit.Enabled = true;
            mOKButton.Enabled = true;
            mCancelButton.Enabled = true;
        }

        /// <summary>
        /// Returns true when the selection can be accepted; shows an error and returns false on a
        /// duplicate replacement target or when the limit would be exceeded.
        /// </summary>
        private bool ValidateData()
        {            
            // With nothing loaded there is nothing to check, so OK is allowed.
            if (mSignals.Count == 0 || mExchangeData == null)
            {
                return true;
            }

            int replaceCount = 0;
            List<int> replaceIndexes = new List<int>();
            bool doubleSignal = false;
            int doubleIndex = 0;

            for (int index = 0; index < mSignals.Count; index++)
            {
                ImportedSignal signal = mSignals[index];
                if (signal.Selected == true)
                {
                    // Two selected rows may not replace the same existing signal; the first
                    // repeated target index stops the scan.
                    if (signal.MappingType.Equals(GlobalStringResources.Replace))
                    {
                        if (replaceIndexes.Contains(signal.Mapping.MappedIndex) == true)
                        {
                            doubleSignal = true;
                            doubleIndex = signal.Mapping.MappedIndex;
                            break;
                        }
                        else
                        {
                            replaceIndexes.Add(signal.Mapping.MappedIndex);
                            replaceCount++;
                        }                        
                    }
                    else
                    {
                        // Names of selected Add rows have spaces turned into underscores here, so
                        // the change is written back by UpdateData; for example "Engine Speed"
                        // becomes "Engine_Speed".
                        signal.Mapping.MappedName = signal.Mapping.MappedName.Replace(' ', '_');
                    }
                    
                }           
            }

            // Replacements do not add signals, so they are subtracted. Example: 8 existing, 5
            // selected of which 2 replace, gives 8 + 5 - 2 = 11.
            int totalCount = mSelectedSignals + mExchangeData.ExistingSignals.Count() - replaceCount;

            if (doubleSignal == true)
            {
                string name = string.Empty;
                // The target index is range-checked before naming the existing signal, so an
                // out-of-range index leaves the name empty in the message.
                if (doubleIndex >= 0 && doubleIndex < mExchangeData.ExistingSignals.Count)
                {
                    name = mExchangeData.ExistingSignals[doubleIndex];
                }
                string info = string.Format(GlobalStringResources.DoubleSignal, name);
                MessageBox.Show(info, GlobalStringResources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // With a limit of 10 the example total of 11 is rejected and the message reports 3 new
            // signals; when every selected row is a replacement, the check is skipped.
            if (totalCount > mMaxSignalCount && mSelectedSignals > 0 && mSelectedSignals != replaceCount)
            {
                string info = string.Format(GlobalStringResources.TooManySignals, mMaxSignalCount, mExchangeData.ExistingSignals.Count(), mSelectedSignals - replaceCount);
                MessageBox.Show(info, GlobalStringResources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies each row back into the mapping at the same index, which holds because SetData
        /// built the rows in mapping order; runs only after ValidateData passed.
        /// </summary>
        private void UpdateData()
        {
            for (int index = 0; index < mSignals.Count; index++)
            {
                SignalMapping mapping = mExchangeData.SignalMappings[index];
                ImportedSignal signal = mSignals[index];

                if (signal.MappingType.Equals(GlobalStringResources.Replace))
                {
                    mapping.Action = ImportAction.Replace;
                }
                else
                {
                    mapping.Action = ImportAction.Add;
                }
                mapping.SelectedForImport = signal.Selected;
                mapping.ExistingNewIndex = signal.Mapping.MappedIndex;
                mapping.Name = signal.Mapping.MappedName;
            }
        }

        /// <summary>
        /// Switches every row, selected or not, to Add with the user-defined name that belongs to
        /// its own index.
        /// </summary>
        private void SetAddAll()
        {

            mGridView.BeginUpdate();
            mGridView.BeginDataUpdate();
            mGridView.BeginSort();
            for (int index = 0; index < mSignals.Count; index++)
            {
                ImportedSignal signal = mSignals[index];

                signal.MappingType = GlobalStringResources.Add;
                signal.Mapping.MappedName = mExchangeData.UserDefinedSignals[index];
                signal.Mapping.MappedIndex = index;                
            }

            // Rows were changed directly on the objects, so the grid must be told to re-read them.
            mGridView.RefreshData();

            mGridView.EndUpdate();
            mGridView.EndDataUpdate();
            mGridView.EndSort();
        }

        /// <summary>
        /// Restores each row to the mapping proposed at load time, with the same fallback rules as
        /// the initial fill.
        /// </summary>
        private void SetDefaultMapping()
        {
            mGridView.BeginUpdate();
            mGridView.BeginDataUpdate();
            mGridView.BeginSort();
            for (int index = 0; index < mSignals.Count; index++)
            {
                ImportedSignal signal = mSignals[index];
                SignalMapping mapping = mDefaultMapping[index];

                UpdateSignalWithMapping(signal, mapping, index);
            }

            mGridView.RefreshData();

            mGridView.EndUpdate();
            mGridView.EndDataUpdate();
            mGridView.EndSort();
        }

        /// <summary>
        /// Sets a row's operation text and mapped name from a mapping; the row index picks the
        /// user-defined name when the row ends up as Add.
        /// </summary>
        private void UpdateSignalWithMapping(ImportedSignal signal, SignalMapping signalMapping, int signalIndex)
        {
            if (signalMapping.Action == ImportAction.Replace)
            {
                signal.MappingType = GlobalStringResources.Replace;
            }
            else
            {
                signal.MappingType = GlobalStringResources.Add;
            }

            if (signalMapping.Action == ImportAction.Add)
            {
                signal.Mapping.MappedName = mExchangeData.UserDefinedSignals[signalIndex];
                signal.Mapping.MappedIndex = signalIndex;
            }
            else if (signalMapping.Action == ImportAction.Replace && signalMapping.ExistingNewIndex < mExchangeData.ExistingSignals.Count)
            {
                signal.Mapping.MappedName = mExchangeData.ExistingSignals[signalMapping.ExistingNewIndex];
                signal.Mapping.MappedIndex = signalMapping.ExistingNewIndex;
            }
            else
            {
                signal.MappingType = GlobalStringResources.Add;
                signal.Mapping.MappedName = mExchangeData.UserDefinedSignals[signalIndex];
                signal.Mapping.MappedIndex = signalIndex;
            }
        }

        /// <summary>
        /// Applies the Select All box to every row; the Indeterminate state is ignored so a partial
        /// selection shown by the box never overwrites the rows.
        /// </summary>
        private void SelectAll()
        {
            if (mSelectAll.CheckState == CheckState.Indeterminate)
            {
                return;
            }

            mGridView.BeginUpdate();
            mGridView.BeginDataUpdate();
            mGridView.BeginSort();
            foreach (ImportedSignal signal in mSignals)
            {
                signal.Selected = (mSelectAll.CheckState == System.Windows.Forms.CheckState.Checked) ? true : false;
            }

            mGridView.RefreshData();

            mGridView.EndUpdate();
            mGridView.EndDataUpdate();
            mGridView.EndSort();

            // Indeterminate has already returned, so Checked here means the box is fully checked.
            if (mSelectAll.Checked == true)
            {
                mSelectedSignals = mSignals.Count;
            }
            else
            {
                mSelectedSignals = 0;
            }

            UpdateInfo();
        }

        /// <summary>
        /// The load totals appear only once data is loaded; the selection line is always refreshed.
        /// </summary>
        private void UpdateInfo()
        {
            if (mExchangeData != null)
            {
                mInfoLabel1.Text = string.Format(GlobalStringResources.Info1, mExchangeData.ImportedSignals.Count) + Environment.NewLine +
                                   string.Format(GlobalStringResources.Info2, mMatchingSignals);
            }
            mInfoLabel2.Text = string.Format(GlobalStringResources.Info3, mSelectedSignals, mMaxSignalCount);
        }

        private void mGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            mGeneralService.PopupMenuShowing(e);
        }

        private void mGridView_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            mGeneralService.FocusedColumnChanged(e);
        }

        private void mGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            mGeneralService.FocusedRowChanged(e);
        }

        private void mGridView_MouseDown(object sender, MouseEventArgs e)
        {
            mGeneralService.MouseDown(e);
         }

        private void mGridControl_ProcessGridKey(object sender, KeyEventArgs e)
        {
            mKeyboardNavigationService.GridControlProcessGridKey(e);
        }

        private void mGridControl_EditorKeyDown(object sender, KeyEventArgs e)
        {
            mKeyboardNavigationService.GridControlEditorKeyDown(e);
        }

        private void mGridView_ShownEditor(object sender, System.EventArgs e)
        {
            mKeyboardNavigationService.GridViewShownEditor();
        }

        /// <summary>
        /// Rebuilds the mapped-name editor each time it opens, because its content depends on the
        /// focused row's operation.
        /// </summary>
        private void mGridView_ShowingEditor(object sender, CancelEventArgs e)
        {            
            if (mGridView.FocusedColumn == mColMappedName)
            {
                ImportedSignal signal = mGridView.GetRow(mGridView.FocusedRowHandle) as ImportedSignal;
                
                mRepositoryItemComboBoxSignals.Items.Clear();

                // Add rows get a free text field for a new name, which is turned into a mapping by
                // the Validating handler.
                if (signal.MappingType.Equals(GlobalStringResources.Add))
                {
                    mRepositoryItemComboBoxSignals.TextEditStyle = TextEditStyles.Standard;
                }
                else
                {                    
                    // Replace rows can only pick from the existing signals; each item carries its
                    // index so the choice can be stored as the target index.
                    mRepositoryItemComboBoxSignals.TextEditStyle = TextEditStyles.DisableTextEditor;                    
                    for (int index = 0; index < mExchangeData.ExistingSignals.Count; index++)
                    {
                        MappingData data = new MappingData();
                        data.MappedIndex = index;
                        data.MappedName = mExchangeData.ExistingSignals[index];
                        mRepositoryItemComboBoxSignals.Items.Add(data);
                    }
                }

            }       
        }

        /// <summary>
        /// Reacts to a new operation choice in the focused row, using the data-source index because
        /// the grid's sort makes visual rows differ from list positions.
        /// </summary>
        private void mRepositoryItemComboBoxOperation_SelectedValueChanged(object sender, System.EventArgs e)
        {            
            mGridView.BeginSort();

            int dataSourceRowIndex = mGridView.GetFocusedDataSourceRowIndex();
            ImportedSignal signal = mGridView.GetRow(mGridView.FocusedRowHandle) as ImportedSignal;

            ComboBoxEdit combo = mGridView.ActiveEditor as ComboBoxEdit;            
            if (combo != null)
            {
                // Add restores the user-defined name that belongs to this row.
                if (GlobalStringResources.Add.Equals(combo.SelectedItem.ToString()))
                {
                    signal.MappingType = combo.SelectedItem.ToString();
                    signal.Mapping.MappedName = mExchangeData.UserDefinedSignals[dataSourceRowIndex];
                    signal.Mapping.MappedIndex = dataSourceRowIndex;
                }
                else if (GlobalStringResources.Replace.Equals(combo.SelectedItem.ToString()))
                {
                    signal.MappingType = combo.SelectedItem.ToString();
                    // Replace prefers the target proposed at load time if it was a valid
                    // replacement, otherwise the first existing signal; with no existing signals
                    // the mapped name is left unchanged.
                    if (mDefaultMapping[dataSourceRowIndex].Action == ImportAction.Replace)
                    {                              
                        if (mDefaultMapping[dataSourceRowIndex].ExistingNewIndex < mExchangeData.ExistingSignals.Count)
                        {
                            signal.Mapping.MappedName = mDefaultMapping[dataSourceRowIndex].Name;
                            signal.Mapping.MappedIndex = mDefaultMapping[dataSourceRowIndex].ExistingNewIndex;
                        }
                        else
                        {
                            if (mExchangeData.ExistingSignals.Count > 0)
                            {
                                signal.Mapping.MappedName = mExchangeData.ExistingSignals[0];
                                signal.Mapping.MappedIndex = 0;
                            }
                        }
                    }
                    else
                    {
                        if (mExchangeData.ExistingSignals.Count > 0)
                        {
                            signal.Mapping.MappedName = mExchangeData.ExistingSignals[0];
                            signal.Mapping.MappedIndex = 0;
                        }
                        
                    }                    
                }
            }

            // The row object was changed directly, so the grid is refreshed to show the new mapped
            // name.
            mGridView.RefreshData();
            mGridView.EndSort();            
        }

        private void mRepositoryItemComboBoxSignals_SelectedValueChanged(object sender, System.EventArgs e)
        {
            ImportedSignal signal = mGridView.GetRow(mGridView.FocusedRowHandle) as ImportedSignal;

            ComboBoxEdit combo = mGridView.ActiveEditor as ComboBoxEdit;
            // Only Replace rows take the picked item, which is the mapping data built in the
            // showing-editor handler.
            if (combo != null && signal.MappingType.Equals(GlobalStringResources.Replace))
            {
                MappingData data = (MappingData)combo.SelectedItem;
                if (data != null)
                {
                    signal.Mapping = data;
                }
            }                    
        }     

        private void mRepositoryItemComboBoxSignals_Validating(object sender, CancelEventArgs e)
        {
            int dataSourceRowIndex = mGridView.GetFocusedDataSourceRowIndex();
            ImportedSignal signal = mGridView.GetRow(mGridView.FocusedRowHandle) as ImportedSignal;

            ComboBoxEdit combo = mGridView.ActiveEditor as ComboBoxEdit;
            // For Add rows the trimmed text becomes a new mapping tied to the row's data-source
            // index, and the editor value is replaced so the grid stores the mapping rather than
            // plain text.
            if (combo != null && signal.MappingType.Equals(GlobalStringResources.Add))
            {
                string text = combo.Text.Trim();

                MappingData data = new MappingData();
                data.MappedIndex = dataSourceRowIndex;
                data.MappedName = text;
                combo.EditValue = data;
                signal.Mapping = data;
            }
        }

        /// <summary>
        /// Tracks the selected count by one per toggle in the grid, then sets the Select All box to
        /// checked, unchecked or indeterminate to match.
        /// </summary>
        private void mRepositoryItemCheckEdit1_CheckedChanged(object sender, System.EventArgs e)
        {            
            DevExpress.XtraEditors.CheckEdit check = mGridView.ActiveEditor as DevExpress.XtraEditors.CheckEdit;
            if (check != null)
            {                
                if (check.Checked)
                {
                    mSelectedSignals++;
                }
                else
                {
                    mSelectedSignals--;
                }
                UpdateInfo();
            }
            // Example: with 4 rows, counts of 4, 0 and 2 give checked, unchecked and
            // indeterminate.
            if (mSelectedSignals == mSignals.Count)
            {
                mSelectAll.CheckState = CheckState.Checked;
            }
            else if (mSelectedSignals == 0)
            {
                mSelectAll.CheckState = CheckState.Unchecked;
            }
            else
            {
                mSelectAll.CheckState = CheckState.Indeterminate;
            }
            
        }


        private void mGridView_DragObjectOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e)
        {
            GridColumn column = e.DragObject as GridColumn;
            // Rejects dropping a dragged column at positions 0 or 1, so the Selected and
            // imported-name columns stay first.
            if (column != null && e.DropInfo.Index < 2 && e.DropInfo.Index >= 0 )
            {
                e.DropInfo.Valid = false;
            }
        }

        /// <summary>
        /// The button's dialog result is OK, so setting None is what keeps the dialog open while
        /// loading or after a failed check.
        /// </summary>
        private void mOKButton_Click(object sender, System.EventArgs e)
        {
            if (mState == DialogState.Loading)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            if (ValidateData() == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // Reached only when the dialog will close with OK, so the mappings are written back
            // just once.
            UpdateData();
        }

        private void mCancelButton_Click(object sender, System.EventArgs e)
        {
            // Cancel may not close the dialog during a load; the FormClosing handler blocks the
            // other ways of closing.
            if (mState == DialogState.Loading)
            {                
                this.DialogResult = DialogResult.None;
                return;
            }
        }

        private void mAddBtn_Click(object sender, System.EventArgs e)
        {
            if (mState == DialogState.Loading)
            {
                return;
            }
            SetAddAll();
        }

        private void mReplaceBtn_Click(object sender, System.EventArgs e)
        {
            if (mState == DialogState.Loading)
            {
                return;
            }
            SetDefaultMapping();
        }

        /// <summary>
        /// The same button stops a running load or starts a new one; before the first load
        /// (LoadNotStarted) a click does nothing.
        /// </summary>
        private void mExtractStopButton_Click(object sender, EventArgs e)
        {
            if (mState == DialogState.Loading)
            {
                StopLoadData();
            }
            else if (mState == DialogState.LoadFinished || mState == DialogState.LoadStopped)
            {
                LoadData();
            }
        }

        private void mCANoePathEdit_PathChanged(object sender, System.EventArgs e)
        {
            // Any non-empty new path starts a load at once; clearing the path does not touch the
            // current rows.
            if (mCANoePathEdit.Path != string.Empty)
            {
                LoadData();  
            }
        }

        private void mSelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // During a load the rows are being replaced, so the box change is not applied to them.
            if (mState == DialogState.Loading)
            {
                return;
            }
            SelectAll();
        }

        private void ImportDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing mid-load is refused because the proxy call in LoadData has not returned yet.
            if (mState == DialogState.Loading)
            {
                e.Cancel = true;
                return;
            }
        }

        private void ImportDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            mComponentWrapper.ShowHelp(ImportDialog.ID_HELP_GRAPHIC_WINDOW_IMPORT);
        }

        private void mHelpButton_Click(object sender, EventArgs e)
        {
            mComponentWrapper.ShowHelp(ImportDialog.ID_HELP_GRAPHIC_WINDOW_IMPORT);
        }
        
    }   
}
