/*
 * Builds a configuration page out of three DevExpress grids: a signals list, plus a property grid
 * and a value-to-color mapping grid that show details for the single selected signal. The
 * constructor wraps each configured object of the component in a presenter kept in mItemList,
 * which is the signals grid's data source. Selection changes and list changes rebuild both detail
 * grids through UpdatePropertiesView. The GetXByRowHandle helpers turn row handles from any grid
 * into bound items. Two context menus and drag and drop change the color mappings, and OnOK
 * commits the presenters' edits back to the underlying objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.StateMonitor.Utils;
using GridView = DevExpress.XtraGrid.Views.Grid.GridView;
using Strings = JaldaNex.StateMonitor.Resources.Strings;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Component;

namespace JaldaNex.StateMonitor.Controls.Configuration
{
	/// <summary>
	/// The host calls OnOK to write edits back and may call SetFocus to select the signal passed to
	/// the constructor.
	/// </summary>
	internal class SignalsConfigurationPage : System.Windows.Forms.UserControl
	{
		#region Attributes
		/// <summary>
		/// Source of the configured objects listed in the signals grid; it is read only in the
		/// constructor.
		/// </summary>
		JaldaNex.StateMonitor.Component.StateMonitorComponent mComponent;
		/// <summary>
		/// Holds one presenter per configured object, in the component's enumeration order, so a
		/// data-source row index is a position in this list; its ListChanged event refreshes the
		/// detail grids.
		/// </summary>
		BindingList<ObjectConfigurationPresenterBase> mItemList;
		/// <summary>
		/// Created in code rather than by the designer, and shared by the mapping grid's color
		/// column and by color-type rows of the property grid.
		/// </summary>
		CustomRepositoryColorEdit mRepositoryItemColorEdit;
		/// <summary>
		/// Handed to ColorMappingEditDialog whenever a value definition is edited.
		/// </summary>
		IStateMonitor mStateMonitor;
		ToolTipController mToolTipControllerSignals;
		/// <summary>
		/// Signal that SelectFocusedSignalRow looks for; null means it keeps the grid's current
		/// focused row instead.
		/// </summary>
		IMonitoredSignal mFocusedSignal;
		/// <summary>
		/// Built over the signals view and its draw-missing and display-mode columns, and fed that
		/// view's mouse-down, mouse-up and cell-change events.
		/// </summary>
		Vector.Common.DevExpress.XtraGridMultiSelectEditService mMultiSelectEditService;
		/// <summary>
		/// Hit info from a plain left press on a mapping row; it is non-null only until a drag
		/// starts or the next press, and it is the payload a drag carries.
		/// </summary>
		GridHitInfo mColorMappingViewDownHitInfo;
		#endregion

		#region Designer Attributes
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip mCMStripColorMappings;
		private System.Windows.Forms.ToolStripMenuItem mTSItemAddValue;
		private System.Windows.Forms.ToolStripMenuItem mTSItemApplyColorSet;
		private System.Windows.Forms.ToolStripMenuItem mTSItemYellow;
		private System.Windows.Forms.ToolStripMenuItem mTSItemGreen;
		private System.Windows.Forms.ToolStripMenuItem mTSItemBlue;
		private System.Windows.Forms.ToolStripMenuItem mTSItemGray;
		private System.Windows.Forms.ToolStripMenuItem mTSItemDeleteSelectedValues;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private DevExpress.XtraGrid.GridControl mGridControlSignals;
		private DevExpress.XtraGrid.Views.Grid.GridView mGridViewSignals;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.GridControl mGridColorMapping;
		private DevExpress.XtraGrid.Views.Grid.GridView mGridViewColorMapping;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnValueDefinition;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit mRepositoryItemButtonEditValue;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnColor;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mRepositoryItemCheckEditProminent;
		private DevExpress.XtraGrid.GridControl mGridControlProperties;
		private DevExpress.XtraGrid.Views.Grid.GridView mGridViewProperties;
		private DevExpress.XtraGrid.Columns.GridColumn colAttributeName;
		private DevExpress.XtraGrid.Columns.GridColumn colAttributeValue;
		private System.Windows.Forms.ContextMenuStrip mCMStripMain;
		private System.Windows.Forms.ToolStripMenuItem mTSItemMainApplyColorSet;
		private System.Windows.Forms.ToolStripMenuItem mTSItemMainYellow;
		private System.Windows.Forms.ToolStripMenuItem mTSItemMainGreen;
		private System.Windows.Forms.ToolStripMenuItem mTSItemMainBlue;
		private System.Windows.Forms.ToolStripMenuItem mTSItemMainGray;
		private System.Windows.Forms.ToolStripMenuItem mTSItemMainApplyColorSettingFromSignals;
		private System.Windows.Forms.ToolStripMenuItem mTSItemResetColorSettings;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem mTSItemMainResetColorSettings;
		private DevExpress.XtraGrid.Columns.GridColumn colDrawMissingData;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mRepositoryItemCheckBoxDrawMissingUpdates;
		private DevExpress.XtraGrid.Columns.GridColumn colDisplayMode;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox mRepositoryItemComboBoxMode;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mRepositoryItemCheckEdit;
		#endregion
		
		#region Constructor
		/// <summary>
		/// InitializeComponent has to run first, because every later step touches controls the
		/// designer code creates.
		/// </summary>
		internal SignalsConfigurationPage(StateMonitorComponent component, IStateMonitor sm, IMonitoredSignal focusedSignal)
		{
			InitializeComponent();
			mStateMonitor = sm;
			mFocusedSignal = focusedSignal;

			// create and adjust tooltip for descriptions of signal errors
			mToolTipControllerSignals = new ToolTipController();
			mGridControlSignals.ToolTipController = mToolTipControllerSignals;
			mToolTipControllerSignals.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(mToolTipControllerSignals_GetActiveObjectInfo);
			
			mRepositoryItemColorEdit = new CustomRepositoryColorEdit();
			mRepositoryItemColorEdit.AutoHeight = false;
			mRepositoryItemColorEdit.Name = "mRepositoryItemColorEdit";
			this.gridColumnColor.ColumnEdit = mRepositoryItemColorEdit;

			mRepositoryItemComboBoxMode.SelectedIndexChanged += new EventHandler(mRepositoryItemComboBoxMode_SelectedIndexChanged);
			// The property grid starts on an empty BindingList because UpdatePropertiesView casts
			// DataSource back to this type and clears and refills it in place instead of replacing
			// it.
			mGridControlProperties.DataSource = new BindingList<ObjectConfigurationProperty>();

			mComponent = component;
			mItemList = new BindingList<ObjectConfigurationPresenterBase>();

			// Items are added before ListChanged is subscribed below, so filling the list does not
			// trigger UpdatePropertiesView.
			foreach (IMonitoredSignal conf in this.mComponent.ConfiguredObjects)
			{
				mItemList.Add(conf.GetConfigurationObject());
			}

			mGridControlSignals.DataSource = mItemList;
			// From here on, any ListChanged notification on the presenter list rebuilds the detail
			// grids.
			mItemList.ListChanged += new ListChangedEventHandler(mItemList_ListChanged);

			// create separate multi select edit service for signals grid
			mMultiSelectEditService = new Vector.Common.DevExpress.XtraGridMultiSelectEditService(mGridViewSignals,
				new DevExpress.XtraGrid.Columns.GridColumn[] 
				{colDrawMissingData, colDisplayMode});

			// No press on a mapping row is pending when the page is first shown.
			mColorMappingViewDownHitInfo = null;
		}
		#endregion

		#region Events

		/// <summary>
		/// Supplies tooltips for the signals grid, and only when no other info is set for it yet;
		/// cells outside data rows, or rows without a presenter, get none.
		/// </summary>
		private void mToolTipControllerSignals_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			if ((e.Info == null) && (e.SelectedControl == mGridControlSignals))
			{
				// get gridView
				GridView view = mGridControlSignals.FocusedView as GridView;

				// calculate gridhit at mouse position
				GridHitInfo hit = view.CalcHitInfo(e.ControlMousePosition);

				// retrieve signal if any hit
				if (hit.InRowCell)
				{
					ObjectConfigurationPresenterBase item = GetSignalByRowHandle(hit.RowHandle);
					if(item != null)
					{
						// For example, row handle 3 over a column gives "3 - " followed by that
						// column's text form.
						string caption = hit.RowHandle.ToString() + " - " + hit.Column.ToString();
						string tipText;
						// Inactive objects show the fixed lost-connection text instead of the
						// presenter's own tooltip text.
						if(item.Item.Active == false)
						{
							tipText = Strings.STR_OBJECT_LOSTDBCONNECTION;
							e.Info = new ToolTipControlInfo(caption, tipText);
						}
						else
						{
							tipText = item.ToolTipText;
							e.Info = new ToolTipControlInfo(caption, tipText);
						}
					}
				}
			}
		}

		/// <summary>
		/// Rebuilding on every list notification keeps the detail grids from showing a presenter
		/// that has changed or gone.
		/// </summary>
		private void mItemList_ListChanged(object sender, ListChangedEventArgs e)
		{
			UpdatePropertiesView();
		}
		
		/// <summary>
		/// Calls CommitData on every presenter without stopping at the first change, and calls
		/// UpdateConfiguration only on those that report a change. For example, with five
		/// presenters of which two changed, UpdateConfiguration runs twice and the result is true;
		/// an empty list returns false.
		/// </summary>
		public bool OnOK()
		{
			bool updated = false;
			foreach (ObjectConfigurationPresenterBase item in mItemList)
			{
				if (item.CommitData())
				{
					updated = true;
					item.Item.UpdateConfiguration();
				}
			}

			return updated;
		}
		/// <summary>
		/// PostEditor writes the in-place editor's value to the bound row right away, so a new
		/// choice counts without the user leaving the cell.
		/// </summary>
		private void mRepositoryItemComboBoxMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.mGridViewSignals.PostEditor();
		}

		/// <summary>
		/// Posts the checkbox value immediately, in the same way as the display-mode combo box.
		/// </summary>
		private void mRepositoryItemCheckBoxDrawMissingUpdates_CheckedChanged(object sender, EventArgs e)
		{
			this.mGridViewSignals.PostEditor();
		}

		private void mRepositoryItemComboBoxColorThemes_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.mGridViewSignals.PostEditor();
		}

		/// <summary>
		/// Display-mode choices depend on the focused signal's renderer type. The one shared combo
		/// box therefore has its items refilled just before its editor opens on that column; other
		/// columns are left alone.
		/// </summary>
		private void mGridViewSignals_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			ObjectConfigurationPresenterBase item = GetSignalByRowHandle(mGridViewSignals.FocusedRowHandle);
			if (item != null)
			{
				if (e.Column == this.colDisplayMode)
				{
					this.mRepositoryItemComboBoxMode.Items.Clear();
					this.mRepositoryItemComboBoxMode.Items.AddRange(ValueDisplayModePresenter.GetValues(item.Item.RendererType));
				}
			}
		}

		/// <summary>
		/// GridHelper paints each signals cell from the row's presenter; rows without a presenter
		/// keep default drawing.
		/// </summary>
		private void mGridViewSignals_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			ObjectConfigurationPresenterBase item = GetSignalByRowHandle(e.RowHandle);
			if (item != null)
			{
				GridHelper.DrawSignalConfigurationNameCell(item, e);
			}
		}

		/// <summary>
		/// AllowFocus is a column-wide setting, so it is set again on every row change from the
		/// newly focused presenter. Draw-missing follows whether the renderer type is writeable,
		/// and display mode follows whether the object is active.
		/// </summary>
		private void mGridViewSignals_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			ObjectConfigurationPresenterBase item = GetSignalByRowHandle(mGridViewSignals.FocusedRowHandle);
			if (item != null)
			{
				colDrawMissingData.OptionsColumn.AllowFocus = item.RendererTypeWriteable;
				colDisplayMode.OptionsColumn.AllowFocus = item.Item.Active;
			}
		}

		/// <summary>
		/// Cancels every editor for inactive objects, including columns that are still focusable.
		/// </summary>
		private void mGridViewSignals_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ObjectConfigurationPresenterBase item = GetSignalByRowHandle(mGridViewSignals.FocusedRowHandle);
			if (item != null)
			{
				if (item.Item.Active == false)
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// The detail grids only show content when exactly one signals row is selected.
		/// </summary>
		private void mGridViewSignals_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			UpdatePropertiesView();
		}
		/// <summary>
		/// Mouse down, mouse up and cell value changes are passed unchanged to the multi-select
		/// service.
		/// </summary>
		private void mGridViewSignals_MouseDown(object sender, MouseEventArgs e)
		{
			mMultiSelectEditService.MouseDown(e);
		}

		private void mGridViewSignals_MouseUp(object sender, MouseEventArgs e)
		{
			mMultiSelectEditService.MouseUp(e);
		}

		private void mGridViewSignals_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			mMultiSelectEditService.CellValueChanged(e);
		}

		/// <summary>
		/// Rows that resolve to no property, such as after the list has been cleared, are left to
		/// default drawing.
		/// </summary>
		private void mGridViewProperties_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			ObjectConfigurationProperty config = GetPropertyByRowHandle(e.RowHandle);
			if (config == null) 
				return;
			GridHelper.DrawPropertyCell(config, e);
		}

		/// <summary>
		/// Chooses the value-column editor per row: color properties get the shared color editor
		/// and checkbox properties get the check editor. Any other property keeps the column's
		/// default editor.
		/// </summary>
		private void mGridViewProperties_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			ObjectConfigurationProperty config = GetPropertyByRowHandle(e.RowHandle);
			if (config == null) 
				return;
			if (e.Column == colAttributeValue)
			{
				if (config is ColorEditProperty)
				{
					e.RepositoryItem = mRepositoryItemColorEdit;
				}
				else if (config is CheckBoxProperty)
				{
					e.RepositoryItem = mRepositoryItemCheckEdit;
				}
			}
		}

		/// <summary>
		/// Stops read-only properties from opening an editor even when their cell is reached.
		/// </summary>
		private void mGridViewProperties_ShowingEditor(object sender, CancelEventArgs e)
		{
			ObjectConfigurationProperty config = GetPropertyByRowHandle(mGridViewProperties.FocusedRowHandle);
			if (config != null && config.ReadOnly == true)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// The value column is focusable only when the focused property is writable; this is
		/// column-wide, so it is reset on each row change.
		/// </summary>
		private void mGridViewProperties_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			ObjectConfigurationProperty config = GetPropertyByRowHandle(mGridViewProperties.FocusedRowHandle);
			if (config != null)
			{
				colAttributeValue.OptionsColumn.AllowFocus = !config.ReadOnly;
			}
		}
		/// <summary>
		/// Posts the checkbox value at once so the property row is updated without leaving the
		/// cell.
		/// </summary>
		private void mRepositoryItemCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			this.mGridViewProperties.PostEditor();
		}
		/// <summary>
		/// GridHelper paints each mapping cell from its presenter.
		/// </summary>
		private void mGridViewColorMapping_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			ValueConfigurationPresenter mapping = GetColorMappingByRowHandle(e.RowHandle);
			if (mapping != null)
			{
				GridHelper.DrawColorMappingCell(mapping, e);
			}
		}

		/// <summary>
		/// A mapping whose value definitions are disabled opens no editor in any column.
		/// </summary>
		private void mGridViewColorMapping_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ValueConfigurationPresenter mapping = GetColorMappingByRowHandle(mGridViewColorMapping.FocusedRowHandle);
			if (mapping != null)
			{
				if (mapping.ColorValueDefinitionsEnabled == false)
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// EditorShowMode is view-wide, so it is switched on each column change: check-box columns
		/// open on mouse down and every other column opens on mouse up. A null column keeps the
		/// last mode.
		/// </summary>
		private void mGridViewColorMapping_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
		{
			if (e.FocusedColumn == null)
				return;

			// avoids automatical hiding of checkbox editor after selection change
			if (e.FocusedColumn.ColumnEdit is RepositoryItemCheckEdit)
			{
				this.mGridViewColorMapping.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
			}
			else
			{
				this.mGridViewColorMapping.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
			}
		}
		/// <summary>
		/// Both mapping columns take focus only when the focused mapping allows value definitions;
		/// the setting is reset for each row.
		/// </summary>
		private void mGridViewColorMapping_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			ValueConfigurationPresenter mapping = GetColorMappingByRowHandle(mGridViewColorMapping.FocusedRowHandle);
			if (mapping != null)
			{
				this.gridColumnValueDefinition.OptionsColumn.AllowFocus = mapping.ColorValueDefinitionsEnabled;
				this.gridColumnColor.OptionsColumn.AllowFocus = mapping.ColorValueDefinitionsEnabled;
			}

		}
		/// <summary>
		/// Edits the first selected-or-focused mapping of the first selected-or-focused signal, so
		/// rows[0] needs at least one handle in each grid. If the dialog returns OK, its Config is
		/// passed to UpdateValueConfig; otherwise nothing changes.
		/// </summary>
		private void mRepositoryItemButtonEditValue_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			List<int> rows = GridHelper.GetSelectedAndFocusedRowHandles(mGridViewSignals);
			ObjectConfigurationPresenterBase signal = GetSignalByRowHandle(rows[0]);
			rows = GridHelper.GetSelectedAndFocusedRowHandles(mGridViewColorMapping);
			ValueConfigurationPresenter mapping = GetColorMappingByRowHandle(rows[0]);

			// The dialog receives the underlying object, the mapping's owner and the state
			// monitor.
			ColorMappingEditDialog editDlg = new ColorMappingEditDialog(signal.Item, mapping.Owner, mStateMonitor);
			if (editDlg.ShowDialog() == DialogResult.OK)
			{
				signal.UpdateValueConfig(editDlg.Config);
			}
		}

		/// <summary>
		/// Posts the check state at once so the mapping row is updated immediately.
		/// </summary>
		private void mRepositoryItemCheckEditProminent_CheckedChanged(object sender, EventArgs e)
		{
			this.mGridViewColorMapping.PostEditor();
		}

		/// <summary>
		/// Posts a new color at once so the mapping row is updated immediately.
		/// </summary>
		private void mRepositoryItemColorEdit_ColorChanged(object sender, EventArgs e)
		{
			this.mGridViewColorMapping.PostEditor();
		}

		#region Drag And Drop Handling
		
		// handling drag and drop
		private void mGridViewColorMapping_MouseDown(object sender, MouseEventArgs e)
		{
			// Any press first clears a pending drag. A press with a modifier key held never
			// records one, and only a left press inside a data row (handle 0 or more) is kept.
			GridView view = sender as GridView;
			mColorMappingViewDownHitInfo = null;
			GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
			if (ModifierKeys != Keys.None)
				return;
			if (e.Button == System.Windows.Forms.MouseButtons.Left && hitInfo.RowHandle >= 0 && hitInfo.InRow && hitInfo.RowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
				mColorMappingViewDownHitInfo = hitInfo;
		}

		private void mGridViewColorMapping_MouseMove(object sender, MouseEventArgs e)
		{
			// Starts a drag once the pointer leaves a system drag rectangle centred on the press
			// point. For example, with a 4x4 drag size and a press at (100,50), the rectangle
			// covers x 98..101 and y 48..51, so moving to (103,50) starts a Move drag that carries
			// the hit info.
			GridView view = sender as GridView;
			if (e.Button == System.Windows.Forms.MouseButtons.Left && mColorMappingViewDownHitInfo != null)
			{
				Size dragSize = SystemInformation.DragSize;
				Rectangle dragRect = new Rectangle(
					new Point(mColorMappingViewDownHitInfo.HitPoint.X - dragSize.Width / 2,
					mColorMappingViewDownHitInfo.HitPoint.Y - dragSize.Height / 2), 
					dragSize);
				if (!dragRect.Contains(new Point(e.X, e.Y)))
				{
					view.GridControl.DoDragDrop(mColorMappingViewDownHitInfo, DragDropEffects.Move);
					// Cleared after the drag, so the next drag needs a new press.
					mColorMappingViewDownHitInfo = null;
				}
			}
		}

		/// <summary>
		/// Data that is not a GridHitInfo leaves Effect unchanged. A hit info over a valid row
		/// other than the source row allows Move, and anything else gets None.
		/// </summary>
		private void mGridColorMapping_DragOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(GridHitInfo)))
			{
				GridHitInfo hit = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;
				if (hit == null)
					return;
				GridControl grid = sender as GridControl;
				GridView view = grid.MainView as GridView;
				// Drag coordinates are in screen space, so they are converted to grid client
				// coordinates before the hit test.
				GridHitInfo downHit = view.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
				if (downHit.InRow && downHit.RowHandle != hit.RowHandle && downHit.RowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
					e.Effect = DragDropEffects.Move;
				else
					e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Moves the dragged row onto the row under the pointer; DragOver only allowed Move over a
		/// different valid row.
		/// </summary>
		private void mGridColorMapping_DragDrop(object sender, DragEventArgs e)
		{
			GridControl grid = sender as GridControl;
			GridView currView = grid.MainView as GridView;
			GridHitInfo draggedHit = e.Data.GetData(typeof(GridHitInfo)) as GridHitInfo;
			GridHitInfo downHit = currView.CalcHitInfo(grid.PointToClient(new Point(e.X, e.Y)));
			int sourceRowHandle = draggedHit.RowHandle;
			int targetRowHandle = downHit.RowHandle;
			MoveRow(sourceRowHandle, targetRowHandle);
		}

		// Helper function for drag and drop
		private void MoveRow(int sourceRowHandle, int targetRowHandle)
		{
			// Dropping a row onto itself changes nothing.
			if (sourceRowHandle == targetRowHandle)
				return;

			// Row handles become presenters, and their owners are then located in the focused
			// signal's Mappings list. For example, a row at index 3 dropped on index 1 gives
			// MoveValueConfiguration(3, 1, owner).
			ValueConfigurationPresenter source = GetColorMappingByRowHandle(sourceRowHandle);
			ValueConfigurationPresenter target = GetColorMappingByRowHandle(targetRowHandle);
			ObjectConfigurationPresenterBase signal = GetSignalByRowHandle(mGridViewSignals.FocusedRowHandle);
			
			int sourceIndex = signal.ColorConfiguration.Mappings.IndexOf(source.Owner);
			int targetIndex = signal.ColorConfiguration.Mappings.IndexOf(target.Owner);

			signal.MoveValueConfiguration(sourceIndex, targetIndex, source.Owner);

			// avoids move color mapping row out of current view
			UpdatePropertiesView();
		}
		#endregion
		#endregion

		#region Get Data
		/// <summary>
		/// Clears the property list in place and unbinds the mapping grid first, so zero or several
		/// selected rows leave both grids empty. With exactly one selected row that has a
		/// presenter, the properties are refilled and the mappings are bound to
		/// GetValueConfigurations.
		/// </summary>
		private void UpdatePropertiesView()
		{
			List<int> rowHandles = GridHelper.GetSelectedRowHandles(mGridViewSignals);
			BindingList<ObjectConfigurationProperty> props = mGridControlProperties.DataSource as BindingList<ObjectConfigurationProperty>;

			props.Clear();
			// While unbound, GetColorMappingByRowHandle returns null for every handle.
			this.mGridColorMapping.DataSource = null;

			if (rowHandles.Count == 1)
			{
				ObjectConfigurationPresenterBase item = GetSignalByRowHandle(rowHandles[0]);
				if (item != null)
				{
					foreach (ObjectConfigurationProperty conf in item.GetProperties())
					{
						props.Add(conf);
					}

					this.mGridColorMapping.DataSource = item.GetValueConfigurations();
					// Forces the view to re-read its rows, even when the same list is bound again.
					mGridColorMapping.RefreshDataSource();
				}
			}
		}
		/// <summary>
		/// GetDataSourceRowIndex maps a visible row handle to a list index, so sorting does not
		/// affect the result. Null comes back when there is no source, the list is empty, or the
		/// handle has no data row (negative index).
		/// </summary>
		private ObjectConfigurationPresenterBase GetSignalByRowHandle(int rowHandle)
		{
			if (mGridViewSignals.DataSource == null)
				return null;
			BindingList<ObjectConfigurationPresenterBase> dataSource = mGridViewSignals.DataSource as BindingList<ObjectConfigurationPresenterBase>;
			int currentRow = mGridViewSignals.GetDataSourceRowIndex(rowHandle);

			if ((dataSource.Count > 0) && (currentRow >= 0))
			{
				return dataSource[currentRow];
			}

			return null;
		}
		/// <summary>
		/// Resolves each handle in order and drops those without a presenter, so the result can be
		/// shorter than the input.
		/// </summary>
		private List<ObjectConfigurationPresenterBase> GetSignalsByRowHandles(List<int> rows)
		{
			List<ObjectConfigurationPresenterBase> selectedColors = new List<ObjectConfigurationPresenterBase>();
			ObjectConfigurationPresenterBase temp;

			foreach (int row in rows)
			{
				temp = GetSignalByRowHandle(row);
				if (temp != null)
				{
					selectedColors.Add(temp);
				}
			}

			return selectedColors;
		}
		/// <summary>
		/// Same lookup as GetSignalByRowHandle, for the property grid.
		/// </summary>
		private ObjectConfigurationProperty GetPropertyByRowHandle(int rowHandle)
		{
			if (this.mGridViewProperties.DataSource == null)
				return null;
			BindingList<ObjectConfigurationProperty> dataSource = mGridViewProperties.DataSource as BindingList<ObjectConfigurationProperty>;
			int currentRow = mGridViewProperties.GetDataSourceRowIndex(rowHandle);

			if ((dataSource.Count > 0) && (currentRow >= 0))
			{
				return dataSource[currentRow];
			}

			return null;
		}
		/// <summary>
		/// Same lookup for the mapping grid; it gives null whenever that grid is unbound, which is
		/// the case unless exactly one signal is selected.
		/// </summary>
		private ValueConfigurationPresenter GetColorMappingByRowHandle(int rowHandle)
		{
			if (this.mGridViewColorMapping.DataSource == null)
				return null;
			BindingList<ValueConfigurationPresenter> dataSource = mGridViewColorMapping.DataSource as BindingList<ValueConfigurationPresenter>;
			int currentRow = mGridViewColorMapping.GetDataSourceRowIndex(rowHandle);

			if ((dataSource.Count > 0) && (currentRow >= 0))
			{
				return dataSource[currentRow];
			}

			return null;
		}

		/// <summary>
		/// Resolves each handle in order and drops unresolved ones; the result feeds DeleteValues.
		/// </summary>
		private List<ValueConfigurationPresenter> GetColorMappingsByRowHandles(List<int> rows)
		{
			List<ValueConfigurationPresenter> selectedColors = new List<ValueConfigurationPresenter>();
			ValueConfigurationPresenter temp;

			foreach (int row in rows)
			{
				temp = GetColorMappingByRowHandle(row);
				if (temp != null)
				{
					selectedColors.Add(temp);
				}
			}

			return selectedColors;
		}
		#endregion
		
		#region Context Menu
		/// <summary>
		/// Handles both the mapping menu and its color-set submenu, always for the focused signal.
		/// Theme items copy a color set; Add appends a value and focuses the last row; Delete
		/// removes the selected mappings and moves focus to the first row.
		/// </summary>
		private void mContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			ObjectConfigurationPresenterBase signal = GetSignalByRowHandle(mGridViewSignals.FocusedRowHandle);
			if (signal != null)
			{
				if (e.ClickedItem == this.mTSItemYellow)
				{
					signal.CopyFromTheme(ColorSetType.Yellow);
				}
				else if (e.ClickedItem == this.mTSItemGreen)
				{
					signal.CopyFromTheme(ColorSetType.Green);
				}
				else if (e.ClickedItem == this.mTSItemBlue)
				{
					signal.CopyFromTheme(ColorSetType.Blue);
				}
				else if (e.ClickedItem == this.mTSItemGray)
				{
					signal.CopyFromTheme(ColorSetType.Gray);
				}
				else if (e.ClickedItem == this.mTSItemAddValue)
				{
					signal.AddNewValue();
					if (this.mGridViewColorMapping.RowCount > 0)
					{
						// The new value is taken to be last: with 4 configurations, index 3 is
						// turned into a handle and selected only if that handle lies in 0..3.
						int rowHandle = this.mGridViewColorMapping.GetRowHandle(signal.GetValueConfigurations().Count - 1);
						if (rowHandle >= 0 && rowHandle < signal.GetValueConfigurations().Count)
						{
							this.mGridViewColorMapping.SelectRow(rowHandle);
							this.mGridViewColorMapping.FocusedRowHandle = rowHandle;
						}
					}
				}
				else if (e.ClickedItem == this.mTSItemDeleteSelectedValues)
				{
					List<int> rows = GridHelper.GetSelectedRowHandles(this.mGridViewColorMapping);
					List<ValueConfigurationPresenter> mappings = GetColorMappingsByRowHandles(rows);
					signal.DeleteValues(mappings);

					// After a delete, focus goes to the first remaining row; an empty grid gets no
					// focus.
					if (this.mGridViewColorMapping.RowCount > 0)
					{
						this.mGridViewColorMapping.SelectRow(0);
						this.mGridViewColorMapping.FocusedRowHandle = 0;
					}
				}
			}
		}

		/// <summary>
		/// Restores default colors for the focused signal only after a Yes answer; No leaves the
		/// settings as they are.
		/// </summary>
		private void mTSItemResetColorSettings_Click(object sender, EventArgs e)
		{
			ObjectConfigurationPresenterBase signal = GetSignalByRowHandle(mGridViewSignals.FocusedRowHandle);
			if (signal != null)
			{
				if (MessageBox.Show(JaldaNex.StateMonitor.Resources.Strings.STR_QUESTION_RESET_COLOR_SETTINGS, JaldaNex.StateMonitor.Resources.Strings.STR_CAPTION_RESET_COLOR_SETTINGS, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
				{
					signal.ColorConfiguration.InitializeDefaultColorDefinitions();
				}
			}
		}

		/// <summary>
		/// Focuses the mapping grid first, then enables the mapping menu only when exactly one
		/// active signal is selected. In that case Add is on, Delete needs a selected or focused
		/// mapping, and color set and reset need at least one mapping. With two selected signals,
		/// for example, every item is off.
		/// </summary>
		void mContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
            mGridViewColorMapping.Focus();

			List<int> rowHandles = GridHelper.GetSelectedRowHandles(this.mGridViewSignals);
			List<ObjectConfigurationPresenterBase> item = ObjectConfigurationPresenterBase.GetActiveItems(GetSignalsByRowHandles(rowHandles));
			int numberOfTransitionStateSignals = 0;
			int numberOfRectangleStateSignals = 0;

			foreach (ObjectConfigurationPresenterBase signal in item)
			{
				if (signal.StateType.TypeFlag == DrawType.RectState)
					numberOfRectangleStateSignals++;
			}

			if ((item.Count == 1) && (numberOfTransitionStateSignals == 0))
			{
				mTSItemAddValue.Enabled = true;
				mTSItemDeleteSelectedValues.Enabled = GridHelper.GetSelectedAndFocusedRowHandles(mGridViewColorMapping).Count > 0;
				mTSItemApplyColorSet.Enabled = (item[0].ColorConfiguration.Mappings.Count > 0);
				mTSItemResetColorSettings.Enabled = (item[0].ColorConfiguration.Mappings.Count > 0);
			}
			else
			{
				mTSItemAddValue.Enabled = false;
				mTSItemDeleteSelectedValues.Enabled = false;
				mTSItemApplyColorSet.Enabled = false;
				mTSItemResetColorSettings.Enabled = false;
			}
		}

		/// <summary>
		/// Applies the clicked theme to every selected signal that GetActiveRectangleItems keeps;
		/// if that list is empty, nothing happens.
		/// </summary>
		private void mCMStripMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			List<int> rowHandles = GridHelper.GetSelectedRowHandles(this.mGridViewSignals);
			List<ObjectConfigurationPresenterBase> selectedSignals = ObjectConfigurationPresenterBase.GetActiveRectangleItems(GetSignalsByRowHandles(rowHandles));
			if(selectedSignals.Count > 0)
			{
				if(e.ClickedItem == this.mTSItemMainYellow)
				{
					foreach(ObjectConfigurationPresenterBase currentSignal in selectedSignals)
					{
						currentSignal.CopyFromTheme(ColorSetType.Yellow);
					}
				}
				else if(e.ClickedItem == this.mTSItemMainGreen)
				{
					foreach(ObjectConfigurationPresenterBase currentSignal in selectedSignals)
					{
						currentSignal.CopyFromTheme(ColorSetType.Green);
					}
				}
				else if(e.ClickedItem == this.mTSItemMainBlue)
				{
					foreach(ObjectConfigurationPresenterBase currentSignal in selectedSignals)
					{
						currentSignal.CopyFromTheme(ColorSetType.Blue);
					}
				}
				else if(e.ClickedItem == this.mTSItemMainGray)
				{
					foreach(ObjectConfigurationPresenterBase currentSignal in selectedSignals)
					{
						currentSignal.CopyFromTheme(ColorSetType.Gray);
					}
				}
			}
		}

		/// <summary>
		/// One confirmation covers every selected active rectangle signal, and each one is then
		/// reset to default colors.
		/// </summary>
		private void mTSItemMainResetColorSettings_Click(object sender, EventArgs e)
		{
			List<int> rowHandles = GridHelper.GetSelectedRowHandles(this.mGridViewSignals);
			List<ObjectConfigurationPresenterBase> selectedSignals = ObjectConfigurationPresenterBase.GetActiveRectangleItems(GetSignalsByRowHandles(rowHandles));
			if (selectedSignals.Count > 0)
			{
				if (MessageBox.Show(JaldaNex.StateMonitor.Resources.Strings.STR_QUESTION_RESET_COLOR_SETTINGS, JaldaNex.StateMonitor.Resources.Strings.STR_CAPTION_RESET_COLOR_SETTINGS, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
				{
					foreach (ObjectConfigurationPresenterBase currentSignal in selectedSignals)
					{
						currentSignal.ColorConfiguration.InitializeDefaultColorDefinitions();
					}
				}
			}
		}

		/// <summary>
		/// Stores the presenter in Tag so that the drop-down click handler can recover the source
		/// signal.
		/// </summary>
		static public ToolStripItem CreateMenuItem(ObjectConfigurationPresenterBase item)
		{
			ToolStripMenuItem menuItem = new ToolStripMenuItem();
			menuItem.Text = item.Item.DisplayName;
			menuItem.Tag = item;
			if (item.Item.Symbol != null)
			{
				menuItem.Image = item.Item.Symbol;
			}

			return menuItem;
		}

		/// <summary>
		/// Appends one item per presenter in list order without clearing existing items, so callers
		/// clear the drop-down first; an empty list adds nothing.
		/// </summary>
		static public void CreateMenuItems(List<ObjectConfigurationPresenterBase> commands, ToolStripMenuItem ownerMenu)
		{
			if (commands.Count == 0)
				return;

			ToolStripItem temp;
			foreach (ObjectConfigurationPresenterBase cmd in commands)
			{
				temp = CreateMenuItem(cmd);

				ownerMenu.DropDownItems.Add(temp);
			}
		}

		/// <summary>
		/// Copies all color settings from the clicked signal, taken from Tag, to each selected
		/// signal drawn as a rectangle state; signals of any other type are skipped.
		/// </summary>
		private void mTSItemMainApplyColorSettingFromSignals_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			ObjectConfigurationPresenterBase sourceSignal = e.ClickedItem.Tag as ObjectConfigurationPresenterBase;
			List<int> rowHandles = GridHelper.GetSelectedRowHandles(this.mGridViewSignals);
			List<ObjectConfigurationPresenterBase> targetSignals = this.GetSignalsByRowHandles(rowHandles);

			foreach (ObjectConfigurationPresenterBase targetSignal in targetSignals)
			{
				if (targetSignal.StateType.TypeFlag == DrawType.RectState)
				{
					targetSignal.ColorConfiguration.CopyAllSettingsFrom(sourceSignal.ColorConfiguration);
				}
			}
		}

		/// <summary>
		/// Counts the active selected signals that are drawn as rectangle states. "Apply from
		/// signals" also needs more than one configured object, and theme and reset need at least
		/// one such signal. When they are enabled, the source drop-down is rebuilt from every other
		/// presenter: with 4 configured and 1 selected, it lists the other 3.
		/// </summary>
		void mCMStripMain_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			List<int> rowHandles = GridHelper.GetSelectedRowHandles(this.mGridViewSignals);
			List<ObjectConfigurationPresenterBase> item = ObjectConfigurationPresenterBase.GetActiveItems(GetSignalsByRowHandles(rowHandles));
			int numberOfTransitionStateSignals = 0;

			foreach (ObjectConfigurationPresenterBase signal in item)
			{
				if (signal.StateType.TypeFlag == DrawType.RectState)
					numberOfTransitionStateSignals++;
			}

			if ((mItemList.Count == 1) || (item.Count == 0))
			{
				mTSItemMainApplyColorSettingFromSignals.Enabled = false;
			}
			else if (numberOfTransitionStateSignals > 0)
			{
				mTSItemMainApplyColorSettingFromSignals.Enabled = true;
			}
			else
			{
				mTSItemMainApplyColorSettingFromSignals.Enabled = false;
			}
			

			if ((item.Count == 0) || (numberOfTransitionStateSignals == 0))
			{
				mTSItemMainApplyColorSet.Enabled = false;
				mTSItemMainResetColorSettings.Enabled = false;
			}
			else
			{
				mTSItemMainApplyColorSet.Enabled = true;
				mTSItemMainResetColorSettings.Enabled = true;
				mTSItemMainApplyColorSettingFromSignals.DropDownItems.Clear();
				List<ObjectConfigurationPresenterBase> allotherItems = new List<ObjectConfigurationPresenterBase>();
				foreach (ObjectConfigurationPresenterBase signal in mItemList)
				{
					// IndexOf compares by reference here, so the active selected presenters are
					// left out of the source list.
					if (item.IndexOf(signal) == -1)
					{
						allotherItems.Add(signal);
					}
				}
				CreateMenuItems(allotherItems, this.mTSItemMainApplyColorSettingFromSignals);
			}
		}

		#endregion

		#region Set Focus On SignalsConfigPage
		/// <summary>
		/// Focuses the grid control and then its view before selecting, so the chosen row shows as
		/// focused in the active grid.
		/// </summary>
		internal void SetFocus()
		{
			mGridControlSignals.Focus();
			mGridViewSignals.Focus();
			SelectFocusedSignalRow();
		}

		/// <summary>
		/// Clears the selection, then finds mFocusedSignal's presenter by reference and selects and
		/// focuses its row. A missing match or a negative handle leaves nothing selected. Every
		/// selection change here also rebuilds the detail grids through SelectionChanged.
		/// </summary>
		private void SelectFocusedSignalRow()
		{
			mGridViewSignals.ClearSelection();
			if (mFocusedSignal != null)
			{
				foreach (ObjectConfigurationPresenterBase item in this.mItemList)
				{
					if (item.Item == mFocusedSignal)
					{
						int rowHandle = mGridViewSignals.GetRowHandle(mItemList.IndexOf(item));
						if (rowHandle < 0)
						{
							break;
						}
						mGridViewSignals.SelectRow(rowHandle);
						mGridViewSignals.FocusedRowHandle = rowHandle;
						break;
					}
				}
			}
			else
			{
				mGridViewSignals.SelectRow(mGridViewSignals.FocusedRowHandle);
			}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Detaches the handlers that were attached in code and disposes the tooltip controller
		/// that the constructor created. It then disposes the designer container before the base
		/// dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				mRepositoryItemColorEdit.ColorChanged -= new EventHandler(mRepositoryItemColorEdit_ColorChanged);
				mRepositoryItemComboBoxMode.SelectedIndexChanged -= new EventHandler(mRepositoryItemComboBoxMode_SelectedIndexChanged);
			}
			if (disposing && (mToolTipControllerSignals != null))
			{
				mToolTipControllerSignals.GetActiveObjectInfo -= new ToolTipControllerGetActiveObjectInfoEventHandler(mToolTipControllerSignals_GetActiveObjectInfo);
				mToolTipControllerSignals.Dispose();
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Designer code that builds the controls, menus, editors and event wiring. Columns bind by
		/// FieldName to presenter properties: DisplayName, DrawMissingUpdates and DisplayMode for
		/// signals; ValueText and AssignedColor for mappings; Attribute and Value for properties.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignalsConfigurationPage));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.mGridControlSignals = new DevExpress.XtraGrid.GridControl();
			this.mCMStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mTSItemMainApplyColorSet = new System.Windows.Forms.ToolStripMenuItem();
			this.mTSItemMainYellow = new System.Windows.Forms.ToolStripMenuItem();
			this.mTSItemMainGreen = new System.Windows.Forms.ToolStripMenuItem();
			this.mTSItemMainBlue = new System.Windows.Forms.ToolStripMenuItem();
			this.mTSItemMainGray = new System.Windows.Forms.ToolStripMenuItem();
			this.mTSItemMainApplyColorSettingFromSignals = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mTSItemMainResetColorSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.mGridViewSignals = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDrawMissingData = new DevExpress.XtraGrid.Columns.GridColumn();
			this.mRepositoryItemCheckBoxDrawMissingUpdates = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colDisplayMode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.mRepositoryItemComboBoxMode = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.mGridColorMapping = new DevExpress.XtraGrid.GridControl();
			this.mCMStripColorMappings = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mTSItemAddValue = new System.Windows.Forms.ToolStripMenuItem();
			this.mTSItemDeleteSelectedValues = new System.Windows.Forms.ToolStripMenuItem();
			this.mTSItemApplyColorSet = new System.Windows.Forms.ToolStripMenuItem();
			this.mTSItemYellow = new System.Windows.Forms.ToolStripMenuItem();
			this.mTSItemGreen = new System.Windows.Forms.ToolStripMenuItem();
			this.mTSItemBlue = new System.Windows.Forms.ToolStripMenuItem();
			this.mTSItemGray = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mTSItemResetColorSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.mGridViewColorMapping = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumnValueDefinition = new DevExpress.XtraGrid.Columns.GridColumn();
			this.mRepositoryItemButtonEditValue = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.gridColumnColor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.mRepositoryItemCheckEditProminent = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.mGridControlProperties = new DevExpress.XtraGrid.GridControl();
			this.mGridViewProperties = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colAttributeName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAttributeValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.mRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mGridControlSignals)).BeginInit();
			this.mCMStripMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mGridViewSignals)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemCheckBoxDrawMissingUpdates)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemComboBoxMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mGridColorMapping)).BeginInit();
			this.mCMStripColorMappings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mGridViewColorMapping)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemButtonEditValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemCheckEditProminent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mGridControlProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mGridViewProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemCheckEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.mGridControlSignals);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.mGridColorMapping);
			this.splitContainer1.Panel2.Controls.Add(this.mGridControlProperties);
			this.splitContainer1.TabStop = false;
			// 
			// mGridControlSignals
			// 
			this.mGridControlSignals.ContextMenuStrip = this.mCMStripMain;
			resources.ApplyResources(this.mGridControlSignals, "mGridControlSignals");
			this.mGridControlSignals.MainView = this.mGridViewSignals;
			this.mGridControlSignals.Name = "mGridControlSignals";
			this.mGridControlSignals.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.mRepositoryItemCheckBoxDrawMissingUpdates,
				this.mRepositoryItemComboBoxMode});
			this.mGridControlSignals.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.mGridViewSignals});
			// 
			// mCMStripMain
			// 
			this.mCMStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mTSItemMainApplyColorSet,
				this.mTSItemMainApplyColorSettingFromSignals,
				this.toolStripSeparator2,
				this.mTSItemMainResetColorSettings});
			this.mCMStripMain.Name = "mCMStripMain";
			resources.ApplyResources(this.mCMStripMain, "mCMStripMain");
			this.mCMStripMain.Opening += new System.ComponentModel.CancelEventHandler(this.mCMStripMain_Opening);
			this.mCMStripMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mCMStripMain_ItemClicked);
			// 
			// mTSItemMainApplyColorSet
			// 
			this.mTSItemMainApplyColorSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mTSItemMainYellow,
				this.mTSItemMainGreen,
				this.mTSItemMainBlue,
				this.mTSItemMainGray});
			this.mTSItemMainApplyColorSet.Name = "mTSItemMainApplyColorSet";
			resources.ApplyResources(this.mTSItemMainApplyColorSet, "mTSItemMainApplyColorSet");
			this.mTSItemMainApplyColorSet.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mCMStripMain_ItemClicked);
			// 
			// mTSItemMainYellow
			// 
			this.mTSItemMainYellow.Name = "mTSItemMainYellow";
			resources.ApplyResources(this.mTSItemMainYellow, "mTSItemMainYellow");
			this.mTSItemMainYellow.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mCMStripMain_ItemClicked);
			// 
			// mTSItemMainGreen
			// 
			this.mTSItemMainGreen.Name = "mTSItemMainGreen";
			resources.ApplyResources(this.mTSItemMainGreen, "mTSItemMainGreen");
			// 
			// mTSItemMainBlue
			// 
			this.mTSItemMainBlue.Name = "mTSItemMainBlue";
			resources.ApplyResources(this.mTSItemMainBlue, "mTSItemMainBlue");
			// 
			// mTSItemMainGray
			// 
			this.mTSItemMainGray.Name = "mTSItemMainGray";
			resources.ApplyResources(this.mTSItemMainGray, "mTSItemMainGray");
			// 
			// mTSItemMainApplyColorSettingFromSignals
			// 
			this.mTSItemMainApplyColorSettingFromSignals.Name = "mTSItemMainApplyColorSettingFromSignals";
			resources.ApplyResources(this.mTSItemMainApplyColorSettingFromSignals, "mTSItemMainApplyColorSettingFromSignals");
			this.mTSItemMainApplyColorSettingFromSignals.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mTSItemMainApplyColorSettingFromSignals_DropDownItemClicked);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// mTSItemMainResetColorSettings
			// 
			this.mTSItemMainResetColorSettings.Name = "mTSItemMainResetColorSettings";
			resources.ApplyResources(this.mTSItemMainResetColorSettings, "mTSItemMainResetColorSettings");
			this.mTSItemMainResetColorSettings.Click += new System.EventHandler(this.mTSItemMainResetColorSettings_Click);
			// 
			// mGridViewSignals
			// 
			this.mGridViewSignals.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewSignals.Appearance.EvenRow.BackColor")));
			this.mGridViewSignals.Appearance.EvenRow.Options.UseBackColor = true;
			this.mGridViewSignals.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewSignals.Appearance.HideSelectionRow.BackColor")));
			this.mGridViewSignals.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridViewSignals.Appearance.HideSelectionRow.ForeColor")));
			this.mGridViewSignals.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.mGridViewSignals.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.mGridViewSignals.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewSignals.Appearance.HorzLine.BackColor")));
			this.mGridViewSignals.Appearance.HorzLine.Options.UseBackColor = true;
			this.mGridViewSignals.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewSignals.Appearance.VertLine.BackColor")));
			this.mGridViewSignals.Appearance.VertLine.Options.UseBackColor = true;
			this.mGridViewSignals.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colName,
				this.colDrawMissingData,
				this.colDisplayMode});
			this.mGridViewSignals.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.mGridViewSignals.GridControl = this.mGridControlSignals;
			this.mGridViewSignals.Name = "mGridViewSignals";
			this.mGridViewSignals.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.mGridViewSignals.OptionsBehavior.ImmediateUpdateRowPosition = false;
			this.mGridViewSignals.OptionsCustomization.AllowColumnMoving = false;
			this.mGridViewSignals.OptionsCustomization.AllowFilter = false;
			this.mGridViewSignals.OptionsMenu.EnableColumnMenu = false;
			this.mGridViewSignals.OptionsMenu.EnableFooterMenu = false;
			this.mGridViewSignals.OptionsMenu.EnableGroupPanelMenu = false;
			this.mGridViewSignals.OptionsSelection.MultiSelect = true;
			this.mGridViewSignals.OptionsView.EnableAppearanceEvenRow = true;
			this.mGridViewSignals.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.mGridViewSignals.OptionsView.ShowGroupPanel = false;
			this.mGridViewSignals.OptionsView.ShowIndicator = false;
			this.mGridViewSignals.PaintStyleName = "WindowsXP";
			this.mGridViewSignals.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridViewSignals_CustomDrawCell);
			this.mGridViewSignals.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGridViewSignals_CustomRowCellEditForEditing);
			this.mGridViewSignals.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.mGridViewSignals_SelectionChanged);
			this.mGridViewSignals.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewSignals_ShowingEditor);
			this.mGridViewSignals.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewSignals_FocusedRowChanged);
			this.mGridViewSignals.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.mGridViewSignals_CellValueChanged);
			this.mGridViewSignals.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridViewSignals_MouseDown);
			this.mGridViewSignals.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mGridViewSignals_MouseUp);
			// 
			// colName
			// 
			resources.ApplyResources(this.colName, "colName");
			this.colName.FieldName = "DisplayName";
			this.colName.Name = "colName";
			this.colName.OptionsColumn.AllowEdit = false;
			this.colName.OptionsColumn.AllowFocus = false;
			this.colName.OptionsColumn.AllowMove = false;
			this.colName.OptionsColumn.ReadOnly = true;
			// 
			// colDrawMissingData
			// 
			resources.ApplyResources(this.colDrawMissingData, "colDrawMissingData");
			this.colDrawMissingData.ColumnEdit = this.mRepositoryItemCheckBoxDrawMissingUpdates;
			this.colDrawMissingData.FieldName = "DrawMissingUpdates";
			this.colDrawMissingData.Name = "colDrawMissingData";
			// 
			// mRepositoryItemCheckBoxDrawMissingUpdates
			// 
			resources.ApplyResources(this.mRepositoryItemCheckBoxDrawMissingUpdates, "mRepositoryItemCheckBoxDrawMissingUpdates");
			this.mRepositoryItemCheckBoxDrawMissingUpdates.Name = "mRepositoryItemCheckBoxDrawMissingUpdates";
			this.mRepositoryItemCheckBoxDrawMissingUpdates.CheckedChanged += new System.EventHandler(this.mRepositoryItemCheckBoxDrawMissingUpdates_CheckedChanged);
			// 
			// colDisplayMode
			// 
			resources.ApplyResources(this.colDisplayMode, "colDisplayMode");
			this.colDisplayMode.ColumnEdit = this.mRepositoryItemComboBoxMode;
			this.colDisplayMode.FieldName = "DisplayMode";
			this.colDisplayMode.Name = "colDisplayMode";
			// 
			// mRepositoryItemComboBoxMode
			// 
			resources.ApplyResources(this.mRepositoryItemComboBoxMode, "mRepositoryItemComboBoxMode");
			this.mRepositoryItemComboBoxMode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepositoryItemComboBoxMode.Buttons"))))});
			this.mRepositoryItemComboBoxMode.Name = "mRepositoryItemComboBoxMode";
			this.mRepositoryItemComboBoxMode.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// mGridColorMapping
			// 
			this.mGridColorMapping.AllowDrop = true;
			this.mGridColorMapping.ContextMenuStrip = this.mCMStripColorMappings;
			resources.ApplyResources(this.mGridColorMapping, "mGridColorMapping");
			this.mGridColorMapping.MainView = this.mGridViewColorMapping;
			this.mGridColorMapping.Name = "mGridColorMapping";
			this.mGridColorMapping.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.mRepositoryItemButtonEditValue,
				this.mRepositoryItemCheckEditProminent});
			this.mGridColorMapping.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.mGridViewColorMapping});
			this.mGridColorMapping.DragDrop += new System.Windows.Forms.DragEventHandler(this.mGridColorMapping_DragDrop);
			this.mGridColorMapping.DragOver += new System.Windows.Forms.DragEventHandler(this.mGridColorMapping_DragOver);
			// 
			// mCMStripColorMappings
			// 
			this.mCMStripColorMappings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mTSItemAddValue,
				this.mTSItemDeleteSelectedValues,
				this.mTSItemApplyColorSet,
				this.toolStripSeparator1,
				this.mTSItemResetColorSettings});
			this.mCMStripColorMappings.Name = "mContextMenuStrip";
			resources.ApplyResources(this.mCMStripColorMappings, "mCMStripColorMappings");
			this.mCMStripColorMappings.Opening += new System.ComponentModel.CancelEventHandler(this.mContextMenuStrip_Opening);
			this.mCMStripColorMappings.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mContextMenuStrip_ItemClicked);
			// 
			// mTSItemAddValue
			// 
			this.mTSItemAddValue.Name = "mTSItemAddValue";
			resources.ApplyResources(this.mTSItemAddValue, "mTSItemAddValue");
			// 
			// mTSItemDeleteSelectedValues
			// 
			this.mTSItemDeleteSelectedValues.Name = "mTSItemDeleteSelectedValues";
			resources.ApplyResources(this.mTSItemDeleteSelectedValues, "mTSItemDeleteSelectedValues");
			// 
			// mTSItemApplyColorSet
			// 
			this.mTSItemApplyColorSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mTSItemYellow,
				this.mTSItemGreen,
				this.mTSItemBlue,
				this.mTSItemGray});
			this.mTSItemApplyColorSet.Name = "mTSItemApplyColorSet";
			resources.ApplyResources(this.mTSItemApplyColorSet, "mTSItemApplyColorSet");
			this.mTSItemApplyColorSet.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mContextMenuStrip_ItemClicked);
			// 
			// mTSItemYellow
			// 
			this.mTSItemYellow.Name = "mTSItemYellow";
			resources.ApplyResources(this.mTSItemYellow, "mTSItemYellow");
			// 
			// mTSItemGreen
			// 
			this.mTSItemGreen.Name = "mTSItemGreen";
			resources.ApplyResources(this.mTSItemGreen, "mTSItemGreen");
			// 
			// mTSItemBlue
			// 
			this.mTSItemBlue.Name = "mTSItemBlue";
			resources.ApplyResources(this.mTSItemBlue, "mTSItemBlue");
			// 
			// mTSItemGray
			// 
			this.mTSItemGray.Name = "mTSItemGray";
			resources.ApplyResources(this.mTSItemGray, "mTSItemGray");
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// mTSItemResetColorSettings
			// 
			this.mTSItemResetColorSettings.Name = "mTSItemResetColorSettings";
			resources.ApplyResources(this.mTSItemResetColorSettings, "mTSItemResetColorSettings");
			this.mTSItemResetColorSettings.Click += new System.EventHandler(this.mTSItemResetColorSettings_Click);
			// 
			// mGridViewColorMapping
			// 
			this.mGridViewColorMapping.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewColorMapping.Appearance.EvenRow.BackColor")));
			this.mGridViewColorMapping.Appearance.EvenRow.Options.UseBackColor = true;
			this.mGridViewColorMapping.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewColorMapping.Appearance.HideSelectionRow.BackColor")));
			this.mGridViewColorMapping.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridViewColorMapping.Appearance.HideSelectionRow.ForeColor")));
			this.mGridViewColorMapping.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.mGridViewColorMapping.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.mGridViewColorMapping.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewColorMapping.Appearance.HorzLine.BackColor")));
			this.mGridViewColorMapping.Appearance.HorzLine.Options.UseBackColor = true;
			this.mGridViewColorMapping.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewColorMapping.Appearance.VertLine.BackColor")));
			this.mGridViewColorMapping.Appearance.VertLine.Options.UseBackColor = true;
			this.mGridViewColorMapping.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.gridColumnValueDefinition,
				this.gridColumnColor});
			this.mGridViewColorMapping.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.mGridViewColorMapping.GridControl = this.mGridColorMapping;
			this.mGridViewColorMapping.Name = "mGridViewColorMapping";
			this.mGridViewColorMapping.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.mGridViewColorMapping.OptionsBehavior.ImmediateUpdateRowPosition = false;
			this.mGridViewColorMapping.OptionsCustomization.AllowColumnMoving = false;
			this.mGridViewColorMapping.OptionsCustomization.AllowFilter = false;
			this.mGridViewColorMapping.OptionsMenu.EnableColumnMenu = false;
			this.mGridViewColorMapping.OptionsMenu.EnableFooterMenu = false;
			this.mGridViewColorMapping.OptionsMenu.EnableGroupPanelMenu = false;
			this.mGridViewColorMapping.OptionsSelection.MultiSelect = true;
			this.mGridViewColorMapping.OptionsView.EnableAppearanceEvenRow = true;
			this.mGridViewColorMapping.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.mGridViewColorMapping.OptionsView.ShowGroupPanel = false;
			this.mGridViewColorMapping.OptionsView.ShowIndicator = false;
			this.mGridViewColorMapping.PaintStyleName = "WindowsXP";
			this.mGridViewColorMapping.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridViewColorMapping_CustomDrawCell);
			this.mGridViewColorMapping.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewColorMapping_ShowingEditor);
			this.mGridViewColorMapping.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewColorMapping_FocusedRowChanged);
			this.mGridViewColorMapping.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.mGridViewColorMapping_FocusedColumnChanged);
			this.mGridViewColorMapping.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mGridViewColorMapping_MouseDown);
			this.mGridViewColorMapping.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mGridViewColorMapping_MouseMove);
			// 
			// gridColumnValueDefinition
			// 
			resources.ApplyResources(this.gridColumnValueDefinition, "gridColumnValueDefinition");
			this.gridColumnValueDefinition.ColumnEdit = this.mRepositoryItemButtonEditValue;
			this.gridColumnValueDefinition.FieldName = "ValueText";
			this.gridColumnValueDefinition.Name = "gridColumnValueDefinition";
			// 
			// mRepositoryItemButtonEditValue
			// 
			resources.ApplyResources(this.mRepositoryItemButtonEditValue, "mRepositoryItemButtonEditValue");
			this.mRepositoryItemButtonEditValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.mRepositoryItemButtonEditValue.Name = "mRepositoryItemButtonEditValue";
			this.mRepositoryItemButtonEditValue.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.mRepositoryItemButtonEditValue_ButtonClick);
			// 
			// gridColumnColor
			// 
			resources.ApplyResources(this.gridColumnColor, "gridColumnColor");
			this.gridColumnColor.FieldName = "AssignedColor";
			this.gridColumnColor.Name = "gridColumnColor";
			// 
			// mRepositoryItemCheckEditProminent
			// 
			resources.ApplyResources(this.mRepositoryItemCheckEditProminent, "mRepositoryItemCheckEditProminent");
			this.mRepositoryItemCheckEditProminent.Name = "mRepositoryItemCheckEditProminent";
			this.mRepositoryItemCheckEditProminent.CheckedChanged += new System.EventHandler(this.mRepositoryItemCheckEditProminent_CheckedChanged);
			// 
			// mGridControlProperties
			// 
			resources.ApplyResources(this.mGridControlProperties, "mGridControlProperties");
			this.mGridControlProperties.MainView = this.mGridViewProperties;
			this.mGridControlProperties.Name = "mGridControlProperties";
			this.mGridControlProperties.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.mRepositoryItemCheckEdit});
			this.mGridControlProperties.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.mGridViewProperties});
			// 
			// mGridViewProperties
			// 
			this.mGridViewProperties.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewProperties.Appearance.HideSelectionRow.BackColor")));
			this.mGridViewProperties.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridViewProperties.Appearance.HideSelectionRow.ForeColor")));
			this.mGridViewProperties.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.mGridViewProperties.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.mGridViewProperties.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewProperties.Appearance.HorzLine.BackColor")));
			this.mGridViewProperties.Appearance.HorzLine.Options.UseBackColor = true;
			this.mGridViewProperties.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridViewProperties.Appearance.VertLine.BackColor")));
			this.mGridViewProperties.Appearance.VertLine.Options.UseBackColor = true;
			this.mGridViewProperties.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colAttributeName,
				this.colAttributeValue});
			this.mGridViewProperties.GridControl = this.mGridControlProperties;
			resources.ApplyResources(this.mGridViewProperties, "mGridViewProperties");
			this.mGridViewProperties.Name = "mGridViewProperties";
			this.mGridViewProperties.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.mGridViewProperties.OptionsBehavior.ImmediateUpdateRowPosition = false;
			this.mGridViewProperties.OptionsCustomization.AllowColumnMoving = false;
			this.mGridViewProperties.OptionsCustomization.AllowFilter = false;
			this.mGridViewProperties.OptionsMenu.EnableColumnMenu = false;
			this.mGridViewProperties.OptionsMenu.EnableFooterMenu = false;
			this.mGridViewProperties.OptionsMenu.EnableGroupPanelMenu = false;
			this.mGridViewProperties.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.mGridViewProperties.OptionsView.ShowGroupPanel = false;
			this.mGridViewProperties.OptionsView.ShowIndicator = false;
			this.mGridViewProperties.PaintStyleName = "WindowsXP";
			this.mGridViewProperties.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.mGridViewProperties_CustomDrawCell);
			this.mGridViewProperties.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.mGridViewProperties_CustomRowCellEdit);
			this.mGridViewProperties.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mGridViewProperties_ShowingEditor);
			this.mGridViewProperties.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mGridViewProperties_FocusedRowChanged);
			// 
			// colAttributeName
			// 
			resources.ApplyResources(this.colAttributeName, "colAttributeName");
			this.colAttributeName.FieldName = "Attribute";
			this.colAttributeName.Name = "colAttributeName";
			this.colAttributeName.OptionsColumn.AllowEdit = false;
			this.colAttributeName.OptionsColumn.AllowFocus = false;
			this.colAttributeName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colAttributeName.OptionsColumn.ReadOnly = true;
			// 
			// colAttributeValue
			// 
			resources.ApplyResources(this.colAttributeValue, "colAttributeValue");
			this.colAttributeValue.FieldName = "Value";
			this.colAttributeValue.Name = "colAttributeValue";
			this.colAttributeValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			// 
			// mRepositoryItemCheckEdit
			// 
			resources.ApplyResources(this.mRepositoryItemCheckEdit, "mRepositoryItemCheckEdit");
			this.mRepositoryItemCheckEdit.Name = "mRepositoryItemCheckEdit";
			this.mRepositoryItemCheckEdit.CheckedChanged += new System.EventHandler(this.mRepositoryItemCheckEdit_CheckedChanged);
			// 
			// SignalsConfigurationPage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer1);
			this.Name = "SignalsConfigurationPage";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mGridControlSignals)).EndInit();
			this.mCMStripMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mGridViewSignals)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemCheckBoxDrawMissingUpdates)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemComboBoxMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mGridColorMapping)).EndInit();
			this.mCMStripColorMappings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mGridViewColorMapping)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemButtonEditValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemCheckEditProminent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mGridControlProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mGridViewProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemCheckEdit)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
