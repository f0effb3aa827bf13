using System;
using System.Windows.Forms;

namespace ZenraRo.LIN.StressIG
{
    /// <summary>
    /// The class implements the GUI view manager. It provides the functionality for manipulating panels
    /// with different visualy representaion of the row data.
    /// </summary>
    class GUIManager
    {
        private StressIGForm mForm;
        private ApplicationData mAppData;

        private EntriesGrid mEntriesTable;
        private TabControl mViewsTabControl;

        private RawDataGrid mRawDataTable;
        private ChecksumDataGrid mCsDataTable;

        private SignalDataGrid mSignalDataTable;
        private Label mSigNoSigDiag;

        private DiagnosticDataGrid mDiagnosticDataTable;
        private Panel mSigDiagnosticPanel;

        private HeaderDataGrid mHeaderDataTable;
        private GroupBox mHdrBaudrateGroup;
        private CheckBox mHdrBaudrateOverride;
        private ComboBox mHdrBaudrateValue;
        private Label mHdrBaudrateUnit;
        
        private ResponseDataGrid mRespDataTable;
        private GroupBox mRespBaudrateGroup;
        private CheckBox mRespBaudrateOverride;
        private ComboBox mRespBaudrateValue;
        private Label mRespBaudrateUnit;

        public ApplicationData AppData
        {
            get { return mAppData; }
        }

        public StressEntryData EntryData
        {
            get { return mEntriesTable.GetCurrentRowData(); }
        }
        
        /// <summary>
        /// The view controls are supplied later through the Set...Controls methods; calls that
        /// reach the views before those setters have run will fail on the null fields.
        /// </summary>
        public GUIManager(StressIGForm form, ApplicationData appData)
        {
            if (null == form)
            {
                throw new ArgumentNullException("Application Form cannot be null");
            }
            if (null == appData)
            {
                throw new ArgumentNullException("Application Data cannot be null");
            }
            mForm = form;
            mAppData = appData;
        }

        /// <summary>
        /// Sets control for the stress configuration entries.
        /// </summary>
        /// <param name="entriesTable">The control.</param>
        /// <exception cref="System.ArgumentNullException">When the parameter is null.</exception>
        public void SetEntriesTableControl(EntriesGrid entriesTable)
        {
            if (null == entriesTable)
            {
                throw new ArgumentNullException("Entries Table cannot be null");
            }
            mEntriesTable = entriesTable;
        }

        /// <summary>
        /// Sets control for the TAB panel which switches between the views.
        /// </summary>
        /// <param name="viewsTabControl">The control</param>
        /// <exception cref="System.ArgumentNullException">When the parameter is null.</exception>
        public void SetViewsTabControl(TabControl viewsTabControl)
        {
            if (null == viewsTabControl)
            {
                throw new ArgumentNullException("TabControl cannot be null");
            }
            mViewsTabControl = viewsTabControl;
            // Every change of the selected tab redraws the view through OnActiveEntryChanged, so
            // this setter is the only place the tab change event is wired.
            mViewsTabControl.SelectedIndexChanged += OnActiveViewChanged;
        }

        /// <summary>
        /// Sets the controls for the raw data view.
        /// </summary>
        /// <param name="rawDataTable">Table for raw data.</param>
        /// <param name="csDataTable">Table for the checksum data.</param>
        /// \exception System.ArgumentNullException When some of the parameters is null.
        public void SetRawDataControls(RawDataGrid rawDataTable, ChecksumDataGrid csDataTable)
        {
            if ((null == rawDataTable) || (null == csDataTable))
            {
                throw new ArgumentNullException("Raw data view - controls cannot be null");
            }
            mRawDataTable = rawDataTable;
            mCsDataTable = csDataTable;
        }

        /// <summary>
        /// Sets the controls for the data edit view.
        /// </summary>
        /// <param name="signalDataTable">Table for the data.</param>
        /// <exception cref="System.ArgumentNullException">When some of the parameters is null.</exception>
        public void SetSignalDataControls(SignalDataGrid signalDataTable, Label sigNoSigDiag)
        {
            if ((null == signalDataTable) ||
                    (null == sigNoSigDiag))
            {
                throw new ArgumentNullException("Signal data view - controls cannot be null");
            }
            mSignalDataTable = signalDataTable;
            mSigNoSigDiag = sigNoSigDiag;
        }

        /// <summary>
        /// Sets the controls for the diagnostic data view.
        /// </summary>
        /// <param name="diagnosticDataTable">Table for diagnostic data.</param>
        /// <param name="sigDiagnosticPanel">Panel wrapper to turn on/off readonly mode.</param>
        /// <exception cref="System.ArgumentNullException">When some of the parameters is null.</exception>
        public void SetDiagnosticDataControls(DiagnosticDataGrid diagnosticDataTable, Panel sigDiagnosticPanel)
        {
            if ((null == diagnosticDataTable) ||
                    (null == sigDiagnosticPanel))
            {
                throw new ArgumentNullException("Diagnostic data view - controls cannot be null");
            }
            mDiagnosticDataTable = diagnosticDataTable;
            mSigDiagnosticPanel = sigDiagnosticPanel;
        }

        /// <summary>
        /// Sets the controls for the header and any specific data view.
        /// </summary>
        /// <param name="headerDataTable">Common table of iamge data in header.</param>
        /// <param name="hdrBaudrateGroup">Specific baudraute group in header.</param>
        /// <param name="hdrBaudrateOverride">Checkbox for the baudrate override.</param>
        /// <param name="hdrBaudrateValue">Selection for the baudrate value.</param>
        /// <param name="hdrBaudrateUnit">Value unit.</param>
        /// \exception System.ArgumentNullException When some of the parameters is null.
        public void SetHeaderDataControls(HeaderDataGrid headerDataTable, GroupBox hdrBaudrateGroup, CheckBox hdrBaudrateOverride, ComboBox hdrBaudrateValue, Label hdrBaudrateUnit)
        {
            if ((null == headerDataTable) ||
                (null == hdrBaudrateGroup) ||
                (null == hdrBaudrateOverride) ||
                (null == hdrBaudrateValue) ||
                (null == hdrBaudrateUnit))
            {
                throw new ArgumentNullException("Header data view - controls cannot be null");
            }
            mHeaderDataTable = headerDataTable;
            mHdrBaudrateGroup = hdrBaudrateGroup;
            mHdrBaudrateOverride = hdrBaudrateOverride;
            mHdrBaudrateValue = hdrBaudrateValue;
            mHdrBaudrateUnit = hdrBaudrateUnit;
        }

        /// <summary>
        /// Sets the controls for the response and any specific data view.
        /// </summary>
        /// <param name="respDataTable">Common table of iamge data in response.</param>
        /// <param name="respBaudrateGroup">Specific baudraute group in response.</param>
        /// <param name="respBaudrateOverride">Checkbox for the baudrate override.</param>
        /// <param name="respBaudrateValue">Selection for the baudrate value.</param>
        /// <param name="respBaudrateUnit">Value unit.</param>
        /// \exception System.ArgumentNullException When some of the parameters is null.
        public void SetResponseDataControls(ResponseDataGrid respDataTable, GroupBox respBaudrateGroup, CheckBox respBaudrateOverride, ComboBox respBaudrateValue, Label respBaudrateUnit)
        {
            if ((null == respDataTable) ||
                (null == respBaudrateGroup) ||
                (null == respBaudrateOverride) ||
                (null == respBaudrateValue) ||
                (null == respBaudrateUnit))
            {
                throw new ArgumentNullException("Response data view - controls cannot be null");
            }
            mRespDataTable = respDataTable;
            mRespBaudrateGroup = respBaudrateGroup;
            mRespBaudrateOverride = respBaudrateOverride;
            mRespBaudrateValue = respBaudrateValue;
            mRespBaudrateUnit = respBaudrateUnit;
        }

        /// <summary>
        /// Verifies if specified view is currently active.
        /// </summary>
        /// <param name="tabView">View enum specifier.</param>
        /// <returns>True if the view is active, false otherwise.</returns>
        public bool IsViewActive(EntryViews tabView)
        {
            // Returns false before the tab control has been set, instead of throwing.
            return (null != mViewsTabControl) && (mViewsTabControl.SelectedIndex == (int)tabView);
        }

        /// <summary>
        /// Makes visible the Signals View with the data.
        /// </summary>
        private void ShowSignalsDataView()
        {
            mSignalDataTable.InvalidateData();
            mSigNoSigDiag.Visible = false;
            mSigDiagnosticPanel.Visible = false;
            mSignalDataTable.Visible = true;
        }

        /// <summary>
        /// Makes visible the Signals View with a message.
        /// </summary>
        private void ShowSignalsNoDataView()
        {
            mSigDiagnosticPanel.Visible = false;
            mSignalDataTable.Visible = false;
            mSigNoSigDiag.Visible = true;
        }

        /// <summary>
        /// Makes visible the Diagnostic View with the data.
        /// </summary>
        private void ShowDiagnosticDataView()
        {
            // the diagnostic grid view
            mDiagnosticDataTable.InvalidateData();

            // hide the sig tables
            mSigNoSigDiag.Visible = false;
            mSignalDataTable.Visible = false;

            // show diagnostic table
            mSigDiagnosticPanel.Visible = true;
        }

        /// <summary>
        /// Makes visible the Header View with the data.
        /// </summary>
        private void ShowHeaderDataView()
        {
            // EntryData is read from the current grid row on each access; a null row means no
            // entry is selected and the baudrate controls are shown disabled.
            ShowBaudrateControls(mHdrBaudrateGroup, mHdrBaudrateOverride, mHdrBaudrateValue, mHdrBaudrateUnit, ((null != EntryData) ? EntryData.Frame.HeaderSettings.Baudrate : null));
            mHeaderDataTable.InvalidateData();
        }

        /// <summary>
        /// Makes visible the Response View with the data.
        /// </summary>
        private void ShowResponseDataView()
        {
            ShowBaudrateControls(mRespBaudrateGroup, mRespBaudrateOverride, mRespBaudrateValue, mRespBaudrateUnit, ((null != EntryData) ? EntryData.Frame.ResponseSettings.Baudrate : null));
            mRespDataTable.InvalidateData();
        }

        /// <summary>
        /// Making visible and initializing the specific baudrate controls.
        /// </summary>
        /// <param name="baudGroupCtrl">Group for the baudrate settings.</param>
        /// <param name="baudOverrideCtrl">Checkbox for the baudrate override.</param>
        /// <param name="baudValueCtrl">Baudrate value selector.</param>
        /// <param name="baudUnitCtrl">Value unit.</param>
        /// <param name="baudData">The specific baudrate data.</param>
        private void ShowBaudrateControls(GroupBox baudGroupCtrl, CheckBox baudOverrideCtrl, ComboBox baudValueCtrl, Label baudUnitCtrl, BaudrateData baudData)
        {
            bool showData = (null != baudData);

            // Handlers are detached before the controls are filled from the new data, so setting
            // Checked and Text here does not fire them and write the displayed values back into
            // the previously shown BaudrateData or re-enter
            // ShowHeaderDataView/ShowResponseDataView.
            baudOverrideCtrl.CheckedChanged -= BaudrateOverride_CheckedChanged;
            baudValueCtrl.Validating -= BaudrateValue_Validating;
            baudValueCtrl.Validated -= BaudrateValue_Validated;

            baudOverrideCtrl.Checked = (showData ? baudData.Mode == BaudrateMode.Manual : false);
            // With no data the selector still shows the default baudrate rather than an empty
            // text.
            baudValueCtrl.Text = (showData ? baudData.Value.ToString() : BaudrateData.kDefaultBaudrate.ToString());
            baudValueCtrl.Invalidate();

            // enable/disable elements accordingly
            baudGroupCtrl.Enabled = showData;
            baudOverrideCtrl.Enabled = showData;
            // The value selector is editable only while the override is checked, which matches
            // Mode being Manual.
            baudValueCtrl.Enabled = (showData && baudOverrideCtrl.Checked);
            baudUnitCtrl.Enabled = showData;

            // Handlers are re-attached only when there is data to edit; with no entry selected the
            // controls stay disabled and carry no handlers, so stale Tag objects are never written
            // to.
            if (showData)
            {
                // The BaudrateData travels in Tag so the shared handlers can serve both the header
                // and the response controls without knowing which entry is current.
                baudOverrideCtrl.Tag = baudData;
                baudOverrideCtrl.CheckedChanged += BaudrateOverride_CheckedChanged;

                baudValueCtrl.Tag = baudData;
                baudValueCtrl.Validating += BaudrateValue_Validating;
                baudValueCtrl.Validated += BaudrateValue_Validated;
            }
        }

        /// <summary>
        /// Makes visible the Raw data View with the data.
        /// </summary>
        private void ShowRawDataView()
        {
            mRawDataTable.InvalidateData();
            mCsDataTable.InvalidateData();
        }

        /// <summary>
        /// Event handler for the keyboard notifications.
        /// Alllows focusing on the controls that do not handle the keyboard events.
        /// Used to filter the keyboard input.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        public void OnUnhandledKeyDown(Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // filter the key events
            mForm.OnUnhandledKeyDown(sender, e);
        }

        public void OnUnhandledKeyUp(Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // filter the key events
            mForm.OnUnhandledKeyUp(sender, e);
        }

        #region Event handling

        /// <summary>
        /// Handles baudrate override event to enable/disable all related controls.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void BaudrateOverride_CheckedChanged(Object sender, EventArgs e)
        {
            CheckBox baudOverride = (sender as CheckBox);
            if (null == baudOverride)
            {
                throw new System.InvalidOperationException("Sender expected to be CheckBox");
            }
            BaudrateData baudData = (baudOverride.Tag as BaudrateData);
            if (null == baudData)
            {
                throw new System.InvalidOperationException("Baudrate data cannot be extracted from control");
            }
            // Unchecking sets Mode to Disabled, not back to any earlier mode, and the stored Value
            // is kept for a later re-check.
            baudData.Mode = (baudOverride.Checked ? BaudrateMode.Manual : BaudrateMode.Disabled);

            // update UI
            if (sender == mRespBaudrateOverride)
            {
                ShowResponseDataView();
            }
            else if (sender == mHdrBaudrateOverride)
            {
                ShowHeaderDataView();
            }
            
            return;
        }

        /// <summary>
        /// Validates baudrate value, ensures it is valid set value.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void BaudrateValue_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            ComboBox baudControl = (sender as ComboBox);
            if (null == baudControl)
            {
                // nothing to do if not in context
                return;
            }
            // can fail in design mode, when the baudrate data is not initialized
            BaudrateData baudData = (baudControl.Tag as BaudrateData);
            if (null == baudData)
            {
                return;
            }

            try
            {
                // if invalid - default to current
                System.String baudValue = baudControl.Text;
                baudValue = baudValue.Trim();
                int baudInt = int.Parse(baudValue);
                // A parsed number is snapped to an accepted baudrate, and the snapped value is
                // written back so Validated always sees a value that passes through this method.
                baudInt = BaudrateData.GetNextValidValue(baudInt);
                baudControl.Text = baudInt.ToString();
            }
            catch (System.FormatException)
            {
                baudControl.Text = baudData.Value.ToString();
            }
            catch (System.OverflowException)
            {
                baudControl.Text = baudData.Value.ToString();
            }
        }

        /// <summary>
        /// Handles baudrate value update, ensures the assigned value in the baudrate data is correct.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void BaudrateValue_Validated(Object sender, EventArgs e)
        {
            ComboBox baudControl = (sender as ComboBox);
            if (null == baudControl)
            {
                // nothing to do if not in context
                return;
            }
            // can fail in design mode, when the baudrate data is not initialized
            BaudrateData baudData = (baudControl.Tag as BaudrateData);
            if (null == baudData)
            {
                return;
            }
            // assume there is valid value in the text
            baudData.Value = int.Parse(baudControl.Text);

            // update UI accordingly
            if (mRespBaudrateValue == baudControl)
            {
                mRespDataTable.InvalidateData();
            }
            else if (mHdrBaudrateValue == baudControl)
            {
                mHeaderDataTable.InvalidateData();
            }
        }

        /// <summary>
        /// Event handler for the view change event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void OnActiveViewChanged(Object sender, EventArgs e)
        {
            OnActiveEntryChanged();
        }

        /// <summary>
        /// Handler for notification of changing the focused entry, e.g., changing the frame, the view...
        /// Takes needed actions.
        /// </summary>
        public void OnActiveEntryChanged()
        {
            // Before initialization is done, the current index and view are not written back into
            // the form data, so filling the controls at startup does not overwrite the stored
            // selection; the view is still redrawn.
            if (mForm.InitializationDone)
            {
                // Handle changing the active configuration entry
                mForm.Data.CurrentEntryIndex = (uint)mEntriesTable.GetCurrentRowIndex();
                mForm.Data.CurrentEntryView = (EntryViews)mViewsTabControl.SelectedIndex;
            }
            // determine the display style after switching the view
            switch (mViewsTabControl.SelectedIndex)
            {
                case (int)EntryViews.RawData:
                    ShowRawDataView();
                    break;
                case (int)EntryViews.SignalsData:
                    {
                        StressEntryData data = EntryData;
                        if (null == data)
                        {
                            ShowSignalsNoDataView();
                        }
                        else
                        {
                            // Frames with these two identifiers and a LengthExp of 0x08 are shown
                            // in the diagnostic view in place of the signals view; this check runs
                            // before the frame type check, so it wins over it.
                            if ((data.Frame.LengthExp == 0x08) && ((data.Frame.Id == 0x3C) ||
                                                                    (data.Frame.Id == 0x3D)))
                            {
                                ShowDiagnosticDataView();
                            }
                            else
                            {
                                FrameData.FrameType frameType = data.Frame.GetFrameType();
                                // Frame types other than normal have no signal table, and the
                                // message label is shown instead.
                                if (FrameData.FrameType.Unconditional == frameType)
                                {
                                    // show this tab - only for the normal frames
                                    ShowSignalsDataView();
                                }
                                else
                                {
                                    ShowSignalsNoDataView();
                                }
                            }
                        }
                        break;
                    }  
                case (int)EntryViews.HeaderData:
                    ShowHeaderDataView();
                    break;
                case (int)EntryViews.ResponseData:
                    ShowResponseDataView();
                    break;
                // The tab indexes must match the EntryViews values one to one; a tab added without
                // a case here makes every view switch throw.
                default:
                    throw new ArgumentOutOfRangeException("Unexpected view");
            }
        }

        /// <summary>
        /// Notifies the Gui Manager that was detected data pattern change in the entries frames.
        /// </summary>
        public void OnPIDModified()
        {
            mEntriesTable.InvalidateOnModifyingPID();
        }

        /// <summary>
        /// Notifies the Gui Manager that was detected diag command type change in the entries frames.
        /// </summary>
        public void OnDiagCommandTypeModified()
        {
            mEntriesTable.InvalidateOnModifyingDiagCommandType();
        }

        /// <summary>
        /// Initializes all entry stress indications in the entries table
        /// </summary>
        public void RefreshEntriesTableStressIndication()
        {
            mEntriesTable.RefreshStressIndication();
        }

        /// <summary>
        /// Notifies the Gui Manager that was detected checksum data pattern change in the entries frames.
        /// </summary>
        public void OnDatabyteModified()
        {
            mCsDataTable.UpdateOnModifyingDataBytes();
        }

        /// <summary>
        /// Manipulates the content of the entries table.
        /// </summary>
        public void OnCANwinEvent(CANwinEvent eventType)
        {
            mEntriesTable.OnCANwinEvent(eventType);
        }

        #endregion
    }
}
