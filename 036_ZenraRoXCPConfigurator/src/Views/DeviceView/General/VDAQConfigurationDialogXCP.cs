/*
 * Runs a modal dialog for editing a device's DAQ events and DAQ lists in two DevExpress grids.
 * Each grid can switch between the A2L-derived data, which is read-only, and custom data, which
 * can be edited. InitControl copies the device's A2L and custom collections into working lists.
 * Each grid then shows presenter objects rebuilt from the working list that its radio button
 * selects. Add, remove and reset change the working lists and record removed items separately, and
 * the OK handler passes all of it back to the device and marks the project dirty. InitControl must
 * run before the dialog is shown, because the handlers use the fields it creates.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils.Drawing;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Error;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Properties;
using Vector.Common.DevExpress;
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Public;
using Vector.McModule;

namespace ZenraRo.XCPConfigurator.Views.DeviceView.General
{
	internal class VDAQConfigurationDialogXCP : Form
	{
		private VDevice mDevice;

		private VDaqEventPresenterList mDaqEventPresenterList;
		private VDaqEventList mA2LDaqEventList;
		private VDaqEventList mCustomDaqEventList;
		/// <summary>
		/// Holds events that were in the device's custom list and were removed here, so
		/// UpdateCustomDAQEventLists can drop them when OK is pressed.
		/// </summary>
		private IList<VDaqEvent> mRemovedDaqEventsList;

		/// <summary>
		/// The two masks are ORed into an event's property byte, so DAQ alone gives 4 and DAQ+STIM
		/// gives 4|8 = 12.
		/// </summary>
		private readonly byte kPropertyBitDaqSupport = 4; // DAQ-BIT in property
		private readonly byte kPropertyBitStimSupport = 8; // STIM-BIT in property

		/// <summary>
		/// These are static, so every InitControl call replaces them and all dialog instances see
		/// the items built by the most recent call, through the static properties.
		/// </summary>
		private static VDaqEventDirectionItem mDaqEventDirectionDaq;
		private static VDaqEventDirectionItem mDaqEventDirectionDaqStim;

		private VDaqListPresenterList mDaqListPresenterList;
		private IList<VDaqList> mA2LDaqLists;
		private IList<VDaqList> mCustomDaqLists;
		/// <summary>
		/// Holds DAQ lists that were in the device's custom lists and were removed here, handed to
		/// UpdateDaqLists when OK is pressed.
		/// </summary>
		private IList<VDaqList> mRemovedDaqLists;

		private XtraGridGeneralService mDaqEventViewGeneralService;
		private XtraGridMultiSelectEditService mMultiSelectEditServiceDaqEvents;

		private XtraGridGeneralService mDaqListViewGeneralService;
		private XtraGridMultiSelectEditService mMultiSelectEditServiceDaqLists;

		private System.ComponentModel.IContainer components;
		private TableLayoutPanel mTblLayoutPanelDaqConfig;
		private GroupBox mGroupBoxDaqEvents;
		private GroupBox mGroupBoxDaqLists;
		private Button mBtnEventPlus;
		private Button mBtnEventsReset;
		private Button mBtnEventMinus;
		private GridControl mDaqEventGridControl;
		private GridView mDaqEventGridView;
		private GridColumn mColEventName;
		private GridColumn mColEventChannel;
		private GridColumn mColRate;
		private GridColumn mColUnit;
		private GridControl mDaqListGridControl;
		private GridView mDaqListGridView;
		private GridColumn mColDaqListNr;
		private GridColumn mColListEventChannel;
		private GridColumn mColDaqCanId;
		private GridColumn mColNumberODTs;
		private Button mBtnListPlus;
		private Button mBtnListReset;
		private Button mBtnListMinus;
		private TableLayoutPanel mTblLayoutPanelDaqEvents;
		private Panel mPanel1DaqEvents;
		private TableLayoutPanel mTblLaoyutPanelDaqLists;
		private Panel mPanel1DaqLists;
		private Panel mPanelOkCancel;
		private Button mBtnOk;
		private Button mBtnCancel;
		private SplitContainer mSplitContainer;
		private RepositoryItemComboBox mComboBoxUnit;
		private RadioButton mRadioBtnCustomEvents;
		private RadioButton mRadioBtnA2LEvents;
		private RadioButton mRadioBtnCustomDaqLists;
		private RadioButton mRadioBtnA2LDaqLists;
		private GridColumn mColPriority;
		private RepositoryItemComboBox mComboBoxDirection;
		private GridColumn mColDaqStim;
		private GridColumn mColMaxOdtEntry;
		private GridColumn mColDaqListMode;
		private RepositoryItemComboBox mComboBoxDaqStimMode;
		private RepositoryItemComboBox mComboBoxEventChannel;
		private ComboBox mComboBoxDynamicStatic;
		private Button mBtnHelp;
		private ToolTip mToolTipXCP;

		public VDAQConfigurationDialogXCP()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Order matters here. Setting a radio button's Checked fires its CheckedChanged handler,
		/// which rebuilds the grids. At that point the event dictionaries are still empty and
		/// mDaqListPresenterList is still null, so the grids only fill after the lists are loaded
		/// further down.
		/// </summary>
		internal void InitControl(VDevice device)
		{
			mDevice = device;
			VDAQConfigurationUtilities.InitControlsLayout(mDaqEventGridControl, mDaqEventGridView, mDaqListGridControl, mDaqListGridView, mComboBoxUnit);

			// - Init DAQ Event List -
			mDaqEventPresenterList = new VDaqEventPresenterList();
			mDaqEventGridControl.DataSource = mDaqEventPresenterList;

			mA2LDaqEventList = new VDaqEventList();
			mCustomDaqEventList = new VDaqEventList();
			mRemovedDaqEventsList = new List<VDaqEvent>();

			// Setting this may fire rdBtnA2LEvents_CheckedChanged, which sets the button states
			// and calls InitDaqListsDataSource while mDaqListPresenterList is null.
			mRadioBtnA2LEvents.Checked = device.Data.DaqConfigurationSettings.UseA2LDaqEvents;
			mRadioBtnCustomEvents.Checked = !device.Data.DaqConfigurationSettings.UseA2LDaqEvents;

			//Service for keyboard navigation
			mDaqEventViewGeneralService = new XtraGridGeneralService(mDaqEventGridView);

			//Service for multi able column edit
			mMultiSelectEditServiceDaqEvents = new XtraGridMultiSelectEditService(mDaqEventGridView, mColRate, mColUnit, mColDaqStim);

			// combobox for column DAQ/STIM
			byte dirProperty = 0;
			// dirProperty is 4 for the DAQ item and then becomes 4|8 = 12 for the DAQ/STIM item.
			dirProperty |= kPropertyBitDaqSupport;

			mDaqEventDirectionDaq = new VDaqEventDirectionItem(dirProperty);
			dirProperty |= kPropertyBitStimSupport;
			mDaqEventDirectionDaqStim = new VDaqEventDirectionItem(dirProperty);

			mComboBoxDirection.Items.Add(mDaqEventDirectionDaq);
			mComboBoxDirection.Items.Add(mDaqEventDirectionDaqStim);
			InitDaqEventLists();
			InitDaqEventsDataSource();

			// - Init DAQ Lists -
			mRadioBtnA2LDaqLists.Checked = device.Data.DaqConfigurationSettings.UseA2LDaqLists;
			mRadioBtnCustomDaqLists.Checked = !device.Data.DaqConfigurationSettings.UseA2LDaqLists;

			mComboBoxDynamicStatic.Items.Add(Resources.StrDynamic);
			mComboBoxDynamicStatic.Items.Add(Resources.StrStatic);
			mComboBoxDynamicStatic.Items.Add(Resources.StrPredefined);

			mComboBoxDaqStimMode.Items.Add(Resources.StrDAQ);
			mComboBoxDaqStimMode.Items.Add(Resources.StrDAQSTIM);

			// The indexes follow the order in which items were added: 0 dynamic, 1 static, 2
			// predefined. The predefined flag wins over the dynamic flag. Setting SelectedIndex
			// fires cmbBoxDynamicStatic_SelectedIndexChanged, which enables or locks the list
			// controls.
			if (device.Data.DaqConfigurationSettings.UsePredefinedDaqLists)
			{
				mComboBoxDynamicStatic.SelectedIndex = 2;
			}
			else if (device.Data.DaqConfigurationSettings.UseDaqListsDynamic)
			{
				mComboBoxDynamicStatic.SelectedIndex = 0;
			}
			else
			{
				mComboBoxDynamicStatic.SelectedIndex = 1;
			}


			// Hide column CanID for XCPonEth and XCPonFlr
			if (mDevice.XcpType == XcpType.XcpOnFlexRay || mDevice.XcpType == XcpType.XcpOnEthernet)
			{
				mColDaqCanId.Visible = false;
			}
			else
			{
				mColDaqCanId.Visible = true;
			}

			mDaqListPresenterList = new VDaqListPresenterList();
			mDaqListGridControl.DataSource = mDaqListPresenterList;

			mA2LDaqLists = new List<VDaqList>();
			mCustomDaqLists = new List<VDaqList>();
			mRemovedDaqLists = new List<VDaqList>();

			//Service for keyboard navigation in grid DAQ lists
			mDaqListViewGeneralService = new XtraGridGeneralService(mDaqListGridView);

			//Service for multi able column edit for grid DAQ lists
			mMultiSelectEditServiceDaqLists = new XtraGridMultiSelectEditService(mDaqListGridView, mColListEventChannel, mColDaqCanId, mColNumberODTs, mColMaxOdtEntry, mColDaqListMode);

			// These must run after the event dictionaries are filled, because each list presenter
			// is given one of those dictionaries.
			InitDaqLists();
			InitDaqListsDataSource();
		}

		/// <summary>
		/// F1 and the help button both open the same DAQ help.
		/// </summary>
		private void VDAQConfigurationDialogXCP_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			VCallbackProvider.Instance.ShowDAQHelp();
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			VCallbackProvider.Instance.ShowDAQHelp();
		}
		
		#region DAQ Events
		/// <summary>
		/// Keys the working dictionaries by DaqEventId, so two events with the same id keep only
		/// the one enumerated last. The stored objects are the device's own event instances, not
		/// copies.
		/// </summary>
		private void InitDaqEventLists()
		{
			mA2LDaqEventList.Clear();
			foreach (VDaqEvent daqEvent in mDevice.DaqEventListA2L.Values)
			{
				mA2LDaqEventList[daqEvent.DaqEventId] = daqEvent;
			}


			mCustomDaqEventList.Clear();
			foreach (VDaqEvent daqEvent in mDevice.DaqEventListCustom.Values)
			{
				mCustomDaqEventList[daqEvent.DaqEventId] = daqEvent;
			}
		}

		/// <summary>
		/// Unsubscribes the old presenters before clearing, so discarded presenters no longer call
		/// back into the dialog. It then builds one presenter per event in the dictionary selected
		/// by the A2L/custom radio button.
		/// </summary>
		private void InitDaqEventsDataSource()
		{
			if (mDaqEventPresenterList.Count > 0)
			{
				foreach (VDaqEventPresenter presenter in mDaqEventPresenterList)
				{
					presenter.DaqEventIdChanged -= DaqEventPresenter_DaqEventIdChanged;
					presenter.DaqEventNameChanged -= DaqEventPresenter_DaqEventNameChanged;
				}

				mDaqEventPresenterList.Clear();
			}

			VDaqEventList currentDaqEventList = mRadioBtnA2LEvents.Checked ? mA2LDaqEventList : mCustomDaqEventList;
			foreach (VDaqEvent daqEvent in currentDaqEventList.Values)
			{
				var presenter = new VDaqEventPresenter(daqEvent);

				presenter.DaqEventIdChanged += DaqEventPresenter_DaqEventIdChanged;
				presenter.DaqEventNameChanged += DaqEventPresenter_DaqEventNameChanged;

				mDaqEventPresenterList.Add(presenter);
			}
			Refresh();
		}
		#endregion

		#region DAQ Lists
		/// <summary>
		/// Copies references to the device's A2L and custom DAQ lists into the working lists.
		/// </summary>
		private void InitDaqLists()
		{
			mA2LDaqLists.Clear();

			foreach (VDaqList daqList in mDevice.DaqListsA2l)
			{
				mA2LDaqLists.Add(daqList);
			}

			mCustomDaqLists.Clear();

			foreach (VDaqList daqList in mDevice.DaqListsCustom)
			{
				mCustomDaqLists.Add(daqList);
			}
		}

		/// <summary>
		/// The null guard covers calls from the radio handlers during InitControl, before the
		/// presenter list exists. Each presenter gets the event dictionary chosen by the events
		/// radio button, not the lists radio button, so channel lookups follow the event selection.
		/// </summary>
		private void InitDaqListsDataSource()
		{
			if (mDaqListPresenterList == null)
			{
				return;
			}

			if (mDaqListPresenterList.Count > 0)
			{
				mDaqListPresenterList.Clear();
			}

			IList<VDaqList> currentDaqLists = mRadioBtnA2LDaqLists.Checked ? mA2LDaqLists : mCustomDaqLists;
			foreach (var list in currentDaqLists)
			{
				if (mRadioBtnA2LEvents.Checked)
				{
					mDaqListPresenterList.Add(new VDaqListPresenter(list, mA2LDaqEventList, mDevice));
				}
				else
				{
					mDaqListPresenterList.Add(new VDaqListPresenter(list, mCustomDaqEventList, mDevice));
				}
			}
		}
		#endregion

		#region Properties
		public static VDaqEventDirectionItem DaqEventDirectionDaq
		{
			get { return mDaqEventDirectionDaq; }
		}

		public static VDaqEventDirectionItem DaqEventDirectionDaqStim
		{
			get { return mDaqEventDirectionDaqStim; }
		}
		#endregion

		#region DaqEvent CustomGrid events

		/// <summary>
		/// Reverts an id edit that collides with another row. For example, with channels 1 and 2,
		/// changing the second row to 1 finds a match and sets it back to "2". The dictionary key
		/// is not updated here; btnOk_Click re-keys the entries.
		/// </summary>
		private void DaqEventPresenter_DaqEventIdChanged(VDaqEventPresenter presenter, UInt16 oldChannel)
		{
			foreach (VDaqEventPresenter pres in mDaqEventPresenterList)
			{
				if (pres != presenter && pres.Channel == presenter.Channel)
				{
					presenter.Channel = oldChannel.ToString();
				}
			}
			Refresh();
		}

		private void DaqEventPresenter_DaqEventNameChanged()
		{
			Refresh();
		}

		/// <summary>
		/// Closing the editor commits a combo box pick as soon as it is made, instead of waiting
		/// for the cell to lose focus.
		/// </summary>
		private void ComboBoxDaqEventView_SelectedIndexChanged(object sender, EventArgs e)
		{
			mDaqEventGridView.CloseEditor();
		}

		/// <summary>
		/// Blocks every cell editor in the event grid while A2L events are shown.
		/// </summary>
		private void mDaqEventGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (mRadioBtnA2LEvents.Checked)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// In A2L mode, draws the Unit and DAQ/STIM dropdown buttons as disabled so the read-only
		/// state is visible. The actual blocking is done by ShowingEditor.
		/// </summary>
		private void mDaqEventGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (mRadioBtnA2LEvents.Checked)
			{
				if (e.Column == mColUnit || e.Column == mColDaqStim)
				{
					DrawDisabledEditors(e);
				}
			}
		}

		/// <summary>
		/// Only combo box columns are handled, and only the first editor button is greyed. The
		/// state change applies to this paint pass alone.
		/// </summary>
		private void DrawDisabledEditors(RowCellCustomDrawEventArgs e)
		{
			if (e.Column.ColumnEdit is RepositoryItemComboBox)
			{
				var cellInfo = (ComboBoxViewInfo)((GridCellInfo)e.Cell).ViewInfo;
				var rItem = (RepositoryItemComboBox)e.Column.ColumnEdit;

				if (cellInfo != null && rItem != null && rItem.Buttons.Count != 0)
				{
					EditorButtonObjectInfoArgs buttonInfo = cellInfo.ButtonInfoByButton(rItem.Buttons[0]);
					if (buttonInfo != null)
					{
						buttonInfo.State = ObjectState.Disabled;
					}
				}
			}
		}

		/// <summary>
		/// Both services are created in InitControl, so the null checks cover mouse events that
		/// arrive before it runs.
		/// </summary>
		private void mDaqEventGridView_MouseDown(object sender, MouseEventArgs e)
		{
			if (mDaqEventViewGeneralService != null)
			{
				mDaqEventViewGeneralService.MouseDown(e);
			}

			if (mMultiSelectEditServiceDaqEvents != null)
			{
				mMultiSelectEditServiceDaqEvents.MouseDown(e);
			}
		}

		private void mDaqEventGridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			if (mDaqEventViewGeneralService != null)
			{
				mDaqEventViewGeneralService.FocusedColumnChanged(e);
			}
		}

		private void mDaqEventGridControl_Load(object sender, EventArgs e)
		{
			if (mDaqEventViewGeneralService != null)
			{
				mDaqEventViewGeneralService.InitAppearance();
			}
		}

		private void mDaqEventGridView_MouseUp(object sender, MouseEventArgs e)
		{
			if (mMultiSelectEditServiceDaqEvents != null)
			{
				mMultiSelectEditServiceDaqEvents.MouseUp(e);
			}
		}

		private void mDaqEventGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (mMultiSelectEditServiceDaqEvents != null)
			{
				mMultiSelectEditServiceDaqEvents.CellValueChanged(e);
			}
		}

		/// <summary>
		/// Maps a grid row handle to the presenter by way of GetDataSourceRowIndex, so sorting in
		/// the view does not shift the result. A negative index, such as for a non-data row,
		/// returns null.
		/// </summary>
		private VDaqEventPresenter GetDaqEventPresenter(int rowHandle)
		{
			// Get a data list bound to the view
			var dataSource = mDaqEventGridView.DataSource as VDaqEventPresenterList;

			if (dataSource == null)
			{
				return null;
			}

			int dataSourceRowIndex = mDaqEventGridView.GetDataSourceRowIndex(rowHandle);

			if (dataSourceRowIndex < 0)
			{
				return null;
			}

			return mDaqEventPresenterList[dataSourceRowIndex];
		}

		/// <summary>
		/// Records the device-owned custom events as removed, then fills the custom list with fresh
		/// copies of the A2L events, so later edits do not touch the A2L objects. Custom events
		/// added in this session and never saved are simply dropped.
		/// </summary>
		private void btnEventsReset_Click(object sender, EventArgs e)
		{
			foreach (var daqEvent in mCustomDaqEventList.Values)
			{
				if (mDevice.DaqEventListCustom.ContainsValue(daqEvent))
				{
					mRemovedDaqEventsList.Add(daqEvent);
				}
			}

			mCustomDaqEventList.Clear();

			foreach (VDaqEvent daqEvent in mA2LDaqEventList.Values)
			{
				mCustomDaqEventList[daqEvent.DaqEventId] = new VDaqEvent(daqEvent.DaqEventId, daqEvent.Name, daqEvent.Rate, daqEvent.Unit,
				                                                         daqEvent.MaxDaqList, daqEvent.Priority, daqEvent.Properties);
			}

			InitDaqEventsDataSource();
		}

		/// <summary>
		/// Deletes the selected rows, or the last row when nothing is selected. The grid is rebuilt
		/// only after the loop, so the row handles stay valid while it runs. A null presenter ends
		/// the handler without rebuilding. Only events already in the device's custom list are
		/// added to the removed list.
		/// </summary>
		private void btnEventMinus_Click(object sender, EventArgs e)
		{
			int[] rowHandleList = mDaqEventGridView.GetSelectedRows();

			if (rowHandleList.Count() > 0)
			{
				foreach (int rowHandle in rowHandleList)
				{
					VDaqEventPresenter presenter = GetDaqEventPresenter(rowHandle);

					if (presenter == null)
					{
						return;
					}

					VDaqEvent daqEvent = presenter.GetDaqEvent();

					if (DeleteEventFromCustomEventList(daqEvent))
					{
						if (mDevice.DaqEventListCustom.ContainsValue(daqEvent))
						{
							mRemovedDaqEventsList.Add(daqEvent);
						}
					}
				}
			}
			else if (rowHandleList.Count() == 0)
			{
				int rowCount = mDaqEventGridView.RowCount;

				if (rowCount == 0)
				{
					return;
				}

				VDaqEventPresenter presenter = GetDaqEventPresenter(rowCount - 1);

				if (presenter == null)
				{
					return;
				}

				VDaqEvent daqEvent = presenter.GetDaqEvent();

				if (DeleteEventFromCustomEventList(daqEvent))
				{
					if (mDevice.DaqEventListCustom.ContainsValue(daqEvent))
					{
						mRemovedDaqEventsList.Add(daqEvent);
					}
				}
			}
			else
			{
				return;
			}

			InitDaqEventsDataSource();
		}

		/// <summary>
		/// Finds the entry by object reference rather than by id, because after an id edit the key
		/// can differ from the event's DaqEventId until OK re-keys it.
		/// </summary>
		private bool DeleteEventFromCustomEventList(VDaqEvent daqEvent)
		{
			int index = -1;
			foreach (var pair in mCustomDaqEventList)
			{
				if (pair.Value == daqEvent)
				{
					index = (int)pair.Key;
					break;
				}
			}

			if (index != -1)
			{
				mCustomDaqEventList.Remove((uint)index);
				return true;
			}
			return false;
		}

		/// <summary>
		/// The new id is one more than the largest id shown, then raised past any dictionary key
		/// already taken. For example, ids 1, 2 and 5 give 6, and if key 6 exists it becomes 7,
		/// named "newEvent_7". Only the DAQ bit is set, so the event starts as DAQ-only.
		/// </summary>
		private void btnEventPlus_Click(object sender, EventArgs e)
		{
			uint newEventId = GetNextFreeEventId();
			while (mCustomDaqEventList.ContainsKey(newEventId))
			{
				newEventId++;
			}

			byte priority = 1;

			// no DAQ mode specified - DAQ is default
			byte direction = 0xff;
			byte property = 0x00;

			//set BIT for daq
			property |= kPropertyBitDaqSupport;

			mCustomDaqEventList[newEventId] = new VDaqEvent(newEventId, "newEvent_" + newEventId, 0, EnumSampleUnit.TICKS, direction, priority, property);
			InitDaqEventsDataSource();
		}

		/// <summary>
		/// Reads the ids from the presenters bound to the grid, which reflect edited ids. An empty
		/// grid yields 1.
		/// </summary>
		private uint GetNextFreeEventId()
		{
			// Too ensure the uniqueness of the list index we must calculate the next free one on our own

			var dataSource = mDaqEventGridView.DataSource as VDaqEventPresenterList;
			IList<UInt32> idList = new List<UInt32>();

			foreach (var presenter in dataSource)
			{
				idList.Add(presenter.GetDaqEvent().DaqEventId);
			}

			int count = idList.Count();

			if (count == 0)
			{
				return 1;
			}
			uint maxValue = idList.Max();
			return ++maxValue;
		}

		/// <summary>
		/// Both grids are rebuilt, because the list presenters and the event channel choices depend
		/// on which event dictionary is active.
		/// </summary>
		private void rdBtnA2LEvents_CheckedChanged(object sender, EventArgs e)
		{
			if (mRadioBtnA2LEvents.Checked)
			{
				mBtnEventsReset.Enabled = false;
				mBtnEventPlus.Enabled = false;
				mBtnEventMinus.Enabled = false;
			}
			else
			{
				mBtnEventsReset.Enabled = true;
				mBtnEventPlus.Enabled = true;
				mBtnEventMinus.Enabled = true;
			}
			InitDaqEventsDataSource();
			InitDaqListsDataSource();
			Refresh();
		}
		#endregion


		/// <summary>
		/// Blocks every cell editor in the DAQ list grid while A2L lists are shown.
		/// </summary>
		private void mDaqListGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (mRadioBtnA2LDaqLists.Checked)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Refills the channel dropdown each time an editor opens in that column. It offers the
		/// names of the events from the dictionary that the events radio button currently selects,
		/// in dictionary enumeration order.
		/// </summary>
		private void mDaqListGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
		{
			if (e.Column == mColListEventChannel)
			{
				mComboBoxEventChannel.Items.Clear();
				var daqEventList = mRadioBtnA2LEvents.Checked ? mA2LDaqEventList : mCustomDaqEventList;
				foreach (var pair in daqEventList)
				{
					mComboBoxEventChannel.Items.Add(pair.Value.Name);
				}

				e.RepositoryItem = mComboBoxEventChannel;
			}

		}

		private void ComboBoxDaqListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			mDaqListGridView.CloseEditor();
		}

		/// <summary>
		/// Greys the Event Channel and DAQ/STIM Mode dropdowns while A2L lists are shown, matching
		/// the editor block in ShowingEditor.
		/// </summary>
		private void mDaqListGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (mRadioBtnA2LDaqLists.Checked)
			{
				if (e.Column == mColListEventChannel || e.Column == mColDaqListMode)
				{
					DrawDisabledEditors(e);
				}
			}
		}

		private void mDaqListGridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			if (mDaqListViewGeneralService != null)
			{
				mDaqListViewGeneralService.FocusedColumnChanged(e);
			}
		}

		private void mDaqListGridControl_Load(object sender, EventArgs e)
		{
			if (mDaqListViewGeneralService != null)
			{
				mDaqListViewGeneralService.InitAppearance();
			}
		}

		private void mDaqListGridView_MouseDown(object sender, MouseEventArgs e)
		{
			if (mDaqListViewGeneralService != null)
			{
				mDaqListViewGeneralService.MouseDown(e);
			}

			if (mMultiSelectEditServiceDaqLists != null)
			{
				mMultiSelectEditServiceDaqLists.MouseDown(e);
			}		
		}

		private void mDaqListGridView_MouseUp(object sender, MouseEventArgs e)
		{
			if (mMultiSelectEditServiceDaqLists != null)
			{
				mMultiSelectEditServiceDaqLists.MouseUp(e);
			}
		}

		private void mDaqListGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (mMultiSelectEditServiceDaqLists != null)
			{
				mMultiSelectEditServiceDaqLists.CellValueChanged(e);
			}
		}

		/// <summary>
		/// Enables the add, remove and reset buttons only for custom lists, then rebuilds the list
		/// grid from the selected source.
		/// </summary>
		private void rdBtnA2LDaqLists_CheckedChanged(object sender, EventArgs e)
		{
			if (mRadioBtnA2LDaqLists.Checked)
			{
				mBtnListReset.Enabled = false;
				mBtnListPlus.Enabled = false;
				mBtnListMinus.Enabled = false;
			}
			else
			{
				mBtnListReset.Enabled = true;
				mBtnListPlus.Enabled = true;
				mBtnListMinus.Enabled = true;
			}
			InitDaqListsDataSource();
		}

		/// <summary>
		/// Records device-owned custom lists as removed and replaces the custom lists with copies
		/// made through the VDaqList copy constructor, leaving the A2L lists unchanged.
		/// </summary>
		private void btnListReset_Click(object sender, EventArgs e)
		{
			foreach (VDaqList daqList in mCustomDaqLists)
			{
				if (mDevice.DaqListsCustom.Contains(daqList))
				{
					mRemovedDaqLists.Add(daqList);
				}
			}

			mCustomDaqLists.Clear();

			foreach (VDaqList a2LDaqList in mA2LDaqLists)
			{
				mCustomDaqLists.Add(new VDaqList(a2LDaqList));
			}

			InitDaqListsDataSource();
		}

		/// <summary>
		/// Picks the smallest unused list number. An empty set, or one whose smallest number is
		/// above 0, gives 0. Otherwise it scans for the first gap: {0,1,3} gives 2 and {0,1,2}
		/// gives 3. The CAN response id is taken from the device settings only for XCP on CAN;
		/// otherwise it is 0.
		/// </summary>
		private void btnListPlus_Click(object sender, EventArgs e)
		{
			var idList = new SortedSet<UInt16>();
			UInt16 tmpDaqListNr = 0;

			//bekommt immer eine unique ID
			foreach (VDaqList daqList in mCustomDaqLists)
			{
				idList.Add(daqList.DaqListNr);
			}


			//nimmt die kleinst, freie liste
			if (idList.Count > 0 && idList.ElementAt(0) == tmpDaqListNr)
			{
				for (int i = 0; i < idList.Count; i++)
				{
					if (i == idList.Count - 1)
					{
						tmpDaqListNr = (UInt16)idList.Count;
						break;
					}
					if (idList.ElementAt(i) + 1 != idList.ElementAt(i + 1))
					{
						tmpDaqListNr = (UInt16)(idList.ElementAt(i) + 1);
						break;
					}
				}
			}

			byte txPriority = 255;
			byte pidOnOdtType = 252;
			byte lastOdtType = 254;

			UInt32 canIdResponseId = 0;

			if (mDevice.XcpType == XcpType.XcpOnCan)
			{
				canIdResponseId = mDevice.Data.NetworkSettings.Can.ResponseId;
			}

			// no DAQ mode specified - DAQ (direction) is default
			mCustomDaqLists.Add(new VDaqList(tmpDaqListNr,
				txPriority,
				false,
				0,
				pidOnOdtType,
				canIdResponseId,
				lastOdtType,
				true,
				false));

			InitDaqListsDataSource();
		}

		/// <summary>
		/// Works like btnEventMinus_Click, except that a null presenter in the selection is skipped
		/// rather than ending the handler.
		/// </summary>
		private void btnListMinus_Click(object sender, EventArgs e)
		{
			int[] rowHandleList = mDaqListGridView.GetSelectedRows();

			//List Items are selected
			if (rowHandleList.Count() > 0)
			{
				foreach (int rowHandle in rowHandleList)
				{
					VDaqListPresenter presenter = GetDaqListPresenter(rowHandle);

					if (presenter != null)
					{
						VDaqList daqList = presenter.GetDaqList();

						if (DeleteDaqListFromCustomDaqLists(daqList))
						{
							if (mDevice.DaqListsCustom.Contains(daqList))
							{
								mRemovedDaqLists.Add(daqList);
							}
						}
					}
				}
			}
				//No List items are selected -> last list item will be deleted
			else if (rowHandleList.Count() == 0)
			{
				int rowCount = mDaqListGridView.RowCount;

				//no list elements in the grid available
				if (rowCount == 0)
				{
					return;
				}

				VDaqListPresenter presenter = GetDaqListPresenter(rowCount - 1);

				if (presenter == null)
				{
					return;
				}

				VDaqList daqList = presenter.GetDaqList();

				if (DeleteDaqListFromCustomDaqLists(daqList))
				{
					if (mDevice.DaqListsCustom.Contains(daqList))
					{
						mRemovedDaqLists.Add(daqList);
					}
				}

			}
			else
			{
				return;
			}

			InitDaqListsDataSource();
		}

		/// <summary>
		/// Same mapping as GetDaqEventPresenter, applied to the DAQ list grid.
		/// </summary>
		private VDaqListPresenter GetDaqListPresenter(int rowHandle)
		{
			// Get a data list bound to the view
			var dataSource = mDaqListGridView.DataSource as VDaqListPresenterList;

			if (dataSource == null)
			{
				return null;
			}

			int dataSourceRowIndex = mDaqListGridView.GetDataSourceRowIndex(rowHandle);

			if (dataSourceRowIndex < 0)
			{
				return null;
			}

			return mDaqListPresenterList[dataSourceRowIndex];
		}

		/// <summary>
		/// Returns true only if the list was in the working custom lists and was removed from them.
		/// </summary>
		private bool DeleteDaqListFromCustomDaqLists(VDaqList daqList)
		{
			if (mCustomDaqLists.Contains(daqList))
			{
				mCustomDaqLists.Remove(daqList);
				return true;
			}
			return false;
		}

		#region ButtonEventHandling

		/// <summary>
		/// Dynamic disables the list grid, the buttons and both radio buttons. Predefined forces
		/// A2L lists and locks the radio buttons; if that changes the radio state,
		/// rdBtnA2LDaqLists_CheckedChanged disables the buttons. Static re-enables the grid and
		/// radio buttons, and the buttons only when custom lists are selected.
		/// </summary>
		private void cmbBoxDynamicStatic_SelectedIndexChanged(object sender, EventArgs e)
		{
			var selectedItem = sender as ComboBox;
			if ((string)selectedItem.SelectedItem == Resources.StrDynamic)
			{
				mDaqListGridControl.Enabled = false;
				mBtnListReset.Enabled = false;
				mBtnListPlus.Enabled = false;
				mBtnListMinus.Enabled = false;
				mRadioBtnCustomDaqLists.Enabled = false;
				mRadioBtnA2LDaqLists.Enabled = false;
			}
			else if ((string)selectedItem.SelectedItem == Resources.StrPredefined)
			{
				mRadioBtnA2LDaqLists.Checked = true;
				mDaqListGridControl.Enabled = true;
				mRadioBtnCustomDaqLists.Enabled = false;
				mRadioBtnA2LDaqLists.Enabled = false;
			}
			else
			{
				mDaqListGridControl.Enabled = true;
				if (!mRadioBtnA2LDaqLists.Checked)
				{
					mBtnListReset.Enabled = true;
					mBtnListPlus.Enabled = true;
					mBtnListMinus.Enabled = true;
				}
				mRadioBtnCustomDaqLists.Enabled = true;
				mRadioBtnA2LDaqLists.Enabled = true;
			}
		}

		/// <summary>
		/// With custom events, entries whose key no longer matches the event's id are re-keyed
		/// first. For example, key 3 holding an event now with id 7 is moved to key 7. The keys are
		/// collected before removal because a dictionary cannot change while it is enumerated.
		/// DaqEventIdChanged keeps ids unique, so no re-inserted entry overwrites another.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			if (!mRadioBtnA2LEvents.Checked)
			{
				IList<UInt32> itemList = new List<UInt32>();

				foreach (var pair in mCustomDaqEventList)
				{
					if (pair.Key != pair.Value.DaqEventId)
					{
						itemList.Add(pair.Key);
					}
				}

				IList<VDaqEvent> daqList = new List<VDaqEvent>();
				foreach (var item in itemList)
				{
					VDaqEvent temp = mCustomDaqEventList[item];
					daqList.Add(temp);
					mCustomDaqEventList.Remove(item);
				}

				foreach (var item in daqList)
				{
					mCustomDaqEventList[item.DaqEventId] = item;
				}
			}


			mDevice.UpdateCustomDAQEventLists(mCustomDaqEventList, mRadioBtnA2LEvents.Checked, mRemovedDaqEventsList);

			// The two booleans are (predefined, dynamic), mapped from combo index 2, index 0, and
			// any other index for static.
			if (mComboBoxDynamicStatic.SelectedIndex == 2)
			{
				//predefined DAQ lists
				mDevice.UpdateDaqLists(true, false, mRadioBtnA2LDaqLists.Checked, mCustomDaqLists, mRemovedDaqLists);
			}
			else if (mComboBoxDynamicStatic.SelectedIndex == 0)
			{
				// dynamic daq 
				mDevice.UpdateDaqLists(false, true, mRadioBtnA2LDaqLists.Checked, mCustomDaqLists, mRemovedDaqLists);
			}
			else
			{
				// static daq
				mDevice.UpdateDaqLists(false, false, mRadioBtnA2LDaqLists.Checked, mCustomDaqLists, mRemovedDaqLists);
			}

			VCallbackProvider.Instance.SetDirty();

			// The Cancel button only closes with DialogResult.Cancel, so nothing here runs and the
			// working lists are discarded.
			DialogResult = DialogResult.OK;
			Close();
		}
		#endregion


		/// <summary>
		/// Calling LayoutChanged on both grids forces them to repaint, which reruns CustomDrawCell
		/// after a mode switch.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();

			mDaqEventGridView.LayoutChanged();
			mDaqListGridView.LayoutChanged();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Handlers are detached only on an explicit dispose with a component container,
			// matching the cleanup in InitDaqEventsDataSource.
			if (disposing && (components != null))
			{
				// Clean up event handlers
				if (mDaqEventPresenterList.Count > 0)
				{
					foreach (VDaqEventPresenter presenter in mDaqEventPresenterList)
					{
						presenter.DaqEventIdChanged -= DaqEventPresenter_DaqEventIdChanged;
						presenter.DaqEventNameChanged -= DaqEventPresenter_DaqEventNameChanged;
					}

					mDaqEventPresenterList.Clear();
					mDaqEventPresenterList = null;
				}
				// --------

				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the controls, loads text and layout from the form resources, and wires every
		/// handler used above. AcceptButton and CancelButton make Enter run btnOk_Click and Escape
		/// close the dialog without saving.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VDAQConfigurationDialogXCP));
			this.mSplitContainer = new SplitContainer();
			this.mGroupBoxDaqEvents = new GroupBox();
			this.mTblLayoutPanelDaqEvents = new TableLayoutPanel();
			this.mPanel1DaqEvents = new Panel();
			this.mRadioBtnCustomEvents = new RadioButton();
			this.mRadioBtnA2LEvents = new RadioButton();
			this.mBtnEventsReset = new Button();
			this.mBtnEventMinus = new Button();
			this.mBtnEventPlus = new Button();
			this.mDaqEventGridControl = new GridControl();
			this.mDaqEventGridView = new GridView();
			this.mColEventName = new GridColumn();
			this.mColEventChannel = new GridColumn();
			this.mColRate = new GridColumn();
			this.mColUnit = new GridColumn();
			this.mComboBoxUnit = new RepositoryItemComboBox();
			this.mColPriority = new GridColumn();
			this.mColDaqStim = new GridColumn();
			this.mComboBoxDirection = new RepositoryItemComboBox();
			this.mGroupBoxDaqLists = new GroupBox();
			this.mTblLaoyutPanelDaqLists = new TableLayoutPanel();
			this.mDaqListGridControl = new GridControl();
			this.mDaqListGridView = new GridView();
			this.mColDaqListNr = new GridColumn();
			this.mColListEventChannel = new GridColumn();
			this.mComboBoxEventChannel = new RepositoryItemComboBox();
			this.mColDaqCanId = new GridColumn();
			this.mColNumberODTs = new GridColumn();
			this.mColMaxOdtEntry = new GridColumn();
			this.mColDaqListMode = new GridColumn();
			this.mComboBoxDaqStimMode = new RepositoryItemComboBox();
			this.mPanel1DaqLists = new Panel();
			this.mComboBoxDynamicStatic = new ComboBox();
			this.mRadioBtnCustomDaqLists = new RadioButton();
			this.mRadioBtnA2LDaqLists = new RadioButton();
			this.mBtnListMinus = new Button();
			this.mBtnListReset = new Button();
			this.mBtnListPlus = new Button();
			this.mTblLayoutPanelDaqConfig = new TableLayoutPanel();
			this.mPanelOkCancel = new Panel();
			this.mBtnHelp = new Button();
			this.mBtnOk = new Button();
			this.mBtnCancel = new Button();
			this.mToolTipXCP = new ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.mSplitContainer)).BeginInit();
			this.mSplitContainer.Panel1.SuspendLayout();
			this.mSplitContainer.Panel2.SuspendLayout();
			this.mSplitContainer.SuspendLayout();
			this.mGroupBoxDaqEvents.SuspendLayout();
			this.mTblLayoutPanelDaqEvents.SuspendLayout();
			this.mPanel1DaqEvents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mDaqEventGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mDaqEventGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mComboBoxUnit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mComboBoxDirection)).BeginInit();
			this.mGroupBoxDaqLists.SuspendLayout();
			this.mTblLaoyutPanelDaqLists.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mDaqListGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mDaqListGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mComboBoxEventChannel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mComboBoxDaqStimMode)).BeginInit();
			this.mPanel1DaqLists.SuspendLayout();
			this.mTblLayoutPanelDaqConfig.SuspendLayout();
			this.mPanelOkCancel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mSplitContainer
			// 
			resources.ApplyResources(this.mSplitContainer, "mSplitContainer");
			this.mSplitContainer.Name = "mSplitContainer";
			// 
			// mSplitContainer.Panel1
			// 
			this.mSplitContainer.Panel1.Controls.Add(this.mGroupBoxDaqEvents);
			resources.ApplyResources(this.mSplitContainer.Panel1, "mSplitContainer.Panel1");
			// 
			// mSplitContainer.Panel2
			// 
			this.mSplitContainer.Panel2.Controls.Add(this.mGroupBoxDaqLists);
			resources.ApplyResources(this.mSplitContainer.Panel2, "mSplitContainer.Panel2");
			// 
			// mGroupBoxDaqEvents
			// 
			this.mGroupBoxDaqEvents.Controls.Add(this.mTblLayoutPanelDaqEvents);
			resources.ApplyResources(this.mGroupBoxDaqEvents, "mGroupBoxDaqEvents");
			this.mGroupBoxDaqEvents.Name = "mGroupBoxDaqEvents";
			this.mGroupBoxDaqEvents.TabStop = false;
			// 
			// mTblLayoutPanelDaqEvents
			// 
			resources.ApplyResources(this.mTblLayoutPanelDaqEvents, "mTblLayoutPanelDaqEvents");
			this.mTblLayoutPanelDaqEvents.Controls.Add(this.mPanel1DaqEvents, 0, 0);
			this.mTblLayoutPanelDaqEvents.Controls.Add(this.mDaqEventGridControl, 0, 1);
			this.mTblLayoutPanelDaqEvents.Name = "mTblLayoutPanelDaqEvents";
			// 
			// mPanel1DaqEvents
			// 
			this.mPanel1DaqEvents.Controls.Add(this.mRadioBtnCustomEvents);
			this.mPanel1DaqEvents.Controls.Add(this.mRadioBtnA2LEvents);
			this.mPanel1DaqEvents.Controls.Add(this.mBtnEventsReset);
			this.mPanel1DaqEvents.Controls.Add(this.mBtnEventMinus);
			this.mPanel1DaqEvents.Controls.Add(this.mBtnEventPlus);
			resources.ApplyResources(this.mPanel1DaqEvents, "mPanel1DaqEvents");
			this.mPanel1DaqEvents.Name = "mPanel1DaqEvents";
			// 
			// mRadioBtnCustomEvents
			// 
			resources.ApplyResources(this.mRadioBtnCustomEvents, "mRadioBtnCustomEvents");
			this.mRadioBtnCustomEvents.Name = "mRadioBtnCustomEvents";
			this.mRadioBtnCustomEvents.TabStop = true;
			this.mToolTipXCP.SetToolTip(this.mRadioBtnCustomEvents, resources.GetString("mRadioBtnCustomEvents.ToolTip"));
			this.mRadioBtnCustomEvents.UseVisualStyleBackColor = true;
			// 
			// mRadioBtnA2LEvents
			// 
			resources.ApplyResources(this.mRadioBtnA2LEvents, "mRadioBtnA2LEvents");
			this.mRadioBtnA2LEvents.Name = "mRadioBtnA2LEvents";
			this.mRadioBtnA2LEvents.TabStop = true;
			this.mToolTipXCP.SetToolTip(this.mRadioBtnA2LEvents, resources.GetString("mRadioBtnA2LEvents.ToolTip"));
			this.mRadioBtnA2LEvents.UseVisualStyleBackColor = true;
			this.mRadioBtnA2LEvents.CheckedChanged += new EventHandler(this.rdBtnA2LEvents_CheckedChanged);
			// 
			// mBtnEventsReset
			// 
			resources.ApplyResources(this.mBtnEventsReset, "mBtnEventsReset");
			this.mBtnEventsReset.Image = Resources.Reset;
			this.mBtnEventsReset.Name = "mBtnEventsReset";
			this.mToolTipXCP.SetToolTip(this.mBtnEventsReset, resources.GetString("mBtnEventsReset.ToolTip"));
			this.mBtnEventsReset.UseVisualStyleBackColor = true;
			this.mBtnEventsReset.Click += new EventHandler(this.btnEventsReset_Click);
			// 
			// mBtnEventMinus
			// 
			resources.ApplyResources(this.mBtnEventMinus, "mBtnEventMinus");
			this.mBtnEventMinus.Image = Resources.delete;
			this.mBtnEventMinus.Name = "mBtnEventMinus";
			this.mToolTipXCP.SetToolTip(this.mBtnEventMinus, resources.GetString("mBtnEventMinus.ToolTip"));
			this.mBtnEventMinus.UseVisualStyleBackColor = true;
			this.mBtnEventMinus.Click += new EventHandler(this.btnEventMinus_Click);
			// 
			// mBtnEventPlus
			// 
			resources.ApplyResources(this.mBtnEventPlus, "mBtnEventPlus");
			this.mBtnEventPlus.Image = Resources.Add;
			this.mBtnEventPlus.Name = "mBtnEventPlus";
			this.mToolTipXCP.SetToolTip(this.mBtnEventPlus, resources.GetString("mBtnEventPlus.ToolTip"));
			this.mBtnEventPlus.UseVisualStyleBackColor = true;
			this.mBtnEventPlus.Click += new EventHandler(this.btnEventPlus_Click);
			// 
			// mDaqEventGridControl
			// 
			resources.ApplyResources(this.mDaqEventGridControl, "mDaqEventGridControl");
			this.mDaqEventGridControl.MainView = this.mDaqEventGridView;
			this.mDaqEventGridControl.Name = "mDaqEventGridControl";
			this.mDaqEventGridControl.RepositoryItems.AddRange(new RepositoryItem[] {
				this.mComboBoxUnit,
				this.mComboBoxDirection});
			this.mDaqEventGridControl.ViewCollection.AddRange(new BaseView[] {
				this.mDaqEventGridView});
			this.mDaqEventGridControl.Load += new EventHandler(this.mDaqEventGridControl_Load);
			// 
			// mDaqEventGridView
			// 
			this.mDaqEventGridView.Columns.AddRange(new GridColumn[] {
				this.mColEventName,
				this.mColEventChannel,
				this.mColRate,
				this.mColUnit,
				this.mColPriority,
				this.mColDaqStim});
			this.mDaqEventGridView.GridControl = this.mDaqEventGridControl;
			this.mDaqEventGridView.Name = "mDaqEventGridView";
			this.mDaqEventGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
			this.mDaqEventGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
			this.mDaqEventGridView.OptionsCustomization.AllowFilter = false;
			this.mDaqEventGridView.OptionsCustomization.AllowGroup = false;
			this.mDaqEventGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.mDaqEventGridView.OptionsFilter.AllowFilterEditor = false;
			this.mDaqEventGridView.OptionsLayout.StoreAllOptions = true;
			this.mDaqEventGridView.OptionsLayout.StoreAppearance = true;
			this.mDaqEventGridView.OptionsNavigation.UseTabKey = false;
			this.mDaqEventGridView.OptionsSelection.MultiSelect = true;
			this.mDaqEventGridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
			this.mDaqEventGridView.OptionsView.ShowGroupPanel = false;
			this.mDaqEventGridView.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
			this.mDaqEventGridView.OptionsView.ShowIndicator = false;
			this.mDaqEventGridView.OptionsView.ShowVerticalLines = DefaultBoolean.True;
			this.mDaqEventGridView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.mDaqEventGridView_CustomDrawCell);
			this.mDaqEventGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mDaqEventGridView_ShowingEditor);
			this.mDaqEventGridView.FocusedColumnChanged += new FocusedColumnChangedEventHandler(this.mDaqEventGridView_FocusedColumnChanged);
			this.mDaqEventGridView.CellValueChanged += new CellValueChangedEventHandler(this.mDaqEventGridView_CellValueChanged);
			this.mDaqEventGridView.MouseDown += new MouseEventHandler(this.mDaqEventGridView_MouseDown);
			this.mDaqEventGridView.MouseUp += new MouseEventHandler(this.mDaqEventGridView_MouseUp);
			// 
			// mColEventName
			// 
			resources.ApplyResources(this.mColEventName, "mColEventName");
			this.mColEventName.FieldName = "Name";
			this.mColEventName.Name = "mColEventName";
			this.mColEventName.OptionsColumn.AllowGroup = DefaultBoolean.False;
			this.mColEventName.OptionsFilter.AllowFilter = false;
			// 
			// mColEventChannel
			// 
			resources.ApplyResources(this.mColEventChannel, "mColEventChannel");
			this.mColEventChannel.FieldName = "Channel";
			this.mColEventChannel.Name = "mColEventChannel";
			this.mColEventChannel.OptionsColumn.AllowGroup = DefaultBoolean.False;
			this.mColEventChannel.OptionsFilter.AllowFilter = false;
			// 
			// mColRate
			// 
			resources.ApplyResources(this.mColRate, "mColRate");
			this.mColRate.FieldName = "Rate";
			this.mColRate.Name = "mColRate";
			this.mColRate.OptionsColumn.AllowGroup = DefaultBoolean.False;
			this.mColRate.OptionsFilter.AllowFilter = false;
			// 
			// mColUnit
			// 
			resources.ApplyResources(this.mColUnit, "mColUnit");
			this.mColUnit.ColumnEdit = this.mComboBoxUnit;
			this.mColUnit.FieldName = "Unit";
			this.mColUnit.Name = "mColUnit";
			this.mColUnit.OptionsColumn.AllowGroup = DefaultBoolean.False;
			// 
			// mComboBoxUnit
			// 
			resources.ApplyResources(this.mComboBoxUnit, "mComboBoxUnit");
			this.mComboBoxUnit.Buttons.AddRange(new EditorButton[] {
				new EditorButton(((ButtonPredefines)(resources.GetObject("mComboBoxUnit.Buttons"))))});
			this.mComboBoxUnit.Name = "mComboBoxUnit";
			this.mComboBoxUnit.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.mComboBoxUnit.SelectedIndexChanged += new EventHandler(this.ComboBoxDaqEventView_SelectedIndexChanged);
			// 
			// mColPriority
			// 
			resources.ApplyResources(this.mColPriority, "mColPriority");
			this.mColPriority.FieldName = "Priority";
			this.mColPriority.Name = "mColPriority";
			this.mColPriority.OptionsColumn.AllowGroup = DefaultBoolean.False;
			this.mColPriority.OptionsFilter.AllowFilter = false;
			// 
			// mColDaqStim
			// 
			resources.ApplyResources(this.mColDaqStim, "mColDaqStim");
			this.mColDaqStim.ColumnEdit = this.mComboBoxDirection;
			this.mColDaqStim.FieldName = "DaqStim";
			this.mColDaqStim.Name = "mColDaqStim";
			// 
			// mComboBoxDirection
			// 
			resources.ApplyResources(this.mComboBoxDirection, "mComboBoxDirection");
			this.mComboBoxDirection.Buttons.AddRange(new EditorButton[] {
				new EditorButton(((ButtonPredefines)(resources.GetObject("mComboBoxDirection.Buttons"))))});
			this.mComboBoxDirection.Name = "mComboBoxDirection";
			this.mComboBoxDirection.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.mComboBoxDirection.SelectedIndexChanged += new EventHandler(this.ComboBoxDaqEventView_SelectedIndexChanged);
			// 
			// mGroupBoxDaqLists
			// 
			this.mGroupBoxDaqLists.Controls.Add(this.mTblLaoyutPanelDaqLists);
			resources.ApplyResources(this.mGroupBoxDaqLists, "mGroupBoxDaqLists");
			this.mGroupBoxDaqLists.Name = "mGroupBoxDaqLists";
			this.mGroupBoxDaqLists.TabStop = false;
			// 
			// mTblLaoyutPanelDaqLists
			// 
			resources.ApplyResources(this.mTblLaoyutPanelDaqLists, "mTblLaoyutPanelDaqLists");
			this.mTblLaoyutPanelDaqLists.Controls.Add(this.mDaqListGridControl, 0, 1);
			this.mTblLaoyutPanelDaqLists.Controls.Add(this.mPanel1DaqLists, 0, 0);
			this.mTblLaoyutPanelDaqLists.Name = "mTblLaoyutPanelDaqLists";
			// 
			// mDaqListGridControl
			// 
			resources.ApplyResources(this.mDaqListGridControl, "mDaqListGridControl");
			this.mDaqListGridControl.MainView = this.mDaqListGridView;
			this.mDaqListGridControl.Name = "mDaqListGridControl";
			this.mDaqListGridControl.RepositoryItems.AddRange(new RepositoryItem[] {
				this.mComboBoxDaqStimMode,
				this.mComboBoxEventChannel});
			this.mDaqListGridControl.ViewCollection.AddRange(new BaseView[] {
				this.mDaqListGridView});
			this.mDaqListGridControl.Load += new EventHandler(this.mDaqListGridControl_Load);
			// 
			// mDaqListGridView
			// 
			this.mDaqListGridView.Columns.AddRange(new GridColumn[] {
				this.mColDaqListNr,
				this.mColListEventChannel,
				this.mColDaqCanId,
				this.mColNumberODTs,
				this.mColMaxOdtEntry,
				this.mColDaqListMode});
			this.mDaqListGridView.GridControl = this.mDaqListGridControl;
			this.mDaqListGridView.Name = "mDaqListGridView";
			this.mDaqListGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
			this.mDaqListGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
			this.mDaqListGridView.OptionsCustomization.AllowFilter = false;
			this.mDaqListGridView.OptionsCustomization.AllowGroup = false;
			this.mDaqListGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.mDaqListGridView.OptionsFilter.AllowFilterEditor = false;
			this.mDaqListGridView.OptionsLayout.StoreAllOptions = true;
			this.mDaqListGridView.OptionsLayout.StoreAppearance = true;
			this.mDaqListGridView.OptionsNavigation.UseTabKey = false;
			this.mDaqListGridView.OptionsSelection.MultiSelect = true;
			this.mDaqListGridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
			this.mDaqListGridView.OptionsView.ShowGroupPanel = false;
			this.mDaqListGridView.OptionsView.ShowIndicator = false;
			this.mDaqListGridView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.mDaqListGridView_CustomDrawCell);
			this.mDaqListGridView.CustomRowCellEditForEditing += new CustomRowCellEditEventHandler(this.mDaqListGridView_CustomRowCellEditForEditing);
			this.mDaqListGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mDaqListGridView_ShowingEditor);
			this.mDaqListGridView.FocusedColumnChanged += new FocusedColumnChangedEventHandler(this.mDaqListGridView_FocusedColumnChanged);
			this.mDaqListGridView.CellValueChanged += new CellValueChangedEventHandler(this.mDaqListGridView_CellValueChanged);
			this.mDaqListGridView.MouseDown += new MouseEventHandler(this.mDaqListGridView_MouseDown);
			this.mDaqListGridView.MouseUp += new MouseEventHandler(this.mDaqListGridView_MouseUp);
			// 
			// mColDaqListNr
			// 
			resources.ApplyResources(this.mColDaqListNr, "mColDaqListNr");
			this.mColDaqListNr.FieldName = "DaqListNr";
			this.mColDaqListNr.Name = "mColDaqListNr";
			// 
			// mColListEventChannel
			// 
			resources.ApplyResources(this.mColListEventChannel, "mColListEventChannel");
			this.mColListEventChannel.ColumnEdit = this.mComboBoxEventChannel;
			this.mColListEventChannel.FieldName = "FixedEventChannel";
			this.mColListEventChannel.Name = "mColListEventChannel";
			// 
			// mComboBoxEventChannel
			// 
			resources.ApplyResources(this.mComboBoxEventChannel, "mComboBoxEventChannel");
			this.mComboBoxEventChannel.Buttons.AddRange(new EditorButton[] {
				new EditorButton(((ButtonPredefines)(resources.GetObject("mComboBoxEventChannel.Buttons"))))});
			this.mComboBoxEventChannel.Name = "mComboBoxEventChannel";
			this.mComboBoxEventChannel.SelectedIndexChanged += new EventHandler(this.ComboBoxDaqListView_SelectedIndexChanged);
			// 
			// mColDaqCanId
			// 
			resources.ApplyResources(this.mColDaqCanId, "mColDaqCanId");
			this.mColDaqCanId.FieldName = "DaqCanId";
			this.mColDaqCanId.Name = "mColDaqCanId";
			// 
			// mColNumberODTs
			// 
			resources.ApplyResources(this.mColNumberODTs, "mColNumberODTs");
			this.mColNumberODTs.FieldName = "NumberOdts";
			this.mColNumberODTs.Name = "mColNumberODTs";
			// 
			// mColMaxOdtEntry
			// 
			resources.ApplyResources(this.mColMaxOdtEntry, "mColMaxOdtEntry");
			this.mColMaxOdtEntry.FieldName = "MaxOdtEntry";
			this.mColMaxOdtEntry.Name = "mColMaxOdtEntry";
			// 
			// mColDaqListMode
			// 
			resources.ApplyResources(this.mColDaqListMode, "mColDaqListMode");
			this.mColDaqListMode.ColumnEdit = this.mComboBoxDaqStimMode;
			this.mColDaqListMode.FieldName = "DaqListMode";
			this.mColDaqListMode.Name = "mColDaqListMode";
			// 
			// mComboBoxDaqStimMode
			// 
			resources.ApplyResources(this.mComboBoxDaqStimMode, "mComboBoxDaqStimMode");
			this.mComboBoxDaqStimMode.Buttons.AddRange(new EditorButton[] {
				new EditorButton(((ButtonPredefines)(resources.GetObject("mComboBoxDaqStimMode.Buttons"))))});
			this.mComboBoxDaqStimMode.Name = "mComboBoxDaqStimMode";
			this.mComboBoxDaqStimMode.SelectedIndexChanged += new EventHandler(this.ComboBoxDaqListView_SelectedIndexChanged);
			// 
			// mPanel1DaqLists
			// 
			this.mPanel1DaqLists.Controls.Add(this.mComboBoxDynamicStatic);
			this.mPanel1DaqLists.Controls.Add(this.mRadioBtnCustomDaqLists);
			this.mPanel1DaqLists.Controls.Add(this.mRadioBtnA2LDaqLists);
			this.mPanel1DaqLists.Controls.Add(this.mBtnListMinus);
			this.mPanel1DaqLists.Controls.Add(this.mBtnListReset);
			this.mPanel1DaqLists.Controls.Add(this.mBtnListPlus);
			resources.ApplyResources(this.mPanel1DaqLists, "mPanel1DaqLists");
			this.mPanel1DaqLists.Name = "mPanel1DaqLists";
			// 
			// mComboBoxDynamicStatic
			// 
			this.mComboBoxDynamicStatic.DropDownStyle = ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.mComboBoxDynamicStatic, "mComboBoxDynamicStatic");
			this.mComboBoxDynamicStatic.FormattingEnabled = true;
			this.mComboBoxDynamicStatic.Name = "mComboBoxDynamicStatic";
			this.mComboBoxDynamicStatic.SelectedIndexChanged += new EventHandler(this.cmbBoxDynamicStatic_SelectedIndexChanged);
			// 
			// mRadioBtnCustomDaqLists
			// 
			resources.ApplyResources(this.mRadioBtnCustomDaqLists, "mRadioBtnCustomDaqLists");
			this.mRadioBtnCustomDaqLists.Name = "mRadioBtnCustomDaqLists";
			this.mRadioBtnCustomDaqLists.TabStop = true;
			this.mToolTipXCP.SetToolTip(this.mRadioBtnCustomDaqLists, resources.GetString("mRadioBtnCustomDaqLists.ToolTip"));
			this.mRadioBtnCustomDaqLists.UseVisualStyleBackColor = true;
			// 
			// mRadioBtnA2LDaqLists
			// 
			resources.ApplyResources(this.mRadioBtnA2LDaqLists, "mRadioBtnA2LDaqLists");
			this.mRadioBtnA2LDaqLists.Name = "mRadioBtnA2LDaqLists";
			this.mRadioBtnA2LDaqLists.TabStop = true;
			this.mToolTipXCP.SetToolTip(this.mRadioBtnA2LDaqLists, resources.GetString("mRadioBtnA2LDaqLists.ToolTip"));
			this.mRadioBtnA2LDaqLists.UseVisualStyleBackColor = true;
			this.mRadioBtnA2LDaqLists.CheckedChanged += new EventHandler(this.rdBtnA2LDaqLists_CheckedChanged);
			// 
			// mBtnListMinus
			// 
			resources.ApplyResources(this.mBtnListMinus, "mBtnListMinus");
			this.mBtnListMinus.Image = Resources.delete;
			this.mBtnListMinus.Name = "mBtnListMinus";
			this.mToolTipXCP.SetToolTip(this.mBtnListMinus, resources.GetString("mBtnListMinus.ToolTip"));
			this.mBtnListMinus.UseVisualStyleBackColor = true;
			this.mBtnListMinus.Click += new EventHandler(this.btnListMinus_Click);
			// 
			// mBtnListReset
			// 
			resources.ApplyResources(this.mBtnListReset, "mBtnListReset");
			this.mBtnListReset.Image = Resources.Reset;
			this.mBtnListReset.Name = "mBtnListReset";
			this.mToolTipXCP.SetToolTip(this.mBtnListReset, resources.GetString("mBtnListReset.ToolTip"));
			this.mBtnListReset.UseVisualStyleBackColor = true;
			this.mBtnListReset.Click += new EventHandler(this.btnListReset_Click);
			// 
			// mBtnListPlus
			// 
			resources.ApplyResources(this.mBtnListPlus, "mBtnListPlus");
			this.mBtnListPlus.Image = Resources.Add;
			this.mBtnListPlus.Name = "mBtnListPlus";
			this.mToolTipXCP.SetToolTip(this.mBtnListPlus, resources.GetString("mBtnListPlus.ToolTip"));
			this.mBtnListPlus.UseVisualStyleBackColor = true;
			this.mBtnListPlus.Click += new EventHandler(this.btnListPlus_Click);
			// 
			// mTblLayoutPanelDaqConfig
			// 
			resources.ApplyResources(this.mTblLayoutPanelDaqConfig, "mTblLayoutPanelDaqConfig");
			this.mTblLayoutPanelDaqConfig.Controls.Add(this.mPanelOkCancel, 0, 1);
			this.mTblLayoutPanelDaqConfig.Controls.Add(this.mSplitContainer, 0, 0);
			this.mTblLayoutPanelDaqConfig.Name = "mTblLayoutPanelDaqConfig";
			// 
			// mPanelOkCancel
			// 
			this.mPanelOkCancel.Controls.Add(this.mBtnHelp);
			this.mPanelOkCancel.Controls.Add(this.mBtnOk);
			this.mPanelOkCancel.Controls.Add(this.mBtnCancel);
			resources.ApplyResources(this.mPanelOkCancel, "mPanelOkCancel");
			this.mPanelOkCancel.Name = "mPanelOkCancel";
			// 
			// mBtnHelp
			// 
			resources.ApplyResources(this.mBtnHelp, "mBtnHelp");
			this.mBtnHelp.Name = "mBtnHelp";
			this.mBtnHelp.UseVisualStyleBackColor = true;
			this.mBtnHelp.Click += new EventHandler(this.btnHelp_Click);
			// 
			// mBtnOk
			// 
			resources.ApplyResources(this.mBtnOk, "mBtnOk");
			this.mBtnOk.DialogResult = DialogResult.OK;
			this.mBtnOk.Name = "mBtnOk";
			this.mBtnOk.UseVisualStyleBackColor = true;
			this.mBtnOk.Click += new EventHandler(this.btnOk_Click);
			// 
			// mBtnCancel
			// 
			resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
			this.mBtnCancel.DialogResult = DialogResult.Cancel;
			this.mBtnCancel.Name = "mBtnCancel";
			this.mBtnCancel.UseVisualStyleBackColor = true;
			// 
			// VDAQConfigurationDialogXCP
			// 
			this.AcceptButton = this.mBtnOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.mBtnCancel;
			this.Controls.Add(this.mTblLayoutPanelDaqConfig);
			this.Name = "VDAQConfigurationDialogXCP";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.HelpRequested += new HelpEventHandler(this.VDAQConfigurationDialogXCP_HelpRequested);
			this.mSplitContainer.Panel1.ResumeLayout(false);
			this.mSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mSplitContainer)).EndInit();
			this.mSplitContainer.ResumeLayout(false);
			this.mGroupBoxDaqEvents.ResumeLayout(false);
			this.mTblLayoutPanelDaqEvents.ResumeLayout(false);
			this.mPanel1DaqEvents.ResumeLayout(false);
			this.mPanel1DaqEvents.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mDaqEventGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mDaqEventGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mComboBoxUnit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mComboBoxDirection)).EndInit();
			this.mGroupBoxDaqLists.ResumeLayout(false);
			this.mTblLaoyutPanelDaqLists.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mDaqListGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mDaqListGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mComboBoxEventChannel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mComboBoxDaqStimMode)).EndInit();
			this.mPanel1DaqLists.ResumeLayout(false);
			this.mPanel1DaqLists.PerformLayout();
			this.mTblLayoutPanelDaqConfig.ResumeLayout(false);
			this.mPanelOkCancel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
