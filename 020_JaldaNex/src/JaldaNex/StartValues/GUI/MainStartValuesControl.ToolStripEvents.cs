using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors.DXErrorProvider;

using Vector.Common.DevExpress;

using JaldaNex.Serialization;
using JaldaNex.StartValues.Presenter;
using JaldaNex.StartValues.Model;
using JaldaNex.StartValues.Helpers;
using JaldaNex.StartValues.Helpers.Commands;
using JaldaNex.StartValues.Helpers.DataExchange;

using Vector.PopupList.Editors;

namespace JaldaNex.StartValues.GUI
{
    /// <summary>
    /// Control to add and remove start values from the root.
    /// </summary>
    public partial class MainStartValuesControl : UserControl, IStartValueObserver, ITreeListCommandHandler
    {
        #region Event Handling for Context Menu

        #region Event Handling for Tool Bar

        /// <summary>
        /// Event handling for paste tool bar button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Retrieve the selected node to determine the position
            StartValuePresenter startValue = null;
            // A right click on empty space below the nodes leaves the target null, so the paste is
            // not tied to the focused node.
            if (mHitInfo != null && mHitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Empty)
            {
                startValue = null;
            }
            else
            {
                startValue = GetStartValueFromNode(mTreeList.FocusedNode);
            }

            if (DataExchangeClient.IsSupportedDropFormat(JaldaNex.DataExchange.Clipboard.ExtractTransferFormat()))
            {
                List<StartValueBaseDataExchange> pasteStartValues = new List<StartValueBaseDataExchange>();
                // The clipboard format is tested again right before the data is read; if the test
                // fails, the list stays empty and an empty paste command still runs.
                if (DataExchangeClient.IsSupportedDropFormat(JaldaNex.DataExchange.Clipboard.ExtractTransferFormat()))
                {
                    DataExchangeClient transferClient = new DataExchangeClient(mController);
                    JaldaNex.DataExchange.Clipboard.Paste(transferClient);
                    pasteStartValues = transferClient.GetDropData();
                }

                List<StartValuePresenter> preselistResult = new List<StartValuePresenter>();
                StartValuePresenter currentGroupPresenter = null;

                // if drop data is available transform it to presenter list
                if (pasteStartValues != null && pasteStartValues.Count > 0)
                {
                    foreach(StartValueBaseDataExchange pasteStartValue in pasteStartValues)
                    {
                        // Entries that are neither symbols nor groups are skipped and produce no
                        // presenter.
                        if (pasteStartValue as StartValueDataExchange != null)
                        {
                            preselistResult.Add(StartValuePresenter.CreateSymbolPresenterFromExchangeData(mController, currentGroupPresenter, pasteStartValue));
                        }
                        else if (pasteStartValue as GroupDataExchange != null)
                        {
                            // Each group after the first is closed with a new-line entry under the
                            // previous group before the next group begins. For a paste of G1, S1,
                            // G2, S2 the list becomes G1, S1, newline(G1), G2, S2, newline(G2).
                            if (currentGroupPresenter != null)
                            {
                                preselistResult.Add(StartValuePresenter.CreateNewLinePresenter(mController, currentGroupPresenter));
                            }

                            // A group entry starts a new group, and the symbol entries that follow
                            // are attached to it until the next group arrives. The group is
                            // created with the previous group as its parent argument.
                            currentGroupPresenter = StartValuePresenter.CreateSymbolPresenterFromExchangeData(mController, currentGroupPresenter, pasteStartValue);
                            preselistResult.Add(currentGroupPresenter);
                        }
                    }

                    // The last group is closed here because no further group entry follows it in
                    // the loop.
                    if (currentGroupPresenter != null)
                    {
                        preselistResult.Add(StartValuePresenter.CreateNewLinePresenter(mController, currentGroupPresenter));
                    }

                    pasteStartValues.Clear();
                }

                // Wrap the drop data in a command to enable undo
                PasteSymbolCmd command = new PasteSymbolCmd(this, startValue, preselistResult);
                // The paste runs through the command manager so that it can be undone as a single
                // step.
                mCommandManager.ExecuteCommand(command);

                // Add symbolnames to the mru list
                foreach (StartValuePresenter presenter in preselistResult)
                {
                    // Only symbol entries with a resolved item go into the MRU list; groups and
                    // unresolved names are skipped.
                    if (!presenter.IsGroup)
                    {
                        PopupListEditValue symbolName = presenter.Name;
                        if (symbolName != null && symbolName.Item != null)
                        {
                            AddToSymbolMRUList(symbolName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event handling for undo tool bar button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mCommandManager.Undo();
        }

        /// <summary>
        /// Event handling for help click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Navigate to main help page
            mController.ShowHelpPage();
        }

        /// <summary>
        /// Event handling for find click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void findToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Search forward
            PerformSearch(true);
        }
        /// <summary>
        /// Event handling for find up click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void findUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Search backwards
            PerformSearch(false);
        }

        #endregion

        // Import start value list click for import filedrop
        private void mToolStripMenuItemFileDropImport_Click(object sender, EventArgs e)
        {
            IDataObject dataObject = mToolStripMenuItemFileDropImport.Tag as IDataObject;
            if (dataObject != null)
            {
                String[] files = dataObject.GetData(DataFormats.FileDrop) as string[];
                // Only the first dropped file is used; any further files in the drop are ignored.
                String fileName = files[0];

                Import(ImportMode.Load, fileName);
            }
            // Both file-drop items share the drop data in their Tag, so both are cleared whichever
            // one was chosen, so that a later click cannot reuse stale drop data.
            mToolStripMenuItemFileDropImport.Tag = null;
            mToolStripMenuItemFileDropAppend.Tag = null;
        }

        // Append start value list click for import filedrop
        private void mToolStripMenuItemFileDropAppend_Click(object sender, EventArgs e)
        {
            IDataObject dataObject = mToolStripMenuItemFileDropAppend.Tag as IDataObject;
            if (dataObject != null)
            {
                String[] files = dataObject.GetData(DataFormats.FileDrop) as string[];
                String fileName = files[0];

                Import(ImportMode.Append, fileName);
            }
            // Both file-drop items are cleared together so that neither keeps data from this drop.
            mToolStripMenuItemFileDropImport.Tag = null;
            mToolStripMenuItemFileDropAppend.Tag = null;
        }

        #region ContextMenu

        private void mExpandAll_Click(object sender, EventArgs e)
        {
            ExpandAllCmd command = new ExpandAllCmd(this);
            mCommandManager.ExecuteCommand(command);
        }

        private void mExpandSelected_Click(object sender, EventArgs e)
        {
            ExpandSelectedCmd command = new ExpandSelectedCmd(this);
            mCommandManager.ExecuteCommand(command);
        }

        private void mCollapseAll_Click(object sender, EventArgs e)
        {
            CollapseAllCmd command = new CollapseAllCmd(this);
            mCommandManager.ExecuteCommand(command);
        }

        private void mCollapseSelected_Click(object sender, EventArgs e)
        {
            CollapseSelectedCmd command = new CollapseSelectedCmd(this);
            mCommandManager.ExecuteCommand(command);
        }

        #endregion

        #region Event Handling for StartValueList ToolStrip

        /// <summary>
        /// Event handling for switching start value list on
        /// and off
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mActivateStartValueList_Click(object sender, EventArgs e)
        {
            // The flag is flipped before anything else, so the text, the image and the model all
            // follow the new state.
            mActivateStartValueListChecked = !mActivateStartValueListChecked;

            // Set text and checkbox
            if (mActivateStartValueListChecked)
            {
                mActivateStartValueList.Text = JaldaNex.StartValues.Properties.Resources.Text_StartValueList_Enabled;
                // The tooltip and image describe the action the next click will perform, so they
                // show the opposite of the current state.
                mActivateStartValueList.ToolTipText = JaldaNex.StartValues.Properties.Resources.ToolTip_StartValueList_Disabled;
                mActivateStartValueList.Image = Properties.Resources.StartValueDeActivated;
            }
            else
            {
                mActivateStartValueList.Text = JaldaNex.StartValues.Properties.Resources.Text_StartValueList_Disabled;
                mActivateStartValueList.ToolTipText = JaldaNex.StartValues.Properties.Resources.ToolTip_StartValueList_Enabled;
                mActivateStartValueList.Image = Properties.Resources.StartValueActivated;
            }

            // The model decides from this flag whether the list is applied when a measurement
            // starts. Active entries are also coloured by it in GetForeGroundColor.
            mModel.SetValuesOnMeasurementStart = mActivateStartValueListChecked;

            // Refresh tree list to update icons
            mTreeList.Refresh();
        }

        /// <summary>
        /// Import start value list from file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mImportStartValueList_Click(object sender, EventArgs e)
        {
            // An empty file name leaves the choice of file to Import.
            Import(ImportMode.Load, "");
        }

        /// <summary>
        /// Append start value list from file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mAppendStartValueList_Click(object sender, EventArgs e)
        {
            Import(ImportMode.Append, "");
        }

        /// <summary>
        /// Export start value list to file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mSaveStartValueList_Click(object sender, EventArgs e)
        {
            string fileName = "";
            // The export runs only when PrepareExport returns true with a file name filled in
            // through the ref argument.
            if (mGuiHelper.PrepareExport(ref fileName))
            {
                ExportCmd command = new ExportCmd(this, fileName);
                mCommandManager.ExecuteCommand(command);
            }
        }

        /// <summary>
        /// Remove the selected nodes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mDeleteToolStripButton_Click(object sender, EventArgs e)
        {
            RemoveSelectedNodes();
        }

        #endregion

        #region Event Handling for SV-ToolStrips

        private void mResetSVToDBValues_ButtonClick(object sender, EventArgs e)
        {
            ToolStripSplitButton splitButton = sender as ToolStripSplitButton;
            string cmdId = GetCommandId(splitButton);

            ResetStartValuesToInitialValuesCmd command = null;
            // The command id is the Name of the last menu item chosen under this split button, or
            // the default "all" item when none has been chosen yet. If no branch matches, command
            // stays null and is still passed to ExecuteCommand.
            if (cmdId.Equals(mResetSVSignalsToDBValues.Name))
            {
                command = new ResetStartValuesToInitialValuesCmd(this, StartValuesService.Command.ResetStartValuesSignals);
            }
            else if (cmdId.Equals(mResetSVSysVarToInitValues.Name))
            {
                command = new ResetStartValuesToInitialValuesCmd(this, StartValuesService.Command.ResetStartValuesSysVars);
            }
            else if (cmdId.Equals(mResetSVEnvVarToInitValues.Name))
            {
                command = new ResetStartValuesToInitialValuesCmd(this, StartValuesService.Command.ResetStartValuesEnvVars);
            }
            else if (cmdId.Equals(mResetAllSVToInitValues.Name))
            {
                command = new ResetStartValuesToInitialValuesCmd(this, StartValuesService.Command.ResetAllStartValues);
            }

            // Initialize the start values with dbc/dbf initial values
            mCommandManager.ExecuteCommand(command);
        }

        private void mResetAllSVToInitValues_Click(object sender, EventArgs e)
        {
            // The split button's image and Tag are updated before the command runs, so that a
            // later click on the button itself repeats this choice.
            UpdateMenuItemData(sender as ToolStripMenuItem);

            // Initialize the start values with dbc/dbf initial values
            ResetStartValuesToInitialValuesCmd command = new ResetStartValuesToInitialValuesCmd(this, StartValuesService.Command.ResetAllStartValues);
            mCommandManager.ExecuteCommand(command);
        }

        private void mResetSVSignalsToDBValues_Click(object sender, EventArgs e)
        {
            UpdateMenuItemData(sender as ToolStripMenuItem);

            // Initialize the signals with dbc/dbf initial values
            ResetStartValuesToInitialValuesCmd command = new ResetStartValuesToInitialValuesCmd(this, StartValuesService.Command.ResetStartValuesSignals);
            mCommandManager.ExecuteCommand(command);
        }

        private void mResetSVSysVarToInitValues_Click(object sender, EventArgs e)
        {
            UpdateMenuItemData(sender as ToolStripMenuItem);

            //Initialize system variable(s) with their initial value(s) from the file
            ResetStartValuesToInitialValuesCmd command = new ResetStartValuesToInitialValuesCmd(this, StartValuesService.Command.ResetStartValuesSysVars);
            mCommandManager.ExecuteCommand(command);
        }

        private void mResetSVEnvVarToInitValues_Click(object sender, EventArgs e)
        {
            UpdateMenuItemData(sender as ToolStripMenuItem);

            //Initialize environment variable(s) with their initial value(s)
            ResetStartValuesToInitialValuesCmd command = new ResetStartValuesToInitialValuesCmd(this, StartValuesService.Command.ResetStartValuesEnvVars);
            mCommandManager.ExecuteCommand(command);
        }

        // ----------------------------------------------------------------------------------------

        private void mSetSVToCurrentValues_ButtonClick(object sender, EventArgs e)
        {
            ToolStripSplitButton splitButton = sender as ToolStripSplitButton;
            string cmdId = GetCommandId(splitButton);

            ResetStartValuesToCurrentValuesCmd command = null;
            // The name matching works the same way as for the reset-to-database split button.
            if (cmdId.Equals(mSetSVSignalsToCurrentValues.Name))
            {
                command = new ResetStartValuesToCurrentValuesCmd(this, StartValuesService.Command.ResetStartValuesSignals);
            }
            else if (cmdId.Equals(mSetSVSysVarToCurrentValues.Name))
            {
                command = new ResetStartValuesToCurrentValuesCmd(this, StartValuesService.Command.ResetStartValuesSysVars);
            }
            else if (cmdId.Equals(mSetSVEnvVarToCurrentValues.Name))
            {
                command = new ResetStartValuesToCurrentValuesCmd(this, StartValuesService.Command.ResetStartValuesEnvVars);
            }
            else if (cmdId.Equals(mSetAllSVToCurrentValues.Name))
            {
                command = new ResetStartValuesToCurrentValuesCmd(this, StartValuesService.Command.ResetAllStartValues);
            }

            // Initialize the start values with current symbol values
            mCommandManager.ExecuteCommand(command);
        }

        private void mSetAllSVToCurrentValues_Click(object sender, EventArgs e)
        {
            UpdateMenuItemData(sender as ToolStripMenuItem);

            // Initialize the start values with current symbol values
            ResetStartValuesToCurrentValuesCmd command = new ResetStartValuesToCurrentValuesCmd(this, StartValuesService.Command.ResetAllStartValues);
            mCommandManager.ExecuteCommand(command);
        }

        private void mSetSVSignalsToCurrentValues_Click(object sender, EventArgs e)
        {
            UpdateMenuItemData(sender as ToolStripMenuItem);

            // Initialize the signals with current symbol values
            ResetStartValuesToCurrentValuesCmd command = new ResetStartValuesToCurrentValuesCmd(this, StartValuesService.Command.ResetStartValuesSignals);
            mCommandManager.ExecuteCommand(command);
        }

        private void mSetSVSysVarToCurrentValues_Click(object sender, EventArgs e)
        {
            UpdateMenuItemData(sender as ToolStripMenuItem);

            //Initialize system variable(s) with their current value(s)
            ResetStartValuesToCurrentValuesCmd command = new ResetStartValuesToCurrentValuesCmd(this, StartValuesService.Command.ResetStartValuesSysVars);
            mCommandManager.ExecuteCommand(command);
        }

        private void mSetSVEnvVarToCurrentValues_Click(object sender, EventArgs e)
        {
            UpdateMenuItemData(sender as ToolStripMenuItem);

            //Initialize environment variable(s) with their current value(s)
            ResetStartValuesToCurrentValuesCmd command = new ResetStartValuesToCurrentValuesCmd(this, StartValuesService.Command.ResetStartValuesEnvVars);
            mCommandManager.ExecuteCommand(command);
        }

        // ---------------------------------------------------------------------------------------

        private void mResetSymbVToDBValues_ButtonClick(object sender, EventArgs e)
        {
            ToolStripSplitButton splitButton = sender as ToolStripSplitButton;
            string cmdId = GetCommandId(splitButton);

            ResetSymbolsToInitialValuesCmd command = null;
            // The name matching works the same way as for the other split buttons; the ids are the
            // menu item names set by SetCommandId.
            if (cmdId.Equals(mResetSignalValuesToDBValues.Name))
            {
                command = new ResetSymbolsToInitialValuesCmd(this, StartValuesService.Command.ResetStartValuesSignals);
            }
            else if (cmdId.Equals(mResetSysVarValuesToInitValues.Name))
            {
                command = new ResetSymbolsToInitialValuesCmd(this, StartValuesService.Command.ResetStartValuesSysVars);
            }
            else if (cmdId.Equals(mResetEnvVarValuesToDBValues.Name))
            {
                command = new ResetSymbolsToInitialValuesCmd(this, StartValuesService.Command.ResetStartValuesEnvVars);
            }
            else if (cmdId.Equals(mResetAllValuesToDBValues.Name))
            {
                command = new ResetSymbolsToInitialValuesCmd(this, StartValuesService.Command.ResetAllStartValues);
            }

            // Initialize the symbols with dbc/dbf initial values
            mCommandManager.ExecuteCommand(command);
        }

        private void mResetAllValuesToDBValues_Click(object sender, EventArgs e)
        {
            UpdateMenuItemData(sender as ToolStripMenuItem);

            // Initialize the symbols with dbc/dbf initial values
            ResetSymbolsToInitialValuesCmd command = new ResetSymbolsToInitialValuesCmd(this, StartValuesService.Command.ResetAllStartValues);
            mCommandManager.ExecuteCommand(command);
        }

        private void mResetSignalValuesToDBValues_Click(object sender, EventArgs e)
        {
            UpdateMenuItemData(sender as ToolStripMenuItem);

            // Initialize the signals with dbc/dbf initial values
            ResetSymbolsToInitialValuesCmd command = new ResetSymbolsToInitialValuesCmd(this, StartValuesService.Command.ResetStartValuesSignals);
            mCommandManager.ExecuteCommand(command);
        }

        private void mResetSysVarValuesToInitValues_Click(object sender, EventArgs e)
        {
            UpdateMenuItemData(sender as ToolStripMenuItem);

            //Initialize system variable(s) with their initial value(s) from the file
            ResetSymbolsToInitialValuesCmd command = new ResetSymbolsToInitialValuesCmd(this, StartValuesService.Command.ResetStartValuesSysVars);
            mCommandManager.ExecuteCommand(command);
        }

        private void mResetEnvVarValuesToDBValues_Click(object sender, EventArgs e)
        {
            UpdateMenuItemData(sender as ToolStripMenuItem);

            //Initialize environment variable(s) with their initial value(s)
            ResetSymbolsToInitialValuesCmd command = new ResetSymbolsToInitialValuesCmd(this, StartValuesService.Command.ResetStartValuesEnvVars);
            mCommandManager.ExecuteCommand(command);
        }
        #region Private Helper functions

        /// <summary>
        /// Update image and command id for this toolstrip item
        /// </summary>
        /// <param name="menuItem">Menu item to be updated</param>
        private void UpdateMenuItemData(ToolStripMenuItem menuItem)
        {
            // Update image for dropdown parent
            // The size of the icon on the toolstrip is bigger than the one
            // for the context menu
            UpdateImage(menuItem);

            // Store data for the macro functionality
            SetCommandId(menuItem);
        }

        /// <summary>
        /// Update image and tooltip of the parent split button
        /// </summary>
        /// <param name="menuItem"></param>
        private void UpdateImage(ToolStripMenuItem menuItem)
        {
            // Update icon 
            if (menuItem != null)
            {
                // Only items hosted directly in a split button's drop-down change that button;
                // other owners are left untouched.
                ToolStripSplitButton parent = menuItem.OwnerItem as ToolStripSplitButton;
                if (parent != null)
                {
                    parent.Image = menuItem.Image;
                    parent.ToolTipText = menuItem.ToolTipText;
                }
            }
        }

        /// <summary>
        /// Store own data as macro support
        /// in the tag variable
        /// </summary>
        /// <param name="menuItem"></param>
        private void SetCommandId(ToolStripMenuItem menuItem)
        {
            if (menuItem != null)
            {
                ToolStripSplitButton parent = menuItem.OwnerItem as ToolStripSplitButton;
                if (parent != null)
                {
                    // Store data for the macro functionality
                    parent.Tag = menuItem.Name;
                }
            }
        }

        /// <summary>
        /// Retrieve the command id that has been publish
        /// for macro support. If no command id has been
        /// published use the default handler
        /// </summary>
        /// <param name="splitButton"></param>
        /// <returns></returns>
        private string GetCommandId(ToolStripSplitButton splitButton)
        {
            // Retrieve the command id
            string cmdId = splitButton.Tag as string;

            // If command id is empty find default command id
            if (string.IsNullOrEmpty(cmdId))
            {
                // Both a null Tag and an empty Tag fall back to the default item. The splitButton
                // argument must not be null, because its Tag is read directly.
                cmdId = GetDefaultCommandId(splitButton);
            }
            return cmdId;
        }

        /// <summary>
        /// Retrieve menu item for this toolstrip control
        /// </summary>
        /// <param name="splitButton">Control for retrieving the menu item</param>
        /// <returns>Determined context menu item or empty string</returns>
        private string GetDefaultCommandId(ToolStripSplitButton splitButton)
        {
            string cmdId = "";
            // A split button not listed here yields an empty id, which none of the name
            // comparisons in the click handlers can match.
            if (splitButton.Equals(mResetSVToDBValues))
            {
                cmdId = mResetAllSVToInitValues.Name;
            }
            else if (splitButton.Equals(mSetSVToCurrentValues))
            {
                cmdId = mSetAllSVToCurrentValues.Name;
            }
            else if (splitButton.Equals(mResetSymbVToDBValues))
            {
                cmdId = mResetAllValuesToDBValues.Name;
            }

            return cmdId;
        }

        #endregion
        #endregion

        #region Event Handling for Search ToolStrip
        /// <summary>
        /// Trigger search when text changed 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mSearchToolStripComboBox_TextChanged(object sender, EventArgs e)
        {
            // Update text of search helper
            mSearchHelper.SearchText = mSearchToolStripComboBox.Text;
        }

        /// <summary>
        /// Trigger search process for forward search
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mSearchToolStripComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Search forward
                PerformSearch(true);
            }
        }

        /// <summary>
        /// Change search items back to neutral state 
        /// as soon as the combo box receives focus again
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mSearchToolStripComboBox_Enter(object sender, EventArgs e)
        {
            // The placeholder text is cleared on entry so that it is not taken as a search term.
            if (mSearchToolStripComboBox.Text == JaldaNex.StartValues.Properties.Resources.Search_DefaultText)
            {
                mSearchToolStripComboBox.Text = "";
                mSearchToolStripComboBox.ForeColor = SystemColors.WindowText;
            }
        }

        /// <summary>
        /// Change search items to default state if no
        /// search term has been entered
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mSearchToolStripComboBox_Leave(object sender, EventArgs e)
        {
            // Perform default setting for search control
            if (mSearchToolStripComboBox.Text == "")
            {
                // The grey placeholder text is restored only when nothing was typed.
                mSearchToolStripComboBox.Text = JaldaNex.StartValues.Properties.Resources.Search_DefaultText;
                mSearchToolStripComboBox.ForeColor = SystemColors.GrayText;
            }
        }

        /// <summary>
        /// Event handling for search up click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FindPrevToolStripButton_Click(object sender, EventArgs e)
        {
            // Search backwards
            PerformSearch(false);
        }
        /// <summary>
        /// Event handling for search forward click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FindNextToolStripButton_Click(object sender, EventArgs e)
        {
            // Search forward
            PerformSearch(true);
        }
        #region Private functions

        /// <summary>
        /// Search current search text inside tree list control
        /// </summary>
        /// <param name="forward"></param>
        private void PerformSearch(bool forward)
        {
            // Abort if search text is empty
            if ((mSearchToolStripComboBox.Text == JaldaNex.StartValues.Properties.Resources.Search_DefaultText)
                || (mSearchToolStripComboBox.Text == ""))
            {
                // Focus returns to the search box instead of starting a search with the
                // placeholder text or an empty term.
                mSearchToolStripComboBox.Focus();
                return;
            }

            // Set focus to tree list
            mTreeList.Focus();

            // Search for current search text
            if (mSearchHelper.PerformSearch(forward))
            {
                // Set focus to control containing the search text
                mTreeList.FocusedNode = mSearchHelper.CurrentSearchNode;
                // The tree list is focused first, so the found node and column become visible as
                // the current cell.
                mTreeList.FocusedColumn = mSearchHelper.CurrentSearchColumn;
            }
            // Search string could not be found 
            else
            {
                // Search string could not be found
                MessageBox.Show(this, String.Format(JaldaNex.StartValues.Properties.Resources.Search_TextNotFound, mSearchToolStripComboBox.Text), JaldaNex.StartValues.Properties.Resources.Search_Result);
            }

            // Add search text to search text combo box
            AddSearchTextToComboBox(mSearchToolStripComboBox.Text);
        }

        /// <summary>
        /// Add search text to search text combo box
        /// </summary>
        /// <param name="actualSearchText"></param>
        private void AddSearchTextToComboBox(string actualSearchText)
        {
            // Insert new search string at start of combo box if there is still plenty of space left
            if (mSearchToolStripComboBox.Items.Count < mMaxSearchListLength)
            {
                // Duplicates are never added, and new terms go to the top of the list.
                if (!mSearchToolStripComboBox.Items.Contains(actualSearchText))
                {
                    mSearchToolStripComboBox.Items.Insert(0, actualSearchText);
                }
            }
            // Combo box full add new search string at start of combo and 
            // remove the last combo box entry
            else
            {
                if (!mSearchToolStripComboBox.Items.Contains(actualSearchText))
                {
                    // When the list is full, the oldest entry at the end is dropped before the new
                    // term is inserted, so the count stays at mMaxSearchListLength. This assumes
                    // the count never exceeds that limit; otherwise index mMaxSearchListLength - 1
                    // would not be the last entry.
                    mSearchToolStripComboBox.Items.RemoveAt(mMaxSearchListLength - 1);
                    mSearchToolStripComboBox.Items.Insert(0, actualSearchText);
                }
            }
        }
        #endregion
        #endregion

        #region Event Handling for ExtraMenu
        
        private void mGlobalOptionDlgLink_Click(object sender, EventArgs e)
        {
            mController.StartValuesManager.OpenGlobalOptionsDialog();
        }
        #endregion

        #region Event Handling for Schema ToolStrip

        /// <summary>
        /// Activate or deactivate schema validation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mValidationToolStripButton_Click(object sender, EventArgs e)
        {
            // Checked is read after the button has already toggled, so it holds the new state.
            if (mValidationToolStripButton.Checked)
            {
                mValidationToolStripButton.ToolTipText = JaldaNex.StartValues.Properties.Resources.Tooltip_ValidationEnabled;
                mValidationToolStripButton.Image = Properties.Resources.Validation;
                // Trigger model to revalidate
                mController.ActivateValidation(true);
            }
            else
            {
                mValidationToolStripButton.ToolTipText = JaldaNex.StartValues.Properties.Resources.Tooltip_ValidationIDisabled;
                mValidationToolStripButton.Image = Properties.Resources.ValidationOff;
                mController.ActivateValidation(false);
            }
        }

        /// <summary>
        /// Update schema button
        /// </summary>
        /// <param name="activate"></param>
        internal void ActivateValidation(bool activate)
        {
            mValidationToolStripButton.Checked = activate;
            // The click handler is reused, so the button's image, its tooltip and the controller's
            // validation state all follow the given value.
            mValidationToolStripButton_Click(null, null);
        }
        #endregion
        #endregion

        #region UndoHandling
        /// <summary>
        /// Update contextmenu as well as toolbar items when
        /// undo stack is filled
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mCommandManager_UndoStackChanged(object sender, EventArgs e)
        {
            UpdateCommands();
        }
        #endregion

        #region TreeList Event Handling

        /// <summary>
        /// Delivers the image for the cell which is currently being edited.
        /// The images are interpreted as a state images.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// expected order of image states: 0 variable type
        /// </remarks>
        private void mTreeList_GetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
        {
            StartValuePresenter presenter = GetStartValueFromNode(e.Node);
            if (presenter == null)
                return;

            // Nodes without a presenter keep their default image.
            e.NodeImageIndex = presenter.ImageIndex;
        }

        /// <summary>
        /// Disable nodedrag image
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mTreeList_CalcNodeDragImageIndex(object sender, DevExpress.XtraTreeList.CalcNodeDragImageIndexEventArgs e)
        {
            // Dont display node drag image
            e.ImageIndex = -1;
        }

        /// <summary>
        /// Refresh cell value in the model when a cell value is changed
        /// by the user 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mTreeList_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            PopupListEditValue symbolName = e.Value as PopupListEditValue;
            if (symbolName != null && symbolName.Item != null)
            {
                AddToSymbolMRUList(symbolName);
            }

            // The MRU list is updated first, then the change is passed to the multi-select
            // service, which handles the model update.
            mMultiSelectService.CellValueChanged(e);
        }

        /// <summary>
        /// Native sorting won't work due to difficulties in binding grid columns to
        /// model columns. Therefore compare values manually
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">Column to sort</param>
        private void mTreeList_CompareNodeValues(object sender, DevExpress.XtraTreeList.CompareNodeValuesEventArgs e)
        {
            CompareNodeValues(mTreeList, e);
        }

        /// <summary>
        /// Custom drawing of the cells to set the fore color and display validation errors
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">The parameter contains important information about which node and column is currently painted.</param>
        private void mTreeList_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            StartValuePresenter presenter = GetStartValueFromNode(e.Node);
            int colHandle = GetModelElementHandle(e.Column);

            e.Appearance.ForeColor = GetForeGroundColor(presenter, e.Node, e.Column);

            // Add new error to error provider
            List<KeyValuePair<object, int>> keyValueList = new List<KeyValuePair<object, int>>();
            // The error lookup key is the pair of presenter and model column handle, so errors are
            // shown per cell.
            keyValueList.Add(new KeyValuePair<object, int>(presenter, colHandle));
            mModel.GUIValidator.TreeList.DisplayErrorWithoutMapping(e.Column, mTreeList.FocusedRowIndex, e, keyValueList);
        }

        private System.Drawing.Color GetForeGroundColor(StartValuePresenter presenter, TreeListNode node, TreeListColumn col)
        {
            // Highlight text of selected cells except the focused cell while the control has the focus
            if (this.mTreeList.ContainsFocus && node.Selected)
            {
                // The focused cell keeps the normal text colour, because the editor draws it
                // without the selection background.
                if (!node.Focused || mTreeList.FocusedColumn != col)
                {
                    return System.Drawing.SystemColors.HighlightText;
                }
            }

            // Text is shown in normal colour only when the whole list, the entry's group and the
            // entry itself are all active; every other case, including a missing presenter, draws
            // grey text.
            bool colorActivated = mActivateStartValueListChecked && presenter != null && presenter.GroupIsActive && presenter.Active;

            return colorActivated
                        ? System.Drawing.SystemColors.ControlText
                        : System.Drawing.SystemColors.GrayText;
        }
        #endregion
    }
}
