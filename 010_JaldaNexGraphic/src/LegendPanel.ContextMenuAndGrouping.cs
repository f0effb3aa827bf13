/*
 * Manages the legend grid's right-click menu and the grouping host interface of the legend panel.
 * On opening, the menu asks the graphic view for a positional list of visibility and enabled
 * flags, then combines it with the current grid selection to show, enable or check each item. Each
 * click handler reads the selected or focused row handles, updates the matching presenters in
 * mLegendList where needed, and passes the handle list on to mGraphicView. Grouping events and
 * common-axis handling go through mGroupingUtils, while ValidateInput checks every presenter's X
 * offset and database state through mGuiValidator.
 */
using System;
        using System.Collections.Generic;
        using System.Drawing;
        using System.Windows.Forms;
        using JaldaNex;
        using JaldaNex.BasicTypes;
        using JaldaNex.DataExchange;
        using JaldaNex.Graphic.GUI;
        using JaldaNex.SharedUtilsNET;
        using System.Linq.Expressions;
        using JaldaNex.Graphic.GroupingHelper;
        using DevExpress.Data;
        using DevExpress.Utils;
        using DevExpress.XtraGrid.Columns;
        using DevExpress.XtraGrid.Views.Base;
        using DevExpress.XtraGrid.Views.Grid;
        using DevExpress.XtraGrid.Views.Layout;
        using Vector.ValidationFramework;

namespace JaldaNex.Graphic
{
        public partial class LegendPanel : UserControl, IGroupingPresenterListHost
        {
            /// <summary>
            /// The mContextMenuStrip_Opening method
            /// </summary>
            /// <param name="sender">Type: System.Object</param>
            /// <param name="e">Type: System.ComponentModel.CancelEventArgs</param>        
            private void mContextMenuStrip_Opening(Object sender, System.ComponentModel.CancelEventArgs e)
            {
                // infoList and indexList are filled and passed by reference, so the graphic view
                // can write back into them. indexList starts with the grid's selected row handles,
                // and group rows appear there as negative handles.
                List<ContextMenuInfoNet> infoList = new List<ContextMenuInfoNet>();
                List<Int32> indexList = new List<Int32>();

                int focusedRowHandle = -1;

                foreach (int rowHandle in mGraphicLegendGridView.GetSelectedRows())
                {
                    indexList.Add(rowHandle);
                }

                // The focused row is passed separately from the selection because it may be a row
                // that is not selected.
                focusedRowHandle = mGraphicLegendGridView.FocusedRowHandle;

                bool showSamples = false;
                // The graphic view fills infoList and showSamples. Entries in infoList are
                // positional: index 0 drives the function-bus item, index 1 the signals item, and
                // so on up to index 11 for the y-axis position item.
                mGraphicView.GetContextMenuInfoForSymbols(ref indexList, focusedRowHandle, ref infoList, ref showSamples);

                // If the view left no list, the method returns here and every item keeps the state
                // it had when the menu last opened.
                if (infoList == null)
                {
                    return;
                }

                // mCount is the highest index that may be read, and each block below runs only
                // when its index exists. For example, a 10-entry list gives mCount 9, so indices 0
                // to 9 are applied while Paste and Y-axis position keep their earlier state.
                Int32 mCount = infoList.Count - 1;
                                
                    if (mCount >= 0)           
                    {
                    mMenuItemAddFunctionBusValues.Visible = infoList[0].mIsVisible;
                    mMenuItemAddFunctionBusValues.Enabled = infoList[0].mIsEnabled;
                  }          
                    if (mCount >= 1)           
                    {
                    mMenuItemAddSignals.Visible = infoList[1].mIsVisible;
                    mMenuItemAddSignals.Enabled = infoList[1].mIsEnabled;
                  }          
                    if (mCount >= 2)           
                    {
                    mMenuItemAddMOSTSignals.Visible = infoList[2].mIsVisible;
                    mMenuItemAddMOSTSignals.Enabled = infoList[2].mIsEnabled;
                  }          
                    if (mCount >= 3)           
                    {
                    mMenuItemAddVariables.Visible = infoList[3].mIsVisible;
                    mMenuItemAddVariables.Enabled = infoList[3].mIsEnabled;
                  }          
                    if (mCount >= 4)           
                    {
                    mMenuItemAddSysVar.Visible = infoList[4].mIsVisible;
                    mMenuItemAddSysVar.Enabled = infoList[4].mIsEnabled;
                  }          
                    if (mCount >= 5)           
                    {
                    mMenuItemAddDiagParams.Visible = infoList[5].mIsVisible;
                    mMenuItemAddDiagParams.Enabled = infoList[5].mIsEnabled;
                  }          
                    if (mCount >= 6)           
                    {
                    mMenuItemCANSignals.Visible = infoList[6].mIsVisible;
                    mMenuItemCANSignals.Enabled = infoList[6].mIsEnabled;
                  }          
                    if (mCount >= 7)           
                    {
                    mMenuItemJ1939ParmGroup.Visible = infoList[7].mIsVisible;
                    mMenuItemJ1939ParmGroup.Enabled = infoList[7].mIsEnabled;
                  }          
                    if (mCount >= 8)           
                    {
                    // Edit visibility comes from the current selection, not from infoList. The
                    // list entry only decides whether the item is enabled.
                    mMenuItemEdit.Visible = this.OneOrMoreValidSymbolsSelected();
                    mMenuItemEdit.Enabled = infoList[8].mIsEnabled;
                  }          
                    if (mCount >= 9)           
                    {
                    mMenuItemChangeValue.Visible = this.OneOrMoreValidSymbolsSelected();
                    // Short-circuit evaluation means mLegendList is indexed only after
                    // FocusedRowHandle is known to be non-negative, so a focused group row with a
                    // negative handle disables the item instead of indexing the list.
                    mMenuItemChangeValue.Enabled = infoList[9].mIsEnabled && mGraphicLegendGridView.FocusedRowHandle >= 0 && mLegendList[mGraphicLegendGridView.FocusedRowHandle].IsValid;
                    mToolStripSeparatorChangeValue.Visible = this.OneOrMoreValidSymbolsSelected();
                  }          
                    if (mCount >= 10)           
                    {
                    mMenuItemPaste.Visible = true;
                    mMenuItemPaste.Enabled = infoList[10].mIsEnabled;
                  }          
                    if (mCount >= 11)           
                    {
                    mMenuItemYAxisPosition.Visible = true;
                    // Moving a y-axis is refused when every selected item is a single group or
                    // invalid, or when the x signal is selected, even if the view enables it.
                    mMenuItemYAxisPosition.Enabled = infoList[11].mIsEnabled && !this.AllSelectedItemsAreSingleGroupOrInvalid() && !this.XSignalSelected();
                  }          
                    // The common-axis item is shown for any symbol or group selection. It is
                    // enabled only for several ungrouped non-x symbols, symbols all from one
                    // group, or exactly one group.
                    mMenuItemCommonAxis.Visible = this.OneOrMoreSymbolSelected() || this.OneOrMoreGroupSelected();
                    mMenuItemCommonAxis.Enabled = (this.MultipleUngroupedSymbolsSelected() && !this.XSignalSelected()) || this.OnlySymbolsFromSameGroupSelected() ||
                                                  this.OnlyOneGroupSelected();
                    // An enabled item gets a caption from SetMenuItemCommonAxisText, and a
                    // disabled item falls back to the create-common-axis resource text.
                    mMenuItemCommonAxis.Text = mMenuItemCommonAxis.Enabled ? this.SetMenuItemCommonAxisText() : GlobalStringResources.CreateCommonAxis;

                    mMenuItemUseAsXAxis.Visible = this.OneOrMoreSymbolSelected();
                    // The x-axis item shows as checked only when exactly one valid, ungrouped
                    // symbol is selected and it is the x signal. Its click handler uses this
                    // checked state to decide whether to clear or set the x signal.
                    mMenuItemUseAsXAxis.Checked = this.XSignalSelected() && !this.MultipleSymbolsSelected() && !this.OneOrMoreGroupSelected() && !this.OneOrMoreInvalidSymbolsSelected();
                    mMenuItemUseAsXAxis.Enabled = !this.MultipleSymbolsSelected() && !this.OneOrMoreGroupSelected() && !this.OneOrMoreInvalidSymbolsSelected();

                    // This reads infoList[6] to infoList[8], so it runs only when the graphic view
                    // returns at least nine entries.
                    if (mCount >= 8)
                    {
                        mMenuItemUserDefinedSignals.Visible = infoList[6].mIsVisible || infoList[7].mIsVisible || infoList[8].mIsVisible;
                    }

                    mMenuItemCopy.Visible = this.OneOrMoreValidSymbolsSelected();
                    mMenuItemCopy.Enabled = !this.OneOrMoreGroupSelected() && !this.OneOrMoreInvalidSymbolsSelected();
                    mMenuItemCut.Visible = this.OneOrMoreValidSymbolsSelected();
                    mMenuItemCut.Enabled = !this.OneOrMoreGroupSelected() && !this.OneOrMoreInvalidSymbolsSelected();
                    mMenuItemRemove.Visible = this.OneOrMoreSymbolSelected();
                    mToolStripSeparatorRemove.Visible = this.OneOrMoreSymbolSelected();

                    // The J1939 item appears only when the legend contains J1939 signals and some
                    // symbol is selected. It is enabled only if a selected symbol is a J1939
                    // signal.
                    mMenuItemJ1939Indicator.Visible = this.J1939SignalsIncluded() && this.OneOrMoreSymbolSelected();
                    mMenuItemJ1939Indicator.Enabled = this.OneOrMoreJ1939SignalsSelected();
                    mMenuItemJ1939Indicator.Checked = this.J1939EnabledForAllSelectedSymbols();
                    // The Checked assignment above is overridden here. A mixed selection, where
                    // neither all selected symbols are enabled nor all are disabled, shows the
                    // indeterminate state.
                    if (!this.J1939EnabledForAllSelectedSymbols() && !this.J1939DisabledForAllSelectedSymbols())
                    {
                        mMenuItemJ1939Indicator.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                    }
                    else if (this.J1939EnabledForAllSelectedSymbols())
                    {
                        mMenuItemJ1939Indicator.CheckState = System.Windows.Forms.CheckState.Checked;
                    }
                    else
                    {
                        mMenuItemJ1939Indicator.CheckState = System.Windows.Forms.CheckState.Unchecked;
                    }

                    // This separator stays visible when no valid symbol is selected, as long as
                    // the J1939 item above it is visible.
                    mToolStripSeparatorTypes.Visible = this.OneOrMoreValidSymbolsSelected() || (this.J1939SignalsIncluded() && this.OneOrMoreSymbolSelected());

                    mMenuItemConnectionType.Visible = this.OneOrMoreValidSymbolsSelected();
                    mMenuItemConnectionType.Enabled = this.OneOrMoreValidSymbolsSelected();

                    mMenuItemLine.Visible = true;
                    // Line and Dots are disabled while the x signal is selected, whereas Steps and
                    // Horizontal are disabled in XY mode.
                    mMenuItemLine.Enabled = !this.XSignalSelected();
                    // Each connection-type item is checked only when AllValidSymbolHasLineType
                    // reports that the selected valid symbols share that type, so a mixed
                    // selection leaves all four unchecked.
                    mMenuItemLine.Checked = this.AllValidSymbolHasLineType((Int32)ConnectionType.Line);
                    mMenuItemSteps.Visible = true;
                    mMenuItemSteps.Enabled = !this.IsXYMode();
                    mMenuItemSteps.Checked = this.AllValidSymbolHasLineType((Int32)ConnectionType.Steps);
                    mMenuItemDots.Visible = true;
                    mMenuItemDots.Enabled = !this.XSignalSelected();
                    mMenuItemDots.Checked = this.AllValidSymbolHasLineType((Int32)ConnectionType.Dot);
                    mMenuItemHorizontal.Visible = true;
                    mMenuItemHorizontal.Enabled = !this.IsXYMode();
                    mMenuItemHorizontal.Checked = this.AllValidSymbolHasLineType((Int32)ConnectionType.Horizontal);

                    mMenuItemSamples.Visible = this.OneOrMoreValidSymbolsSelected();
                    mMenuItemSamples.Enabled = this.OneOrMoreValidSymbolsSelected();
                    mMenuItemShowSamples.Visible = true;
                    mMenuItemShowSamples.Enabled = true;
                    // The show-samples check state comes from the flag the graphic view returned
                    // by reference, not from the local mShowSamples field.
                    mMenuItemShowSamples.Checked = showSamples;
                    mMenuItemPoint.Visible = true;
                    mMenuItemPoint.Enabled = !this.XSignalSelected();
                    // Sample-shape items use the same rule as the connection types: an item is
                    // checked only when AllValidSymbolHasSampleType confirms that shape.
                    mMenuItemPoint.Checked = this.AllValidSymbolHasSampleType((Int32)SampleType.Point);
                    mMenuItemSquare.Visible = true;
                    mMenuItemSquare.Enabled = !this.XSignalSelected();
                    mMenuItemSquare.Checked = this.AllValidSymbolHasSampleType((Int32)SampleType.Square);
                    mMenuItemCircle.Visible = true;
                    mMenuItemCircle.Enabled = !this.XSignalSelected();
                    mMenuItemCircle.Checked = this.AllValidSymbolHasSampleType((Int32)SampleType.Circle);
                    mMenuItemTriangleUp.Visible = true;
                    mMenuItemTriangleUp.Enabled = !this.XSignalSelected();
                    mMenuItemTriangleUp.Checked = this.AllValidSymbolHasSampleType((Int32)SampleType.TriangleUp);
                    mMenuItemTriangleDown.Visible = true;
                    mMenuItemTriangleDown.Enabled = !this.XSignalSelected();
                    mMenuItemTriangleDown.Checked = this.AllValidSymbolHasSampleType((Int32)SampleType.TriangleDown);
                    mMenuItemPlus.Visible = true;
                    mMenuItemPlus.Enabled = !this.XSignalSelected();
                    mMenuItemPlus.Checked = this.AllValidSymbolHasSampleType((Int32)SampleType.Plus);
                    mMenuItemCross.Visible = true;
                    mMenuItemCross.Enabled = !this.XSignalSelected();
                    mMenuItemCross.Checked = this.AllValidSymbolHasSampleType((Int32)SampleType.Cross);

                    mMenuItemDisplay.Visible = this.OneOrMoreValidSymbolsSelected();
                    mMenuItemDisplay.Enabled = this.OneOrMoreValidSymbolsSelected();
                    mMenuItemPhys.Visible = true;
                    mMenuItemPhys.Enabled = true;
                    // Phys is checked through AllValidSymbolHasPhysRaw(true) and Raw through
                    // AllValidSymbolHasPhysRaw(false), so a mixed selection checks neither.
                    mMenuItemPhys.Checked = this.AllValidSymbolHasPhysRaw(true);
                    // Raw is hidden only when no selected symbol allows raw display. It is enabled
                    // only when every selected symbol allows it, so a partial selection shows it
                    // greyed out.
                    mMenuItemRaw.Visible = !this.NoRawAllowedForAllSelectedSymbols();
                    mMenuItemRaw.Enabled = this.RawAllowedForAllSelectedSymbols();
                    mMenuItemRaw.Checked = this.AllValidSymbolHasPhysRaw(false);
                
          }
      

            /// <summary>
            /// The mContextMenuStrip_Closed 
            /// </summary>
            /// <param name="sender">Type: System.Object</param>
            /// <param name="e">Type: System.Windows.Forms.ToolStripDropDownClosedEventArgs</param>
            private void mContextMenuStrip_Closed(System.Object sender, System.Windows.Forms.ToolStripDropDownClosedEventArgs e)
            {
                // After the menu closes, these nine items are enabled again. Keyboard shortcuts
                // attached to them then still work, and the next Opening recomputes all of them
                // anyway.
                mMenuItemAddSignals.Enabled = true;
                mMenuItemAddMOSTSignals.Enabled = true;
                mMenuItemAddVariables.Enabled = true;
                mMenuItemAddSysVar.Enabled = true;
                mMenuItemAddDiagParams.Enabled = true;
                mMenuItemCut.Enabled = true;
                mMenuItemCopy.Enabled = true;
                mMenuItemPaste.Enabled = true;
                mMenuItemRemove.Enabled = true;
            }

            /// <summary>
            /// Mouse click who remove signals in my legend panel
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void mMenuItemRemove_Click(object sender, EventArgs e)
            {
                // Removal is skipped while a cell editor is open in the grid.
                if (mGraphicLegendGridView.IsEditing)
                {
                    return;
                }

                if (!this.OneOrMoreSymbolSelected())
                {
                    return;
                }

                // Removing the x signal clears mXSignalIndex first and asks the view to switch
                // graphic mode before the rows disappear.
                if (this.XSignalSelected())
                {
                    mXSignalIndex = -1;
                    mGraphicView.RequestGraphicModeChange();
                }

                if (mGraphicLegendGridView.SelectedRowsCount > 0)
                {
                    int[] selectedRows = mGraphicLegendGridView.GetSelectedRows();
                    List<int> selectedList = new List<int>();
                    // The selection is walked from its end. When the handles arrive in ascending
                    // order, each RemoveAt leaves the lower indices still to be removed unshifted;
                    // for example, handles {1, 3} remove index 3 and then index 1.
                    for (int i = selectedRows.Length - 1; i >= 0; i--)
                    {
                        // Negative handles belong to group rows. They have no entry in mLegendList
                        // and are skipped.
                        if (selectedRows[i] >= 0)
                        {
                            selectedList.Add(selectedRows[i]);
                            mLegendList.RemoveAt(selectedRows[i]);
                        }
                    }

                    // The view receives the handles in the same descending order in which they
                    // were taken out of mLegendList.
                    mGraphicView.RemoveSignals(selectedList);

                    // Groups left empty by the removal are dropped before the grouping list is
                    // reordered. Both calls must follow the change to mLegendList.
                    mGroupingUtils.CheckRemoveGroups();
                    mGroupingUtils.ReorderGroupingList();

                    // With rows still present, the focused row is reselected and the resulting
                    // selection is reported to the view, so the chart highlight matches the grid.
                    // An empty legend skips this.
                    if (mLegendList.Count > 0)
                    {
                        mGraphicLegendGridView.SelectRow(mGraphicLegendGridView.FocusedRowHandle);

                        List<Int32> selectedRowsInternal = new List<Int32>();
                        foreach(Int32 row in mGraphicLegendGridView.GetSelectedRows())
		                {
                            selectedRowsInternal.Add(row);
		                }

                        mGraphicView.SelectedSymbolsChanged(ref selectedRowsInternal);
                    }
                }
            }

            /// <summary>
            /// mouse click who Copy signals in my legend panel
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void mMenuItemCopy_Click(object sender, EventArgs e)
            {
                // Copying is refused when the selection contains a group row or an invalid symbol,
                // matching the disabled state set in the Opening handler.
                if (this.OneOrMoreGroupSelected() || this.OneOrMoreInvalidSymbolsSelected())
                {
                    return;
                }

                if (mGraphicLegendGridView.SelectedRowsCount > 0)
                {
                    List<int> selectedRows = new List<int>();

                    foreach (int row in mGraphicLegendGridView.GetSelectedRows())
                    {
                        selectedRows.Add(row);
                    }
                    // CopySymbols returns 0 on success. Codes 10 to 13 map to internal, memory,
                    // I/O and clipboard-access messages, and codes 101 to 103 reuse the
                    // internal-error message.
                    int result = mGraphicView.CopySymbols(selectedRows);
                    string msg = "";
                    switch (result)
                    {
                        case 10:
                                msg = GlobalStringResources.CopyCutInternalError;
                                break;
                        case 11:
                            msg = GlobalStringResources.CopyCutOutOfMemory;
                            break;
                        case 12:
                            msg = GlobalStringResources.CopyCutIOFailed;
                            break;
                        case 13:
                            msg = GlobalStringResources.CopyCutPasteNoAccessClipboard;
                            break;
                        case 101:
                        case 102:
                        case 103:
                            msg = GlobalStringResources.CopyCutInternalError;
                            break;
                        default:
                            break;
                    }

                    // Any non-zero code opens the error box, so a code not listed above shows it
                    // with an empty message.
                    if (result != 0)
                    {
                        MessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            /// <summary>
            /// mouse click who Cut signals in my legend panel
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void mMenuItemCut_Click(object sender, EventArgs e)
            {
                // Cut uses the same guard as Copy. It also clears the x signal and requests a mode
                // change before the selected items are removed.
                if (this.OneOrMoreGroupSelected() || this.OneOrMoreInvalidSymbolsSelected())
                {
                    return;
                }

                if (this.XSignalSelected())
                {
                    mXSignalIndex = -1;
                    mGraphicView.RequestGraphicModeChange();
                }

                this.RemoveSelectedItems();
            }

            /// <summary>
            /// mouse click who Paste signals in my legend panel
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void mMenuItemPaste_Click(object sender, EventArgs e)
            {
                // The focused row handle is passed to PasteSymbols. The return code follows the
                // copy scheme, extended with code 14 for an unknown format and codes 1 and 2,
                // which are reported as internal errors.
                int result = mGraphicView.PasteSymbols(mGraphicLegendGridView.FocusedRowHandle);

                string msg = "";
                switch (result)
                {
                   case 10:
                        msg = GlobalStringResources.PasteInternalError;
                        break;
                    case 11:
                        msg = GlobalStringResources.PasteOutOfMemory;
                        break;
                    case 12:
                        msg = GlobalStringResources.PasteIOFailed;
                        break;
                   case 13:
                        msg = GlobalStringResources.CopyCutPasteNoAccessClipboard;
                        break;
                	case 14:
                        msg = GlobalStringResources.PasteUnknownFormat;
                        break;
                	case 1:
                	case 2:
                    case 101:
                    case 102:
                    case 103:
                        msg = GlobalStringResources.PasteInternalError;
                        break;
                    default:
                        break;
                }

                // As with copy, any non-zero result shows the error box, with empty text for a
                // code the switch does not list.
                if (result != 0)
                {
                    MessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            /// <summary>
            /// Mouse click who Add signals in my legend panel
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void mMenuItemAddSignals_Click(object sender, EventArgs e)
            {
                // Each add handler passes its AddSymbolType value to AddSymbols as an Int32, and
                // the graphic view handles the rest.
                mGraphicView.AddSymbols((Int32)AddSymbolType.Signal);
            }

            private void mMenuItemAddMOSTSignals_Click(object sender, EventArgs e)
            {
                mGraphicView.AddSymbols((Int32)AddSymbolType.MOSTSignal);
            }

            private void mMenuItemAddVariables_Click(object sender, EventArgs e)
            {
                mGraphicView.AddSymbols((Int32)AddSymbolType.Variable);
            }

            private void mMenuItemAddSysVar_Click(object sender, EventArgs e)
            {
                mGraphicView.AddSymbols((Int32)AddSymbolType.SysVar);
            }

            private void mMenuItemAddDiagParams_Click(object sender, EventArgs e)
            {
                mGraphicView.AddSymbols((Int32)AddSymbolType.Diagnostic);
            }

            private void mMenuItemCANSignals_Click(object sender, EventArgs e)
            {
                mGraphicView.AddSymbols((Int32)AddSymbolType.CANSignal);
            }

            private void mMenuItemJ1939ParmGroup_Click(object sender, EventArgs e)
            {
                mGraphicView.AddSymbols((Int32)AddSymbolType.J1939ParmGroup);
            }

            private void mMenuItemAddFunctionBusValues_Click(object sender, EventArgs e)
            {
                mGraphicView.AddSymbols((Int32)AddSymbolType.FunctionBusValue);
            }

            private void mMenuItemEdit_Click(object sender, EventArgs e)
            {
                // Edit and Change Value act on the focused row only, not on the whole selection.
                mGraphicView.EditSymbol(mGraphicLegendGridView.FocusedRowHandle);
            }

            private void mMenuItemConfiguration_Click(object sender, EventArgs e)
            {
                mGraphicView.ShowConfigDialog();
            }

            private void mMenuItemChangeValue_Click(object sender, EventArgs e)
            {
                mGraphicView.ChangeValue(mGraphicLegendGridView.FocusedRowHandle);
            }

            /// <summary>
            /// Intern method which sets connection type values
            /// </summary>
            /// <param name="connectionType"></param>
            private void SetConnectionType(Int32 connectionType)
            {
                // Only non-negative handles whose presenter is valid are changed. For example, a
                // selection {-1, 0, 2} where row 2 is invalid updates row 0 alone and sends {0} to
                // the view.
                int[] selectedRows = mGraphicLegendGridView.GetSelectedRows();
                List<int> indexList = new List<int>();
                foreach (int selectedRowHandle in selectedRows)
                {
                    // The handle check comes first so that mLegendList is never indexed with a
                    // negative group-row handle.
                    if (selectedRowHandle >= 0  && mLegendList[selectedRowHandle].IsValid)
                    {
                        mLegendList[selectedRowHandle].LineType = connectionType;
                        indexList.Add(selectedRowHandle);
                    }
                }
                // The view is notified even when no row qualified, in which case it receives an
                // empty list.
                mGraphicView.ConnectionTypeChanged(indexList, connectionType);
            }

            private void mMenuItemLine_Click(object sender, EventArgs e)
            {
                SetConnectionType((Int32)ConnectionType.Line);
            }

            private void mMenuItemSteps_Click(object sender, EventArgs e)
            {
                SetConnectionType((Int32)ConnectionType.Steps);
            }

            private void mMenuItemDots_Click(object sender, EventArgs e)
            {
                SetConnectionType((Int32)ConnectionType.Dot);
            }

            private void mMenuItemHorizontal_Click(object sender, EventArgs e)
            {
                SetConnectionType((Int32)ConnectionType.Horizontal);
            }

            /// <summary>
            /// mouse clicks who changing sample type of signals in legend panel
            /// </summary>
            /// <param name="sampleType"></param>
            private void SetSampleType(Int32 sampleType)
            {
                // Follows the same filtering rule as SetConnectionType: the local presenters are
                // updated first, then the view gets the handles that were changed.
                int[] selectedRows = mGraphicLegendGridView.GetSelectedRows();
                List<int> indexList = new List<int>();
                foreach (int selectedRowHandle in selectedRows)
                {
                    if (selectedRowHandle >= 0 &&  mLegendList[selectedRowHandle].IsValid)
                    {
                        mLegendList[selectedRowHandle].SampleType = sampleType;
                        indexList.Add(selectedRowHandle);
                    }
                }
                mGraphicView.SampleTypeChanged(indexList, sampleType);
            }

            private void mMenuItemShowSamples_Click(object sender, EventArgs e)
            {
                // The view's setting and the local mShowSamples flag are flipped together, so they
                // stay in step only while every toggle goes through this handler.
                if (mGraphicView != null)
                {
                    mGraphicView.ToggleShowSamples();
                    mShowSamples = !mShowSamples;
                }
            }

            private void mMenuItemPoint_Click(object sender, EventArgs e)
            {
                SetSampleType((Int32)SampleType.Point);
            }

            private void mMenuItemSquare_Click(object sender, EventArgs e)
            {
                SetSampleType((Int32)SampleType.Square);
            }

            private void mMenuItemCircle_Click(object sender, EventArgs e)
            {
                SetSampleType((Int32)SampleType.Circle);
            }

            private void mMenuItemTriangleUp_Click(object sender, EventArgs e)
            {
                SetSampleType((Int32)SampleType.TriangleUp);
            }

            private void mMenuItemTriangleDown_Click(object sender, EventArgs e)
            {
                SetSampleType((Int32)SampleType.TriangleDown);
            }

            private void mMenuItemPlus_Click(object sender, EventArgs e)
            {
                SetSampleType((Int32)SampleType.Plus);
            }

            private void mMenuItemCross_Click(object sender, EventArgs e)
            {
                SetSampleType((Int32)SampleType.Cross);
            }

            /// <summary>
            /// Mouse click who Phys in my legend panel
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void mMenuItemPhys_Click(object sender, EventArgs e)
            {
                // Phys and Raw differ only in the RawDisplay value written to each valid selected
                // presenter and passed to DisplayTypeChanged.
                int[] selectedRows = mGraphicLegendGridView.GetSelectedRows();
                List<int> indexList = new List<int>();
                foreach (int selectedRowHandle in selectedRows)
                {
                    if (selectedRowHandle >= 0 && mLegendList[selectedRowHandle].IsValid)
                    {
                        mLegendList[selectedRowHandle].RawDisplay = false;
                        indexList.Add(selectedRowHandle);
                    }
                }
                mGraphicView.DisplayTypeChanged(indexList, false);
            }

            /// <summary>
            /// Mouse click who Raw in my legend panel
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void mMenuItemRaw_Click(object sender, EventArgs e)
            {
                int[] selectedRows = mGraphicLegendGridView.GetSelectedRows();
                List<int> indexList = new List<int>();
                foreach (int selectedRowHandle in selectedRows)
                {
                    if (selectedRowHandle >= 0 && mLegendList[selectedRowHandle].IsValid)
                    {
                        mLegendList[selectedRowHandle].RawDisplay = true;
                        indexList.Add(selectedRowHandle);
                    }
                }
                mGraphicView.DisplayTypeChanged(indexList, true);
            }

            private void mMenuItemJ1939Indicator_Click(object sender, EventArgs e)
            {
                // A focused group row, which has a negative handle, ends the click here because
                // its state cannot be read from mLegendList.
                if (mGraphicLegendGridView.FocusedRowHandle < 0)
                {
                    return;
                }

                int[] selectedRows = mGraphicLegendGridView.GetSelectedRows();
                List<int> indexList = new List<int>();
                // The new state is the inverse of the focused row's state and is applied to every
                // valid selected row. For example, a focused disabled row among mixed rows makes
                // all of them enabled.
                Boolean check = !mLegendList[mGraphicLegendGridView.FocusedRowHandle].J1939Enabled;
                foreach (int selectedRowHandle in selectedRows)
                {
                    if (selectedRowHandle >= 0 && mLegendList[selectedRowHandle].IsValid)
                    {
                        mLegendList[selectedRowHandle].J1939Enabled = check;
                        indexList.Add(selectedRowHandle);
                    }
                }
                mGraphicView.J1939IndicatorEnabledChanged(indexList, check);
            }

            /// <summary>
            /// The mMenuItemCommonAxis_Click is used to create or rename a common axis, which is a y axis shared by several signals.
            /// Common axes can be created by selecting more than one signal and afterwards clicking this button or by
            /// selecting a signal group an clicking this button. If common axes already exist, they can be renamed.
            /// </summary>
            /// <param name="sender">Type: System.Object</param>
            /// <param name="e">Type: System.EventArgs</param>
            private void mMenuItemCommonAxis_Click(object sender, EventArgs e)
            {
                // The selected presenters are captured before any regrouping, so their rows can be
                // found again after they have moved in the grid.
                List<GroupingPresenter> selectedList = mGroupingUtils.GetSelectedSignalsWithoutGroup(false);

                if (this.MultipleUngroupedSymbolsSelected())
                {
                    // Multiple ungrouped symbols are merged into a new group sharing one axis.
                    mGroupingUtils.GroupSelectedSignals(true);

                    bool firstRow = false;

                    foreach (GroupingPresenter p in selectedList)
                    {
                        // FindRow locates each presenter's new handle after grouping. The first
                        // one becomes the focused row and the selection is cleared; later
                        // presenters are then added to the selection.
                        int rowHandle = mGraphicLegendGridView.FindRow(p);
                        mGraphicLegendGridView.SelectRow(rowHandle);
                        if (!firstRow)
                        {
                            mGraphicLegendGridView.FocusedRowHandle = rowHandle;
                            mGraphicLegendGridView.ClearSelection();
                            firstRow = true;
                        }
                    }
                }
                else
                {
                    // Otherwise the existing group is moved by mGroupingUtils with no drop target,
                    // and the first rows matching the captured selection count are then
                    // reselected.
                    mGroupingUtils.DropTargetRowHandle = -1;
                    mGroupingUtils.MoveRows(-32768);

                    // Selects handles 0 to selectedList.Count - 1, for example rows 0, 1 and 2 for
                    // three captured presenters.
                    mGraphicLegendGridView.SelectRows(0, selectedList.Count - 1);

                    int[] selectedRows = mGraphicLegendGridView.GetSelectedRows();
                    foreach (int row in selectedRows)
                    {
                        // Group rows are removed from the selection so that only data rows remain
                        // for focus and renaming.
                        if (this.IsGroupRow(row))
                        {
                            mGraphicLegendGridView.UnselectRow(row);
                        }
                    }

                    mGraphicLegendGridView.FocusedRowHandle = mGraphicLegendGridView.GetSelectedRows()[0];

                    // The row just past the last selected data row is checked for the x signal.
                    // For example, selected rows 0 to 2 give afterGroupRow 3.
                    int afterGroupRow = mGraphicLegendGridView.GetSelectedRows()[mGraphicLegendGridView.GetSelectedRows().Length - 1] + 1;

                    if (this.IsXSignalRow(afterGroupRow))
                    {
                        mGraphicLegendGridView.FocusedRowHandle = afterGroupRow;
                        mGraphicLegendGridView.ClearSelection();
                        mGraphicLegendGridView.SelectRow(afterGroupRow);

                        // take xSignal again out of group
                        mGroupingUtils.DropTargetRowHandle = -1;
                        mGroupingUtils.MoveRows(-32768);

                        // select again all signals without xSignal for renaming
                        mGraphicLegendGridView.FocusedRowHandle = 1;
                        mGraphicLegendGridView.ClearSelection();
                        mGraphicLegendGridView.SelectRows(1, selectedList.Count);
                    }
                }
            }

            /// <summary>
            /// The method mMenuItemYAxisPosition_Click toggles the alignment of y-axes between left and right
            /// </summary>
            /// <param name="sender">Type: System.Object</param>
            /// <param name="e">Type: System.EventArgs</param>
            private void mMenuItemYAxisPosition_Click(object sender, EventArgs e)
            {
                List<Int32> indexList = new List<Int32>();

                // Data rows are added directly. A group row is converted to its data row, which is
                // added only if its axis group is not a single axis.
                foreach (int rowHandle in mGraphicLegendGridView.GetSelectedRows())
                {
                    Int32 handle = rowHandle;

                    if (handle >= 0)
                    {
                        indexList.Add(handle);
                    }
                    else
                    {
                        handle = mGraphicLegendGridView.GetDataRowHandleByGroupRowHandle(rowHandle);

                        if (!mLegendList[handle].AxisGroup.IsSingleAxis)
                        {
                            indexList.Add(handle);
                        }
                    }
                }

                // The list is passed by reference, so the view may change it.
                mGraphicView.ToggleYAxisLeftRight(ref indexList);
            }

            private void mMenuItemUseAsXAxis_Click(object sender, EventArgs e)
            {
                // The checked state set in the Opening handler shows that the selected symbol is
                // already the x signal. Clicking then clears it; otherwise the first selected row
                // becomes the x signal.
                if (mMenuItemUseAsXAxis.Checked)
                {
                    mXSignalIndex = -1;
                }
                else
                {
                    mXSignalIndex = mGraphicLegendGridView.GetSelectedRows()[0];
                }
                // The mode change is requested in both cases, after mXSignalIndex has been
                // updated.
                mGraphicView.RequestGraphicModeChange();
            }

            /// <summary>
            /// The mMenuItemSelectAll_Click method allows all legend entries are selected 
            /// </summary>
            /// <param name="sender">Type: System.Object</param>
            /// <param name="e">Type: System.EventArgs</param>
            private void mMenuItemSelectAll_Click(object sender, EventArgs e)
            {
                mGraphicLegendGridView.SelectAll();
            }

            /// <summary>
            /// The mGraphicLegendGridView_EndGrouping method helps to allow/disallow user to ungroup groups
            /// </summary>
            /// <param name="sender">Type: System.Object</param>
            /// <param name="e">Type: System.EventArgs</param>
            private void mGraphicLegendGridView_EndGrouping(Object sender, EventArgs e)
            {
                // These grid events are forwarded unchanged to mGroupingUtils, which holds the
                // grouping logic shared through the host interface.
                mGroupingUtils.EndGrouping(sender, e);
            }

            /// <summary>
            /// The mGraphicLegendGridView_GroupRowCollapsing method writes value of expanded group rows to GroupPresenter to be able to save and restore the value
            /// </summary>
            /// <param name="sender">Type: System.Object</param>
            /// <param name="e">Type: DevExpress.XtraGrid.Views.Base.RowAllowEventArgs</param>
            private void mGraphicLegendGridView_GroupRowCollapsing(Object sender, RowAllowEventArgs e)
            {
                mGroupingUtils.GroupRowCollapsing(sender, e);
            }

            /// <summary>
            /// The mGraphicLegendGridView_CustomDrawGroupRow method allows to paint group rows with their color like on the chart
            /// </summary>
            /// <param name="sender">Type: System.Object</param>
            /// <param name="e">Type: DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs</param>
            private void mGraphicLegendGridView_CustomDrawGroupRow(Object sender, RowObjectCustomDrawEventArgs e)
            {
                mGroupingUtils.CustomDrawGroupRow(sender, e);
            }

            /// <summary>
            /// Interface for handling all validation.
            /// This is primarily used for the XOffset column.
            /// Validation is also enabled/disabled based of if we are connected to a legend or not.
            /// </summary>
            /// <returns></returns>
            private bool ValidateInput()
            {
                // Without a validator, the method reports failure without checking anything.
                if (mGuiValidator == null)
                {
                    return false;
                }
                //init
                mGuiValidator.Groups.BeginModelValidationForAllGroups();
                // Earlier results and cell mappings are cleared before the new pass, so errors
                // from rows that have since changed or been removed do not remain.
                mGuiValidator.General.Reset(true, true);
                mGuiValidator.Grid.ResetMapping();
                mGuiValidator.General.Reset(true, true);

                // intialize
                bool res = true;

                // Every presenter's X-offset and name cells are mapped to its list index. The
                // expressions name the property to which a later error is attached.
                foreach (LegendPresenter item in mLegendList)
                {
                    mGuiValidator.Grid.StoreMapping(mColXOffset, mLegendList.IndexOf(item), item, () => item.XOffsetString);
                    mGuiValidator.Grid.StoreMapping(mColName, mLegendList.IndexOf(item), item, () => item.Name);
                }

                //run validation
                foreach (LegendPresenter item in mLegendList)
                {
                    //XOffset
                    double value = 0;
                    // Only a string the parser accepts is copied into XOffset. A rejected string
                    // keeps the previous numeric value and records an error on the X-offset cell.
                    if (Vector.ValidationFramework.StandardValueParsers.Double.ParseValue(item.XOffsetString, ref value))
                    {
                        item.XOffset = value;
                    }
                    else
                    {
                        res = false;
                        mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, item,
                           () => item.XOffsetString,
                           GlobalStringResources.DoubleValueExpected);
                    }
                    // An invalid presenter adds a warning on its name cell and also makes the
                    // result false, even though HasErrors does not count warnings.
                    if (!item.IsValid)
                    {
                        res = false;
                        mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelWarning, item,
                           () => item.Name,
                           GlobalStringResources.DatabaseConnectionLost);
                    }
                }
                // end validation
                mGuiValidator.Groups.UpdateValidationDisplayDepthAfterValidation(Vector.ValidationFramework.ValidationDisplayDepth.FirstError);
                // Error providers are switched on and the grid is invalidated, so the new error
                // marks are drawn in the cells.
                mGuiValidator.General.ActivateErrorProvidersForFormatAndModelErrors();
                mGraphicLegendGridView.Invalidate();

                return res;
            }

            private void control_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
            {
                // The result is ignored and e.Cancel is left unchanged, so validation only updates
                // the error display and never keeps focus on the control.
                this.ValidateInput();
            }

            /// <summary>
            /// Interface for accessing internal validation-function.
            /// </summary>
            /// <returns></returns>
            public bool HasErrors()
            {
                // Only format errors and local model errors count. The lost-database warnings set
                // in ValidateInput do not make this return true.
                if (mGuiValidator.General.HasErrors(ValidationErrorClass.FormatError))
                {
                    return true;
                }
                return mGuiValidator.General.HasErrors(ValidationErrorClass.LocalModelError);
            }

            private void mGraphicLegendGridView_InvalidValueException(Object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
            {
                // The grid takes no action of its own for a rejected cell value, leaving the error
                // display to the validator.
                e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
            }

            /// <summary>
            /// gets the count of presenters
            /// </summary>
            public Int32 PresenterCount
            {
                // Counts every entry in mLegendList, including invalid presenters.
                get
                {
                    return mLegendList.Count;
                }
            }

            /// <summary>
            /// gets or sets the lock of selection change
            /// </summary>
            public Boolean LockSelectionChanged
            {
                get
                {
                    // Only stores the flag. Any effect on selection handling depends on code that
                    // reads mLockSelectionChanged.
                    return mLockSelectionChanged;
                }
                set
                {
                    mLockSelectionChanged = value;
                }
            }

            /// <summary>
            /// gets, whether to show the common axis naming dialog
            /// </summary>
            public Boolean ShowCommonAxisNamingDialog
            {
                get
                {
                    // Always returns true, so the grouping helper is always told to show the
                    // naming dialog.
                    return true;
                }
            }

            /// <summary>
            /// gets a legend presenter by index
            /// </summary>
            public GroupingPresenter GetPresenter(Int32 index)
            {
                // An index out of range returns null, and the as-cast also yields null if the
                // stored entry is not a GroupingPresenter.
                if (index < 0 || index >= mLegendList.Count) return null;
                return mLegendList[index] as GroupingPresenter;
            }

            /// <summary>
            /// sets a legend presenter by index
            /// </summary>
            public void SetPresenter(GroupingPresenter presenter, Int32 index)
            {
                // An index out of range is ignored. A presenter that is not a LegendPresenter is
                // stored as null because of the as-cast.
                if (index >= 0 && index < mLegendList.Count)
                {
                    mLegendList[index] = presenter as LegendPresenter;
                }
            }

            /// <summary>
            /// adds a legend presenter
            /// </summary>
            public void AddPresenter(GroupingPresenter presenter)
            {
                // As in SetPresenter, a presenter that is not a LegendPresenter is added as a null
                // entry.
                mLegendList.Add(presenter as LegendPresenter);
            }

            /// <summary>
            /// The SetGroupOrder method sets internal group order to selected signals
            /// </summary>
            /// <param name="index">Type Int32: Index of group column</param>
            /// <param name="sortOrder">Type ColumnSortOrder: Sort order mode - None, Ascending, Descending</param>
            public void SetGroupOrder(Int32 index, ColumnSortOrder sortOrder)
            {
                // Setting GroupIndex and SortOrder on the group-order column makes the grid
                // regroup and sort by it.
                mColGroupOrder.GroupIndex = index;
                mColGroupOrder.SortOrder = sortOrder;
            }

            /// <summary>
            /// moves legend signals to new axes according to grouping
            /// </summary>
            public void MoveSignals(List<Int32> symbolIndexList, List<LegendAxisDataNet> targetAxisList)
            {
                // Passes the symbol and target axis lists straight to the graphic view.
                mGraphicView.MoveSignals(symbolIndexList, targetAxisList);
            }

            /// <summary>
            /// gets, whether the given row handle corresponds with the handle of a group row
            /// </summary>
            public Boolean IsGroupRow(Int32 rowHandle)
            {
                // Group rows have handles strictly between InvalidRowHandle and 0, so data rows (0
                // and above) and InvalidRowHandle itself both return false.
                return rowHandle < 0 && rowHandle > DevExpress.XtraGrid.GridControl.InvalidRowHandle;
            }

            /// <summary>
            /// gets, whether the given row handle corresponds with an x signal
            /// </summary>
            public Boolean IsXSignalRow(Int32 rowHandle)
            {
                if (rowHandle < 0 && rowHandle > DevExpress.XtraGrid.GridControl.InvalidRowHandle) // group handle
                {
                    // For a group row, the answer comes from the first data row in the group. A
                    // group whose first handle is outside mLegendList returns false.
                    Int32 firstHandle = this.GetFirstRowHandleInTheGroup(rowHandle);
                    if (firstHandle >= 0 && firstHandle < mLegendList.Count)
                    {
                        LegendPresenter presenter = mLegendList[firstHandle];
                        return presenter.IsXSignal;
                    }
                }
                else if (rowHandle >= 0 && rowHandle < mLegendList.Count) // row handle
                {
                    return mLegendList[rowHandle].IsXSignal;
                }

                return false;
            }

            /// <summary>
            /// gets the index of the group row for a group of presenters
            /// </summary>
            public Int32 GetGroupHeaderHandleOfGroup(Int32 groupRowIndex)
            {
                // The index is returned unchanged, because the group row index is used directly as
                // the header handle.
                return groupRowIndex;
            }
        }
}
