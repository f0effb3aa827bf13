/*
 * Hosts an editable list of stress entries in the upper grid and, below it, tabbed detail grids
 * for the chosen entry: raw data with checksum, signals or diagnostics, header, and response. The
 * constructor builds the designer layout, rescales column widths for the current DPI, swaps two
 * button columns for disableable ones, registers every control with one shared GUIManager and then
 * initializes each grid with that same manager. The host must call OnInitializationDone once the
 * data is in place; only then is the entries grid filled, the saved selection and tab restored,
 * and read-only restrictions applied. Measurement start and stop, CANwinEvent notifications and
 * unhandled keys are passed in from outside through the public methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using ZenraRo.LIN.SIL;

namespace ZenraRo.LIN.StressIG
{
    #region StressIGForm

        internal partial class StressIGForm : UserControl
        {
            /// <summary>
            /// Data passed to the constructor; supplies the entries, the saved selection and view,
            /// and the application settings used throughout.
            /// </summary>
            private StressIGData mData;
            public StressIGData Data
            {
                get { return mData; }
            }

            /// <summary>
            /// Created in the constructor and handed to every grid, so all detail views share one
            /// manager.
            /// </summary>
            private GUIManager mGUIManager;
            /// <summary>
            /// Stays false until OnInitializationDone has completed all of its steps.
            /// </summary>
            private bool mInitializationDone;
            public bool InitializationDone
            {
                get { return mInitializationDone; }
            }
            /// <summary>
            /// Ratio of the runtime AutoScaleDimensions to the design-time ones, set by InitFactors
            /// and applied by GUIScaleX and GUIScaleY.
            /// </summary>
            private double mFactorX;
            private double mFactorY;

            /// <summary>
            /// Any exception in these steps is shown in a message box and the remaining steps are
            /// skipped, so the control can be left partly set up, for example with mGUIManager
            /// still null.
            /// </summary>
            public StressIGForm(StressIGData data)
            {
                try
                {
                    mData = data;

                    // Initialize GUI

                    InitializeComponent();

                    // special support for high DPI settings
                    InitFactors(AutoScaleDimensions.Width, AutoScaleDimensions.Height);
                    // Runs before the column substitution, so the replacement action column copies
                    // a width that is already scaled.
                    AdditionalScaling();

                    // replace the action column with one that can be disabled
                    SubstituteActionColumn();
                    SubstituteDiagnosticSelectColumn();

                    // set the HEX mode display correctly
                    toolStripStatusLabelHexMode.Text = (mData.AppData.IsHexMode() ? "HEX" : "DEC");

                    // Every control is registered with the manager before any grid's Initialize
                    // receives that manager.
                    mGUIManager = new GUIManager(this, mData.AppData);
                    mGUIManager.SetEntriesTableControl(entriesGridCtrl);
                    mGUIManager.SetRawDataControls(rawDataGridCtrl, csDataGridCtrl);
                    mGUIManager.SetSignalDataControls(signalDataGridCtrl, SigNoSigDiagLabel);
                    mGUIManager.SetDiagnosticDataControls(diagnosticDataGridCtrl, SigDiagnosticPanel);
                    mGUIManager.SetHeaderDataControls(headerDataGridCtrl, HdrBaudrateGroupBox, HdrBaudrateCheckBox, HdrBaudrateComboBox, HdrBaudrateUnitLabel);
                    mGUIManager.SetResponseDataControls(RespDataGridCtrl, RespBaudrateGroupBox, RespBaudrateCheckBox, RespBaudrateComboBox, RespBaudrateUnitLabel);

                    // Removes the fifth page, the one holding both baudrate group boxes, so the
                    // tab control has four pages when it reaches the manager; the group boxes were
                    // still registered above.
                    tabControlViews.TabPages.RemoveAt(4);
                    mGUIManager.SetViewsTabControl(tabControlViews);

                    entriesGridCtrl.Initialize(mGUIManager);
                    // The raw data grid and the checksum grid each receive a reference to the
                    // other.
                    rawDataGridCtrl.Initialize(mGUIManager, csDataGridCtrl);
                    csDataGridCtrl.Initialize(mGUIManager, rawDataGridCtrl);
                    headerDataGridCtrl.Initialize(mGUIManager);
                    RespDataGridCtrl.Initialize(mGUIManager);
                    signalDataGridCtrl.Initialize(mGUIManager);
                    diagnosticDataGridCtrl.Initialize(mGUIManager);

                    // initialize diagnostic panel
                    SigDiagnosticPanel.Location = signalDataGridCtrl.Location;
                    SigDiagnosticPanel.Size = signalDataGridCtrl.Size;

                    entriesGridCtrl.InvalidateActionColumn();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
            
            // -------------------------------------------------------------------------
            private void SubstituteActionColumn()
            {
                // must get the entriesGridCtrl copied as method is called before InitializationDone
                DataGridViewButtonColumn originalButtonColumn = ColAction;

                // settings from form instantiation that must be set on the new column
                ColAction = new DataGridViewDisableButtonColumn();
                // Only the properties set here carry over; FillWeight and SortMode are not copied,
                // so the replacement column uses its own defaults for them. NullValue does carry
                // over, because it belongs to the copied DefaultCellStyle.
                ColAction.DefaultCellStyle = originalButtonColumn.DefaultCellStyle;
                ColAction.HeaderText = originalButtonColumn.HeaderText;
                ColAction.Name = originalButtonColumn.Name;
                ColAction.Resizable = originalButtonColumn.Resizable;
                ColAction.AutoSizeMode = originalButtonColumn.AutoSizeMode;
                ColAction.Width = originalButtonColumn.Width;

                // the column index is hardcoded

                // remove and insert the new column
                entriesGridCtrl.Columns.RemoveAt(1);
                // Index 1 is the position of ColAction in the designer's column list, right after
                // ColPositionIndex; if that order changes, a different column would be replaced
                // here.
                entriesGridCtrl.Columns.Insert(1, ColAction);
            }
            // -------------------------------------------------------------------------
            private void SubstituteDiagnosticSelectColumn()
            {
                // Same pattern as the action column: index 3 is diagColSelect, after the field,
                // raw value and symbolic value columns. Unlike the action column, AutoSizeMode is
                // not copied here.
                DataGridViewButtonColumn originalButtonColumn = diagColSelect;

                diagColSelect = new DataGridViewDisableButtonColumn();
                diagColSelect.DefaultCellStyle = originalButtonColumn.DefaultCellStyle;
                diagColSelect.HeaderText = originalButtonColumn.HeaderText;
                diagColSelect.Name = originalButtonColumn.Name;
                diagColSelect.Resizable = originalButtonColumn.Resizable;
                diagColSelect.Width = originalButtonColumn.Width;

                diagnosticDataGridCtrl.Columns.RemoveAt(3);
                diagnosticDataGridCtrl.Columns.Insert(3, diagColSelect);
            }
            // -------------------------------------------------------------------------
            public void SetWindowText(string sCaption)
            {
                // Sets the control's Text to the given caption.
                Text = sCaption;
            }
            // -------------------------------------------------------------------------
            private void InitFactors(double x, double y)
            {
                // Both factors start at 1.0 and stay there if the resource manager is unavailable.
                mFactorX = 1.0;
                mFactorY = 1.0;
                ResourceManager resManager = new ResourceManager("ZenraRo.LIN.StressIG.StressIGForm", Assembly.GetExecutingAssembly());
                if (resManager == null) return;
                // If the resource is missing, size remains 0 by 0 and the fallback branch below is
                // used.
                Object objRes = resManager.GetObject("$this.AutoScaleDimensions");
                SizeF size = new SizeF(0,0);
                if (objRes != null)
                    size = (SizeF)objRes;
                if ((size.Width != 0) && (size.Height != 0))
                {
                    // For example, a runtime size of 12 by 26 against a design size of 6 by 13
                    // gives factors of 2.0 and 2.0.
                    mFactorX = x / size.Width;
                    mFactorY = y / size.Height;
                }
                else
                {
                    // default is vaues on base font Microsoft Sans Serif, 8.25pt
                    mFactorX = x / (double)6;
                    mFactorY = y / (double)13;
                }
            }
            // -------------------------------------------------------------------------
            internal int GUIScaleX(int x)
            {
                // Rounds up, so 50 at a factor of 1.25 gives 62.5 and becomes 63; the result is
                // never smaller than the exact product.
                return (int)Math.Ceiling(x * mFactorX);
            }
            // -------------------------------------------------------------------------
            internal int GUIScaleY(int y)
            {
                return (int)Math.Ceiling(y * mFactorY);
            }
            // -------------------------------------------------------------------------
            private void AdditionalScaling()
            {
                // All nine entries columns are scaled, the minimum before the width. Both use the
                // same factor and ceiling, which never decreases, so a width that was at or above
                // its minimum stays so after scaling.
                entriesGridCtrl.Columns[0].MinimumWidth = GUIScaleX(entriesGridCtrl.Columns[0].MinimumWidth);
                entriesGridCtrl.Columns[0].Width = GUIScaleX(entriesGridCtrl.Columns[0].Width);

                entriesGridCtrl.Columns[1].MinimumWidth = GUIScaleX(entriesGridCtrl.Columns[1].MinimumWidth);
                entriesGridCtrl.Columns[1].Width = GUIScaleX(entriesGridCtrl.Columns[1].Width);

                entriesGridCtrl.Columns[2].MinimumWidth = GUIScaleX(entriesGridCtrl.Columns[2].MinimumWidth);
                entriesGridCtrl.Columns[2].Width = GUIScaleX(entriesGridCtrl.Columns[2].Width);

                entriesGridCtrl.Columns[3].MinimumWidth = GUIScaleX(entriesGridCtrl.Columns[3].MinimumWidth);
                entriesGridCtrl.Columns[3].Width = GUIScaleX(entriesGridCtrl.Columns[3].Width);

                entriesGridCtrl.Columns[4].MinimumWidth = GUIScaleX(entriesGridCtrl.Columns[4].MinimumWidth);
                entriesGridCtrl.Columns[4].Width = GUIScaleX(entriesGridCtrl.Columns[4].Width);

                entriesGridCtrl.Columns[5].MinimumWidth = GUIScaleX(entriesGridCtrl.Columns[5].MinimumWidth);
                entriesGridCtrl.Columns[5].Width = GUIScaleX(entriesGridCtrl.Columns[5].Width);

                entriesGridCtrl.Columns[6].MinimumWidth = GUIScaleX(entriesGridCtrl.Columns[6].MinimumWidth);
                entriesGridCtrl.Columns[6].Width = GUIScaleX(entriesGridCtrl.Columns[6].Width);

                entriesGridCtrl.Columns[7].MinimumWidth = GUIScaleX(entriesGridCtrl.Columns[7].MinimumWidth);
                entriesGridCtrl.Columns[7].Width = GUIScaleX(entriesGridCtrl.Columns[7].Width);

                entriesGridCtrl.Columns[8].MinimumWidth = GUIScaleX(entriesGridCtrl.Columns[8].MinimumWidth);
                entriesGridCtrl.Columns[8].Width = GUIScaleX(entriesGridCtrl.Columns[8].Width);


                // The raw data grid uses DisableResizing for its header height, so the height set
                // here is kept rather than recomputed automatically.
                rawDataGridCtrl.ColumnHeadersHeight = GUIScaleY(rawDataGridCtrl.ColumnHeadersHeight);
            }
            // -------------------------------------------------------------------------

            protected override void OnKeyDown(KeyEventArgs e)
            {
                // The base handler runs first, so any handler attached to the event can set
                // Handled before the forwarding check.
                base.OnKeyDown(e);

                // Key events are only passed to this form object if the user has clicked on it.
                // Unhandled keys are forwarded to the application-level handler.
                if (!e.Handled)
                    OnUnhandledKeyDown(this, e);
            }

            protected override void OnKeyUp(KeyEventArgs e)
            {
                base.OnKeyUp(e);

                // Key events are only passed to this form object if the user has clicked on it.
                // Unhandled keys are forwarded to the application-level handler.
                if (!e.Handled)
                    OnUnhandledKeyUp(this, e);
            }

            /// <summary>
            /// ShowData must fill the rows before the restore step, because
            /// RestoreGUIFromPersistency checks the saved index against the row count.
            /// </summary>
            public void OnInitializationDone()
            {
                entriesGridCtrl.ShowData(mData);

                // need to initialize GUI after all data (and XIL settings) are set
                RestoreGUIFromPersistency();
                SetGUIRestrictionsForVersion();

                mInitializationDone = true;
            }

            public void OnMeasurementStart()
            {
                // Refreshes the action column so the buttons reflect the measurement state.
                entriesGridCtrl.InvalidateActionColumn();

                // If any entry's current action needs master mode on a channel that lacks it, a
                // message is written once per start.
                if (AreActionsDeactivatedBecauseOfMasterMode())
                    InformUserAboutChannelsWithoutMasterMode();
            }

            public void OnMeasurementStop()
            {
                // Refreshes the action column again now that the measurement has stopped.
                entriesGridCtrl.InvalidateActionColumn();
            }

            //---------------------------------------------------------
            public void OnCANwinEvent(CANwinEvent eventType)
            {
                // update symbolic frame names
                foreach (StressEntryData entry in mData.Entries)
                    entry.Frame.ResolveSymbolically();

                // update symbolic signal names
                mGUIManager.OnCANwinEvent(eventType);

                // Frame names and signal names are refreshed for every event type, but the HEX/DEC
                // label is updated only when global options change.
                if (eventType == CANwinEvent.GlobalOptionsChange)
                    toolStripStatusLabelHexMode.Text = (mData.AppData.IsHexMode() ? "HEX" : "DEC");
            }
            //---------------------------------------------------------
            public void OnUnhandledKeyDown(object sender, KeyEventArgs e)
            {
                // Passes the key to the application object; when called from OnKeyDown, the sender
                // is this control.
                mData.AppData.AppObject.KeyDown(sender, e);
            }
            //---------------------------------------------------------
            public void OnUnhandledKeyUp(object sender, KeyEventArgs e)
            {
                mData.AppData.AppObject.KeyUp(sender, e);
            }
            //---------------------------------------------------------
            private void StressIGForm_HelpRequested(object sender, HelpEventArgs hlpevent)
            {
                // Any help request on this control opens the main help page.
                mData.AppData.ShowHelp(OnlineHelpPage.Main);
            }
            //-----------------------------------------------
            private void rawFrameToolStripMenuItem_Click(object sender, EventArgs e)
            {
                // The toolbar and menu handlers each delegate to the entries grid, which holds the
                // logic for adding, removing and reordering rows.
                entriesGridCtrl.AddNewEntryRow();
            }
            //-----------------------------------------------
            private void symbolicFrameToolStripMenuItem_Click(object sender, EventArgs e)
            {
                entriesGridCtrl.AddNewSymbolicEntryRow();
            }
            //-----------------------------------------------
            private void toolStripButtonRemove_Click(object sender, EventArgs e)
            {
                entriesGridCtrl.OnDelete_Click();
            }
            //-----------------------------------------------
            private void toolStripButtonMoveUp_Click(object sender, EventArgs e)
            {
                entriesGridCtrl.OnMoveUp_Click();
            }
            //-----------------------------------------------
            private void toolStripButtonMoveDown_Click(object sender, EventArgs e)
            {
                entriesGridCtrl.OnMoveDown_Click();
            }
            //-----------------------------------------------
            private void entriesGridCtrl_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
            {
                // A context menu is supplied only for a valid, selected row; right-clicking an
                // unselected row shows none.
                if (e != null && 
                    e.RowIndex >= 0 && 
                    e.RowIndex < entriesGridCtrl.Rows.Count &&
                    entriesGridCtrl.Rows[e.RowIndex] != null &&
                    entriesGridCtrl.Rows[e.RowIndex].Selected)
                    e.ContextMenuStrip = entriesGridCtrl.RowContextMenu;
            }

            /// <summary>
            /// Index is the designer position, not the display order, so user reordering of columns
            /// does not change which columns get numeric sorting: index 0 is the position column
            /// and index 2 is the frame ID column.
            /// </summary>
            private void entriesGridCtrl_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
            {

                // "Position" and "IB"
                if (e.Column.Index != 0 && e.Column.Index != 2)
                {
                    // default sorting for other columns
                    e.Handled = false;
                    return;
                }

                if (e.Column.Index == 2)
                {
                    // Both texts are parsed according to the current hex or decimal mode, with -1
                    // meaning the text could not be parsed. If either fails, Handled stays false
                    // and the grid falls back to its default comparison.
                    int iCellValue1 = mGUIManager.AppData.GetHexDecNumberFromText(e.CellValue1.ToString());
                    int iCellValue2 = mGUIManager.AppData.GetHexDecNumberFromText(e.CellValue2.ToString());
                    if (iCellValue1 != -1 && iCellValue2 != -1)
                    {
                        // A numeric comparison puts 9 before 10, whereas comparing the text would
                        // put "10" first.
                        e.SortResult = iCellValue1.CompareTo(iCellValue2);
                        e.Handled = true;
                    }
                }
                else
                {
                    // The position column is compared as an unsigned number, so "2" sorts before
                    // "10"; if either value fails to parse, the default comparison is used.
                    UInt32 i1 = 0, i2 = 0;
                    if (UInt32.TryParse(e.CellValue1.ToString(), out i1) && UInt32.TryParse(e.CellValue2.ToString(), out i2))
                    {
                        e.SortResult = i1.CompareTo(i2);
                        e.Handled = true;
                    }
                }
            }
            // -------------------------------------------------------------------------
            private bool AreActionsDeactivatedBecauseOfMasterMode ()
            {
                // True if at least one entry has a current action that needs master mode and its
                // channel has master mode off. Entries with no channel data count as false, and an
                // empty entry list gives false.
                return mData.Entries.Any(entry => 
                     { 
                         if (entry.CurrentActionRequiresMasterMode())
                         {
                             ChannelData channelData = entry.GetChannelData();
                             if (channelData != null)
                                return !channelData.IsMasterModeActivated;
                         }
                         return false;
                     });
            }
            // -------------------------------------------------------------------------
            private void InformUserAboutChannelsWithoutMasterMode()
            {
                // A NullReferenceException anywhere in building or writing the message is caught,
                // so neither a message nor an exception reaches the caller.
                try
                {
                    StringBuilder builder = new StringBuilder();
                    // Lists every channel in the application that has master mode off, not only
                    // the channels the entries use, as comma-separated indices such as "1, 3".
                    foreach(ChannelData channel in mData.AppData.Channels)
                    {
                        if (!channel.IsMasterModeActivated)
                        {
                            if (builder.Length > 0)
                                builder.Append(", ");
                            builder.Append(channel.Index);
                        }
                    }
                    // The whole list is passed as the single string argument of the message.
                    mData.AppData.AppObject.WriteWindow.Write(
                        18, // diagLogLevel_Error
                        5, // StressIGApp.StressIGErrorMsg.StressIG_EntryActionNoMasterMode
                        new string[] { builder.ToString() });
                }
                catch (NullReferenceException)
                {
                }
            }

            // -------------------------------------------------------------------------
            private void RestoreGUIFromPersistency()
            {
                // If the saved index is beyond the rows, for example 5 with 3 rows, the method
                // returns before restoring the tab as well.
                uint index = mData.CurrentEntryIndex;

                if (index >= entriesGridCtrl.Rows.Count)
                    return;

                // Makes column 2 of the saved row the current cell and marks the row as selected.
                entriesGridCtrl.CurrentCell = entriesGridCtrl.Rows[(int)index].Cells[2];
                entriesGridCtrl.Rows[(int)index].Selected = true;

                // The range is checked against the current TabCount, which is four after the
                // constructor removed a page, so a saved view index of 4 is ignored.
                int viewIndex = (int)mData.CurrentEntryView;
                if (viewIndex >= 0 && viewIndex < tabControlViews.TabCount)
                {
                    if (tabControlViews.TabCount > 0)
                        tabControlViews.SelectedIndex = viewIndex;
                }
            }
            // -------------------------------------------------------------------------
            private void SetGUIRestrictionsForVersion()
            {
                // When configuration is not allowed, all four toolbar buttons are disabled and all
                // seven grids are made read-only; otherwise nothing is changed, and nothing is
                // ever re-enabled here.
                if (mData.AppData.IsNoConfigurationAllowed)
                {
                    // disable all GUI elements for changing frame data
                    this.toolStripDropDownButtonNew.Enabled = false;
                    this.toolStripButtonRemove.Enabled = false;
                    this.toolStripButtonMoveUp.Enabled = false;
                    this.toolStripButtonMoveDown.Enabled = false;

                    this.entriesGridCtrl.ReadOnly = true;
                    this.rawDataGridCtrl.ReadOnly = true;
                    this.csDataGridCtrl.ReadOnly = true;
                    this.headerDataGridCtrl.ReadOnly = true;
                    this.RespDataGridCtrl.ReadOnly = true;
                    this.signalDataGridCtrl.ReadOnly = true;
                    this.diagnosticDataGridCtrl.ReadOnly = true;
                }
            }
    }

    #endregion
}
