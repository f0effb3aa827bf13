/*
 * Builds and maintains the rows of a DevExpress legend grid, one LegendPresenter per signal in
 * mLegendList. DoSetUpdateLegendData rebuilds everything from a LegendInfoDataNet: axis groups,
 * records, min/max headers, font, column layout, time info, focus and selection.
 * DoInsertSignalToLegend, DoUpdateSignalData and DoSetCurrentLegendData change one record by list
 * index. The selection predicates read GetSelectedRows, treat a negative handle as a group row,
 * and use a non-negative handle directly as an index into mLegendList. Because displayed names
 * depend on units and column width, SetSignalNameShortening runs again after those change.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Collections.Generic;
using JaldaNex.Graphic.GUI;
using JaldaNex.Graphic.GroupingHelper;
using JaldaNex.Language;
using JaldaNex.Graphic.GUI.WpsDialog;

namespace JaldaNex.Graphic
{
	public partial class LegendPanel : System.Windows.Forms.UserControl, JaldaNex.Graphic.GroupingHelper.IGroupingPresenterListHost
	{
        /// <summary>
        /// Full rebuild of the legend; with onlyUpdate true, column widths, visible positions and
        /// the time-info panel are kept and only content and visibility change. The initializing
        /// flag is true for the whole body and is cleared only at the very end. Neither ref
        /// argument is reassigned here.
        /// </summary>
        private void DoSetUpdateLegendData(ref LegendInfoDataNet dataNet, ref List<int> selectedIndexList, bool onlyUpdate)
		{
			initializing = true;
			
			// Each new record takes ShowColor from this flag, so with graying on every record
			// starts gray. Later only the focused record is switched to colored.
			mShowColorsAlways = !dataNet.mGrayNotSelectedSignals;
			mShowSamples = dataNet.mShowSamples;

            // clear groupings
            mGroupingUtils.ClearAxisGroups();

            // fill in axis groups
            AxisGroup axisGroup;
            // Groups must exist before the signal loop below, because every record resolves its
            // AxisGroup through mGroupingUtils.GetAxisGroup.
            foreach (LegendAxisDataNet legendAxisDataNet in dataNet.mAxisList)
            {
                axisGroup = new AxisGroup();
                axisGroup.Name = legendAxisDataNet.mAxisName;
                axisGroup.Caption = legendAxisDataNet.mAxisCaption;
                // FromWin32 reads the int as a Win32 COLORREF (0x00BBGGRR), not as an ARGB value.
                axisGroup.Color = ColorTranslator.FromWin32(legendAxisDataNet.mAxisColor);
                mGroupingUtils.AddAxisGroup(axisGroup);
            }

			// The list is cleared and refilled in mSignalList order, so list index i is signal i
			// of the incoming data. mSelectedIndex and selectedIndexList are later used against
			// that same numbering.
			mLegendList.Clear();
			// create new LegendRecords for each legendSignalInfo and insert into list
            LegendPresenter legendRecord;
			foreach (LegendSignalInfoDataNet legendSignalInfo in dataNet.mSignalList)
			{
				legendRecord = new LegendPresenter();
                legendRecord.IsActive = legendSignalInfo.mIsActive;
				legendRecord.IsValid = legendSignalInfo.mIsValid;
				legendRecord.IsXSignal = legendSignalInfo.mIsXSignal;
                legendRecord.ShowColor = mShowColorsAlways; 
				legendRecord.SignalColor = ColorTranslator.FromWin32(legendSignalInfo.mSignalColor);
                legendRecord.NamePart1 = legendSignalInfo.mName;
                legendRecord.Unit = legendSignalInfo.mUnit;
                legendRecord.DetailedNamePart1 = legendSignalInfo.mDetailedName;
                legendRecord.DetailedNamePart2 = legendSignalInfo.mDetailedNameDiv;
                // The lookup key is the axis id plus one, so a signal with mAxisId 0 asks for
                // group 1.
                legendRecord.AxisGroup = mGroupingUtils.GetAxisGroup(legendSignalInfo.mAxisId + 1);
				legendRecord.Fullname = legendSignalInfo.mFullName;
				legendRecord.Tooltip = legendSignalInfo.mTooltip;
				// The incoming offset is scaled down by XOffsetDivisor before display.
				legendRecord.XOffset = legendSignalInfo.mXOffset / XOffsetDivisor;
				// All value columns start as "-" until DoUpdateSignalData or
				// DoSetCurrentLegendData supplies numbers.
				legendRecord.YString = "-";
				legendRecord.DYString = "-";
				legendRecord.BinValue = "-";
				legendRecord.HexValue = "-";
				legendRecord.YDiff = "-";
				legendRecord.Min = "-";
				legendRecord.Max = "-";
                legendRecord.DataIsCompressed = legendSignalInfo.mDataIsCompressed;
            
                // The J1939 and raw/physical flags copied here drive the selection predicates
                // below, which decide on the offered menu actions.
                legendRecord.HasJ1939State = legendSignalInfo.mHasJ1939State;									
				legendRecord.J1939Enabled = legendSignalInfo.mJ1939Enabled;
				legendRecord.HasRawPhysDistinction = legendSignalInfo.mHasRawPhysDistinction;
				legendRecord.RawDisplay = legendSignalInfo.mRawDisplay;
				legendRecord.LineType = legendSignalInfo.mLineType;
				legendRecord.SampleType = legendSignalInfo.mSampleType;
                legendRecord.YAxisCaption = legendSignalInfo.mYAxisCaption;
                legendRecord.MinY = legendSignalInfo.mMinY;
                legendRecord.MaxY = legendSignalInfo.mMaxY;
                mLegendList.Add(legendRecord);
			}

            // if min-max mode has changed
            if (mMinMaxIsGlobal != dataNet.mMinMaxIsGlobal)
            {
                // take new mode
                mMinMaxIsGlobal = dataNet.mMinMaxIsGlobal;
            
                // set min and max headers
                if(mMinMaxIsGlobal) 
                {
                    // Captions change only when the mode flips. If the incoming mode equals the
                    // current field, the columns keep whatever captions they already have.
                    mColMin.Caption = GlobalStringResources.MinGlobalHeader;
                    mColMax.Caption = GlobalStringResources.MaxGlobalHeader;
                }
                else
                {
                    mColMin.Caption = GlobalStringResources.MinLocalHeader;
                    mColMax.Caption = GlobalStringResources.MaxLocalHeader;
                }
            }

            // set font
            SetFont(dataNet.mFontName, dataNet.mFontSize, dataNet.mFontIsItalic, dataNet.mFontIsBold, dataNet.mFontCharSet);
            
            // A stored layout is applied only if positions, widths and visibility each hold
            // exactly ColumnsCount entries. Any other count leaves the current layout untouched.
            if(dataNet.mColumnPosition.Count == ColumnsCount
                && dataNet.mColumnWidth.Count == ColumnsCount
                && dataNet.mColumnVisible.Count == ColumnsCount)
			{
				// set column positions and widths
				int visibleCount = 0;
                // Collects the indexes of the visible columns in ascending order, as a fallback
                // when no column claims a given position.
                List<int> oldPositionList = new List<int>();
                for (int i = 0; i < ColumnsCount; i++)
                {
                    int position = dataNet.mColumnPosition[i];
                    int width = dataNet.mColumnWidth[i];
                    bool visible = dataNet.mColumnVisible[i];
                    if(visible == true)
                    {
                        visibleCount++;
                        oldPositionList.Add(i);
                    }
                    // set invisible here, for that visible columns have the correct position at the end
                    else
                    {
                        // Hidden columns are taken out of the visible order first, so they cannot
                        // take a position meant for a visible column in the second pass.
                        this.mGraphicLegendGridView.Columns[i].VisibleIndex = -1;
                        if (!onlyUpdate)
                        {
                            // Width is stored even for hidden columns, so it is ready when the
                            // column is shown again.
                            this.mGraphicLegendGridView.Columns[i].Width = width;
                        }
                        this.mGraphicLegendGridView.Columns[i].Visible = visible;
                        mColumnVisible[i] = visible;
                    }
				}
                // Visible columns are placed in ascending position order. For each position i, the
                // column whose stored position equals i is found. Example: positions [1, -1, 0]
                // with visibility [true, false, true] give i=0 → column 2 and i=1 → column 0.
                for (int i = 0; i < visibleCount; i++)
                {
                    int column = 0;
                    foreach (int currentPosition in dataNet.mColumnPosition)
                    {
                        if(currentPosition == i)
                        {
                            break;
                        }
                        column++;
                    }
                    // if position and no of visible columns are illegal
                    if(column >= ColumnsCount)
                    {
                        // No column holds position i, so the search ran past the end. The i-th
                        // visible column by index is used instead. Example: positions [0, 4, 1]
                        // with all columns visible: i=2 finds nothing and falls back to column 2.
                        column = oldPositionList[i];
                    }
                    if(!onlyUpdate)
                    {
                        // The column gets its own stored position, not i. In the fallback case
                        // that stored value is what the grid receives.
                        this.mGraphicLegendGridView.Columns[column].VisibleIndex = dataNet.mColumnPosition[column];
                        this.mGraphicLegendGridView.Columns[column].Width = dataNet.mColumnWidth[column];
                    }
                    // Visibility is applied in both modes and mirrored into mColumnVisible, so the
                    // field stays in step with the grid.
                    this.mGraphicLegendGridView.Columns[column].Visible = dataNet.mColumnVisible[column];
                    mColumnVisible[column] = dataNet.mColumnVisible[column];
                }
            }

            // set FileTime info
			if(!onlyUpdate)
			{
				// The time label's color is reset and the text is refilled only on a full update;
				// with onlyUpdate the panel keeps its content.
				mLbTimeSignalColor.BackColor = Color.Empty;					
				FillTimeInfo(dataNet.mTimeInfo);
			}
			
            //
            // set grouping
            //
            mGroupingUtils.ReorderGroupingList();
            // Runs after the reorder, so the common-axis check sees the new record list and group
            // order.
            mGroupingUtils.CheckCommonAxis();

			// set focused row
			if(dataNet.mSelectedIndex >= 0 && dataNet.mSelectedIndex < mLegendList.Count)
			{
                // mSelectedIndex serves both as the grid row handle and as the mLegendList index.
                // Any value outside the list, such as -1, falls through to the first-row case.
                this.mGraphicLegendGridView.FocusedRowHandle = dataNet.mSelectedIndex;
                // The focused record always shows its color, even when other signals are grayed.
                mLegendList[dataNet.mSelectedIndex].ShowColor = true;
			}
			// if nothing selected, but data is available select first row
            else if (this.mGraphicLegendGridView.RowCount > 0)
            {
                // With rows present but no valid index, row handle 0 and record 0 are used.
                this.mGraphicLegendGridView.FocusedRowHandle = 0;
                mLegendList[0].ShowColor = true;
            }

            // select rows
            foreach (int index in selectedIndexList)
            {
                // Rows from selectedIndexList are added to the selection; the focus set above is
                // not changed.
                this.mGraphicLegendGridView.SelectRow(index);
            }
            // set focused row as selected
            int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
            // int.MinValue is the grid's invalid row handle. When a valid row is focused but
            // nothing is selected, the focused row becomes the selection.
            if (selectedRows.GetLength(0) == 0 && mGraphicLegendGridView.FocusedRowHandle != int.MinValue)
            {
                this.mGraphicLegendGridView.SelectRow(mGraphicLegendGridView.FocusedRowHandle);
            }
            
			// Name shortening reads mColName.VisibleWidth, so it must run after the column widths
			// above are applied.
			SetSignalNameShortening();
			ValidateInput();

			initializing = false;
		}

		/// <summary>
		/// Convert.ToString with base 2 gives a minimal digit string, or 32 two's-complement digits
		/// for a negative value. Only the lowest bitCount digits are kept, and nothing is padded.
		/// Example: 5 with bitCount 8 → "101"; -1 with bitCount 4 → "1111"; bitCount 0 → "".
		/// </summary>
		private string ValueToBinString(int value, int bitCount)
		{
			string str = Convert.ToString(value, 2);
			if(bitCount < str.Length)
			{
				return str.Substring(str.Length - bitCount);
			}
			else
			{
				return str;
			}
		}

		private string ValueToHexString(int value, int bitCount)
		{
			string str = Convert.ToString(value, 16);
			// Rounds bits up to whole hex digits. Example: bitCount 10 → (10+3)/4 = 3 digits, so
			// 0x1FFF becomes "fff". Output is lowercase, and -1 with bitCount 12 gives "fff".
			int hexCount = (bitCount + 3) / 4;
			if(hexCount < str.Length)
			{
				return str.Substring(str.Length - hexCount);
			}
			else
			{
				return str;
			}
		}

        /// <summary>
        /// Picks the text for the common-axis menu item. Two or more selected signals that all sit
        /// on single axes give the "create" text. Otherwise the focused row decides: a group row
        /// gives "remove common axis", anything else gives "remove from common axis".
        /// </summary>
        private string SetMenuItemCommonAxisText()
        {
            // multiple signals or groups selected: "create"
            if ( MultipleUngroupedSymbolsSelected() )
                return GlobalStringResources.CreateCommonAxis;
            else if (this.IsGroupRow(mGraphicLegendGridView.FocusedRowHandle))
                return GlobalStringResources.RemoveCommonAxis;
            else
                return GlobalStringResources.RemoveFromCommonAxis;
        }

        /// <summary>
        /// Checks if J1939 signals are included in the legend list. 
        /// </summary>
        /// <returns>True if at least one signal has J1939 state, False otherwise.</returns>
        private bool J1939SignalsIncluded()
        {
            bool J1939SignalsIncluded = false;

            // Unlike the selection predicates below, this scans every record, selected or not, and
            // stops at the first match. An empty list gives false.
            for (int i = 0; i < mLegendList.Count; i++)
            {
                if (mLegendList[i].HasJ1939State)
                {
                    J1939SignalsIncluded = true;
                    break;
                }
            }

            return J1939SignalsIncluded;
        }

		/// <summary>
		/// In all the predicates below, a selected handle of zero or more is a signal row indexing
		/// mLegendList, and a negative handle is a group row. This one ignores group rows and is
		/// true once any signal row is selected.
		/// </summary>
		private bool OneOrMoreSymbolSelected()
		{
			bool oneOrMoreSymbolSelected = false;
			int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
			foreach(int rowId in selectedRows)
			{
				if(rowId >= 0)
				{
					oneOrMoreSymbolSelected = true;
					break;
				}
			}
			return oneOrMoreSymbolSelected;
		}

        /// <summary>
        /// Counts signal rows only and stops at the second one. Example: selection {-1, 3} → false;
        /// {3, 7} → true.
        /// </summary>
        private bool MultipleSymbolsSelected()
        {
            bool multipleSymbolsSelected = false;
            int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
            int counter = 0;
            foreach (int rowId in selectedRows)
            {
                if (rowId >= 0)
                {
                    counter++;
                }

                if (counter > 1)
                {
                    multipleSymbolsSelected = true;
                    break;
                }
            }
            return multipleSymbolsSelected;
        }

		/// <summary>
		/// True as soon as any group row (negative handle) is in the selection.
		/// </summary>
		private bool OneOrMoreGroupSelected()
		{
			bool oneOrMoreGroups = false;
			int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
			foreach(int rowId in selectedRows)
			{
				if(rowId < 0)
				{
					oneOrMoreGroups = true;
					break;
				}
			}
			return oneOrMoreGroups;
		}

        /// <summary>
        /// Tracks the GroupOrder of grouped signals (not single-axis); single-axis signals and
        /// group rows are skipped in this loop. Comparison starts only after a GroupOrder above
        /// zero has been stored. Any different later order returns false.
        /// </summary>
        private bool OnlySymbolsFromSameGroupSelected()
        {
            int groupOrder = -1;

            int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
            foreach (int rowId in selectedRows)
            {
                if (rowId >= 0 && mLegendList[rowId].AxisGroup.IsSingleAxis == false)
                {
                    if ((groupOrder > 0) && (groupOrder != mLegendList[rowId].GroupOrder))
                    {
                        return false;
                    }
                    groupOrder = mLegendList[rowId].GroupOrder;
                }
            }
            // Passing the order check is not enough: a selected single-axis signal still makes the
            // result false. An empty selection gives true.
            return OnlyGroupedSymbolsSelected();
        }

        /// <summary>
        /// IsSingleAxis true counts as ungrouped and false as grouped, and group rows are ignored.
        /// Returns true the moment both kinds have been seen, so the order of selection does not
        /// matter.
        /// </summary>
        private bool GroupedAndUngroupedSymbolsSelected()
        {
            bool bSelectedUngrouped = false;
            bool bSelectedGrouped = false;

            int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
            foreach (int rowId in selectedRows)
            {
                if (rowId >= 0 && mLegendList[rowId].AxisGroup.IsSingleAxis == true)
                {
                    bSelectedUngrouped = true;
                }
                else if (rowId >= 0 && mLegendList[rowId].AxisGroup.IsSingleAxis == false)
                {
                    bSelectedGrouped = true;
                }
                if (bSelectedUngrouped && bSelectedGrouped)
                {
                    return true;
                }
            }
            return false;
        }

        private bool OnlyOneGroupSelected()
        {
            // The count is taken from the selection, while the group test uses the focused row
            // handle.
            return this.mGraphicLegendGridView.GetSelectedRows().GetLength(0) == 1 && this.IsGroupRow(mGraphicLegendGridView.FocusedRowHandle);
        }

		/// <summary>
		/// True unless a selected signal is on a single axis. Group rows are ignored, so an empty
		/// selection or one with only group rows gives true.
		/// </summary>
		private bool OnlyGroupedSymbolsSelected()
		{
			int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
			foreach(int rowId in selectedRows)
			{
				if(rowId >= 0 && mLegendList[rowId].AxisGroup.IsSingleAxis)
				{
					return false;
				}
			}
			return true;
		}

        private bool MultipleUngroupedSymbolsSelected()
        {
            // The length check is only applied after the loop. The loop itself rejects any group
            // row or grouped signal. Example: {2, 5} both single-axis → true; {2} → false; {2, -4}
            // → false.
            bool selectedRowsLength = this.mGraphicLegendGridView.GetSelectedRows().GetLength(0) > 1;
            int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
            foreach (int rowId in selectedRows)
            {
                if (rowId < 0 || (rowId >= 0 && mLegendList[rowId].AxisGroup.IsSingleAxis == false))
                {
                    return false;
                }
            }
            return selectedRowsLength;
        }

        /// <summary>
        /// Each selected signal must be both active and carry J1939 state; one that fails either
        /// test ends the scan. Group rows are ignored, and an empty selection gives true.
        /// </summary>
        private bool OnlyActiveJ1939SignalsSelected()
        {
            bool selectedJ1939InactiveSymbolFound = false;

            int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
            foreach (int rowId in selectedRows)
            {
                if (rowId >= 0)
                {
                    if (!mLegendList[rowId].IsActive || !mLegendList[rowId].HasJ1939State)
                    {
                        selectedJ1939InactiveSymbolFound = true;
                        break;
                    }
                }
            }
            return !selectedJ1939InactiveSymbolFound;
        }

        /// <summary>
        /// Any selected signal with J1939 state makes this true. Activity and validity are not
        /// checked here.
        /// </summary>
        private bool OneOrMoreJ1939SignalsSelected()
        {
            bool oneOrMoreJ1939SignalsSelected = false;
            int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
            foreach (int rowId in selectedRows)
            {
                if (rowId >= 0 && mLegendList[rowId].HasJ1939State)
                {
                    oneOrMoreJ1939SignalsSelected = true;
                    break;
                }
            }
            return oneOrMoreJ1939SignalsSelected;
        }

		/// <summary>
		/// True when no selected signal is inactive; an empty selection also gives true, unlike
		/// OneOrMoreActiveSymbolsSelected below.
		/// </summary>
		private bool OnlyActiveSymbolsSelected()
		{
			bool unactiveSymbolFound = false;
			int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
			foreach(int rowId in selectedRows)
			{
				if(rowId >= 0 && !mLegendList[rowId].IsActive)
				{
					unactiveSymbolFound = true;
					break;
				}
			}
			return !unactiveSymbolFound;
		}

		private bool OneOrMoreActiveSymbolsSelected()
		{
			bool oneOrMoreActiveSymbolsSelected = false;
			int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
			foreach(int rowId in selectedRows)
			{
				if(rowId >= 0 && mLegendList[rowId].IsActive)
				{
					oneOrMoreActiveSymbolsSelected = true;
					break;
				}
			}
			return oneOrMoreActiveSymbolsSelected;
		}

		/// <summary>
		/// Together with OneOrMoreInvalidSymbolsSelected, both can be true for a mixed selection,
		/// and both are false when no signal row is selected.
		/// </summary>
		private bool OneOrMoreValidSymbolsSelected()
		{
			bool oneOrMoreValidSymbolsSelected = false;
			int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
			foreach(int rowId in selectedRows)
			{
				if(rowId >= 0 && mLegendList[rowId].IsValid)
				{
					oneOrMoreValidSymbolsSelected = true;
					break;
				}
			}
			return oneOrMoreValidSymbolsSelected;
		}

		private bool OneOrMoreInvalidSymbolsSelected()
		{
			bool oneOrMoreInvalidSymbolsSelected = false;
			int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
			foreach(int rowId in selectedRows)
			{
				if(rowId >= 0 && !mLegendList[rowId].IsValid)
				{
					oneOrMoreInvalidSymbolsSelected = true;
					break;
				}
			}
			return oneOrMoreInvalidSymbolsSelected;
		}

		/// <summary>
		/// True if any selected signal is the X signal. IsXYMode, by contrast, only looks at the
		/// first record.
		/// </summary>
		private bool XSignalSelected()
		{
			bool xSignalSelected = false;
			int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
			foreach(int rowId in selectedRows)
			{
				if(rowId >= 0 && mLegendList[rowId].IsXSignal)
				{
					xSignalSelected = true;
					break;
				}
			}
			return xSignalSelected;
		}

        /// <summary>
        /// Invalid signals are skipped. The J1939Enabled flag is read without checking
        /// HasJ1939State. When no valid signal is selected, both this and
        /// J1939DisabledForAllSelectedSymbols return true.
        /// </summary>
        private bool J1939EnabledForAllSelectedSymbols()
        {
            bool noSelectedSymbolContainsJ1939DisabledSymbol = true;
            int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();

            foreach (int rowId in selectedRows)
            {
                if (rowId >= 0 && mLegendList[rowId].IsValid && !mLegendList[rowId].J1939Enabled)
                {
                    noSelectedSymbolContainsJ1939DisabledSymbol = false;
                    break;
                }
            }

            return noSelectedSymbolContainsJ1939DisabledSymbol;
        }

        private bool J1939DisabledForAllSelectedSymbols()
        {
            bool noSelectedSymbolContainsJ1939EnabledSymbol = true;
            int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();

            foreach (int rowId in selectedRows)
            {
                if (rowId >= 0 && mLegendList[rowId].IsValid && mLegendList[rowId].J1939Enabled)
                {
                    noSelectedSymbolContainsJ1939EnabledSymbol = false;
                    break;
                }
            }

            return noSelectedSymbolContainsJ1939EnabledSymbol;
        }

        /// <summary>
        /// True when no selected signal is in raw display, validity not considered. With an empty
        /// selection, both this and AllSelectedSymbolsHasRaw return true.
        /// </summary>
        private bool AllSelectedSymbolsHasPhys()
        {
            bool allSelectedSymbolsHasPhys = true;
            int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
            foreach (int rowId in selectedRows)
            {
                if (rowId >= 0 && mLegendList[rowId].RawDisplay)
                {
                    allSelectedSymbolsHasPhys = false;
                    break;
                }
            }
            return allSelectedSymbolsHasPhys;
        }


        private bool AllSelectedSymbolsHasRaw()
        {
            bool allSelectedSymbolsHasRaw = true;
            int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
            foreach (int rowId in selectedRows)
            {
                if (rowId >= 0 && !mLegendList[rowId].RawDisplay)
                {
                    allSelectedSymbolsHasRaw = false;
                    break;
                }
            }
            return allSelectedSymbolsHasRaw;
        }

		/// <summary>
		/// True only if no selected signal offers a raw/physical distinction.
		/// RawAllowedForAllSelectedSymbols requires every selected signal to offer one, so both are
		/// true when no signal is selected.
		/// </summary>
		private bool NoRawAllowedForAllSelectedSymbols()
		{
			bool noRawAllowedForAllSelectedSymbols = true;
			int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
			foreach(int rowId in selectedRows)
			{
				if(rowId >= 0 && mLegendList[rowId].HasRawPhysDistinction)
				{
					noRawAllowedForAllSelectedSymbols = false;
					break;
				}
			}
			return noRawAllowedForAllSelectedSymbols;
		}

		private bool RawAllowedForAllSelectedSymbols()
		{
			bool rawAllowedForAllSelectedSymbols = true;
			int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
			foreach(int rowId in selectedRows)
			{
				if(rowId >= 0 && !mLegendList[rowId].HasRawPhysDistinction)
				{
					rawAllowedForAllSelectedSymbols = false;
					break;
				}
			}
			return rawAllowedForAllSelectedSymbols;
		}

		/// <summary>
		/// Invalid signals are skipped, so a selection of only invalid signals matches any
		/// lineType. AllValidSymbolHasSampleType follows the same rule for SampleType.
		/// </summary>
		private bool AllValidSymbolHasLineType(int lineType)
		{
			bool allHasSameLineType = true;
			int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
			foreach(int rowId in selectedRows)
			{
				if(rowId >= 0 && mLegendList[rowId].IsValid && mLegendList[rowId].LineType != lineType)
				{
					allHasSameLineType = false;
					break;
				}
			}
			return allHasSameLineType;
		}

		private bool AllValidSymbolHasSampleType(int sampleType)
		{
			bool allHasSameSampleType = true;
			int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
			foreach(int rowId in selectedRows)
			{
				if(rowId >= 0 && mLegendList[rowId].IsValid && mLegendList[rowId].SampleType != sampleType)
				{
					allHasSameSampleType = false;
					break;
				}
			}
			return allHasSameSampleType;
		}

		private bool AllValidSymbolHasPhysRaw(bool isPhys)
		{
			bool allHasSampleType = true;
			int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
			foreach(int rowId in selectedRows)
			{
				// A mismatch occurs when RawDisplay differs from !isPhys. Example: with isPhys
				// true, a valid signal with RawDisplay true fails; with isPhys false, one with
				// RawDisplay false fails.
				if(rowId >= 0 && mLegendList[rowId].IsValid && (mLegendList[rowId].RawDisplay != !isPhys))
				{
					allHasSampleType = false;
					break;
				}
			}
			return allHasSampleType;
		}

		/// <summary>
		/// The result is true only if no selected signal, and no child of a selected group row, is
		/// valid. IsSingleAxis is not read.
		/// </summary>
		private bool AllSelectedItemsAreSingleGroupOrInvalid()
		{
			bool goalFullfilled = true;

			int[] selectedRows = this.mGraphicLegendGridView.GetSelectedRows();
			foreach (int selectedRow in selectedRows)
			{
				List<int> symbolIDs = new List<int>();

				// signal
				if (selectedRow >= 0)
				{
					symbolIDs.Add(selectedRow);
				}
					// group
				else
				{
					// for all signals in the group
					for (int i = 0; i < mGraphicLegendGridView.GetChildRowCount(selectedRow); i++)
					{
                        // Children of a group row are returned as row handles, so each is mapped
                        // to its data-source index before indexing mLegendList. Signal rows above
                        // are used as indexes directly.
                        int dataSourceRowIndex = this.mGraphicLegendGridView.GetDataSourceRowIndex(mGraphicLegendGridView.GetChildRowHandle(selectedRow, i));

                        symbolIDs.Add(dataSourceRowIndex);
					}
				}

				// check if they are invalid
				foreach (int id in symbolIDs)
				{
					if (mLegendList[id].IsValid == true)
					{
						goalFullfilled = false;						
					}
				}
				// The scan stops after the first selected row that holds a valid signal.
				if(goalFullfilled == false)
				{break;}
			}
			return goalFullfilled;
		}

		/// <summary>
		/// Shows up to seven time lines in mTimeInfoTextList slots 0 to 6. Width starts from the
		/// stored mTimeInfoWidth, so across calls it can only grow, never shrink.
		/// </summary>
		private void FillTimeInfo(List<string> timeInfo)
        {
            int width = mTimeInfoWidth;
            int height = 0;
            // Hides the unused slots from the top down. Example: three entries hide slots 6, 5, 4
            // and 3.
            for(int i = 6; i >= timeInfo.Count; i--)
            {
                mTimeInfoTextList[i].Visible = false;
            }
            for(int i = timeInfo.Count - 1; i >= 0; i--)
			{
                mTimeInfoTextList[i].Text = timeInfo[i];
                mTimeInfoTextList[i].Visible = true;
                // The panel needs the widest text in pixels, so each line is measured with its
                // label's own font. Height is the sum of the visible labels' heights.
                Size size = TextRenderer.MeasureText(timeInfo[i], mTimeInfoTextList[i].Font );
                if(size.Width > width) 
                {
                    width = size.Width;
                }
                height += mTimeInfoTextList[i].Height;
			}       
            mTimeInfoWidth = width;
				// Docked at the bottom, only the heights change, with 5 pixels extra on the outer
				// panel. Docked otherwise, the width is the text plus the color label and the
				// spacer label.
				if (mPanelTimeInfoWithFreePlace.Dock == DockStyle.Bottom)
				{
                    mPanelTimeInfoWithFreePlace.Height = height + 5;
                    mPanelTimeInfo.Height = height;
				}
				else
				{
                    mPanelTimeInfoWithFreePlace.Width = width + mLbTimeSignalColor.Width + mLbTimeInfoSpace.Width;
                    mPanelTimeInfo.Width = mPanelTimeInfoWithFreePlace.Width;
				}
		}

        // for WPS method
        private void DoInsertSignalToLegend(LegendSignalInfoDataNet dataNet, int index, bool update)
        {
            // create new LegendRecords for legendSignalInfos and insert into list
            LegendPresenter legendRecord = new LegendPresenter();
            // Fills the same fields as the rebuild in DoSetUpdateLegendData, value columns
            // included as "-".
            legendRecord.IsActive = dataNet.mIsActive;
            legendRecord.IsValid = dataNet.mIsValid;
            legendRecord.IsXSignal = dataNet.mIsXSignal;
            legendRecord.ShowColor = mShowColorsAlways; 
            legendRecord.SignalColor = ColorTranslator.FromWin32(dataNet.mSignalColor);
            legendRecord.NamePart1 = dataNet.mName;
            legendRecord.Unit = dataNet.mUnit;
            legendRecord.DetailedNamePart1 = dataNet.mDetailedName;
            legendRecord.DetailedNamePart2 = dataNet.mDetailedNameDiv;
            legendRecord.AxisGroup = mGroupingUtils.GetAxisGroup(dataNet.mAxisId + 1);
            legendRecord.Fullname = dataNet.mFullName;
            legendRecord.Tooltip = dataNet.mTooltip;
            legendRecord.XOffset = dataNet.mXOffset / XOffsetDivisor;
            legendRecord.YString = "-";
            legendRecord.DYString = "-";
            legendRecord.BinValue = "-";
            legendRecord.HexValue = "-";
            legendRecord.YDiff = "-";
            legendRecord.Min = "-";
            legendRecord.Max = "-";
            legendRecord.DataIsCompressed = dataNet.mDataIsCompressed;
            
            legendRecord.HasJ1939State = dataNet.mHasJ1939State;
            legendRecord.J1939Enabled = dataNet.mJ1939Enabled;
            legendRecord.HasRawPhysDistinction = dataNet.mHasRawPhysDistinction;
            legendRecord.RawDisplay = dataNet.mRawDisplay;
            legendRecord.LineType = dataNet.mLineType;
            legendRecord.SampleType = dataNet.mSampleType;
            legendRecord.YAxisCaption = dataNet.mYAxisCaption;
            legendRecord.MinY = dataNet.mMinY;
            legendRecord.MaxY = dataNet.mMaxY;

            // insert it at index to keep the correct order (WPS undo & redo)
            if (index == mLegendList.Count)
            {
                // An index equal to Count appends. Any other value is passed to List.Insert, which
                // throws for an index outside 0..Count.
                mLegendList.Add(legendRecord);
            }
            else
            {
                mLegendList.Insert(index, legendRecord);
            }

            // With update false, the record is only stored; grouping, names and grid stay stale
            // until a later refresh.
            if (update)
            {
                SetSignalNameShortening();
                mGroupingUtils.ReorderGroupingList();

                // The grid is refreshed before focusing, so the row handle for the new index
                // exists when it is focused and selected.
                this.mGraphicLegendGridView.RefreshData();

                // reset selection status
                this.mGraphicLegendGridView.FocusedRowHandle = index;
                // Cleared after focusing so the inserted row ends up as the only selection.
                this.mGraphicLegendGridView.ClearSelection();
                this.mGraphicLegendGridView.SelectRow(index);
                ValidateInput();
            }
        }

        private void DoUpdateSignalData(LegendSignalInfoDataNet signalInfoDataNet, int index, bool update)
        {
            // An index outside the list is silently ignored. Axis group, line type, sample type
            // and the J1939 and raw/physical flags are not updated by this method.
            if (index < 0 || index >= mLegendList.Count)
                return;

            mLegendList[index].NamePart1 = signalInfoDataNet.mName;
            mLegendList[index].Unit = signalInfoDataNet.mUnit;
            mLegendList[index].DetailedNamePart1 = signalInfoDataNet.mDetailedName;
            mLegendList[index].DetailedNamePart2 = signalInfoDataNet.mDetailedNameDiv;
            mLegendList[index].Tooltip = signalInfoDataNet.mTooltip;
            mLegendList[index].IsActive = signalInfoDataNet.mIsActive;
            mLegendList[index].IsValid = signalInfoDataNet.mIsValid;
            mLegendList[index].IsXSignal = signalInfoDataNet.mIsXSignal;
            mLegendList[index].DataIsCompressed = signalInfoDataNet.mDataIsCompressed;
            mLegendList[index].SignalColor = ColorTranslator.FromWin32(signalInfoDataNet.mSignalColor);
            mLegendList[index].XOffset = signalInfoDataNet.mXOffset / XOffsetDivisor;

            if (signalInfoDataNet.mYDefined) {
                // YValue is only written when Y is defined; otherwise it keeps its old number and
                // only the string shows "-".
                mLegendList[index].YValue = signalInfoDataNet.mY;
                if (signalInfoDataNet.mYSymbolicDefined) {
                    mLegendList[index].YString = signalInfoDataNet.mYSymbolic;
                } else {
                    mLegendList[index].YString = signalInfoDataNet.mY.ToString();
                }
            } else {
                mLegendList[index].YString = "-";
            }
            // The rule for dY, bin and hex: "-" when Y is undefined, NotCalculableString when Y is
            // defined but the derived value is missing. Example: Y defined and no valid raw value
            // → bin and hex both show NotCalculableString.
            if (signalInfoDataNet.mYDefined) {
                if (signalInfoDataNet.mDYDefined) {
                    mLegendList[index].DY = signalInfoDataNet.mDY;
                    mLegendList[index].DYString = signalInfoDataNet.mDY.ToString();
                } else {
                    mLegendList[index].DYString = NotCalculableString;
                }
            } else {
                mLegendList[index].DYString = "-";
            }
            if (signalInfoDataNet.mYDefined) {
                if (signalInfoDataNet.mHasValidRawValue) {
                    // Raw value and bit count go through the truncating formatters above, so no
                    // leading zeros are added.
                    mLegendList[index].BinValue = ValueToBinString(signalInfoDataNet.mRawValue, signalInfoDataNet.mBitCount);
                } else {
                    mLegendList[index].BinValue = NotCalculableString;
                }
            } else { 
                mLegendList[index].BinValue = "-";
            }
            if (signalInfoDataNet.mYDefined) {
                if (signalInfoDataNet.mHasValidRawValue) {
                    mLegendList[index].HexValue = ValueToHexString(signalInfoDataNet.mRawValue, signalInfoDataNet.mBitCount);
                } else {
                    mLegendList[index].HexValue = NotCalculableString;
                }
            } else {
                mLegendList[index].HexValue = "-";
            }
            // The difference uses the reverse order: with no difference available it shows
            // NotCalculableString even when Y is undefined, and "-" only when the difference
            // exists but Y does not.
            if (signalInfoDataNet.mYSelMinusYDefined) {
                if (signalInfoDataNet.mYDefined)
                    mLegendList[index].YDiff = signalInfoDataNet.mYSelMinusY.ToString();
                else
                    mLegendList[index].YDiff = "-";
            } else {
                mLegendList[index].YDiff = NotCalculableString;
            }
            // Min and Max depend only on mMinMaxValueDefined, never on whether Y is defined.
            if (signalInfoDataNet.mMinMaxValueDefined) {
                mLegendList[index].Min = signalInfoDataNet.mMinValue.ToString();
            } else {
                mLegendList[index].Min = "-";
            }
            if (signalInfoDataNet.mMinMaxValueDefined) {
                mLegendList[index].Max = signalInfoDataNet.mMaxValue.ToString();
            } else {
                mLegendList[index].Max = "-";
            }

            if (update)
            {
                SetSignalNameShortening();
                ValidateInput();
                // Names are reshortened before the layout refresh so the grid paints the new
                // names.
                this.mGraphicLegendGridView.LayoutChanged();
            }
        }

        /// <summary>
        /// Each bit of changeMask selects one field to copy from the signal info. Each changed
        /// field refreshes only its own cell, with the list index used as the row handle. Example:
        /// ValueMask|MinMask updates Y, Min and, as always, dY. An out-of-range index does nothing.
        /// </summary>
        private void DoSetCurrentLegendData(ref LegendSignalInfoDataNet signalInfoDataNet, Int16 changeMask, int index)
		{
			if (index < 0 || index >= mLegendList.Count)
				return;
			int rowHandle = index;

			// set signal name and unit
			if ((changeMask & UnitMask) != 0)
			{
                // Shortened names include the unit through GetDetails, so shortening is re-run
                // only when the unit really changes.
                if (mLegendList[index].Unit != signalInfoDataNet.mUnit)
                {
				    mLegendList[index].Unit = signalInfoDataNet.mUnit;
                    this.SetSignalNameShortening();
                }
                else
                {
				    mLegendList[index].Unit = signalInfoDataNet.mUnit;
                }
                // The name cell is refreshed because it shows the unit text.
                this.mGraphicLegendGridView.RefreshRowCell(rowHandle, mColName);
			}

			// set Y value of selected signal
			if((changeMask & ValueMask) != 0)
			{
                if (signalInfoDataNet.mYDefined) {
                    mLegendList[index].YValue = signalInfoDataNet.mY;
                    if (signalInfoDataNet.mYSymbolicDefined) {
                        mLegendList[index].YString = signalInfoDataNet.mYSymbolic;
                    } else {
                        mLegendList[index].YString = signalInfoDataNet.mY.ToString();
                    }
                } else { 
                    mLegendList[index].YString = "-";
                }
				mGraphicLegendGridView.RefreshRowCell(rowHandle,mColY);
			}

            // set binary value of selected signal
            if ((changeMask & BinaryMask) != 0)
            {
                // Unlike DoUpdateSignalData, an undefined Y gives NotCalculableString here rather
                // than "-". The BinaryMask bit covers both the binary and the hex cells.
                if (signalInfoDataNet.mYDefined && signalInfoDataNet.mHasValidRawValue)
                {
                    mLegendList[index].BinValue = ValueToBinString(signalInfoDataNet.mRawValue, signalInfoDataNet.mBitCount);
                }
                else
                {
                    mLegendList[index].BinValue = NotCalculableString;
                }
                mGraphicLegendGridView.RefreshRowCell(rowHandle, mColBin);

                // set hex value of selected signal
                if (signalInfoDataNet.mYDefined && signalInfoDataNet.mHasValidRawValue)
                {
                    mLegendList[index].HexValue = ValueToHexString(signalInfoDataNet.mRawValue, signalInfoDataNet.mBitCount);
                }
                else
                {
                    mLegendList[index].HexValue = NotCalculableString;
                }
                mGraphicLegendGridView.RefreshRowCell(rowHandle, mColHex);
            }

			// dY is always not calculable
			mLegendList[index].DYString = NotCalculableString;
            // Written and refreshed on every call, whatever the mask says.
            mGraphicLegendGridView.RefreshRowCell(rowHandle, mColDy);

			// set difference of Y values of signals
			if((changeMask & YSelMinusYMask) != 0)
			{
                // Here an undefined difference shows NotCalculableString, and Y is not consulted.
                if (signalInfoDataNet.mYSelMinusYDefined)
                    mLegendList[index].YDiff = signalInfoDataNet.mYSelMinusY.ToString();
                else
                    mLegendList[index].YDiff = NotCalculableString;
                mGraphicLegendGridView.RefreshRowCell(rowHandle, mColDiffSignals);
			}

            // set minimum value
            if ((changeMask & MinMask) != 0)
            {
                if (signalInfoDataNet.mMinMaxValueDefined)
                    mLegendList[index].Min = signalInfoDataNet.mMinValue.ToString();
                else
                    mLegendList[index].Min = "-";
                mGraphicLegendGridView.RefreshRowCell(rowHandle, mColMin);
            }

            // set maximum value
            if ((changeMask & MaxMask) != 0)
            {
                if (signalInfoDataNet.mMinMaxValueDefined)
                    mLegendList[index].Max = signalInfoDataNet.mMaxValue.ToString();
                else
                    mLegendList[index].Max = "-";
                mGraphicLegendGridView.RefreshRowCell(rowHandle, mColMax);
            }
		}

		/// <summary>
		/// XY mode is decided by the first record alone; an empty list counts as not XY.
		/// </summary>
		private bool IsXYMode()
		{
			if(mLegendList.Count > 0)
			{
				return mLegendList[0].IsXSignal;
			}
			return false;
		}

		/// <summary>
		/// Returns false, meaning the cell can be edited, for four cases: the activate column of a
		/// non-X signal, the color column, the name column, and the X-offset column outside XY
		/// mode. Every other column is always read-only.
		/// </summary>
		private bool IsCellReadOnlyAtAll(LegendPresenter dataRecord, GridColumn column)
		{
			if ((column == mColActivate && !dataRecord.IsXSignal)
				|| column == mColColor 
				|| column == mColName
                || (column == mColXOffset && !IsXYMode()))
				return false;
			else
				return true;
		}

        private bool IsCellReadOnlyByCellContent(LegendPresenter dataRecord, GridColumn column)
		{
				// Invalid records are read-only in every column. Inactive ones stay editable only
				// in the activate column, so a signal can be switched back on.
				return (!dataRecord.IsValid || (column != mColActivate && !dataRecord.IsActive));
		}

		/// <summary>
		/// Does nothing without mGraphicView. Names are fitted to the name column's visible width
		/// minus 10 pixels, using the row font. The Graphics object is disposed by the using block.
		/// </summary>
		private void SetSignalNameShortening()
		{
			if(mGraphicView != null)
			{
				using (Graphics g = mGraphicLegendGridControl.CreateGraphics())
				{
					// get shortened names
					IList<string> shortenedSignalNameList = new List<string>();
					mGraphicView.GetAllShortenedSignalNames(ref shortenedSignalNameList, g, mGraphicLegendGridView.Appearance.Row.Font, mColName.VisibleWidth - 10);

					// update signal names
					if (mLegendList.Count != shortenedSignalNameList.Count)
                    {
						// If the view returns a different count than the legend holds, names are
						// left unchanged and the grid is not refreshed.
						return;
                    }

					for(int i = 0; i < shortenedSignalNameList.Count; i++)
					{
						// The name is set from the shortened name and then extended with the
						// details text, so it can span two lines.
						mLegendList[i].Name = shortenedSignalNameList[i];
                        mLegendList[i].Name += GetDetails(mLegendList[i]);
					}

                    // mIgnoreUpdate is true only while this RefreshData runs.
                    this.mIgnoreUpdate = true;
					this.mGraphicLegendGridView.RefreshData();
                    this.mIgnoreUpdate = false;
				}
			}
		}

        private string GetDetails(LegendPresenter signalOrVariable)
        {
            string details = string.Empty;

            // Details are added only for active signals with a non-empty DetailedNamePart1.
            // Example: part1 "avg", part2 "/s", unit "V" → "\navg V/s"; with part2 empty →
            // "\navg".
            if (signalOrVariable.DetailedNamePart1 != "" && signalOrVariable.IsActive)
            {
                details = details + "\n" + signalOrVariable.DetailedNamePart1;

                if (signalOrVariable.DetailedNamePart2 != "")
                {
                    details = details + " " + signalOrVariable.Unit + signalOrVariable.DetailedNamePart2;
                }
            }

            return details;
        }

		/// <summary>
		/// Handles the grid control's MouseDown event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs">MouseEventArgs</see> instance containing the event data.</param>
		private void mGraphicLegendGridControl_MouseDown(object sender, MouseEventArgs e)
		{
            // The flag is set before the grouping helper handles the same mouse event.
            this.mMouseDownHere = true;

			this.mGroupingUtils.MouseDown(sender, e);
		}
	}
}
