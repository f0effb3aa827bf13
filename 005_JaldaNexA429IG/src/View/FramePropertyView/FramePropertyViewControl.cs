/*
 * Shows the properties of one selected FramePresenter in a DevExpress property grid and routes the
 * user's edits back to that presenter. The constructor builds the designer rows, creates the grid
 * services, applies the settings, attaches a trigger-condition popup editor and binds each row to
 * a presenter property name. Assigning DisplayedPresenter selects the object in the grid and
 * subscribes to its change events, which reload the grid unless the trigger popup is open. Edited
 * values are pushed to the presenter from ValidatingEditor, not by the grid's own binding, and
 * custom cell drawing adds validation marks, highlighting and the channel's parity.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;
using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View.Presenters;
using Vector.Common.DevExpress;
using Vector.ValidationFramework;

namespace JaldaNex.A429.IG.View.FramePropertyView
{
	public class FramePropertyViewControl : UserControl
	{
		public FramePropertyViewControl(CANWinSettings settings)
		{
			// InitializeComponent must run first because every later step uses the rows and
			// repository items it creates.
			InitializeComponent();
			InitializeVectorServices();
			SetCANoeSettings(settings);
			// SetCANoeSettings already filled the channel list, and this call fills it again from
			// the same channel count.
			ConfigureGridCellEditors(settings.NumberOfA429Channels);
			// This runs last, so the presenter's property-name constants replace the field names
			// set in the designer.
			BindRowsToProperties();
		}

		private void InitializeVectorServices()
		{
			// The focus handlers wired in InitializeComponent can only reach this service once
			// this line has run, which is why they check it for null.
			mXtraVerticalGridUtilityService = new XtraVerticalGridGeneralService(SendItemPropertyGridControl);
			mXtraVerticalGridKeyboardNavigationService = new XtraVerticalGridKeyboardNavigationService(SendItemPropertyGridControl);
		}

		internal void DisableConfigurationChanges()
		{
			// Disabling the control also disables the grid inside it, so no row can be edited.
			Enabled = false;
		}

		/// <summary>
		/// The trigger editor calls this on demand, so the result always reflects the currently
		/// displayed presenter. It returns null when no presenter is shown, when the channel has no
		/// current settings, or when the channel is inactive, not a Tx channel, or has a zero baud
		/// rate.
		/// </summary>
		internal TriggerConditionEditorControl.A429WordDuration GetSelectedA429WordDurationCallback()
		{
			TriggerConditionEditorControl.A429WordDuration wordDuration = null;
			if (mSelectedItem != null)
			{
				A429ChannelSettings channelSettings = A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(mSelectedItem.Channel.ChannelNumber);
				if (channelSettings != null && channelSettings.ChannelActive && channelSettings.TxChannel && channelSettings.Baudrate > 0)
				{
					wordDuration = new TriggerConditionEditorControl.A429WordDuration();
					// DurationWithActualGap depends on both the baud rate and the frame's gap
					// time, while Duration below depends on the baud rate alone.
					wordDuration.DurationWithActualGap = A429BitTiming.GetWordValidMinCycleInmS(channelSettings.Baudrate, mSelectedItem.GapTime);
					wordDuration.Duration = A429BitTiming.GetWordDurationInmS(channelSettings.Baudrate);
				}
			}
			return wordDuration;
		}

		private void ConfigureGridCellEditors(uint numberOfChannels)
		{
			// A single popup container and editor control are built here and shared by every
			// presenter later shown in the trigger-condition row.
			mTriggerPopupContainerControl = new PopupContainerControl();
			mTriggerPopupContainerControl.SuspendLayout();
			TriggerConditionEditorControl control = new TriggerConditionEditorControl();
			// The editor gets a method reference instead of a fixed value, so it can read
			// durations that change after construction.
			control.SetA429WordDurationCallback(GetSelectedA429WordDurationCallback);
			// Trigger changes reach the presenter through this event instead of through
			// ValidatingEditor, which skips that row.
			control.ValueChanged += TriggerConditionValueChanged;
			repositoryItemTriggerTypeEdit.QueryPopUp += control.OnQueryPopUp;
			mTriggerPopupContainerControl.Controls.Add(control);
			// AutoSize lets the popup take the editor's size, because the designer sets
			// PopupSizeable to false.
			mTriggerPopupContainerControl.AutoSize = true;
			mTriggerPopupContainerControl.ResumeLayout();
			// InitializeComponent never creates components, so it is created here. Registering the
			// popup in it means Dispose also disposes the popup.
			if (components == null)
			{
				components = new System.ComponentModel.Container();
			}
			components.Add(mTriggerPopupContainerControl);
			repositoryItemTriggerTypeEdit.PopupControl = mTriggerPopupContainerControl;

			XtraGridUtilities.SetSelectableChannelsForEditor(numberOfChannels, repositoryItemChannelComboBox);
			XtraGridUtilities.SetSelectableParitySettings(repositoryItemParityComboBoxPropView);
		}

		private void BindRowsToProperties()
		{
			// These field names are also the keys used to assign values, check read-only state and
			// look up validation results, so they must match the presenter's property names.
			NameRow.Properties.FieldName = FramePresenter.PropertyNames.Name;
			IDRow.Properties.FieldName = FramePresenter.PropertyNames.ID;
			ChannelRow.Properties.FieldName = FramePresenter.PropertyNames.Channel;
			TriggerConditionRow.Properties.FieldName = FramePresenter.PropertyNames.TriggerCondition;
			ParityRow.Properties.FieldName = FramePresenter.PropertyNames.Parity;
			MinGapRow.Properties.FieldName = FramePresenter.PropertyNames.GapTime;
			UseChannelDefaultsRow.Properties.FieldName = FramePresenter.PropertyNames.UseChannelDefaults;
			DBCommentRow.Properties.FieldName = FramePresenter.PropertyNames.DatabaseComment;
			UserCommentRow.Properties.FieldName = FramePresenter.PropertyNames.UserComment;
		}

		/// <summary>
		/// The ID row switches between the hexadecimal and decimal text editors, and the grid
		/// reloads so that current values are shown in the chosen format.
		/// </summary>
		internal void SetCANoeSettings(CANWinSettings settings)
		{
			XtraGridUtilities.SetSelectableChannelsForEditor(settings.NumberOfA429Channels, repositoryItemChannelComboBox);
			mUseHexadecimalNumberFormat = settings.UseHexadecimalFormat;
			if (mUseHexadecimalNumberFormat)
			{
				IDRow.Properties.RowEdit = RepositoryItemHexadecimalTextEditor;
			}
			else
			{
				IDRow.Properties.RowEdit = RepositoryItemDecimalTextEditor;
			}
			RefreshData();
		}

		private void OnViewModelChanged(object sender, EventArgs e)
		{
			RefreshData();
		}

		/// <summary>
		/// The empty Begin/End update pair makes the grid re-read every value from the selected
		/// object. While the trigger popup is open this is skipped, and the popup's Closed handler
		/// refreshes once it closes.
		/// </summary>
		private void RefreshData()
		{
			if (!mPopupEditorOpen)
			{
				SendItemPropertyGridControl.BeginDataUpdate();
				SendItemPropertyGridControl.EndDataUpdate();
			}
		}

		internal FramePresenter DisplayedPresenter
		{
			get
			{
				return mSelectedItem;
			}
			set
			{
				// The previous presenter is unsubscribed first so that its events no longer
				// refresh this grid. Assigning the same presenter again leaves exactly one
				// subscription.
				if (mSelectedItem != null)
				{
					mSelectedItem.PropertiesModifiedInGUI -= new EventHandler(OnViewModelChanged);
					mSelectedItem.TriggerConditionModifiedInGUI -= new EventHandler(OnViewModelChanged);
					mSelectedItem.PropertiesOrTriggerModifiedInModel -= new EventHandler(OnViewModelChanged);
				}

				SendItemPropertyGridControl.SelectedObject = value;
				mSelectedItem = value;

				if (mSelectedItem != null)
				{
					mSelectedItem.PropertiesModifiedInGUI += new EventHandler(OnViewModelChanged);
					mSelectedItem.TriggerConditionModifiedInGUI += new EventHandler(OnViewModelChanged);
					mSelectedItem.PropertiesOrTriggerModifiedInModel += new EventHandler(OnViewModelChanged);
				}
			}
		}

		private bool AssignRowValueToSelectedItem(BaseRow editedRow, object value)
		{
			// The assignment is attempted only when a presenter is shown. The result is whatever
			// AssignValueToProperty reports for the row's field name.
			return DisplayedPresenter != null
				&& DisplayedPresenter.AssignValueToProperty(editedRow.Properties.FieldName, value);
		}

		private void DisplayValidationResults(CustomDrawRowValueCellEventArgs e)
		{
			if (DisplayedPresenter != null)
			{
				// The validation lookup covers only the property bound to the row being drawn.
				ModelElementCollection elements = new ModelElementCollection();
				elements.AddModelElement(DisplayedPresenter, e.Row.Properties.FieldName);
				DisplayedPresenter.ValidationResultContainer.PropertyGrid.DisplayErrorWithoutMapping(e.Row, e, elements);
			}
		}

		private void HighlightCells(CustomDrawRowValueCellEventArgs e)
		{
			// A highlighted cell gets black text on the highlight color in bold. Any other cell
			// has bold reset to regular, so the bold font does not stay on cells that are no
			// longer highlighted.
			IHighlightableValue highlightableValue = e.CellValue as IHighlightableValue;
			if (highlightableValue != null	&& highlightableValue.ShouldHighlight)
			{
				e.Appearance.ForeColor = System.Drawing.Color.Black;
				e.Appearance.BackColor = XtraGridUtilities.ColorForHighlightedValues;

				if (!e.Appearance.Font.Bold)
				{
					e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
				}
			}
			else if (e.Appearance.Font.Bold)
			{
				e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Regular);
			}
		}

		private void SendItemPropertyGridControl_CustomRecordCellEdit(object sender, GetCustomRowCellEditEventArgs e)
		{
		}

		private void FramePropertyViewControl_Load(object sender, EventArgs e)
		{
			mXtraVerticalGridUtilityService.InitAppearance();
		}

		/// <summary>
		/// No cell is treated as read-only because of its content, so read-only state comes only
		/// from IsCellReadOnlyAtAll.
		/// </summary>
		private bool IsCellReadOnlyByContent(FramePresenter presenter, DevExpress.XtraVerticalGrid.Rows.BaseRow row, int cellIndex)
		{
			return false;
		}

		private bool IsCellReadOnlyAtAll(FramePresenter presenter, DevExpress.XtraVerticalGrid.Rows.BaseRow row, int cellIndex)
		{
			// A cell counts as read-only only when both a presenter and a row exist and the
			// presenter reports the row's field as read-only.
			return presenter != null && row != null 
				&& presenter.ShouldPropertyBeReadOnly(row.Properties.FieldName);
		}

		private void TriggerConditionValueChanged(object sender, TriggerConditionChangedEventArgs e)
		{
			DisplayedPresenter.TriggerCondition = e.NewValue;
		}

		private void repositoryItemFrameTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Closing the editor as soon as a selection changes posts the value at once instead of
			// when focus leaves the row. The same applies to the other handlers that only call
			// CloseEditor.
			SendItemPropertyGridControl.CloseEditor();
		}

		private void repositoryItemParityComboBoxPropView_EditorClosed(object sender, ClosedEventArgs e)
		{
			SendItemPropertyGridControl.CloseEditor();
		}

		private void repositoryItemDLCComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			SendItemPropertyGridControl.CloseEditor();
		}

		private void repositoryItemCheckEditWithImmediateCommit_CheckedChanged(object sender, EventArgs e)
		{
			SendItemPropertyGridControl.CloseEditor();
		}

		private void repositoryItemChannelComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			SendItemPropertyGridControl.CloseEditor();
		}

		private void repositoryItemCheckEditForHighlightableValue_CheckedChanged(object sender, EventArgs e)
		{
			SendItemPropertyGridControl.CloseEditor();
			// The check edit's back color is updated after the value has been posted.
			XtraGridUtilities.SetEditorBackColor(sender);
		}

		private void repositoryItemCheckEditForHighlightableValue_QueryValueByCheckState(object sender, DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventArgs e)
		{
			XtraGridUtilities.GetHighlightableValueForCheckState(e);
		}

		private void repositoryItemCheckEditForHighlightableValue_QueryCheckStateByValue(object sender, DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventArgs e)
		{
			XtraGridUtilities.SetCheckStateForHighlightableValue(e);
		}

		private void FramePropertyGridControl_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			DevExpress.XtraVerticalGrid.Rows.BaseRow focusedRow = SendItemPropertyGridControl.FocusedRow;
			// The trigger row is skipped because its value already reaches the presenter through
			// TriggerConditionValueChanged.
			if (focusedRow != TriggerConditionRow)
			{
				AssignRowValueToSelectedItem(focusedRow, e.Value);
			}
			// Every value is reported as invalid, so the grid does not write it through its own
			// binding and the presenter stays the only place values are stored. The
			// InvalidValueException handler sets Ignore, so this rejection shows no error.
			e.Valid = false;
		}

		private void FramePropertyViewControl_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
		{
			e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.Ignore;
		}

		private void FramePropertyGridControl_ShowingEditor(object sender, CancelEventArgs e)
		{
			if (DisplayedPresenter != null)
			{
				// The service receives both read-only checks and decides from them whether the
				// editor may open for the focused row and cell.
				mXtraVerticalGridUtilityService.ShowingEditor(e, DisplayedPresenter, SendItemPropertyGridControl.FocusedRow, SendItemPropertyGridControl.FocusedRecordCellIndex, IsCellReadOnlyAtAll, IsCellReadOnlyByContent);
			}
		}

		private void repositoryItemTriggerTypeEdit_Popup(object sender, EventArgs e)
		{
			// This flag pauses RefreshData so that model events don't reload the grid while the
			// trigger popup is in use.
			mPopupEditorOpen = true;
		}

		private void repositoryItemTriggerTypeEdit_Closed(object sender, ClosedEventArgs e)
		{
			// The flag must be cleared before RefreshData, otherwise the refresh would still be
			// skipped.
			SendItemPropertyGridControl.CloseEditor();
			mPopupEditorOpen = false;
			RefreshData();
		}

		private void repositoryItemCheckEditWithDirectCommit_CheckedChanged(object sender, EventArgs e)
		{
			SendItemPropertyGridControl.CloseEditor();
		}

		private void SendItemPropertyGridControl_CustomDrawRowValueCell(object sender, CustomDrawRowValueCellEventArgs e)
		{
			if (e != null)
			{
				// When the frame uses channel defaults, the parity cell shows the channel's parity
				// instead of the frame's own value. If the channel parity is null, the frame's
				// value is kept.
				if (e.Row == ParityRow)
				{
					FramePresenter selectedInstance = SendItemPropertyGridControl.SelectedObject as FramePresenter;

					if (selectedInstance != null && selectedInstance.UseChannelDefaults)
					{
						A429Parity? currentChannelParity = selectedInstance.ChannelParity;
						if (currentChannelParity != null)
						{
							e.CellText = EnumLookups.ConvertParity((A429Parity)currentChannelParity);
						}
					}
				}
				// The steps run in this order: parity text first, then validation marks, then
				// highlighting, and finally the service's read-only styling.
				DisplayValidationResults(e);
				HighlightCells(e);
				mXtraVerticalGridUtilityService.CustomDrawRowValueCell<FramePresenter>(e, IsCellReadOnlyAtAll, IsCellReadOnlyByContent);
			}
		}

		private void SendItemPropertyGridControl_MouseDown(object sender, MouseEventArgs e)
		{
			mXtraVerticalGridUtilityService.MouseDown(e);
		}

		private void SendItemPropertyGridControl_FocusedRecordCellChanged(object sender, IndexChangedEventArgs e)
		{
			if (mXtraVerticalGridUtilityService != null)
			{
				mXtraVerticalGridUtilityService.FocusedRecordCellChanged(e);
			}
		}

		private void SendItemPropertyGridControl_FocusedRecordChanged(object sender, IndexChangedEventArgs e)
		{
			if (mXtraVerticalGridUtilityService != null)
			{
				mXtraVerticalGridUtilityService.FocusedRecordChanged(e);
			}
		}

		private void SendItemPropertyGridControl_FocusedRowChanged(object sender, DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventArgs e)
		{
			if (mXtraVerticalGridUtilityService != null)
			{
				mXtraVerticalGridUtilityService.FocusedRowChanged(e);
			}
		}

		private void SendItemPropertyGridControl_ShownEditor(object sender, EventArgs e)
		{
			mXtraVerticalGridUtilityService.ShownEditor();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// This also disposes the trigger popup container that ConfigureGridCellEditors added
			// to components.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FramePropertyViewControl));
			SendItemPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
			repositoryItemTriggerTypeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
			repositoryItemChannelComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			repositoryItemCheckEditForHighlightableValue = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			repositoryItemCheckEditWithDirectCommit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			repositoryItemCheckEditForHighlightableValueDisabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			RepositoryItemHexadecimalTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			RepositoryItemDecimalTextEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            repositoryItemSpinEditGapTime = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemGapDisplayTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemParityComboBoxPropView = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			BasicCategory = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			ChannelRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			IDRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			NameRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			DBCommentRow = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			UserCommentRow = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			TriggerConditionRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			DBCycleMinRow = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			DBCycleMaxRow = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			TxSettings = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			ParityRow = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			UseChannelDefaultsRow = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			MinGapRow = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			GapTimeDisplayRow = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.editorRow1 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			((System.ComponentModel.ISupportInitialize)(SendItemPropertyGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemTriggerTypeEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemChannelComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEditForHighlightableValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEditWithDirectCommit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEditForHighlightableValueDisabled)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(RepositoryItemHexadecimalTextEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(RepositoryItemDecimalTextEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemSpinEditGapTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGapDisplayTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemParityComboBoxPropView)).BeginInit();
			this.SuspendLayout();
			// 
			// SendItemPropertyGridControl
			// 
			SendItemPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(SendItemPropertyGridControl, "SendItemPropertyGridControl");
			SendItemPropertyGridControl.Name = "SendItemPropertyGridControl";
			SendItemPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
			SendItemPropertyGridControl.OptionsView.MinRowAutoHeight = 20;
			SendItemPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryItemTriggerTypeEdit,
            repositoryItemChannelComboBox,
            repositoryItemCheckEditForHighlightableValue,
            repositoryItemCheckEditWithDirectCommit,
            repositoryItemCheckEditForHighlightableValueDisabled,
            RepositoryItemHexadecimalTextEditor,
            RepositoryItemDecimalTextEditor,
            repositoryItemSpinEditGapTime,
            this.repositoryItemGapDisplayTextEdit,
            this.repositoryItemParityComboBoxPropView});
			SendItemPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            BasicCategory,
            TxSettings});
			SendItemPropertyGridControl.FocusedRowChanged += new DevExpress.XtraVerticalGrid.Events.FocusedRowChangedEventHandler(this.SendItemPropertyGridControl_FocusedRowChanged);
			SendItemPropertyGridControl.FocusedRecordChanged += new DevExpress.XtraVerticalGrid.Events.IndexChangedEventHandler(this.SendItemPropertyGridControl_FocusedRecordChanged);
			SendItemPropertyGridControl.FocusedRecordCellChanged += new DevExpress.XtraVerticalGrid.Events.IndexChangedEventHandler(this.SendItemPropertyGridControl_FocusedRecordCellChanged);
			SendItemPropertyGridControl.CustomRecordCellEdit += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(this.SendItemPropertyGridControl_CustomRecordCellEdit);
			SendItemPropertyGridControl.CustomDrawRowValueCell += new DevExpress.XtraVerticalGrid.Events.CustomDrawRowValueCellEventHandler(this.SendItemPropertyGridControl_CustomDrawRowValueCell);
			SendItemPropertyGridControl.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.FramePropertyGridControl_ShowingEditor);
			SendItemPropertyGridControl.ShownEditor += new System.EventHandler(this.SendItemPropertyGridControl_ShownEditor);
			SendItemPropertyGridControl.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.FramePropertyGridControl_ValidatingEditor);
			SendItemPropertyGridControl.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.FramePropertyViewControl_InvalidValueException);
			SendItemPropertyGridControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SendItemPropertyGridControl_MouseDown);
			// 
			// repositoryItemTriggerTypeEdit
			// 
			resources.ApplyResources(repositoryItemTriggerTypeEdit, "repositoryItemTriggerTypeEdit");
			repositoryItemTriggerTypeEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemTriggerTypeEdit.Buttons"))});
			repositoryItemTriggerTypeEdit.CloseOnOuterMouseClick = false;
			repositoryItemTriggerTypeEdit.Name = "repositoryItemTriggerTypeEdit";
			repositoryItemTriggerTypeEdit.ShowPopupCloseButton = false;
			repositoryItemTriggerTypeEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.repositoryItemTriggerTypeEdit_Closed);
			repositoryItemTriggerTypeEdit.Popup += new System.EventHandler(this.repositoryItemTriggerTypeEdit_Popup);
			repositoryItemTriggerTypeEdit.PopupSizeable = false;
			// 
			// repositoryItemChannelComboBox
			// 
			resources.ApplyResources(repositoryItemChannelComboBox, "repositoryItemChannelComboBox");
			repositoryItemChannelComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemChannelComboBox.Buttons"))});
			repositoryItemChannelComboBox.DropDownRows = 8;
			repositoryItemChannelComboBox.Name = "repositoryItemChannelComboBox";
			repositoryItemChannelComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			repositoryItemChannelComboBox.SelectedIndexChanged += new System.EventHandler(this.repositoryItemChannelComboBox_SelectedIndexChanged);
			// 
			// repositoryItemCheckEditForHighlightableValue
			// 
			resources.ApplyResources(repositoryItemCheckEditForHighlightableValue, "repositoryItemCheckEditForHighlightableValue");
			repositoryItemCheckEditForHighlightableValue.Name = "repositoryItemCheckEditForHighlightableValue";
			repositoryItemCheckEditForHighlightableValue.QueryCheckStateByValue += new DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventHandler(this.repositoryItemCheckEditForHighlightableValue_QueryCheckStateByValue);
			repositoryItemCheckEditForHighlightableValue.QueryValueByCheckState += new DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventHandler(this.repositoryItemCheckEditForHighlightableValue_QueryValueByCheckState);
			repositoryItemCheckEditForHighlightableValue.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditForHighlightableValue_CheckedChanged);
			// 
			// repositoryItemCheckEditWithDirectCommit
			// 
			repositoryItemCheckEditWithDirectCommit.AllowFocused = false;
			resources.ApplyResources(repositoryItemCheckEditWithDirectCommit, "repositoryItemCheckEditWithDirectCommit");
			repositoryItemCheckEditWithDirectCommit.Name = "repositoryItemCheckEditWithDirectCommit";
			repositoryItemCheckEditWithDirectCommit.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditWithDirectCommit_CheckedChanged);
			// 
			// repositoryItemCheckEditForHighlightableValueDisabled
			// 
			resources.ApplyResources(repositoryItemCheckEditForHighlightableValueDisabled, "repositoryItemCheckEditForHighlightableValueDisabled");
			repositoryItemCheckEditForHighlightableValueDisabled.Name = "repositoryItemCheckEditForHighlightableValueDisabled";
			repositoryItemCheckEditForHighlightableValueDisabled.ReadOnly = true;
			repositoryItemCheckEditForHighlightableValueDisabled.QueryCheckStateByValue += new DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventHandler(this.repositoryItemCheckEditForHighlightableValue_QueryCheckStateByValue);
			repositoryItemCheckEditForHighlightableValueDisabled.QueryValueByCheckState += new DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventHandler(this.repositoryItemCheckEditForHighlightableValue_QueryValueByCheckState);
			repositoryItemCheckEditForHighlightableValueDisabled.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEditForHighlightableValue_CheckedChanged);
			// 
			// RepositoryItemHexadecimalTextEditor
			// 
			resources.ApplyResources(RepositoryItemHexadecimalTextEditor, "RepositoryItemHexadecimalTextEditor");
			RepositoryItemHexadecimalTextEditor.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("RepositoryItemHexadecimalTextEditor.Mask.AutoComplete")));
			RepositoryItemHexadecimalTextEditor.Mask.EditMask = resources.GetString("RepositoryItemHexadecimalTextEditor.Mask.EditMask");
			RepositoryItemHexadecimalTextEditor.Mask.PlaceHolder = ((char)(resources.GetObject("RepositoryItemHexadecimalTextEditor.Mask.PlaceHolder")));
			RepositoryItemHexadecimalTextEditor.Name = "RepositoryItemHexadecimalTextEditor";
			// 
			// RepositoryItemDecimalTextEditor
			// 
			resources.ApplyResources(RepositoryItemDecimalTextEditor, "RepositoryItemDecimalTextEditor");
			RepositoryItemDecimalTextEditor.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("RepositoryItemDecimalTextEditor.Mask.AutoComplete")));
			RepositoryItemDecimalTextEditor.Mask.EditMask = resources.GetString("RepositoryItemDecimalTextEditor.Mask.EditMask");
			RepositoryItemDecimalTextEditor.Mask.PlaceHolder = ((char)(resources.GetObject("RepositoryItemDecimalTextEditor.Mask.PlaceHolder")));
			RepositoryItemDecimalTextEditor.Name = "RepositoryItemDecimalTextEditor";
			// 
			// repositoryItemSpinEditGapTime
			// 
			resources.ApplyResources(repositoryItemSpinEditGapTime, "repositoryItemSpinEditGapTime");
			repositoryItemSpinEditGapTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemSpinEditGapTime.Buttons"))});
			repositoryItemSpinEditGapTime.DisplayFormat.FormatString = "0.0 bits";
			repositoryItemSpinEditGapTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			repositoryItemSpinEditGapTime.MaxValue = new decimal(new int[] {
            128,
            0,
            0,
            0});
			repositoryItemSpinEditGapTime.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			repositoryItemSpinEditGapTime.Name = "repositoryItemSpinEditGapTime";
			repositoryItemSpinEditGapTime.ValidateOnEnterKey = true;
			// 
			// repositoryItemGapDisplayTextEdit
			// 
			resources.ApplyResources(this.repositoryItemGapDisplayTextEdit, "repositoryItemGapDisplayTextEdit");
			this.repositoryItemGapDisplayTextEdit.Name = "repositoryItemGapDisplayTextEdit";
			// 
			// repositoryItemParityComboBoxPropView
			// 
			resources.ApplyResources(this.repositoryItemParityComboBoxPropView, "repositoryItemParityComboBoxPropView");
			this.repositoryItemParityComboBoxPropView.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repositoryItemParityComboBoxPropView.Buttons"))});
			this.repositoryItemParityComboBoxPropView.Name = "repositoryItemParityComboBoxPropView";
			this.repositoryItemParityComboBoxPropView.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.repositoryItemParityComboBoxPropView_EditorClosed);
			// 
			// BasicCategory
			// 
			BasicCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            ChannelRow,
            IDRow,
            NameRow,
            DBCommentRow,
            UserCommentRow,
            TriggerConditionRow,
            DBCycleMinRow,
            DBCycleMaxRow});
			resources.ApplyResources(BasicCategory, "BasicCategory");
			BasicCategory.Name = "BasicCategory";
			BasicCategory.OptionsRow.AllowFocus = false;
			BasicCategory.Properties.Caption = resources.GetString("BasicCategory.Properties.Caption");
			// 
			// ChannelRow
			// 
			resources.ApplyResources(ChannelRow, "ChannelRow");
			ChannelRow.Name = "ChannelRow";
			ChannelRow.Properties.Caption = resources.GetString("ChannelRow.Properties.Caption");
			ChannelRow.Properties.FieldName = "Channel";
			ChannelRow.Properties.RowEdit = repositoryItemChannelComboBox;
			// 
			// IDRow
			// 
			IDRow.Name = "IDRow";
			IDRow.Properties.Caption = resources.GetString("IDRow.Properties.Caption");
			IDRow.Properties.FieldName = "ID";
			// 
			// NameRow
			// 
			NameRow.Name = "NameRow";
			NameRow.Properties.Caption = resources.GetString("NameRow.Properties.Caption");
			NameRow.Properties.FieldName = "Name";
			// 
			// DBCommentRow
			// 
			DBCommentRow.Name = "DBCommentRow";
			DBCommentRow.Properties.Caption = resources.GetString("DBCommentRow.Properties.Caption");
			DBCommentRow.Properties.FieldName = "DatabaseComment";
			// 
			// UserCommentRow
			// 
			UserCommentRow.Name = "UserCommentRow";
			UserCommentRow.Properties.Caption = resources.GetString("UserCommentRow.Properties.Caption");
			UserCommentRow.Properties.FieldName = "UserComment";
			// 
			// TriggerConditionRow
			// 
			TriggerConditionRow.Name = "TriggerConditionRow";
			TriggerConditionRow.Properties.Caption = resources.GetString("TriggerConditionRow.Properties.Caption");
			TriggerConditionRow.Properties.FieldName = "TriggerCondition";
			TriggerConditionRow.Properties.RowEdit = repositoryItemTriggerTypeEdit;
			// 
			// DBCycleMinRow
			// 
			DBCycleMinRow.Name = "DBCycleMinRow";
			DBCycleMinRow.Properties.Caption = resources.GetString("DBCycleMinRow.Properties.Caption");
			DBCycleMinRow.Properties.FieldName = "DBCSendCycleMin";
			DBCycleMinRow.Properties.Format.FormatString = "0.000 ms";
			DBCycleMinRow.Properties.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			// 
			// DBCycleMaxRow
			// 
			DBCycleMaxRow.Name = "DBCycleMaxRow";
			DBCycleMaxRow.Properties.Caption = resources.GetString("DBCycleMaxRow.Properties.Caption");
			DBCycleMaxRow.Properties.FieldName = "DBCSendCycleMax";
			DBCycleMaxRow.Properties.Format.FormatString = "0.000 ms";
			DBCycleMaxRow.Properties.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			// 
			// TxSettings
			// 
			TxSettings.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            ParityRow,
            UseChannelDefaultsRow,
            MinGapRow,
            GapTimeDisplayRow});
			TxSettings.Name = "TxSettings";
			TxSettings.Properties.Caption = resources.GetString("TxSettings.Properties.Caption");
			// 
			// ParityRow
			// 
			ParityRow.Name = "ParityRow";
			ParityRow.Properties.Caption = resources.GetString("ParityRow.Properties.Caption");
			ParityRow.Properties.FieldName = "Parity";
			ParityRow.Properties.ReadOnly = false;
			ParityRow.Properties.RowEdit = this.repositoryItemParityComboBoxPropView;
			// 
			// UseChannelDefaultsRow
			// 
			UseChannelDefaultsRow.Name = "UseChannelDefaultsRow";
			UseChannelDefaultsRow.Properties.Caption = resources.GetString("UseChannelDefaultsRow.Properties.Caption");
			UseChannelDefaultsRow.Properties.FieldName = "UseChannelDefaults";
			UseChannelDefaultsRow.Properties.RowEdit = repositoryItemCheckEditWithDirectCommit;
			// 
			// MinGapRow
			// 
			MinGapRow.Name = "MinGapRow";
			MinGapRow.Properties.Caption = resources.GetString("MinGapRow.Properties.Caption");
			MinGapRow.Properties.FieldName = "GapTime";
			MinGapRow.Properties.ReadOnly = false;
			MinGapRow.Properties.RowEdit = repositoryItemSpinEditGapTime;
			// 
			// GapTimeDisplayRow
			// 
			GapTimeDisplayRow.Name = "GapTimeDisplayRow";
			GapTimeDisplayRow.Properties.Caption = resources.GetString("GapTimeDisplayRow.Properties.Caption");
			GapTimeDisplayRow.Properties.FieldName = "GapTimeDisplay";
			GapTimeDisplayRow.Properties.Format.FormatString = "0.000 µs";
			GapTimeDisplayRow.Properties.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
			GapTimeDisplayRow.Properties.ReadOnly = false;
			// 
			// editorRow1
			// 
			this.editorRow1.Name = "editorRow1";
			this.editorRow1.Properties.Caption = resources.GetString("editorRow1.Properties.Caption");
			this.editorRow1.Properties.FieldName = "Name";
			// 
			// FramePropertyViewControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(SendItemPropertyGridControl);
			this.Name = "FramePropertyViewControl";
			this.Load += new System.EventHandler(this.FramePropertyViewControl_Load);
			((System.ComponentModel.ISupportInitialize)(SendItemPropertyGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemTriggerTypeEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemChannelComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEditForHighlightableValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEditWithDirectCommit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEditForHighlightableValueDisabled)).EndInit();
			((System.ComponentModel.ISupportInitialize)(RepositoryItemHexadecimalTextEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(RepositoryItemDecimalTextEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(repositoryItemSpinEditGapTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGapDisplayTextEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemParityComboBoxPropView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This is the presenter currently shown, and it is null when nothing is selected. Change
		/// it only through DisplayedPresenter so the event subscriptions stay paired.
		/// </summary>
		private FramePresenter mSelectedItem;
		private PopupContainerControl mTriggerPopupContainerControl;
		/// <summary>
		/// This is true from the trigger popup's Popup event until its Closed event.
		/// </summary>
		private bool mPopupEditorOpen;
		private bool mUseHexadecimalNumberFormat;
		private XtraVerticalGridGeneralService mXtraVerticalGridUtilityService;
		private XtraVerticalGridKeyboardNavigationService mXtraVerticalGridKeyboardNavigationService;
		/// <summary>
		/// Holds the trigger popup container for disposal and is created in
		/// ConfigureGridCellEditors.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraVerticalGrid.PropertyGridControl SendItemPropertyGridControl;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow BasicCategory;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow IDRow;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow TriggerConditionRow;
		/// <summary>
		/// A popup editor for the trigger-condition row. Its popup content is attached in
		/// ConfigureGridCellEditors, not in the designer.
		/// </summary>
		private RepositoryItemPopupContainerEdit repositoryItemTriggerTypeEdit;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow NameRow;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemChannelComboBox;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow ChannelRow;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditForHighlightableValue;
		private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditWithDirectCommit;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditForHighlightableValueDisabled;
		/// <summary>
		/// SetCANoeSettings assigns either this editor or the decimal one below to the ID row.
		/// </summary>
		private RepositoryItemTextEdit RepositoryItemHexadecimalTextEditor;
		private RepositoryItemTextEdit RepositoryItemDecimalTextEditor;
		/// <summary>
		/// While channel defaults are in use, CustomDrawRowValueCell may replace the displayed text
		/// of this row.
		/// </summary>
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow ParityRow;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditGapTime;
		/// <summary>
		/// Edited with a spin editor limited by the designer to values from 1 to 128 and shown in
		/// the format "0.0 bits".
		/// </summary>
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow MinGapRow;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow UseChannelDefaultsRow;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow GapTimeDisplayRow;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemGapDisplayTextEdit;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow DBCommentRow;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow UserCommentRow;
		private DevExpress.XtraVerticalGrid.Rows.CategoryRow TxSettings;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow DBCycleMinRow;
		private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow DBCycleMaxRow;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemParityComboBoxPropView;

	}
}
