namespace ZenraRo.SignalGenerators.GUI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using JaldaNex.SignalGenerators;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using JaldaNex.DataExchange;
    using ZenraRo.SignalGenerators.Model;
    using ZenraRo.SignalGenerators.Properties;
    using ZenraRo.SystemVariables;

    /// <summary>
    /// Main Signal Generator GUI.
    /// </summary>
    public partial class GlobalView : UserControl
    {
        #region Fields

        /// <summary>
        /// The client for drag&drop
        /// </summary>
        private DataExchangeClient mDataExchangeClient = new DataExchangeClient();

        /// <summary>
        /// mouse down in the grid view position for start drag
        /// </summary>
        private GridHitInfo mDragHitInfo;

        /// <summary>
        /// flag for drag over events
        /// </summary>
        private bool mIsDragOver;

        /// <summary>
        /// index first custom sv icon
        /// </summary>
        private int mFirstCustomSVIconIndex;
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the GlobalView class.
        /// </summary>
        internal GlobalView()
        {
            this.InitializeComponent();
            this.InitializeImageComboBoxes();
            this.InitializeColors();
            this.Text = Resources.WindowTitle;

            // Both binding sources wrap separate DataViews over the same model table. The designer
            // filters (GeneratorType <> 7 and = 7) split the rows between the generator tab and
            // the replay tab without the two sharing a current position.
            mSignalsGeneratorTableBindingSource.DataSource = new DataView(SignalGeneratorModel.Instance.ModelData);
            mReplayTableBindingSource.DataSource = new DataView(SignalGeneratorModel.Instance.ModelData);
            // Unsubscribed in Dispose, because the model is a singleton that outlives this
            // control.
            SignalGeneratorModel.Instance.NetworkNameNeededChanged += OnNetworkNameNeededChanged;

            // add custom sv icons to symbol image list
            mFirstCustomSVIconIndex = mSymbolImageList.Images.Count;
            // Custom icons must be appended after the designer images and after
            // mFirstCustomSVIconIndex is taken. GetSymbolImage depends on that offset to index
            // them.
            foreach (Icon ico in StaticGlobalParameters.GetCustomIcons())
            {
                mSymbolImageList.Images.Add(ico);
            }
        }

        /// <summary>
        /// Initializes the image combo boxes
        /// </summary>
        private void InitializeImageComboBoxes()
        {
            mRepoItemGenTypeImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] 
            {   
                new ImageComboBoxItem(GeneratorTypes.LogfileItem.ToString(), 6, -1),
                new ImageComboBoxItem(GeneratorTypes.RampItem.ToString(), 1, -1),
                new ImageComboBoxItem(GeneratorTypes.RandomItem.ToString(), 4, -1),
                new ImageComboBoxItem(GeneratorTypes.RangeItem.ToString(), 2, -1),
                new ImageComboBoxItem(GeneratorTypes.SineItem.ToString(), 0, -1),
                new ImageComboBoxItem(GeneratorTypes.ToggleItem.ToString(), 3, -1),
                new ImageComboBoxItem(GeneratorTypes.UserDefinedItem.ToString(), 5, -1)
            });

            mRepoItemStateImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] 
            {
                new ImageComboBoxItem((int)JaldaNex.SignalGenerators.GeneratorState.GeneratorState_Stopped),
                new ImageComboBoxItem((int)JaldaNex.SignalGenerators.GeneratorState.GeneratorState_Paused),
                new ImageComboBoxItem((int)JaldaNex.SignalGenerators.GeneratorState.GeneratorState_Running),
                new ImageComboBoxItem((int)JaldaNex.SignalGenerators.GeneratorState.GeneratorState_Invalid),
            });
        }

        /// <summary>
        /// Initializes the colors for the grids
        /// </summary>
        private void InitializeColors()
        {
            Color gridLineColor = CANoeServiceAdapter.CANoeApplication.UtilityFunctions.GUIGridGetColorForGridLines();
            Color backgroundColorForEvenRows = CANoeServiceAdapter.CANoeApplication.UtilityFunctions.GUIGridGetBackgroundColorForEvenRows();

            // set grid line colors
            mGridViewSignalGenerators.Appearance.HorzLine.BackColor = gridLineColor;
            mGridViewSignalGenerators.Appearance.VertLine.BackColor = gridLineColor;
            mGridViewReplay.Appearance.HorzLine.BackColor = gridLineColor;
            mGridViewReplay.Appearance.VertLine.BackColor = gridLineColor;

            // set even rows background color
            mGridViewSignalGenerators.Appearance.EvenRow.BackColor = backgroundColorForEvenRows;

            // fix colors for disabled aspect
            mGridViewSignalGenerators.Appearance.HideSelectionRow.BackColor = SystemColors.Control;
            mGridViewSignalGenerators.Appearance.HideSelectionRow.ForeColor = Color.Black;
            mGridViewReplay.Appearance.HideSelectionRow.BackColor = SystemColors.Control;
            mGridViewReplay.Appearance.HideSelectionRow.ForeColor = Color.Black;
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                SignalGeneratorModel.Instance.NetworkNameNeededChanged -= OnNetworkNameNeededChanged;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Raises the <see cref="E:Control.HandleDestroyed" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            CANoeServiceAdapter.MeasurementStarted -= OnMeasurementStarted;
            CANoeServiceAdapter.MeasurementStopped -= OnMeasurementStopped;
        }

        /// <summary>
        /// Raises the <see cref="E:Control.HandleCreated" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.EventArgs" /> that contains the event data.</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The measurement events are attached on handle creation and detached on handle
            // destruction. If the handle is recreated, no duplicate subscriptions are made, and no
            // handler runs for a control without a handle.
            CANoeServiceAdapter.MeasurementStarted += OnMeasurementStarted;
            CANoeServiceAdapter.MeasurementStopped += OnMeasurementStopped;
            mColSigNetwork.Visible = SignalGeneratorModel.IsNetworkNameNeeded;
            mColRepNetwork.Visible = SignalGeneratorModel.IsNetworkNameNeeded;

            // Both grids are forced to initialize before column indexes are set, so
            // SetColumnsOrder works on created columns.
            mGridControlReplay.ForceInitialize();
            mGridControlSignalGenerators.ForceInitialize();
            SetColumnsOrder();

            // set control activation
            ActivateControls(!CANoeServiceAdapter.IsMeasurementRunning);

            // not available in Virtual and CANoePex
            mRepoItemSettingsButtonEdit.Buttons[0].Enabled = !CANoeServiceAdapter.IsCANoePex && CANoeServiceAdapter.IsOnlineMode;
            mColSigSettings.OptionsColumn.AllowFocus = !CANoeServiceAdapter.IsCANoePex && CANoeServiceAdapter.IsOnlineMode;
            mColSigControl.OptionsColumn.AllowFocus = !CANoeServiceAdapter.IsCANoePex && CANoeServiceAdapter.IsOnlineMode;
        }

        #region Event Handling

        /// <summary>
        /// Event that the measurement stopps
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Arguments for this event</param>
        private void OnMeasurementStopped(object sender, EventArgs e)
        {
            ActivateControls(true);
        }

        /// <summary>
        /// Event that the measurement is launched
        /// </summary>
        /// <param name="sender">Sender of this event</param>
        /// <param name="e">Arguments for this event</param>
        private void OnMeasurementStarted(object sender, EventArgs e)
        {
            ActivateControls(false);
            mGridViewSignalGenerators.RefreshData();
        }

        private void OnNetworkNameNeededChanged(object sender, EventArgs e)
        {
            mColSigNetwork.Visible = SignalGeneratorModel.IsNetworkNameNeeded;
            mColRepNetwork.Visible = SignalGeneratorModel.IsNetworkNameNeeded;
            SetColumnsOrder();
        }

        #endregion

        /// <summary>
        /// event replay help
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void mBtHelpReplay_Click(object sender, EventArgs e)
        {
            CANoeServiceAdapter.ShowOnlineHelp(13966u);
        }
        
        /// <summary>
        /// event generators help
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void mBtHelpGenerators_Click(object sender, EventArgs e)
        {
            CANoeServiceAdapter.ShowOnlineHelp(13965u);
        }

        private void GlobalView_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (mTabControl.SelectedTab == mTabPageGenerators)
            {
                CANoeServiceAdapter.ShowOnlineHelp(13965u);
            }
            else
            {
                CANoeServiceAdapter.ShowOnlineHelp(13966u);
            }
        }

        #region Control Events

        /// <summary>
        /// event add signal 
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void mBtAddSignal_Click(object sender, EventArgs e)
        {
            DoSelectNewSymbols(SymbolType.SYMBOLTYPE_MESSAGESIGNAL);
        }

        /// <summary>
        /// event add variable 
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void mBtAddVariable_Click(object sender, EventArgs e)
        {
            DoSelectNewSymbols(SymbolType.SYMBOLTYPE_VARIABLE);
        }

        /// <summary>
        /// event add file
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        private void mBtAddLogFile_Click(object sender, EventArgs e)
        {
            DoAddNewReplayFile();
        }

        /// <summary>
        /// event context menu opening
        /// </summary>
        /// <param name="sender">context menu for signal generator grid control</param>
        /// <param name="e">event args</param>
        private void mSigContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            SignalGeneratorData.GeneratorRow generatorRow = mGridViewSignalGenerators.GetFocusedDataRow() as SignalGeneratorData.GeneratorRow;
            IList<SignalGeneratorData.GeneratorRow> selectedRows = GetSelectedDataTableRows(mGridViewSignalGenerators);

            mStartStopToolStripMenuItem.Text = this.GetStartStopItemText(generatorRow);
            mStartStopToolStripMenuItem.Enabled = SignalGeneratorModel.IsStartStopAllowed(selectedRows);

            mPauseContinueToolStripMenuItem.Text = this.GetPauseContinueItemText(generatorRow);
            mPauseContinueToolStripMenuItem.Enabled = SignalGeneratorModel.IsPauseContinueAllowed(selectedRows);

            mAddSignalsToolStripMenuItem.Enabled = SignalGeneratorModel.IsAddGeneratorAllowed();
            mAddVariablesToolStripMenuItem.Enabled = SignalGeneratorModel.IsAddGeneratorAllowed();
            mDuplicateToolStripMenuItem.Enabled = SignalGeneratorModel.IsDuplicateAllowed(selectedRows);
            mRemoveToolStripMenuItem.Enabled = SignalGeneratorModel.IsGeneratorRemoveAllowed(selectedRows);
            mCommonSettingsToolStripMenuItem.Enabled = SignalGeneratorModel.IsGeneratorConfigAllowed(selectedRows);
            mActivateToolStripMenuItem.Enabled = SignalGeneratorModel.IsActivateAllowed(selectedRows);
            mDeactivateToolStripMenuItem.Enabled = SignalGeneratorModel.IsDeactivateAllowed(selectedRows);
            mChangeWithSignalToolStripMenuItem.Enabled = SignalGeneratorModel.IsChangeSymbolAllowed(selectedRows);
            mChangeWithVariableToolStripMenuItem.Enabled = SignalGeneratorModel.IsChangeSymbolAllowed(selectedRows);
        }

        /// <summary>
        /// event context menu item clicked
        /// </summary>
        /// <param name="sender">context menu for signal generator grid control</param>
        /// <param name="e">event args</param>
        private void mSigContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
          IList<SignalGeneratorData.GeneratorRow> selectedRows = GetSelectedDataTableRows(mGridViewSignalGenerators);
          if (mAddSignalsToolStripMenuItem == e.ClickedItem)
          {
            this.DoSelectNewSymbols(SymbolType.SYMBOLTYPE_MESSAGESIGNAL);
          }
          else if (mAddVariablesToolStripMenuItem == e.ClickedItem)
          {
            this.DoSelectNewSymbols(SymbolType.SYMBOLTYPE_VARIABLE);
          }
          else if (mDuplicateToolStripMenuItem == e.ClickedItem)
          {
            this.DoDuplicateGenerators(selectedRows);
          }
          else if (mRemoveToolStripMenuItem == e.ClickedItem)
          {
            SignalGeneratorModel.Instance.RemoveGenerators(selectedRows);
            // After removal, the selection and focus move to row handle 0, whether or not rows
            // remain.
            mGridViewSignalGenerators.SelectRow(0);
            mGridViewSignalGenerators.FocusedRowHandle = 0;
          }
          else if (mActivateToolStripMenuItem == e.ClickedItem)
          {
            // Activation validation may return a smaller list. Only the rows it returns are
            // activated.
            selectedRows = SignalGeneratorModel.Instance.ValidateSymbolGeneratorActivation(selectedRows);
            SignalGeneratorModel.Instance.ActivateGenerators(selectedRows, true);
          }
          else if (mDeactivateToolStripMenuItem == e.ClickedItem)
          {
            SignalGeneratorModel.Instance.ActivateGenerators(selectedRows, false);
          }
          else if (mCommonSettingsToolStripMenuItem == e.ClickedItem)
          {
            SignalGeneratorModel.Instance.CommonGeneratorSettings(selectedRows);
          }
          else if (mStartStopToolStripMenuItem == e.ClickedItem)
          {
            SignalGeneratorModel.StartStopGenerators(selectedRows);
          }
          else if (mPauseContinueToolStripMenuItem == e.ClickedItem)
          {
            SignalGeneratorModel.PauseContinueGenerators(selectedRows);
          }
        }

        /// <summary>
        /// Event for drop down menu "Change Symbol".
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void mChangeSymbolToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            IList<SignalGeneratorData.GeneratorRow> selectedRows = GetSelectedDataTableRows(mGridViewSignalGenerators);
            if (mChangeWithSignalToolStripMenuItem == e.ClickedItem)
            {
                DoChangeSymbol(SymbolType.SYMBOLTYPE_MESSAGESIGNAL, selectedRows);
            }
            else if (mChangeWithVariableToolStripMenuItem == e.ClickedItem)
            {
                DoChangeSymbol(SymbolType.SYMBOLTYPE_VARIABLE, selectedRows);
            }
        }

        /// <summary>
        /// event context menu opening
        /// </summary>
        /// <param name="sender">context menu for replay grid control</param>
        /// <param name="e">event args</param>
        private void mRepContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // enable state menu structure
            mRepAddFileToolStripMenuItem.Enabled = SignalGeneratorModel.IsAddReplayFileAllowed();
            mRepAddSymbolsToolStripMenuItem.Enabled = this.IsReplayAddSymbolsAllowed();
            mRepRemoveToolStripMenuItem.Enabled = this.IsRemoveReplayAllowed();
            mRepReplaceFileToolStripMenuItem.Enabled = this.IsReplaceReplayAllowed();
            mRepVerifyToolStripMenuItem.Enabled = this.IsVerifyReplayContentAllowed();
            mRepActivateToolStripMenuItem.Enabled = SignalGeneratorModel.IsActivateAllowed(this.GetSelectedDataTableRows(mGridViewReplay));
            mRepDeactivateToolStripMenuItem.Enabled = SignalGeneratorModel.IsDeactivateAllowed(this.GetSelectedDataTableRows(mGridViewReplay));
        }

        /// <summary>
        /// event context menu item clicked
        /// </summary>
        /// <param name="sender">context menu for replay grid control</param>
        /// <param name="e">event args</param>
        private void mRepContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (mRepAddFileToolStripMenuItem == e.ClickedItem)
            {
                this.DoAddNewReplayFile();
            }
            else if (mRepAddSymbolsToolStripMenuItem == e.ClickedItem)
            {
                this.DoAddSymbolsToReplayFile(this.GetReplayFileFromGridRowHandle(mGridViewReplay.FocusedRowHandle));
            }
            else if (mRepRemoveToolStripMenuItem == e.ClickedItem)
            {
                this.DoRemoveReplayGenerators(mGridViewReplay.GetSelectedRows());
            }
            else if (mRepReplaceFileToolStripMenuItem == e.ClickedItem)
            {
                this.DoReplaceReplayFile(mGridViewReplay.FocusedRowHandle);
            }
            else if (mRepVerifyToolStripMenuItem == e.ClickedItem)
            {
                this.DoVerifyLogfileContent(this.GetReplayFileFromGridRowHandle(mGridViewReplay.FocusedRowHandle));
            }
            else if (mRepActivateToolStripMenuItem == e.ClickedItem)
            {
                this.DoActivateReplayGenerators(true);
            }
            else if (mRepDeactivateToolStripMenuItem == e.ClickedItem)
            {
                this.DoActivateReplayGenerators(false);
            }
        }

        /// <summary>
        /// Event that a drop operation is finished
        /// </summary>
        /// <param name="sender">Container for all signal generators</param>
        /// <param name="e">Event arguments</param>
        private void mGridControlSignalGenerators_DragDrop(object sender, DragEventArgs e)
        {
            mIsDragOver = false;
            // Only these symbol types get a generator. Other dropped types are ignored without any
            // message.
            foreach (var symbol in mDataExchangeClient.DropedSymbols)
            {
                if (symbol.Type == SymbolType.SYMBOLTYPE_MESSAGESIGNAL
                    || symbol.Type == SymbolType.SYMBOLTYPE_SYSTEMVARIABLE
                    || symbol.Type == SymbolType.SYMBOLTYPE_ENVIRONMENTALVARIABLE
                    || symbol.Type == SymbolType.SYMBOLTYPE_SIGNALGROUP
                    || symbol.Type == SymbolType.SYMBOLTYPE_CAPLVARIABLE)
                {
                    SignalGeneratorModel.Instance.AddNewGeneratorForSymbol(symbol);
                }
            }
        }

        /// <summary>
        /// Leave drag operation
        /// </summary>
        /// <param name="sender">Container for all signal generators</param>
        /// <param name="e">Arguments for this event</param>
        private void mGridControlSignalGenerators_DragLeave(object sender, EventArgs e)
        {
            mIsDragOver = false;
        }

        /// <summary>
        /// Event that a drag&drop hover over signal generator grid view
        /// </summary>
        /// <param name="sender">Container for signal generators</param>
        /// <param name="e">Event arguments</param>
        private void mGridControlSignalGenerators_DragOver(object sender, DragEventArgs e)
        {
            // DragOver fires repeatedly while hovering. The flag limits the costly format check
            // and drop extraction to the first event. DragLeave, DragDrop and a newly started drag
            // reset it.
            if (mIsDragOver)
            {
                return;
            }

            mIsDragOver = true;

            // test if DnD is supported
            IDataObject data = (DataObject)e.Data;
            // IsValidDropData already fills mDataExchangeClient.DropedSymbols. DragDrop later
            // reads that list rather than e.Data.
            if (CANoeServiceAdapter.IsMeasurementRunning || !IsValidDropData(data))
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Event that mouse double click in the signal generator grid control
        /// </summary>
        /// <param name="sender">Container for mouse double click event</param>
        /// <param name="e">Arguments for this event</param>
        private void mGridControlSignalGenerators_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Convert the mouse coordinates into the grid's coordinates and
            // get GridHitInfo, which stores detailed information about a grid's element on the clicked point.
            var hitInfo = mGridViewSignalGenerators.CalcHitInfo(e.Location);
            if (hitInfo.InRow)
            {
                // Allows the user to manage rows, edit cells, and use other Grid features with the mouse after the form is displayed
                ((Control)mGridViewSignalGenerators.GridControl).Capture = false;

                // show config dialog for the clicked generator
                SignalGeneratorDialogs.ShowConfigDialog(
                    this.GetDataTableRowFromGridRowHandle(mGridViewSignalGenerators, hitInfo.RowHandle));
            }
        }

        /// <summary>
        /// Event that mouse double click in the signal generator grid control
        /// </summary>
        /// <param name="sender">Container for mouse double click event</param>
        /// <param name="e">Arguments for this event</param>
        private void mGridControlReplay_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Convert the mouse coordinates into the grid's coordinates and
            // get GridHitInfo, which stores detailed information about a grid's element on the clicked point.
            var hitInfo = mGridViewReplay.CalcHitInfo(e.Location);
            if (hitInfo.InRow)
            {
                this.DoAddSymbolsToReplayFile(this.GetReplayFileFromGridRowHandle(hitInfo.RowHandle));
            }
        }

        private void mGridControlSignalGenerators_MouseDown(object sender, MouseEventArgs e)
        {
            mDragHitInfo = mGridViewSignalGenerators.CalcHitInfo(e.Location);
        }

        private void mGridControlSignalGenerators_MouseMove(object sender, MouseEventArgs e)
        {
            if (mDragHitInfo == null || e.Button != MouseButtons.Left)
            {
                return;
            }

            // A drag starts only after the pointer leaves a rectangle of the system drag size
            // centered on the mouse-down point. With a 4x4 drag size, that is a move of more than
            // 2 pixels in any direction.
            Rectangle dragRect = new Rectangle(
                new Point(
                    mDragHitInfo.HitPoint.X - SystemInformation.DragSize.Width / 2,
                    mDragHitInfo.HitPoint.Y - SystemInformation.DragSize.Height / 2),
                SystemInformation.DragSize);

            // Only a press on a row cell can start a drag. Presses on headers or empty space never
            // do.
            if (!dragRect.Contains(e.Location) && mDragHitInfo.InRowCell)
            {
                // The flag is cleared so that dragging rows back onto this grid gets a fresh drop
                // check.
                mIsDragOver = false;
                IList<SignalGeneratorData.GeneratorRow> dragedRows = this.GetSelectedDataTableRows(mGridViewSignalGenerators);
                DataExchangeServer.DragData(dragedRows);
            }
        }

        private void mGridViewSignalGenerators_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                IList<SignalGeneratorData.GeneratorRow> selectedRows = this.GetSelectedDataTableRows(mGridViewSignalGenerators);
                if (SignalGeneratorModel.IsGeneratorRemoveAllowed(selectedRows))
                {
                    SignalGeneratorModel.Instance.RemoveGenerators(selectedRows);
                    mGridViewSignalGenerators.SelectRow(0);
                    mGridViewSignalGenerators.FocusedRowHandle = 0;
                }
            }
        }

        private void mGridViewReplay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && this.IsRemoveReplayAllowed())
            {
                this.DoRemoveReplayGenerators(mGridViewReplay.GetSelectedRows());
            }
        }

        #endregion Control Events

        #region GridView Events

        /// <summary>
        /// custom draw cell for the control image for all signal generator rows
        /// </summary>
        /// <param name="sender">grid view</param>
        /// <param name="e">event args</param>
        private void mGridViewSignalGenerators_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (mColSigControl == e.Column)
            {
                this.DrawControlButtonState(e.RowHandle, ((GridCellInfo)e.Cell).ViewInfo as ButtonEditViewInfo);
            }
            else if (mColSigSettings == e.Column)
            {
                this.DrawSettingsButtonState(e.RowHandle, ((GridCellInfo)e.Cell).ViewInfo as ButtonEditViewInfo);
            }
            else if (mColSigSymbolName == e.Column)
            {
                this.DrawNameColumnImageAndText(mGridViewSignalGenerators, e);
            }
        }

        /// <summary>
        /// the event showing editor
        /// </summary>
        /// <param name="sender">grid view</param>
        /// <param name="e">cancel event args</param>
        private void mGridViewSignalGenerators_ShowingEditor(object sender, CancelEventArgs e)
        {
            if (mColSigGeneratorType == mGridViewSignalGenerators.FocusedColumn)
            {
                e.Cancel = !SignalGeneratorModel.IsGeneratorTypeChangeAllowed(mGridViewSignalGenerators.GetFocusedDataRow() as SignalGeneratorData.GeneratorRow);
            }
            else if (mColSigSettings == mGridViewSignalGenerators.FocusedColumn)
            {
                e.Cancel = !SignalGeneratorModel.IsGeneratorConfigAllowed(mGridViewSignalGenerators.GetFocusedDataRow() as SignalGeneratorData.GeneratorRow);
            }
            else if (mColSigActive == mGridViewSignalGenerators.FocusedColumn)
            {
                e.Cancel = !SignalGeneratorModel.IsGeneratorValid(mGridViewSignalGenerators.GetFocusedDataRow() as SignalGeneratorData.GeneratorRow);
            }
        }

        /// <summary>
        /// custom draw cell for the symbol name column and the replay logfile column
        /// </summary>
        /// <param name="sender">grid view</param>
        /// <param name="e">event args</param>
        private void mGridViewReplay_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (mColRepSymbolName == e.Column)
            {
                this.DrawNameColumnImageAndText(mGridViewReplay, e);
            }
        }

        /// <summary>
        /// Occurs when the focused row has been changed.
        /// </summary>
        /// <param name="sender">grid view</param>
        /// <param name="e">event args</param>
        private void mGridViewReplay_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // unselect all selected rows if the new one is in another group
            if ((mGridViewReplay.IsGroupRow(e.PrevFocusedRowHandle) == true) && (mGridViewReplay.IsGroupRow(e.FocusedRowHandle) == false))
            {
                foreach (int row in mGridViewReplay.GetSelectedRows())
                {
                    if (mGridViewReplay.IsGroupRow(row) == true)
                    {
                        mGridViewReplay.UnselectRow(row);
                    }
                }
            }
            else if ((mGridViewReplay.IsGroupRow(e.PrevFocusedRowHandle) == false) && (mGridViewReplay.IsGroupRow(e.FocusedRowHandle) == true))
            {
                foreach (int row in mGridViewReplay.GetSelectedRows())
                {
                    if (mGridViewReplay.IsGroupRow(row) == false)
                    {
                        mGridViewReplay.UnselectRow(row);
                    }
                }
            }
        }

        #endregion GridView Events

        #region RepositoryItemEdit Events

        /// <summary>
        /// the event, if changed generator type
        /// </summary>
        /// <param name="sender">type image combo box</param>
        /// <param name="e">event args</param>
        private void mRepoItemGenTypeImageComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // get the grid view
            GridView gridView = this.GetGridViewFromSender(sender);
          SignalGeneratorData.GeneratorRow focusedRow = gridView.GetFocusedDataRow() as SignalGeneratorData.GeneratorRow;

          // The old type is kept so it can be restored if the user-defined limit is exceeded.
          int oldGeneratortype = focusedRow.GeneratorType;

            // accept editor value
            mGridViewSignalGenerators.PostEditor();

            // update datatable to make sure, generators can be accessed 
            SignalGeneratorModel.Instance.ModelData.AcceptChanges();

            // change generator type in datatable
            SignalGeneratorModel.ChangeGeneratorType(focusedRow);

            // check for max number of UD Generators
            if (focusedRow.GeneratorType == (int)GeneratorType.GeneratorType_UserDefined && SignalGeneratorModel.Instance.IsMaxNumberUDGeneratorsExceeded())
            {
                SignalGeneratorMessages.ShowErrorMessage(Resources.UserDefinedToManyError);
                focusedRow.GeneratorType = oldGeneratortype;
                SignalGeneratorModel.ChangeGeneratorType(focusedRow);
            }
        }

        /// <summary>
        /// the event, if the checkbox are checked/unchecked
        /// </summary>
        /// <param name="sender">check edit box</param>
        /// <param name="e">event args</param>
        private void mRepoItemActiveCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // get the grid view
            GridView gridView = this.GetGridViewFromSender(sender);

            // accept editor value
            gridView.PostEditor();

            // update datatable to make sure, generators can be accessed 
            SignalGeneratorModel.Instance.ModelData.AcceptChanges();

            // start / stop generator
            var generatorRow = gridView.GetFocusedDataRow() as SignalGeneratorData.GeneratorRow;
            if (generatorRow != null)
            {
                SignalGeneratorModel.Instance.ActivateGenerator(generatorRow, generatorRow.Active);
            }
        }

        /// <summary>
        /// this checks if it is allowed to change check state of all signal generators
        /// </summary>
        /// <param name="sender">check edit box</param>
        /// <param name="e">event args</param>
        private void mRepoItemActiveCheckEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // only for changes checked
            if ((bool)e.NewValue == true && (bool)e.OldValue == false)
            {
                // get the grid view
                GridView gridView = this.GetGridViewFromSender(sender);

                if (SignalGeneratorModel.Instance.ValidateSymbolGeneratorActivation(gridView.GetFocusedDataRow() as SignalGeneratorData.GeneratorRow) == false)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// the button click
        /// </summary>
        /// <param name="sender">button edit for the signal generator settings</param>
        /// <param name="e">event args</param>
        private void mRepoItemSettingsButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // get the grid view
            GridView gridView = this.GetGridViewFromSender(sender);

            // makes sure, the batch editor will be closed
            gridView.CloseEditor();

            // allows the user to edit cells, and use other Grid features without the mouse capturing.
            ((Control)gridView.GridControl).Capture = false;

            SignalGeneratorDialogs.ShowConfigDialog(gridView.GetFocusedDataRow() as SignalGeneratorData.GeneratorRow);
        }

        /// <summary>
        /// the button click
        /// </summary>
        /// <param name="sender">button edit for the start stop pause</param>
        /// <param name="e">event args</param>
        private void mRepoItemStartStopPauseButtonEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            mGridViewSignalGenerators.CloseEditor();
            // Button indexes follow the designer order: 0 start (continue when paused), 1 stop, 2
            // pause. All three act on the whole selection, not just the focused row.
            if (e.Button.Index == 0)
            { 
                // start/stop/pause depends on the state
                SignalGeneratorData.GeneratorRow generatorRow = mGridViewSignalGenerators.GetFocusedDataRow() as SignalGeneratorData.GeneratorRow;

                if (generatorRow == null)
                {
                    return;
                }

                if (generatorRow.GeneratorState == (int)JaldaNex.SignalGenerators.GeneratorState.GeneratorState_Paused)
                {
                    // continue the paused generators
                    SignalGeneratorModel.PauseContinueGenerators(GetSelectedDataTableRows(mGridViewSignalGenerators));
                }
                else
                {
                    SignalGeneratorModel.StartStopGenerators(GetSelectedDataTableRows(mGridViewSignalGenerators));
                }
            }
            else if (e.Button.Index == 1)
            { 
                // Stop
                SignalGeneratorModel.StartStopGenerators(GetSelectedDataTableRows(mGridViewSignalGenerators));
            }
            else if (e.Button.Index == 2)
            { 
                // Pause
                SignalGeneratorModel.PauseContinueGenerators(GetSelectedDataTableRows(mGridViewSignalGenerators));
            }
        }

        #endregion RepositoryItemGenTypeComboBox Events

        #region Drawing

        /// <summary>
        /// Sets the color of the right buttons according to the given state.
        /// </summary>
        /// <param name="btnIndex">The Index of the button.</param>
        /// <param name="buttonEditViewInfo">An object with drawing parameters for button edit.</param>
        /// <param name="isStatePossible">Whether the button is enabled.</param>
        private void SetButtonState(int btnIndex, ButtonEditViewInfo buttonEditViewInfo, bool isStatePossible)
        {
            // Indexes outside the button list are ignored, so layouts with fewer buttons draw
            // without error.
            if (btnIndex >= buttonEditViewInfo.RightButtons.Count)
                return;

            buttonEditViewInfo.RightButtons[btnIndex].Button.Enabled = isStatePossible;
            buttonEditViewInfo.RightButtons[btnIndex].State = isStatePossible ? DevExpress.Utils.Drawing.ObjectState.Normal : DevExpress.Utils.Drawing.ObjectState.Disabled;
        }

        /// <summary>
        /// Draw the button state dependent on generator state
        /// </summary>
        /// <param name="rowHandle">The index of row</param>
        /// <param name="buttonEditViewInfo">An object with drawing parameters for button edit.</param>
        private void DrawControlButtonState(int rowHandle, ButtonEditViewInfo buttonEditViewInfo)
        {
            // rightButtons must be 3 buttons
            if (buttonEditViewInfo == null || buttonEditViewInfo.RightButtons.Count != 3)
                return;

            SignalGeneratorData.GeneratorRow row = GetDataTableRowFromGridRowHandle(mGridViewSignalGenerators, rowHandle);

            if (row != null)
            {
                bool isPauseAllowed = SignalGeneratorModel.IsPauseContinueAllowed(row);

                // While running, start is disabled and stop and pause follow
                // IsPauseContinueAllowed. In any other state, only start can be enabled, and it
                // also serves to continue a paused generator.
                if (row.GeneratorState == (int)JaldaNex.SignalGenerators.GeneratorState.GeneratorState_Running)
                {
                    this.SetButtonState(0, buttonEditViewInfo, false);
                    this.SetButtonState(1, buttonEditViewInfo, isPauseAllowed);
                    this.SetButtonState(2, buttonEditViewInfo, isPauseAllowed);
                }
                else
                {
                    this.SetButtonState(0, buttonEditViewInfo, isPauseAllowed || SignalGeneratorModel.IsStartStopAllowed(row));
                    this.SetButtonState(1, buttonEditViewInfo, false);
                    this.SetButtonState(2, buttonEditViewInfo, false);
                }
            }
        }

        /// <summary>
        /// Draw the button state
        /// </summary>
        /// <param name="rowHandle">The index of row</param>
        /// <param name="buttonEditViewInfo">An object with drawing parameters for button edit.</param>
        private void DrawSettingsButtonState(int rowHandle, ButtonEditViewInfo buttonEditViewInfo)
        {
            // rightButtons must be 1 button
            if (buttonEditViewInfo == null || buttonEditViewInfo.RightButtons.Count != 1)
                return;

            SignalGeneratorData.GeneratorRow row = GetDataTableRowFromGridRowHandle(mGridViewSignalGenerators, rowHandle);

            if (row != null)
            {
                bool isSettingsAllowed = SignalGeneratorModel.IsGeneratorConfigAllowed(row);
                this.SetButtonState(0, buttonEditViewInfo, isSettingsAllowed);
            }
        }

        /// <summary>
        /// Draw the special image in the name column and a dynamic text
        /// </summary>
        /// <param name="gridView">grid view</param>
        /// <param name="e">event args</param>
        private void DrawNameColumnImageAndText(GridView gridView, RowCellCustomDrawEventArgs e)
        {
            Image img = this.GetSymbolImage(this.GetDataTableRowFromGridRowHandle(gridView, e.RowHandle));

            if (img != null)
            {
                Point imgLoc = e.Bounds.Location;
                // The icon is drawn 3 pixels down and the text shifted 20 pixels right to leave
                // room for it. If a row has no image, the grid's default drawing is used.
                imgLoc.Y += 3;
                e.Graphics.DrawImage(img, imgLoc);

                Rectangle txtRect = e.Bounds;
                txtRect.Width -= 20;
                txtRect.X += 20;
                e.Appearance.DrawString(e.Cache, e.DisplayText, txtRect);

                // Setting Handled stops the grid from drawing the cell text a second time over the
                // custom drawing.
                e.Handled = true;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// activate or deactivate the controls depending on the bus mode
        /// </summary>
        /// <param name="activate">if true activate</param>
        private void ActivateControls(bool activate)
        {
            // Sending is only possible in online mode outside CANoePex. If it is unavailable,
            // these controls stay disabled even after a measurement stops.
            bool isSendActive = !CANoeServiceAdapter.IsCANoePex && CANoeServiceAdapter.IsOnlineMode;

            // deactivate add button and disable column settings for open and direct change use
            mColSigActive.OptionsColumn.AllowFocus = activate && isSendActive;
            mColSigGeneratorType.OptionsColumn.AllowFocus = activate && isSendActive;
            mColRepActive.OptionsColumn.AllowFocus = activate && isSendActive;
            mBtAddLogFile.Enabled = activate && isSendActive;
            mBtAddSignal.Enabled = activate && isSendActive;
            mBtAddVariable.Enabled = activate && isSendActive;
        }

        #region Menues

        /// <summary>
        /// This method shows the symbol select dialog and adds a generator for all selected signals/variables.
        /// </summary>
        /// <param name="symbType">Symbol type</param>
        private void DoSelectNewSymbols(SymbolType symbType)
        {
            IList<int> uniqueGeneratorIDs = new List<int>();
            SignalGeneratorDialogs.ShowSymbSelDialog(symbType, uniqueGeneratorIDs);

            // deselect all
            if (uniqueGeneratorIDs.Count > 0)
            {
                mGridViewSignalGenerators.ClearSelection();

                // select all added generators
                foreach (int uniqueGeneratorID in uniqueGeneratorIDs)
                {
                    // Added generators are found by UniqueGeneratorID through the binding source.
                    // The list index is then converted to a grid handle, because sorting makes the
                    // two differ.
                    int row = mGridViewSignalGenerators.GetRowHandle(mSignalsGeneratorTableBindingSource.Find("UniqueGeneratorID", uniqueGeneratorID));
                    mGridViewSignalGenerators.SelectRow(row);
                }
            }
        }

        /// <summary>
        /// This method shows the symbol select dialog and change the underlying signal of the generator row.
        /// </summary>
        /// <param name="symbType">Symbol type</param>
        /// <param name="generatorRows">Generator that will change</param>
        private void DoChangeSymbol(SymbolType symbType, IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
            // Symbol change works on exactly one row. An empty or multi-row selection does
            // nothing.
            if (generatorRows == null || generatorRows.Count != 1)
            {
                return;
            }

            SymbolID symbolID;
            SignalGeneratorDialogs.ShowSymbSelDialog(symbType, out symbolID);
            if (symbolID == null)
            {
                return;
            }

            // change signal
            SignalGeneratorModel.Instance.ChangeSymbol(generatorRows[0], symbolID);
        }

        /// <summary>
        /// This method duplicate the symbol generator row.
        /// </summary>
        /// <param name="generatorRows">Generator that will change</param>
        private void DoDuplicateGenerators(IList<SignalGeneratorData.GeneratorRow> generatorRows)
        {
          IDictionary<int, int> oldNewIndex = SignalGeneratorModel.Instance.DuplicateGenerators(generatorRows);

            if (oldNewIndex != null && oldNewIndex.Count > 0)
            {
                mGridViewSignalGenerators.ClearSelection();
                foreach (var pair in oldNewIndex)
                {
                    // Only the new IDs (the dictionary values) are selected, so the duplicates end
                    // up highlighted in place of the originals.
                    int row = mGridViewSignalGenerators.GetRowHandle(mSignalsGeneratorTableBindingSource.Find("UniqueGeneratorID", pair.Value));
                    mGridViewSignalGenerators.SelectRow(row);
                }
            }
        }

        /// <summary>
        /// This method removes the selected generator/\s.
        /// If all generators of a logfile ate removed, it
        /// also removes the logfile path of the logfile list.
        /// </summary>
        /// <param name="rowHandles">dataRow reference from selected row of the ReplayGridView</param>
        private void DoRemoveReplayGenerators(int[] rowHandles)
        {
            IList<SignalGeneratorData.GeneratorRow> generatorsToBeRemoved = new List<SignalGeneratorData.GeneratorRow>();
            IList<string> logfilesToBeRemoved = new List<string>();
            IList<string> logfilesToCheck = new List<string>();

            // collect all generators and logfiles that will be removed
            foreach (int p in rowHandles)
            {
                // A group row stands for a whole logfile and expands to all its child generators.
                // Only its first valid child's logfile is queued for the file check.
                if (mGridViewReplay.IsGroupRow(p) == true)
                {
                    bool fileAdded = false;
                    for (int i = 0; i < mGridViewReplay.GetChildRowCount(p); i++)
                    {
                        SignalGeneratorData.GeneratorRow row = this.GetDataTableRowFromGridRowHandle(mGridViewReplay, mGridViewReplay.GetChildRowHandle(p, i));

                        if (row != null)
                        {
                            // Group and child rows can both be selected, so Contains prevents a
                            // generator from being queued twice.
                            if (generatorsToBeRemoved.Contains(row) == false)
                            {
                                generatorsToBeRemoved.Add(row);
                            }

                            if (fileAdded == false)
                            {
                                // only the file names are needed, not all generators
                                logfilesToCheck.Add(row.Logfile);
                                fileAdded = true;
                            }
                        }
                    }
                }
                else
                {
                    var row = this.GetDataTableRowFromGridRowHandle(mGridViewReplay, p);
                    if (row != null && generatorsToBeRemoved.Contains(row) == false)
                    {
                        generatorsToBeRemoved.Add(row);
                    }

                    if (row != null && logfilesToCheck.Contains(row.Logfile) == false)
                    {
                        logfilesToCheck.Add(row.Logfile);
                    }
                }
            }

            // remove or hide logfile (only needed if not all generator rows will be deleted)
            foreach (string file in logfilesToCheck)
            {
                int count = 0;

                // count the generator symbols to be deleted
                foreach (SignalGeneratorData.GeneratorRow row in generatorsToBeRemoved)
                {
                    // check if filename is equal
                    if (row.Logfile.Equals(file) == true)
                    {
                        count++;
                    }
                }

                // count all generators in the logfile
                var allGenerators = SignalGeneratorModel.Instance.ModelData.GetGeneratorsByLogfile(new File(file), GeneratorType.GeneratorType_Logfile, false);
                int logFileRows = allGenerators.Count;

                // remove all rows
                if (count == logFileRows && logfilesToBeRemoved.Contains(file) == false)
                {
                    logfilesToBeRemoved.Add(file);
                }
            }

            // prompt to remove file if all generators of this file will be removed
            if (logfilesToBeRemoved.Count > 0)
            {
                // If the user declines, no generator is removed at all, including those of files
                // that were only partly selected.
                if (SignalGeneratorDialogs.PromptRemoveFile(logfilesToBeRemoved) == false)
                {
                    return;
                }
            }

            SignalGeneratorModel.Instance.RemoveGenerators(generatorsToBeRemoved);
        }

        /// <summary>
        /// This method activates or deactivates selected generators.
        /// </summary>
        /// <param name="activate">If true the generators are activated, else they are deactivated.</param>
        private void DoActivateReplayGenerators(bool activate)
        {
            IList<SignalGeneratorData.GeneratorRow> replayGenerators = new List<SignalGeneratorData.GeneratorRow>();

            // collect all selected generator rows
            int[] rows = mGridViewReplay.GetSelectedRows();
            foreach (int row in rows)
            {
                if (mGridViewReplay.IsGroupRow(row) == true)
                {
                    // select all file rows
                    for (int i = 0; i < mGridViewReplay.GetChildRowCount(row); i++)
                    {
                        SignalGeneratorData.GeneratorRow childRow = this.GetDataTableRowFromGridRowHandle(mGridViewReplay, mGridViewReplay.GetChildRowHandle(row, i));
                        if (childRow != null)
                        {
                            replayGenerators.Add(childRow);
                        }
                    }
                }
                else
                {
                    SignalGeneratorData.GeneratorRow fileRow = this.GetDataTableRowFromGridRowHandle(mGridViewReplay, row);
                    if (fileRow != null)
                    {
                        replayGenerators.Add(fileRow);
                    }
                }
            }

            if (activate)
            {
                replayGenerators = SignalGeneratorModel.Instance.ValidateSymbolGeneratorActivation(replayGenerators);
            }

            SignalGeneratorModel.Instance.ActivateGenerators(replayGenerators, activate);
        }

        /// <summary>
        /// This method shows a open file dialog and parses the chosen file for symbols, that can be added.
        /// If the parsing process succeeded and the user had chosen symbols to be added the SignalSelect dialog is shown and the generators are added.
        /// </summary>
        private void DoAddNewReplayFile()
        {
            // get file for replay
            File selectedFile = SignalGeneratorDialogs.SelectLogfileDialog(null, true);

            if (selectedFile == null)
            {
                return;
            }

            // add file to list
            this.DoAddSymbolsToReplayFile(selectedFile);
        }

        /// <summary>
        /// This method shows a open file dialog and parses the chosen file for symbols, that can be added.
        /// If the parsing process succeeded and the user had chosen symbols to be added the SignalSelect dialog is shown and the generators are added.
        /// </summary>
        /// <param name="logFile">logfile to be edited</param>
        /// <returns>true if symbols are added</returns>
        private bool DoAddSymbolsToReplayFile(File logFile)
        {
            if (logFile == null || CANoeServiceAdapter.IsCANoePex || !CANoeServiceAdapter.IsOnlineMode)
            {
                return false;
            }

            SignalGeneratorList parsedSymbols;
            if (SignalGeneratorDialogs.ShowLogFileParseDlg(logFile, out parsedSymbols) == DialogResult.OK)
            {
                if (parsedSymbols.Count > 0)
                {
                    IList<int> uniqueGeneratorIDs = new List<int>();

                    // validate the selected logfile symbols
                    SignalGeneratorList generators = SignalGeneratorModel.Instance.ValidateLogfileSymbolSelection(logFile, parsedSymbols);

                    if (SignalGeneratorModel.Instance.ValidateSymbolSelection(generators))
                    {
                        // disable sorting while adding symbols
                        mGridViewReplay.BeginDataUpdate();
                        uniqueGeneratorIDs = SignalGeneratorModel.Instance.AddNewGenerators(generators);
                        mGridViewReplay.EndDataUpdate();
                    }

                    // Only the first new generator's group is expanded and selected. If validation
                    // failed, the list stays empty and false is returned.
                    if (uniqueGeneratorIDs.Count > 0)
                    {
                        // expand group row and select it
                        this.ExpandAndSelectReplayGroupRowByUniqueID(uniqueGeneratorIDs[0]);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Replaces a logfile with a new one.
        /// </summary>
        /// <param name="groupRowHandle">group row reference for a logfile</param>
        private void DoReplaceReplayFile(int groupRowHandle)
        {
            File oldFile = this.GetReplayFileFromGridRowHandle(groupRowHandle);

            if (oldFile == null)
            {
                return;
            }

            File newFile = SignalGeneratorDialogs.SelectLogfileDialog(null, true);

            if (newFile == null)
            {
                return;
            }

            IList<SignalGeneratorData.GeneratorRow> replacedGenerators = SignalGeneratorModel.Instance.ModelData.ReplaceReplayLogfile(oldFile, newFile);

            // synchronize native replay generators
            foreach (SignalGeneratorData.GeneratorRow row in replacedGenerators)
            {
                // The table rows now point at the new file. Each native generator is synchronized
                // so it uses the new file too.
                SignalGeneratorModel.SynchronizeNativeGeneratorSettings(row);
            }

            this.ExpandAndSelectReplayGroupRowByRowHandle(groupRowHandle);

            // show verify dlg
            this.DoVerifyLogfileContent(newFile);
        }

        /// <summary>
        /// This method shows the logfile validate dialog
        /// and removes the invalid rows and activates the valid rows and deactivates the element not selected.
        /// </summary>
        /// <param name="logFile">logfile to verify</param>
        private void DoVerifyLogfileContent(File logFile)
        {
            SignalGeneratorList checkedGenerators;
            SignalGeneratorList invalidGenerators;
            SignalGeneratorList generators = SignalGeneratorModel.Instance.ModelData.GetGeneratorsByLogfile(logFile, GeneratorType.GeneratorType_Logfile, true);

            // open verify dlg and remove all invalid generators
            if (SignalGeneratorDialogs.ShowLogFileValidateDlg(logFile, generators.Clone() as SignalGeneratorList, out checkedGenerators, out invalidGenerators) != DialogResult.OK)
            {
                return;
            }

            // get the generator rows for the invalid generators
            List<int> invalidGeneratorRows = new List<int>();
            foreach (SignalGenerator generator in invalidGenerators)
            {
                // Invalid generators are turned into replay grid handles so they go through the
                // same removal path, including the prompt to remove the file.
                invalidGeneratorRows.Add(mGridViewReplay.GetRowHandle(mReplayTableBindingSource.Find("UniqueGeneratorID", generator.SignalGeneratorID)));
            }

            // remove invalid generators
            int[] rowHandles = new int[invalidGeneratorRows.Count];
            invalidGeneratorRows.CopyTo(rowHandles);
            this.DoRemoveReplayGenerators(rowHandles);

            IList<SignalGeneratorData.GeneratorRow> generatorsToActivate = new List<SignalGeneratorData.GeneratorRow>();
            IList<SignalGeneratorData.GeneratorRow> generatorsToDeactivate = new List<SignalGeneratorData.GeneratorRow>();

            // search valid generator rows and determine if generator is to activate or deactivate
            foreach (SignalGenerator generator in checkedGenerators)
            {
                SignalGeneratorData.GeneratorRow row = SignalGeneratorModel.Instance.ModelData.FindByUniqueGeneratorID(generator.SignalGeneratorID);
                if (row != null && row.Active != generator.Active)
                {
                    if (generator.Active == true)
                    {
                        generatorsToActivate.Add(row);
                    }
                    else
                    {
                        generatorsToDeactivate.Add(row);
                    }
                }
            }

            // activate / deactivate valid generators
            SignalGeneratorModel.Instance.ActivateGenerators(generatorsToDeactivate, false);
            generatorsToActivate = SignalGeneratorModel.Instance.ValidateSymbolGeneratorActivation(generatorsToActivate);
            SignalGeneratorModel.Instance.ActivateGenerators(generatorsToActivate, true);
        }

        #endregion

        /// <summary>
        /// gets state text for the symbol generator context menu
        /// </summary>
        /// <param name="generatorRow">generator row to be checked</param>
        /// <returns>menu entry to be shown</returns>
        private string GetPauseContinueItemText(SignalGeneratorData.GeneratorRow generatorRow)
        {
            if (generatorRow != null && generatorRow.GeneratorState == (int)JaldaNex.SignalGenerators.GeneratorState.GeneratorState_Paused)
            {
                return Resources.ContextMenuContinue;
            }
            else
            {
                return Resources.ContextMenuPause;
            }
        }

        /// <summary>
        /// gets state text for the symbol generator context menu
        /// </summary>
        /// <param name="generatorRow">generator row to be checked</param>
        /// <returns>menu entry to be shown</returns>
        private string GetStartStopItemText(SignalGeneratorData.GeneratorRow generatorRow)
        {
            if (generatorRow != null && generatorRow.GeneratorState == (int)JaldaNex.SignalGenerators.GeneratorState.GeneratorState_Stopped)
            {
                return Resources.ContextMenuStart;
            }
            else
            {
                return Resources.ContextMenuStop;
            }
        }

        /// <summary>
        /// Getter for the image in the name column
        /// </summary>
        /// <param name="generatorRow">row to get the image from</param>
        /// <returns>image to be drawn</returns>
        private Image GetSymbolImage(SignalGeneratorData.GeneratorRow generatorRow)
        {
            Image img = null;

            if (generatorRow == null)
            {
                return null;
            }

            SignalGenerator generator = generatorRow.Tag as SignalGenerator;
            if (generator == null)
            {
                return null;
            }

            switch (generatorRow.SymbolType)
            {
                case (int)SymbolType.SYMBOLTYPE_SYSTEMVARIABLE:
                    IElement e = CANoeServiceAdapter.GetSysVarElement(generator.Symbol.Name);
                    if (e != null && e.CustomIconIndex != -1)
                    {
                        // Custom system-variable icons were appended after the designer images in
                        // the constructor. Their indexes are therefore shifted by
                        // mFirstCustomSVIconIndex. With five built-in images, CustomIconIndex 2
                        // maps to image 7.
                        img = mSymbolImageList.Images[mFirstCustomSVIconIndex + e.CustomIconIndex];
                    }
                    else
                    {
                        img = mSymbolImageList.Images[0];
                    }

                    break;

                case (int)SymbolType.SYMBOLTYPE_ENVIRONMENTALVARIABLE:
                case (int)SymbolType.SYMBOLTYPE_CAPLVARIABLE:
                    img = mSymbolImageList.Images[1];
                    break;

                case (int)SymbolType.SYMBOLTYPE_MESSAGESIGNAL:
                    switch (generator.Symbol.Bus)
                    {
                        case BusType.btCAN:
                            img = mSymbolImageList.Images[2];
                            break;

                        case BusType.btFlexRay:
                            img = mSymbolImageList.Images[3];
                            break;

                        case BusType.btLIN:
                            img = mSymbolImageList.Images[4];
                            break;

                        default:
                            img = mSymbolImageList.Images[2];
                            break;
                    }

                    break;

                case (int)SymbolType.SYMBOLTYPE_SIGNALGROUP:
                    // Signal groups are looked up as system-variable elements and share the
                    // system-variable icon logic, including the fallback to image 0.
                    IElement e2 = CANoeServiceAdapter.GetSysVarElement(generator.Symbol.Name);
                    if (e2 != null && e2.CustomIconIndex != -1)
                    {
                        img = mSymbolImageList.Images[mFirstCustomSVIconIndex + e2.CustomIconIndex];
                    }
                    else
                    {
                        img = mSymbolImageList.Images[0];
                    }

                    break;
            }

            return img;
        }

        /// <summary>
        /// gets state, if it is possible to add symbols the logfile or not
        /// </summary>
        /// <returns>true, if it is possible</returns>
        private bool IsReplayAddSymbolsAllowed()
        {
            if (CANoeServiceAdapter.IsCANoePex || CANoeServiceAdapter.IsMeasurementRunning || !CANoeServiceAdapter.IsOnlineMode)
            {
                return false;
            }

            // Exactly one selected row is required, and the focused row must be a group row for a
            // logfile.
            if (mGridViewReplay.GetSelectedRows().Length != 1)
            {
                return false;
            }

            if (this.GetReplayFileFromGridRowHandle(mGridViewReplay.FocusedRowHandle) == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// gets state, if removing of replay is possible
        /// </summary>
        /// <returns>true, if removing is possible</returns>
        public bool IsRemoveReplayAllowed()
        {
            if (CANoeServiceAdapter.IsCANoePex || !CANoeServiceAdapter.IsOnlineMode)
            {
                return false;
            }

            // During a measurement, removal is refused if any selected replay generator is running
            // or paused. Stopped or invalid ones may still be removed.
            if (CANoeServiceAdapter.IsMeasurementRunning == true)
            {
                IList<SignalGeneratorData.GeneratorRow> generator = this.GetSelectedDataTableRows(mGridViewReplay);
                foreach (SignalGeneratorData.GeneratorRow row in generator)
                {
                    if (row.GeneratorState == (int)JaldaNex.SignalGenerators.GeneratorState.GeneratorState_Paused ||
                        row.GeneratorState == (int)JaldaNex.SignalGenerators.GeneratorState.GeneratorState_Running)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// gets state, if it is possible to replace the file
        /// </summary>
        /// <returns>true, if it is possible</returns>
        private bool IsReplaceReplayAllowed()
        {
            if (CANoeServiceAdapter.IsCANoePex || CANoeServiceAdapter.IsMeasurementRunning || !CANoeServiceAdapter.IsOnlineMode)
            {
                return false;
            }

            if (mGridViewReplay.GetSelectedRows().Length != 1)
            {
                return false;
            }

            if (this.GetReplayFileFromGridRowHandle(mGridViewReplay.FocusedRowHandle) == null)
            {
                return false;
            }

            IList<SignalGeneratorData.GeneratorRow> generator = this.GetSelectedDataTableRows(mGridViewReplay);

            if (generator == null || generator.Count == 0)
            {
                return false;
            }

            bool isActivateAllowed = false;

            foreach (SignalGeneratorData.GeneratorRow row in generator)
            {
                // Replacing is refused if any selected generator is invalid. It also needs at
                // least one generator with a real symbol.
                if (row.GeneratorState == (int)JaldaNex.SignalGenerators.GeneratorState.GeneratorState_Invalid)
                {
                    return false;
                }

                if (row.GeneratorState != (int)JaldaNex.SignalGenerators.GeneratorState.GeneratorState_Invalid &&
                    row.SymbolType != (int)SymbolType.SYMBOLTYPE_EMPTY)
                {
                    isActivateAllowed = true;
                }
            }

            if (isActivateAllowed == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// gets state, if it is possible to check the logfile content or not
        /// </summary>
        /// <returns>true, if it is possible</returns>
        private bool IsVerifyReplayContentAllowed()
        {
            if (CANoeServiceAdapter.IsCANoePex || CANoeServiceAdapter.IsMeasurementRunning || !CANoeServiceAdapter.IsOnlineMode)
            {
                return false;
            }

            if (mGridViewReplay.GetSelectedRows().Length != 1)
            {
                return false;
            }

            if (this.GetReplayFileFromGridRowHandle(mGridViewReplay.FocusedRowHandle) == null)
            {
                return false;
            }

            IList<SignalGeneratorData.GeneratorRow> generator = this.GetSelectedDataTableRows(mGridViewReplay);

            if (generator == null || generator.Count == 0)
            {
                return false;
            }

            bool isActivateAllowed = false;

            foreach (SignalGeneratorData.GeneratorRow row in generator)
            {
                if (row.GeneratorState != (int)JaldaNex.SignalGenerators.GeneratorState.GeneratorState_Invalid &&
                    row.SymbolType != (int)SymbolType.SYMBOLTYPE_EMPTY)
                {
                    isActivateAllowed = true;
                    break;
                }
            }

            if (isActivateAllowed == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This method checks if and only if the data to drop is global symmbol(s).
        /// </summary>
        /// <param name="data">The data object to drop.</param>
        /// <returns>boolean that is true if the data must be valid.</returns>
        private bool IsValidDropData(IDataObject data)
        {
            int dragTransferFormat;

            // check if dragging from signal browser
            dragTransferFormat = DragAndDrop.ExtractTransferFormat(data);

            // Only these transfer formats are accepted. The data is then read into
            // mDataExchangeClient, and the drop is valid only if it yields at least one symbol.
            if (dragTransferFormat == 1
                || dragTransferFormat == TransferFormat.LIST
                || dragTransferFormat == 3
                || dragTransferFormat == 9
                || dragTransferFormat == 37
                || dragTransferFormat == 40)
            {
                DragAndDrop.Drop(data, mDataExchangeClient);
                if (mDataExchangeClient.DropedSymbols.Count == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Getter for selected rows
        /// </summary>
        /// <param name="gridView">the grid with selection</param>
        /// <returns>selected generator rows as list, list is empty if no the selection count is 0</returns>
        private IList<SignalGeneratorData.GeneratorRow> GetSelectedDataTableRows(GridView gridView)
        {
            List<SignalGeneratorData.GeneratorRow> rowList = new List<SignalGeneratorData.GeneratorRow>();
            if (gridView != null)
            {
                // took the focused row if no selected row exists
                int[] selectedRows = gridView.GetSelectedRows();
                if (selectedRows.Length == 0)
                {
                    // With nothing selected, the focused row stands in, so menu actions and
                    // toolbar buttons still act on the row under the cursor. If the focused handle
                    // points to no data row, GetDataRow yields null, it is skipped, and the list
                    // stays empty.
                    selectedRows = new[] { gridView.FocusedRowHandle };
                }

                foreach (int p in selectedRows)
                {
                    // This tests mGridViewReplay for group rows, not the gridView passed in. The
                    // generator grid has no grouping, so its handles never count as group rows
                    // there, and every selected handle of it goes down the single-row branch.
                    if (mGridViewReplay.IsGroupRow(p) == true)
                    {
                        // select all file rows
                        for (int i = 0; i < gridView.GetChildRowCount(p); i++)
                        {
                            SignalGeneratorData.GeneratorRow childRow = this.GetDataTableRowFromGridRowHandle(gridView, gridView.GetChildRowHandle(p, i));
                            if (childRow != null)
                            {
                                rowList.Add(childRow);
                            }
                        }
                    }
                    else
                    {
                        SignalGeneratorData.GeneratorRow fileRow = this.GetDataTableRowFromGridRowHandle(gridView, p);
                        if (fileRow != null)
                        {
                            rowList.Add(fileRow);
                        }
                    }
                }
            }

            return rowList;
        }

        /// <summary>
        /// gets a generator row depending on the row handle of a gridview
        /// </summary>
        /// <param name="gridView">grid view to be used as source</param>
        /// <param name="rowHandle">row handle in the grid view</param>
        /// <returns>generator row</returns>
        private SignalGeneratorData.GeneratorRow GetDataTableRowFromGridRowHandle(GridView gridView, int rowHandle)
        {
            return gridView.GetDataRow(rowHandle) as SignalGeneratorData.GeneratorRow;
        }

        /// <summary>
        /// gets the logfile from a selected group row in the replay grid
        /// </summary>
        /// <param name="rowHandle">selected row handle from the replay grid</param>
        /// <returns>logfile</returns>
        private File GetReplayFileFromGridRowHandle(int rowHandle)
        {
            File logFile = null;
            // A logfile is returned only for a group row with at least one child, taken from the
            // first child. Data rows and empty groups give null.
            if (mGridViewReplay.IsGroupRow(rowHandle) && (mGridViewReplay.GetChildRowCount(rowHandle) > 0))
            {
                SignalGeneratorData.GeneratorRow generatorRow = this.GetDataTableRowFromGridRowHandle(mGridViewReplay, mGridViewReplay.GetChildRowHandle(rowHandle, 0));
                if (generatorRow != null)
                {
                    logFile = generatorRow.SignalGenerator.File;
                }
            }

            return logFile;
        }

        /// <summary>
        /// Returns a correct grid view
        /// </summary>
        /// <param name="sender">The row to be found.</param>
        /// <returns>The grid view.</returns>
        private GridView GetGridViewFromSender(object sender)
        {
            GridView gridView = null;
            // Repository editors are hosted inside the GridControl, so the editor's parent gives
            // the grid that owns it. A sender that is not a Control causes a
            // NullReferenceException here.
            GridControl gridControl = (sender as Control).Parent as GridControl;
            if (gridControl != null)
            {
                gridView = gridControl.MainView as GridView;
            }

            return gridView;
        }

        /// <summary>
        /// Removes all rows from the selection.
        /// </summary>
        private void ResetSelectedRows()
        {
            mGridViewSignalGenerators.ClearSelection();
            mGridViewReplay.ClearSelection();
        }

        /// <summary>
        /// The method determines the replay group row by a generator and expands it and selects it.
        /// </summary>
        /// <param name="uniqueID">generator id</param>
        private void ExpandAndSelectReplayGroupRowByUniqueID(int uniqueID)
        {
            int generatorRow = mGridViewReplay.GetRowHandle(mReplayTableBindingSource.Find("UniqueGeneratorID", uniqueID));
            // The parent handle of a generator row is its logfile group, because the replay grid
            // is grouped by one column.
            int groupRow = mGridViewReplay.GetParentRowHandle(generatorRow);
            this.ExpandAndSelectReplayGroupRowByRowHandle(groupRow);
        }

        /// <summary>
        /// The method expands the replay group row and selects it.
        /// </summary>
        /// <param name="groupRowHandle">handle to the group row</param>
        private void ExpandAndSelectReplayGroupRowByRowHandle(int groupRowHandle)
        {
            if (mGridViewReplay.IsGroupRow(groupRowHandle))
            {
                mGridViewReplay.ClearSelection();
                mGridViewReplay.ExpandGroupRow(groupRowHandle);
                mGridViewReplay.SelectRow(groupRowHandle);
                mGridViewReplay.FocusedRowHandle = groupRowHandle;
            }
        }

        /// <summary>
        /// Sets the column order with visibility.
        /// </summary>
        private void SetColumnsOrder()
        {
            // Visible indexes are given out consecutively in a fixed order and hidden columns are
            // skipped. This lets the network column show or hide without leaving gaps.
            int col = 0;
            if (mColSigGeneratorState.Visible)
            {
                mColSigGeneratorState.VisibleIndex = col++;
            }

            if (mColSigSymbolName.Visible)
            {
                mColSigSymbolName.VisibleIndex = col++;
            }

            if (mColSigControl.Visible)
            {
                mColSigControl.VisibleIndex = col++;
            }

            if (mColSigActive.Visible)
            {
                mColSigActive.VisibleIndex = col++;
            }

            if (mColSigGeneratorType.Visible)
            {
                mColSigGeneratorType.VisibleIndex = col++;
            }

            if (mColSigSettings.Visible)
            {
                mColSigSettings.VisibleIndex = col++;
            }

            if (mColSigNetwork.Visible)
            {
                mColSigNetwork.VisibleIndex = col++;
            }

            if (mColSigDatabase.Visible)
            {
                mColSigDatabase.VisibleIndex = col++;
            }

            if (mColSigNode.Visible)
            {
                mColSigNode.VisibleIndex = col++;
            }

            if (mColSigMessage.Visible)
            {
                mColSigMessage.VisibleIndex = col++;
            }

            col = 0;
            if (mColRepGeneratorState.Visible)
            {
                mColRepGeneratorState.VisibleIndex = col++;
            }

            if (mColRepSymbolName.Visible)
            {
                mColRepSymbolName.VisibleIndex = col++;
            }

            if (mColRepActive.Visible)
            {
                mColRepActive.VisibleIndex = col++;
            }

            if (mColRepNetwork.Visible)
            {
                mColRepNetwork.VisibleIndex = col++;
            }

            if (mColRepDatabase.Visible)
            {
                mColRepDatabase.VisibleIndex = col++;
            }

            if (mColRepNode.Visible)
            {
                mColRepNode.VisibleIndex = col++;
            }

            if (mColRepMessage.Visible)
            {
                // This is the last column, so the counter is not advanced.
                mColRepMessage.VisibleIndex = col;
            }
        }

        #endregion
    }
}
