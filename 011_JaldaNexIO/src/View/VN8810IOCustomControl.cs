/*
 * Shows pin settings as a banded grid with two rows: a digital pin row built from
 * config.DigiIOPins[0] and a fixed ground row. Each row carries its own per-column editors and
 * merge flags, which the grid's CustomRowCellEdit and CellMerge handlers look up through
 * GetListIndex. A space key or mouse click in a mode cell goes through ChangeMode, which sets the
 * row's Mode unless that cell's editor is rpiEmpty, then relayouts the grid. Initialize must run
 * after InitializeComponent because it uses the designer-created editors and binding source.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaNex.IO.VN1630IO;
using JaldaNex.IO.View.VN1630IO;
using JaldaNex.IO.Properties;

namespace JaldaNex.IO.View
{
	internal partial class VN8810IOCustomControl : UserControl, IIOControl, ISettingsPage
	{

		/// <summary>
		/// Used as a modulus for the Pin column alignment; with two rows, data row 1 counts as odd.
		/// </summary>
		const int kNumOfRows = 2;

		/// <summary>
		/// Holds the same entries in the same order as the binding source, so GetRow can index it
		/// with a data source row index.
		/// </summary>
		readonly List<IRowEntry> mRows = new List<IRowEntry>();
		readonly IVN1630IOConfig mConfig;
        readonly IConfigObserver mConfigObserver;
        readonly IHelpPageShower mHelpPageShower;
		
		public VN8810IOCustomControl(IVN1630IOConfig config, IConfigObserver configObserver, IHelpPageShower helpPageShower)
		{
            mHelpPageShower = helpPageShower;
			mConfig = config;
		    mConfigObserver = configObserver;
			InitializeComponent();
			Initialize(config);
		}

		/// <summary>
		/// Clicks in columns that map to no mode (Group, Pin, Name, Empty) do nothing.
		/// </summary>
		void ChangeMode(int rowHandle, GridColumn column)
		{
			IOMode mode;
			IRowEntry rowEntry = GetRow(rowHandle);

			if (GetMode(column.Name, out mode))
			{
				int idx = GetListIndex(column.Name);
				if (idx > -1)
				{
					// An rpiEmpty editor marks a cell with no selectable mode for this row; the
					// ground row has it in every mode column, so its Mode never changes here.
					if (rowEntry.EditItems[idx] != rpiEmpty)
					{
						rowEntry.Mode = mode;
						gridView.LayoutChanged();
					}
				}
			}
		}

		/// <summary>
		/// Maps a column name to a position in a row's EditItems and MergedRows arrays; columns
		/// without per-row settings, such as colPin, get -1.
		/// </summary>
		static int GetListIndex(string columnName)
		{
			int listIndex = -1;
			switch (columnName) {
				case "colName":
					listIndex = 0;
					break;
				case "colDisabled":
					listIndex = 1;
					break;
				case "colFunction1":
					listIndex = 2;
					break;
				case "colFunction2":
					listIndex = 3;
					break;
			}
			return listIndex;
		}

		/// <summary>
		/// On false, mode is left at Disabled but callers must ignore it.
		/// </summary>
		static bool GetMode(string columnName, out IOMode mode)
		{
			bool success = true;
			mode = IOMode.Disabled;
			switch (columnName) {
				case "colDisabled":
					mode = IOMode.Disabled;
				break;
				case "colFunction1":
					mode = IOMode.Function1;
				break;
				case "colFunction2":
					mode = IOMode.Function2;
				break;
				default:
					success = false;
				break;
			}
			return success;
		}

		IRowEntry GetRow(int rowHandle)
		{
			return mRows[gridView.GetDataSourceRowIndex(rowHandle)];
		}

		void Initialize(IVN1630IOConfig config)
		{
			mRows.Clear();
            mRowDataBindingSource.Clear();

		    // Passed as the first constructor argument of each row entry, in the order the rows
		    // are added below.
		    int[] rowIndices = new[]
		    {
		        7,
                9,
		    };

		    // Inner arrays are ordered Name, Disabled, Function1, Function2 to match GetListIndex;
		    // the digital row's Function1 cell is rpiEmpty, so only Disabled and Function2 can be
		    // chosen.
		    RepositoryItem[][] editItems = new RepositoryItem[][]
		    {
		        new RepositoryItem[] { rpiSysVarEdit, chkDisabled, rpiEmpty, chkOutputPP },
                new RepositoryItem[] { rpiReadOnlyEdit, rpiEmpty, rpiEmpty, rpiEmpty },
		    };

		    // All flags false, so no cells merge in any column for either row.
		    bool[][] mergedRows = new bool[2][] {
                new bool[4] { false, false, false, false },
                new bool[4] { false, false, false, false },
		    };

            int idxRow = 0;
            mRows.Add(new DigiRowEntry(rowIndices[idxRow++], config.DigiIOPins[0], config));

		    mRows.Add(new DummyRowEntry(rowIndices[idxRow++], LocalStrings.DGND, LocalStrings.GND));

            idxRow = 0;
		    // Pairs arrays with rows by position, so editItems and mergedRows need one entry per
		    // row added above.
		    foreach (IRowEntry rowEntry in mRows)
		    {
		        rowEntry.MergedRows = mergedRows[idxRow];
                rowEntry.EditItems = editItems[idxRow];
                mRowDataBindingSource.Add(rowEntry);
		        rowEntry.Rows = mRows;
		        idxRow++;
		    }
		}

		#region IIOConfigControl

		public Control ConfigControl
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// True only if every row reports valid.
		/// </summary>
		public bool IsValid
		{
			get
			{
				bool isValid = true;
				foreach (IRowEntry rowEntry in mRows)
				{
					if (!rowEntry.IsValid)
					{
						isValid = false;
						break;
					}
				}
				return isValid;
			}
		}

		public bool SettingsAvailable
		{
			get
			{
				return false;
			}
		}

		public void ApplyConfigChanges()
		{
            if (mConfigObserver != null)
            {
                mConfigObserver.ApplyChanges();
            }
        }

		/// <summary>
		/// Reloads each row's values, then forces a relayout so the grid redraws them.
		/// </summary>
		public void InitConfigControl()
		{
			foreach (IRowEntry rowEntry in mRows)
			{
				rowEntry.InitRow();
			}
			gridView.LayoutChanged();
		}

		public IOHelpPages HelpPage
		{
			get
			{
				return IOHelpPages.VNIOPinFunctions;
			}
		}

		void gridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			// Columns with index -1 keep their default editor.
			int idx = GetListIndex(e.Column.Name);

			if (idx > -1)
			{
				e.RepositoryItem = GetRow(e.RowHandle).EditItems[idx];
			}
		}

		void gridView_CellMerge(object sender, CellMergeEventArgs e)
		{
			int idx = -1;
			idx = GetListIndex(e.Column.Name);
			if (idx > -1)
			{
				// Reads the flag of the second row of the compared pair.
				e.Merge = GetRow(e.RowHandle2).MergedRows[idx];
				e.Handled = true;
			}
		}

		void gridView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
		{
			// The grid takes no action of its own for an invalid row.
			e.ExceptionMode = ExceptionMode.NoAction;
		}

		void gridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            // Errors are shown through ErrorMessageShower instead of leaving the event handler.
            try {
                if (e.KeyCode == Keys.Space)
                {
                    ChangeMode(gridView.FocusedRowHandle, gridView.FocusedColumn);
                }
            }
		    catch (Exception ex)
		    {
		        ErrorMessageShower.ShowErrorMessage(ex);
		    }
        }

		void gridView_MouseUp(object sender, MouseEventArgs e)
		{
            try {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = gridView.CalcHitInfo(e.X, e.Y);
                if (hitInfo.InRowCell)
                {
                    ChangeMode(hitInfo.RowHandle, hitInfo.Column);
                }
            } catch (Exception ex) {
                ErrorMessageShower.ShowErrorMessage(ex);
            }
		}

		void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			if ((e.Column.Name.Equals("colName")) && (GetRow(e.RowHandle).ReadOnly))
			{
				System.Drawing.Font f = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Italic);
				e.Appearance.Font = f;
			}
			if ((e.Column.Name.Equals("colPin")))
			{
				// Data row 1 gets centered pin text and row 0 left-aligned text.
				bool isOdd = gridView.GetDataSourceRowIndex(e.RowHandle) % kNumOfRows == 1;
				e.Appearance.TextOptions.HAlignment = isOdd ? DevExpress.Utils.HorzAlignment.Center : DevExpress.Utils.HorzAlignment.Near;
			}
		}
		/// <summary>
		/// Closing the editor right after a check box change commits the value at once instead of
		/// when focus leaves the cell.
		/// </summary>
		void rdgDisabled_EditValueChanged(object sender, EventArgs e)
		{
			gridView.CloseEditor();
		}
		#endregion

		#region ISettingsPage

		public System.Windows.Forms.Control PageControl
		{
			get
			{
				return this;
			}
		}

		public string TabTitle
		{
			get
			{
				return LocalStrings.TabTitle_PinUsage;
			}
		}

		/// <summary>
		/// Does nothing; configuration changes go through ApplyConfigChanges.
		/// </summary>
		public void ApplyChanges()
		{
			
		}

		public void RefreshUiFromModel()
		{
		}

		#endregion
	}
}
