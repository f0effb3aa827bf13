/*
 * Shows the signals of one send item's frame in a DevExpress grid and lets the user edit their raw
 * and physical values and control their value generators. SetDisplayedItem builds one
 * SignalPresenter per signal entry and keeps them all in mAllPresenters. Only the presenters
 * visible with the current payload are bound to the grid, through mVisiblePresenters. Grid events
 * route each edit or button press to the focused presenter, and presenters report GUI changes back
 * through this control's events. A model change on a presenter triggers UpdateDisplayedData, which
 * refilters the rows and redraws them. Editing is blocked whenever no payload provider is set or
 * the provider reports that setting the payload is not possible.
 */
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Model.Persistence.GUI;
using JaldaNex.A429.IG.Model.SendItemList;
using JaldaNex.A429.IG.Model.SignalModel;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View.Presenters;
using JaldaNex.SignalGenerators;
using Vector.Common.DevExpress;
using Vector.ValidationFramework;

namespace JaldaNex.A429.IG.View.FrameSignalPayloadView
{
	/// <summary>
	/// A GUI control which displays signals from a specific frame in a grid and allows editing them.
	/// </summary>
	public class SignalListControl : UserControl
	{
		/// <summary>
		/// Keys under which column layouts are saved and restored; colGeneratorSettings is the key
		/// for the colGeneratorControl column, so a key need not equal its column's name.
		/// </summary>
		private class PersistentColumnNames
		{
			internal static readonly string colStartBit = @"colStartBit";
			internal static readonly string colSignalLength = @"colSignalLength";
			internal static readonly string colSignalName = @"colSignalName";

			internal static readonly string colDatabaseComment = @"colDatabaseComment";

			internal static readonly string colRawValue = @"colRawValue";
			internal static readonly string colRawValueStepSize = @"colRawValueStepSize";

			internal static readonly string colPhysicalValue = @"colPhysicalValue";
			internal static readonly string colPhysicalStepSize = @"colPhysicalStepSize";

			internal static readonly string colUnit = @"colUnit";

			internal static readonly string colGeneratorSettings = @"colGeneratorSettings";
			internal static readonly string colGeneratorType = @"colGeneratorType";
		}

		/// <summary>
		/// Event which gets fired when the generator configuration should be opened.  
		/// </summary>
		internal event EventHandler<SignalPresenterEventArgs> SignalGeneratorConfigurationOpened;

		/// <summary>
		/// Event which gets fired when the value of the signal/signal properties was changed in the gui. 
		/// Note that the event gets fired for phys. and raw values and for Generator Type.
		/// </summary>
		internal event EventHandler<SignalPresenterEventArgs> SignalPropertiesWasChangedInGUI;

		/// <summary>
		/// Event which gets fired when the generator state has been changed by the user.
		/// </summary>
		internal event EventHandler<SignalPresenterEventArgs> SignalGeneratorStateWasChangedInGUI;

		/// <summary>
		/// Raised by HandleValueGeneratorButton when the third button of a generator editor is
		/// pressed; the null check skips raising when nobody has subscribed.
		/// </summary>
		protected virtual void OnSignalGeneratorConfigurationOpened(SignalPresenterEventArgs e)
		{
			if (SignalGeneratorConfigurationOpened != null)
				SignalGeneratorConfigurationOpened(this, e);
		}

		/// <summary>
		/// Forwards SignalPropertiesChangedInGUI from any presenter to this control's subscribers,
		/// passing the presenter's own event args through unchanged.
		/// </summary>
		protected virtual void OnSignalWasChangedInGUI(SignalPresenterEventArgs e)
		{
			if (SignalPropertiesWasChangedInGUI != null)
				SignalPropertiesWasChangedInGUI(this, e);
		}
		/// <summary>
		/// Raised after the play or stop button has changed either a generator's live state or its
		/// start-at-measurement flag.
		/// </summary>
		protected virtual void OnSignalGeneratorStateWasChangedInGUI(SignalPresenterEventArgs e)
		{
			if (SignalGeneratorStateWasChangedInGUI != null)
				SignalGeneratorStateWasChangedInGUI(this, e);
		}

		/// <summary>
		/// The send item that has been selected
		/// </summary>
		private SendListItem mCurrentDisplayedItem;

		/// <summary>
		/// Stores all presenters that are representing the signals for the selected send item
		/// </summary>
		private readonly List<SignalPresenter> mAllPresenters = new List<SignalPresenter>();

		/// <summary>
		/// Stores only the presenters that should currently be displayed 
		/// based on the frame-payload that was created for this control. 
		/// This is updated when the payload changes (e.g. when items get changed) and on every display refresh.
		/// </summary>
		private readonly List<SignalPresenter> mVisiblePresenters = new List<SignalPresenter>();

		/// <summary>
		/// Stores the hex-decimal display settings
		/// </summary>
		private bool mUseHexdecimalNumberFormat;

		/// <summary>
		/// The payload provider of the selected item.
		/// </summary>
		private IFramePayloadProvider mPayloadProvider;

		/// <summary>
		/// Indicates whether XtraGrid customization form is currently open or not.
		/// </summary>
		private bool mCustomizationFormOpen;

		/// <summary>
		/// One lookup editor per presenter whose signal has a value table, filled in
		/// SetDisplayedItem. SignalGridView_CustomRowCellEdit reads it with the indexer, so every
		/// such presenter must have an entry.
		/// </summary>
		private readonly Dictionary<SignalPresenter, RepositoryItemLookUpEdit> mSignalValueTableEditors = new Dictionary<SignalPresenter, RepositoryItemLookUpEdit>();

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraGrid.GridControl SignalList;
		private DevExpress.XtraGrid.Views.Grid.GridView SignalGridView;
		private DevExpress.XtraGrid.Columns.GridColumn colStartBit;
		private DevExpress.XtraGrid.Columns.GridColumn colSignalLength;
		private DevExpress.XtraGrid.Columns.GridColumn colSignalName;
		private DevExpress.XtraGrid.Columns.GridColumn colRawValue;
		private DevExpress.XtraGrid.Columns.GridColumn colPhysicalValue;
		private DevExpress.XtraGrid.Columns.GridColumn colUnit;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemGeneratorSettingsStartStop;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemRawSignalValueEditor;
		private DevExpress.XtraGrid.Columns.GridColumn colPhysicalStepSize;
		private DevExpress.XtraGrid.Columns.GridColumn colGeneratorControl;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemPhysicalSignalValueEditor;
		private DevExpress.XtraGrid.Columns.GridColumn colRawValueStepSize;
		private DevExpress.XtraGrid.Columns.GridColumn colDatabaseComment;
		private DevExpress.XtraGrid.Columns.GridColumn colGeneratorType;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemGeneratorTypeComboBox;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemGeneratorSettingsPauseStop;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemMultiplexorEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemMultiplexedEdit;

		/// <summary>
		/// Construct a new GUI control for displaying Signals of a Frame
		/// </summary>
		public SignalListControl()
		{
			// Hooked so that an open column customization form is destroyed together with this
			// control's window handle.
			this.HandleDestroyed += XtraGridUserControl_HandleDestroyed;
			InitializeComponent();

			// Both services wrap SignalGridView, so they can only be created after
			// InitializeComponent has built the view; the column binding below likewise needs the
			// designer columns.
			InitializeVectorServices();
			BindColumnsToProperties();

			// The combo box lists every generator type, and DropDownRows is set to their count so
			// the dropdown shows all of them at once.
			var allGeneratorTypes = SignalGeneratorTypeWrapper.GetPossibleGUIValues();
			repositoryItemGeneratorTypeComboBox.Items.AddRange(allGeneratorTypes);
			repositoryItemGeneratorTypeComboBox.DropDownRows = allGeneratorTypes.Count;

			// Rows start sorted by start bit; the column has custom sort mode, so
			// SignalGridView_CustomColumnSort compares the values numerically.
			colStartBit.SortOrder = ColumnSortOrder.Ascending;
		}

		/// <summary>
		/// Set only through SetIsMeasurementRunning. It decides whether generator buttons change
		/// the live generator state or only the start-at-measurement flag, and which button set is
		/// shown.
		/// </summary>
		private bool IsMeasurementRunning
		{
			get;
			set;
		}


		/// <summary>
		/// Null when no row is focused; the button handlers that use it rely on a focused row
		/// existing when their editor is pressed.
		/// </summary>
		private SignalPresenter FocusedPresenter
		{
			get { return SignalGridView.GetFocusedRow() as SignalPresenter; }
		}

		/// <summary>
		/// Shared grid helper for drawing, focus, popup menu and mouse handling, created in
		/// InitializeVectorServices.
		/// </summary>
		private Vector.Common.DevExpress.XtraGridGeneralService XtraGridUtilityService { get; set; }

		private Vector.Common.DevExpress.XtraGridKeyboardNavigationService XtraGridKeyboardNavigationService { get; set; }

		/// <summary>
		/// Redraws at once so the generator column switches to the icons and meaning of the new
		/// mode.
		/// </summary>
		internal void SetIsMeasurementRunning(bool value)
		{
			IsMeasurementRunning = value;
			UpdateDisplayedData();
		}

		private void InitializeVectorServices()
		{
			XtraGridUtilityService = new Vector.Common.DevExpress.XtraGridGeneralService(GetXtraGridView());
			XtraGridKeyboardNavigationService = new Vector.Common.DevExpress.XtraGridKeyboardNavigationService(GetXtraGridView());
		}

		/// <summary>
		/// Every column is hidden first (VisibleIndex -1), so a column the saved settings do not
		/// mention stays hidden; the settings then restore the rest through the persistence keys.
		/// </summary>
		internal void ApplySettings(GridViewSettings settings)
		{
			foreach (GridColumn column in GetXtraGridView().Columns)
			{
				column.VisibleIndex = -1;
			}
			settings.ApplySettings(GetPersistenceNameToColumnMapping());
		}

		/// <summary>
		/// Each column is added under its persistence key; note that the tuple holds the key in
		/// Item1 and the column in Item2.
		/// </summary>
		internal void FillSettingsInto(GridViewSettings settings)
		{
			foreach (var mapping in GetPersistenceNameToColumnMapping())
			{
				settings.AddColumn(mapping.Item2, mapping.Item1);
			}
		}

		/// <summary>
		/// The hide handler is subscribed before the form opens, and the flag lets
		/// XtraGridUserControl_HandleDestroyed destroy a form that is still open.
		/// </summary>
		internal void OpenColumnConfiguration()
		{
			var view = GetXtraGridView();

			view.HideCustomizationForm += view_HideCustomizationForm;
			view.ColumnsCustomization();
			mCustomizationFormOpen = true;
		}
		

		/// <summary>
		/// Clears the flag and removes this handler, so each opening leaves at most the one
		/// subscription it added.
		/// </summary>
		private void view_HideCustomizationForm(object sender, EventArgs e)
		{
			mCustomizationFormOpen = false;
			var view = GetXtraGridView();
			view.HideCustomizationForm -= view_HideCustomizationForm;
		}


		/// <summary>
		/// Does nothing unless the hex flag actually changes; otherwise the flag goes to every
		/// presenter and the grid redraws. Presenters created later take the flag from
		/// mUseHexdecimalNumberFormat in SetDisplayedItem.
		/// </summary>
		internal void SetCANoeSettings(CANWinSettings settings)
		{
			if (mUseHexdecimalNumberFormat != settings.UseHexadecimalFormat)
			{
				mUseHexdecimalNumberFormat = settings.UseHexadecimalFormat;

				foreach (var p in mAllPresenters)
				{
					p.UseHexadecimalNumberFormat = settings.UseHexadecimalFormat;
				}

				UpdateDisplayedData();
			}
		}

		/// <summary>
		/// Used by both ApplySettings and FillSettingsInto and lists all eleven grid columns. A
		/// grid column missing here would stay hidden after ApplySettings, because that method
		/// first hides every column.
		/// </summary>
		internal List<Tuple<string, GridColumn>> GetPersistenceNameToColumnMapping()
		{
			return new List<Tuple<string, GridColumn>>()
			{
				new Tuple<string, GridColumn>(PersistentColumnNames.colStartBit, colStartBit),
				new Tuple<string, GridColumn>(PersistentColumnNames.colSignalLength, colSignalLength),
				new Tuple<string, GridColumn>(PersistentColumnNames.colSignalName, colSignalName),
				new Tuple<string, GridColumn>(PersistentColumnNames.colDatabaseComment, colDatabaseComment),
				new Tuple<string, GridColumn>(PersistentColumnNames.colRawValue, colRawValue),
				new Tuple<string, GridColumn>(PersistentColumnNames.colRawValueStepSize, colRawValueStepSize),
				new Tuple<string, GridColumn>(PersistentColumnNames.colPhysicalValue, colPhysicalValue),
				new Tuple<string, GridColumn>(PersistentColumnNames.colPhysicalStepSize, colPhysicalStepSize),
				new Tuple<string, GridColumn>(PersistentColumnNames.colUnit, colUnit),
				new Tuple<string, GridColumn>(PersistentColumnNames.colGeneratorSettings, colGeneratorControl),
				new Tuple<string, GridColumn>(PersistentColumnNames.colGeneratorType, colGeneratorType),
			};
		}

		internal GridView GetXtraGridView()
		{
			return SignalGridView;
		}

        /// <summary>
        /// Configures a lookup editor whose dropdown lists the presenter's value table with Value
        /// and Description columns. Description is the ValueMember, so the edit value the grid
        /// receives is the description text, not the numeric value.
        /// </summary>
        private void InitializeValueTableEditor(RepositoryItemLookUpEdit valueTableEditor, SignalPresenter presenter)
		{
            valueTableEditor.ValueMember = SignalValueTableEntry.PropertyNames.Description;

			// Let the users know about the issue creating a value table with mismatching types of Value Property and ValueProperty EditValue
			valueTableEditor.ThrowExceptionOnInvalidLookUpEditValueType = true;

            LookUpColumnInfoCollection columns = valueTableEditor.Columns;
            columns.Add(new LookUpColumnInfo(SignalValueTableEntry.PropertyNames.Value, 0) 
            {
                Caption = Properties.Resources.SignalValueTableValue
            });
            columns.Add(new LookUpColumnInfo(SignalValueTableEntry.PropertyNames.Description, 0) 
            { 
                Caption = Properties.Resources.SignalValueTableDescription 
            });
			// Index 1 is the Description column added above (index 0 is Value), so typing searches
			// descriptions.
			valueTableEditor.AutoSearchColumnIndex = 1;

            // The data source is one presenter's value table, which is why each such presenter
            // gets its own editor instance.
            valueTableEditor.DataSource = presenter.ValueTable;

			valueTableEditor.AllowNullInput = DefaultBoolean.False;
			valueTableEditor.BestFitMode = BestFitMode.BestFitResizePopup;
			valueTableEditor.Name = "repositoryItemValueTableSignalEditor";

			// A selection is committed as soon as it changes; display text is unwrapped from
			// HighlightableValue<string>.
			valueTableEditor.EditValueChanged += repositoryItemValueTableSignalEditor_EditValueChanged;
			valueTableEditor.CustomDisplayText += repositoryItemValueTableSignalEditor_CustomDisplayText;
		}

		/// <summary>
		/// Binds the columns to presenter property names. colGeneratorControl gets no field name:
		/// it holds no data and only shows the generator buttons chosen in
		/// SignalGridView_CustomRowCellEdit.
		/// </summary>
		private void BindColumnsToProperties()
		{
			colStartBit.FieldName = SignalPresenter.PropertyNames.StartBit;
			colSignalLength.FieldName = SignalPresenter.PropertyNames.Length;
			colSignalName.FieldName = SignalPresenter.PropertyNames.Name;

			colDatabaseComment.FieldName = SignalPresenter.PropertyNames.DatabaseComment;

			colRawValue.FieldName = SignalPresenter.PropertyNames.RawValue;
			colRawValueStepSize.FieldName = SignalPresenter.PropertyNames.RawValueStepSize;

			colPhysicalValue.FieldName = SignalPresenter.PropertyNames.PhysicalValue;
			colPhysicalStepSize.FieldName = SignalPresenter.PropertyNames.PhysicalStepSize;

			colUnit.FieldName = SignalPresenter.PropertyNames.Unit;
			
			colGeneratorType.FieldName = SignalPresenter.PropertyNames.ValueGeneratorType;
		}

		/// <summary>
		/// Set the item that is currently selected.
		/// </summary>
		/// <param name="item"></param>
		internal void SetDisplayedItem(SendListItem item, IFramePayloadProvider payloadProvider)
		{
			// The provider is stored before the presenters are built, because each new presenter
			// takes it in its constructor. A null item still clears the old presenters and leaves
			// the grid unbound.
			mPayloadProvider = payloadProvider;

			// Detaches the previous presenters and empties all three collections before the new
			// ones are built.
			RemoveOldPresenters();

			if (item != null)
			{
				mCurrentDisplayedItem = item;

				foreach (var entry in item.GetSignalEntriesForFrame())
				{
					var newPresenter = new SignalPresenter(item, entry, mPayloadProvider);

					// Both subscriptions are removed again in RemoveOldPresenters.
					newPresenter.SignalPropertiesChangedInGUI += SignalPropertiesChangedInGUI;
					newPresenter.SignalSettingsModifiedInModel += SignalChangedInModel;

					newPresenter.UseHexadecimalNumberFormat = mUseHexdecimalNumberFormat;
					mAllPresenters.Add(newPresenter);

					// Only signals with a value table get a lookup editor; the others use the
					// shared physical value button editor.
					if (newPresenter.SignalInViewWrapper.SignalInView.HasValueTable)
					{
                        RepositoryItemLookUpEdit valueTableEditor = new RepositoryItemLookUpEdit();
						InitializeValueTableEditor(valueTableEditor, newPresenter);
						mSignalValueTableEditors.Add(newPresenter, valueTableEditor);
					}
				}

				// Binds only the presenters visible with the current payload; for example, two
				// visible out of three gives a two-row grid.
				UpdateListOfVisibleSignals();
			}
			else
			{
				mCurrentDisplayedItem = null;
			}
		}

		/// <summary>
		/// Rebuilds the filtered list in place from all presenters and reassigns it as the grid's
		/// data source.
		/// </summary>
		private void UpdateListOfVisibleSignals()
		{
			mVisiblePresenters.Clear();
			foreach (var presenter in mAllPresenters)
			{				
				if (presenter.IsVisibleWithCurrentPayload)
				{
					mVisiblePresenters.Add(presenter);
				}
			}
			SignalList.DataSource = mVisiblePresenters;
		}

		/// <summary>
		/// The data source is cleared first so the grid stops reading presenters while they are
		/// disconnected and the lists are emptied.
		/// </summary>
		private void RemoveOldPresenters()
		{
			SignalList.DataSource = null;

			foreach (var oldPresenter in mAllPresenters)
			{
				oldPresenter.DisconnectFromModel();

				oldPresenter.SignalPropertiesChangedInGUI -= SignalPropertiesChangedInGUI;
				oldPresenter.SignalSettingsModifiedInModel -= SignalChangedInModel;
			}

			mAllPresenters.Clear();
			mVisiblePresenters.Clear();
			mSignalValueTableEditors.Clear();
		}

		/// <summary>
		/// Reconnects every presenter, hidden ones included, to the stored provider, then
		/// refilters, because visibility depends on the payload.
		/// </summary>
		internal void UpdateSignalValues()
		{
			foreach (var presenter in mAllPresenters)
			{
				presenter.ConnectToPayload(mPayloadProvider);
			}

			UpdateDisplayedData();
		}

		/// <summary>
		/// Refiltering must come before RefreshData so that the grid reads the updated row list.
		/// </summary>
		private void UpdateDisplayedData()
		{
			// Update the list of visible signals
			UpdateListOfVisibleSignals();

			// tell the presenters to refresh all their data
			SignalGridView.RefreshData();
			
			// Refreshes the editor at the current location without altering the value in this editor.
			SignalGridView.RefreshEditor(true);
		}


		#region XtraGrid specific methods
		/// <summary>
		/// Used by ShowingEditor as the check for columns that never get an editor. Unlike
		/// IsCellReadOnlyByColumn it leaves out colDatabaseComment; that column is kept uneditable
		/// by its designer AllowEdit setting.
		/// </summary>
		private bool IsCellReadOnlyAtAll(SignalPresenter presenter, GridColumn column)
		{
			if ((column == colStartBit)
				|| (column == colUnit)
				|| (column == colSignalLength)
				|| (column == colSignalName))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Runs only for rows that map to a valid data source index; the presenter's validation
		/// container then draws any error for this cell.
		/// </summary>
		private void DisplayValidationResults(RowCellCustomDrawEventArgs e)
		{
			var dataSourceRowIndex = SignalGridView.GetDataSourceRowIndex(e.RowHandle);

			if ((dataSourceRowIndex >= 0) && (dataSourceRowIndex < (SignalGridView.DataRowCount)))
			{
				var elements = new ModelElementCollection();
				var presenter = SignalGridView.GetRow(e.RowHandle) as SignalPresenter;
				elements.AddModelElement(presenter, e.Column.FieldName);
				
				presenter.ValidationResultContainer.Grid.DisplayErrorWithoutMapping(e.Column, dataSourceRowIndex, e, elements);
			}
		}

		/// <summary>
		/// Handled stays false so the grid still performs its own drawing after the appearance
		/// changes. With no presenter, both read-only flags stay false.
		/// </summary>
		private void HandleCellAppeareance(RowCellCustomDrawEventArgs e)
		{
			e.Handled = false;

			bool cellReadOnlyByCellContent = false;
			bool cellReadOnlyByColumn = false;
			var presenter = SignalGridView.GetRow(e.RowHandle) as SignalPresenter;

			if (presenter != null)
			{
				// Only values that implement IHighlightableValue and ask for highlighting get
				// black bold text on the highlight color.
				var highlightableValue = e.CellValue as IHighlightableValue;
				if ((highlightableValue != null) && highlightableValue.ShouldHighlight)
				{
					e.Appearance.ForeColor = Color.Black;
					e.Appearance.BackColor = XtraGridUtilities.ColorForHighlightedValues;

					// set the font for this cell to be bold
					e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
				}

				cellReadOnlyByColumn = IsCellReadOnlyByColumn(presenter, e.Column);
				cellReadOnlyByCellContent = IsCellReadOnlyByCellContent(presenter, e.Column);
			}

			XtraGridUtilityService.CustomDrawCell(e, cellReadOnlyByColumn, cellReadOnlyByCellContent);
		}

		/// <summary>
		/// Read-only check used only for drawing; it adds the comment column, so that column is
		/// styled as read-only too.
		/// </summary>
		private bool IsCellReadOnlyByColumn(SignalPresenter presenter, GridColumn column)
		{
			if ((column == colStartBit)
				|| (column == colUnit)
				|| (column == colSignalName)
				|| (column == colSignalLength)
				|| (column == colDatabaseComment))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A cell is read-only when the presenter is not editable. For an editable presenter, only
		/// the generator control cell can still be read-only, namely when the generator type is
		/// None.
		/// </summary>
		private bool IsCellReadOnlyByCellContent(SignalPresenter presenter, GridColumn column)
		{
			var result = !presenter.IsEditable();
			if (result == false)
			{
				// Additionally, edit control for GeneratorType needs specific handling
				if (column == colGeneratorControl)
				{
					result = (presenter.ValueGeneratorType.Value == GeneratorType.None);
				}
			}
			return result;
		}
		#endregion

		#region Eventhandler

		#region Control

        /// <summary>
        /// The grid appearance is set up once the control has loaded.
        /// </summary>
        protected void Control_Load(object sender, EventArgs e)
        {
            XtraGridUtilityService.InitAppearance();
        }

        protected void GridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            XtraGridUtilityService.FocusedColumnChanged(e);
        }

		/// <summary>
		/// Destroys the customization form only if OpenColumnConfiguration opened it and it has not
		/// been hidden since.
		/// </summary>
		void XtraGridUserControl_HandleDestroyed(object sender, EventArgs e)
        {
            GridView view = GetXtraGridView();

            if (view != null && mCustomizationFormOpen)
            {
                view.DestroyCustomization();
                mCustomizationFormOpen = false;
            }
        }
		
		#endregion

		#region Generator

		#endregion

		#region General

		private void repositoryItemGeneratorTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Use Close here instead of HideEditor, otherwise the focused column in the grid view will be set back to 
			// the first column after the event handler has run
			SignalGridView.CloseEditor();
		}

		private void SignalGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			XtraGridUtilityService.PopupMenuShowing(e);
		}

		private void repositoryItemGeneratorSettingsStartStop_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			HandleValueGeneratorButton(e.Button.Index);
		}

		private void repositoryItemGeneratorSettingsPauseStop_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			HandleValueGeneratorButton(e.Button.Index);
		}

		/// <summary>
		/// The editor is closed first, before the presenter is changed. Both generator editors
		/// order their buttons the same way: 0 is play or pause, 1 is stop and 2 is settings. Play
		/// and stop do nothing when the signal has no value generator, while settings is raised
		/// regardless.
		/// </summary>
		private void HandleValueGeneratorButton(int buttonIndex)
		{
			SignalGridView.CloseEditor();

			var presenter = FocusedPresenter;

			switch (buttonIndex)
			{
				// Play Button (Enable value generator)
				case 0:
					if (presenter.SignalInViewWrapper.SignalInView.ValueGenerator != null)
						HandleSignalGeneratorPlayButtonPress(presenter);
					break;

				// Stop Button (Disable value generator)
				case 1:
					if (presenter.SignalInViewWrapper.SignalInView.ValueGenerator != null)
						HandleSignalGeneratorStopButtonPress(presenter);
					break;

				// Open setting button
				case 2:
                    OnSignalGeneratorConfigurationOpened(new SignalPresenterEventArgs(presenter));
					break;
			}
		}

		/// <summary>
		/// During a measurement, Running becomes Pause and any other state, Off included, becomes
		/// Running. Without a measurement, only the start-at-measurement flag is toggled. The state
		/// event is raised in every case.
		/// </summary>
		private void HandleSignalGeneratorPlayButtonPress(SignalPresenter editedPresenter)
		{
			if (this.IsMeasurementRunning)
			{
				if (editedPresenter.ValueGeneratorState == GeneratorStatus.Running)
				{
					editedPresenter.ValueGeneratorState = GeneratorStatus.Pause;
				}
				else
				{
					editedPresenter.ValueGeneratorState = GeneratorStatus.Running;
				}
			}
			else
			{
				editedPresenter.StartGeneratorAtMeasurementStart = !editedPresenter.StartGeneratorAtMeasurementStart;
			}

            OnSignalGeneratorStateWasChangedInGUI(new SignalPresenterEventArgs(editedPresenter));
		}

		/// <summary>
		/// During a measurement the generator is switched Off; otherwise only the
		/// start-at-measurement flag is cleared.
		/// </summary>
		private void HandleSignalGeneratorStopButtonPress(SignalPresenter editedPresenter)
		{
			if (this.IsMeasurementRunning)
			{
				editedPresenter.ValueGeneratorState = GeneratorStatus.Off;
			}
			else
			{
				editedPresenter.StartGeneratorAtMeasurementStart = false;
			}

            OnSignalGeneratorStateWasChangedInGUI(new SignalPresenterEventArgs(editedPresenter));
		}
		/// <summary>
		/// Button index 0 increases the value and any other index decreases it. Focus then returns
		/// to the grid view.
		/// </summary>
		private void repositoryItemRawSignalValueEditor_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// Prevent changing the raw value if the payload provider is not attached (secondary lock)
			if ((mPayloadProvider != null) && mPayloadProvider.IsPayloadSetPossible)
			{
				bool increase = (e.Button.Index == 0);

				var editedPresenter = FocusedPresenter;
				if (increase)
				{
					editedPresenter.IncreaseRawValue();
				}
				else
				{
					editedPresenter.DecreaseRawValue();
				}

				SignalGridView.Focus();
			}
		}

		/// <summary>
		/// Same scheme as the raw value editor, applied to the physical value.
		/// </summary>
		private void repositoryItemPhysicalSignalValueEditor_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// Prevent changing the physical value if the payload provider is not attached (secondary lock)
			if ((mPayloadProvider != null) && mPayloadProvider.IsPayloadSetPossible)
			{
				bool increase = (e.Button.Index == 0);

				var editedPresenter = FocusedPresenter;
				if (increase)
				{ 
					editedPresenter.IncreasePhysicalValue();
				}
				else
				{
					editedPresenter.DecreasePhysicalValue();
				}

				SignalGridView.Focus();
			}
		}
		private void SignalGridView_MouseDown(object sender, MouseEventArgs e)
		{
			XtraGridUtilityService.MouseDown(e);
		}

		/// <summary>
		/// Without a provider that can set the payload, every editor is cancelled. Otherwise the
		/// shared service decides, using the two read-only predicates for the focused cell.
		/// </summary>
		private void SignalGridView_ShowingEditor(object sender, CancelEventArgs e)
		{
			// Prevent editing if the payload provider is not attached (secondary lock)
			if ((mPayloadProvider != null) && (mPayloadProvider.IsPayloadSetPossible))
			{
				var presenter = FocusedPresenter;

				XtraGridUtilityService.ShowingEditor<SignalPresenter>(e, presenter, SignalGridView.FocusedColumn, IsCellReadOnlyAtAll, IsCellReadOnlyByCellContent);
			}
			else
			{
				e.Cancel = true;
			}
		}

		private void SignalGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			XtraGridUtilityService.FocusedRowChanged(e);
		}
		
		/// <summary>
		/// A model change on any single presenter refilters and redraws the whole grid.
		/// </summary>
		private void SignalChangedInModel(object sender, EventArgs e)
		{
			UpdateDisplayedData();
		}
		
		private void SignalPropertiesChangedInGUI(object sender, SignalPresenterEventArgs e)
		{
			OnSignalWasChangedInGUI(e);
		}

		#endregion General

		#region RepositoryItem

		/// <summary>
		/// Picks the editor per cell. In the name column a multiplexor signal wins over a
		/// multiplexed one; other names keep the designer editor.
		/// </summary>
		private void SignalGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			var presenter = SignalGridView.GetRow(e.RowHandle) as SignalPresenter;
			if (presenter != null)
			{
				// Update editor depending on whether the signal on the selected row is multiplexed/multiplexor
				if (e.Column == colSignalName)
				{
					if (presenter.SignalInViewWrapper.SignalInView.IsMultiplexor)
					{
						e.RepositoryItem = repositoryItemMultiplexorEdit;
					}
					else if (presenter.SignalInViewWrapper.SignalInView.IsMultiplexed)
					{
						e.RepositoryItem = repositoryItemMultiplexedEdit;
					}
				}

				if (e.Column == colPhysicalValue)
				{
					// Value table signals get their own lookup editor from
					// mSignalValueTableEditors, and all others the shared button editor.
					if (presenter.SignalInViewWrapper.SignalInView.HasValueTable)
					{
						e.RepositoryItem = mSignalValueTableEditors[presenter];
					}
					else
					{
						e.RepositoryItem = repositoryItemPhysicalSignalValueEditor;
					}
				}

				if (e.Column == colGeneratorControl)
				{
					// Change the generator symbol depending on the generator state (paused or not)
					bool generatorIsPlaying = false;
					// A generator counts as playing if it is Running during a measurement, or if
					// its start flag is set outside one. A playing generator shows the pause, stop
					// and settings buttons.
					if (IsMeasurementRunning)
					{
						generatorIsPlaying = (presenter.ValueGeneratorState == GeneratorStatus.Running);
					}
					else
					{
						generatorIsPlaying = presenter.StartGeneratorAtMeasurementStart;
					}

					if (generatorIsPlaying)
					{
						e.RepositoryItem = repositoryItemGeneratorSettingsPauseStop;
					}
					else
					{
						e.RepositoryItem = repositoryItemGeneratorSettingsStartStop;
					}
				}
			}
		}
		
		/// <summary>
		/// Shows the inner string of HighlightableValue&lt;string&gt; values; any other value keeps
		/// its default display text.
		/// </summary>
		private void repositoryItemValueTableSignalEditor_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
		{
			var displayValue = e.Value as HighlightableValue<string>;
			if (displayValue != null)
			{
				e.DisplayText = displayValue.Value;
			}
		}
		#endregion

		#region XtraGrid

		/// <summary>
		/// Validation marks are drawn first, then the highlight and read-only appearance, both on
		/// the same draw args.
		/// </summary>
		private void SignalGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			DisplayValidationResults(e);
			HandleCellAppeareance(e);
		}

		/// <summary>
		/// This event is fired when the editor is about to write it's data into the cell
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SignalGridView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			e.Valid = AssignColumnValueToSelectedRow(e.Value);
		}

		/// <summary>
		/// Returns false when no row or column is focused or the value is null, so ValidatingEditor
		/// marks the input invalid. On success the editor is hidden; on failure the cell is redrawn
		/// with the presenter's current value.
		/// </summary>
		private bool AssignColumnValueToSelectedRow(Object newValue)
		{
			var presenter = FocusedPresenter;
			var gridColumn = SignalGridView.FocusedColumn;

			if (presenter != null && gridColumn != null && newValue != null)
			{
				bool updateSucessfull = presenter.AssignColumnValueToSignalPresenter(gridColumn, newValue);

				if (updateSucessfull)
				{
					SignalGridView.HideEditor();
				}
				else
				{
					SignalGridView.RefreshRowCell(SignalGridView.FocusedRowHandle, SignalGridView.FocusedColumn);
				}
				return updateSucessfull;
			}
			return false;
		}

		/// <summary>
		/// A rejected value raises no message box; the cell simply keeps the value the presenter
		/// holds.
		/// </summary>
		private void SignalGridView_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
		{
			//Set Exception Mode to NOT show a messagebox
			e.ExceptionMode = ExceptionMode.Ignore;
		}

		private void SignalGridView_ShownEditor(object sender, EventArgs e)
		{
			XtraGridKeyboardNavigationService.GridViewShownEditor();
		}

		private void SignalList_EditorKeyDown(object sender, KeyEventArgs e)
		{
			XtraGridKeyboardNavigationService.GridControlEditorKeyDown(e);
		}

        /// <summary>
        /// Wraps typed text in HighlightableValue&lt;string&gt;, the wrapper used for displayed
        /// values; values that are not strings pass through unchanged.
        /// </summary>
        private void repositoryItemPhysicalSignalValueEditor_ParseEditValue(object sender, ConvertEditValueEventArgs e)
		{
			var stringValue = e.Value as string;
			if (stringValue != null)
			{
				e.Value = new HighlightableValue<string>(stringValue);
			}
		}
		#endregion XtraGrid

		#region XtraEditors
		private void repositoryItemTextualEncodingComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Use Close here instead of HideEditor, otherwise the focused column in the grid view will be set back to 
			// the first column after the event handler has run
			SignalGridView.CloseEditor();
		}
		#endregion XtraEditors
		
		/// <summary>
		/// For the numeric columns, two string cell values are compared as doubles when both parse.
		/// For example, the strings "10" and "9" would sort "10" first as text, but sort 9 before
		/// 10 here. If either value is not a string, fails to parse, or throws, Handled stays false
		/// and the grid's default comparison applies.
		/// </summary>
		private void SignalGridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
			e.Handled = false;

			// If one of the columns is chosen, which should be sorted as doubles, handle the event. 
			if ((e.Column.FieldName == SignalPresenter.PropertyNames.StartBit) 
				|| (e.Column.FieldName == SignalPresenter.PropertyNames.Length) 
				|| (e.Column.FieldName == SignalPresenter.PropertyNames.RawValue) 
				|| (e.Column.FieldName == SignalPresenter.PropertyNames.PhysicalValue) 
				|| (e.Column.FieldName == SignalPresenter.PropertyNames.PhysicalStepSize) 
				|| (e.Column.FieldName == SignalPresenter.PropertyNames.RawValueStepSize) )
			{
				try
				{
					var value1 = SignalGridView.GetListSourceRowCellValue(e.ListSourceRowIndex1, e.Column.FieldName) as string;
					var value2 = SignalGridView.GetListSourceRowCellValue(e.ListSourceRowIndex2, e.Column.FieldName) as string;

					if ((value1 != null) && (value2 != null))
					{
						double doubleValue1 = 0;
						double doubleValue2 = 0;

						bool parse1 = NumericValueParser.ParseDouble(value1, out doubleValue1);
						bool parse2 = NumericValueParser.ParseDouble(value2, out doubleValue2);

						if (parse1 && parse2)
						{
							e.Result = Comparer.Default.Compare(doubleValue1, doubleValue2);
							e.Handled = true;
						}
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Reads the new value from the active editor and commits it immediately, without waiting
		/// for the editor to close.
		/// </summary>
		private void repositoryItemValueTableSignalEditor_EditValueChanged(object sender, EventArgs e)
		{
            BaseEdit activeEditor = SignalGridView.ActiveEditor;

            Object newValue = activeEditor.EditValue;

			AssignColumnValueToSelectedRow(newValue);
		}
        #endregion Eventhandler

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container only on explicit disposal.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Creates the columns, repository editors and event wiring. The button order in each
		/// generator editor fixes the indexes that HandleValueGeneratorButton switches on.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignalListControl));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
			this.SignalList = new DevExpress.XtraGrid.GridControl();
			this.SignalGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colSignalName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colGeneratorControl = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemGeneratorSettingsStartStop = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.colGeneratorType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemGeneratorTypeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.colRawValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemRawSignalValueEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.colRawValueStepSize = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPhysicalValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemPhysicalSignalValueEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.colPhysicalStepSize = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUnit = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colStartBit = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSignalLength = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDatabaseComment = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemGeneratorSettingsPauseStop = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.repositoryItemMultiplexorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemMultiplexedEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			((System.ComponentModel.ISupportInitialize)(this.SignalList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SignalGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGeneratorSettingsStartStop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGeneratorTypeComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemRawSignalValueEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPhysicalSignalValueEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGeneratorSettingsPauseStop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMultiplexorEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMultiplexedEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// SignalList
			// 
			resources.ApplyResources(this.SignalList, "SignalList");
			this.SignalList.EmbeddedNavigator.AccessibleDescription = resources.GetString("SignalList.EmbeddedNavigator.AccessibleDescription");
			this.SignalList.EmbeddedNavigator.AccessibleName = resources.GetString("SignalList.EmbeddedNavigator.AccessibleName");
			this.SignalList.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("SignalList.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.SignalList.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SignalList.EmbeddedNavigator.Anchor")));
			this.SignalList.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SignalList.EmbeddedNavigator.BackgroundImage")));
			this.SignalList.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("SignalList.EmbeddedNavigator.BackgroundImageLayout")));
			this.SignalList.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SignalList.EmbeddedNavigator.ImeMode")));
			this.SignalList.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("SignalList.EmbeddedNavigator.MaximumSize")));
			this.SignalList.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("SignalList.EmbeddedNavigator.TextLocation")));
			this.SignalList.EmbeddedNavigator.ToolTip = resources.GetString("SignalList.EmbeddedNavigator.ToolTip");
			this.SignalList.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("SignalList.EmbeddedNavigator.ToolTipIconType")));
			this.SignalList.EmbeddedNavigator.ToolTipTitle = resources.GetString("SignalList.EmbeddedNavigator.ToolTipTitle");
			this.SignalList.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
			this.SignalList.LookAndFeel.UseDefaultLookAndFeel = false;
			this.SignalList.LookAndFeel.UseWindowsXPTheme = true;
			this.SignalList.MainView = this.SignalGridView;
			this.SignalList.Name = "SignalList";
			this.SignalList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemGeneratorSettingsStartStop,
			this.repositoryItemRawSignalValueEditor,
			this.repositoryItemPhysicalSignalValueEditor,
			this.repositoryItemGeneratorTypeComboBox,
			this.repositoryItemGeneratorSettingsPauseStop,
			this.repositoryItemMultiplexorEdit,
			this.repositoryItemMultiplexedEdit});
			this.SignalList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.SignalGridView});
			this.SignalList.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.SignalList_EditorKeyDown);
			// 
			// SignalGridView
			// 
			resources.ApplyResources(this.SignalGridView, "SignalGridView");
			this.SignalGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colSignalName,
			this.colGeneratorControl,
			this.colGeneratorType,
			this.colRawValue,
			this.colRawValueStepSize,
			this.colPhysicalValue,
			this.colPhysicalStepSize,
			this.colUnit,
			this.colStartBit,
			this.colSignalLength,
			this.colDatabaseComment});
			this.SignalGridView.GridControl = this.SignalList;
			this.SignalGridView.Name = "SignalGridView";
			this.SignalGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.SignalGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
			this.SignalGridView.OptionsCustomization.AllowFilter = false;
			this.SignalGridView.OptionsCustomization.AllowGroup = false;
			this.SignalGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.SignalGridView.OptionsFilter.AllowFilterEditor = false;
			this.SignalGridView.OptionsFind.AllowFindPanel = false;
			this.SignalGridView.OptionsLayout.Columns.StoreAllOptions = true;
			this.SignalGridView.OptionsLayout.Columns.StoreAppearance = true;
			this.SignalGridView.OptionsLayout.StoreAllOptions = true;
			this.SignalGridView.OptionsLayout.StoreAppearance = true;
			this.SignalGridView.OptionsNavigation.UseTabKey = false;
			this.SignalGridView.OptionsSelection.MultiSelect = true;
			this.SignalGridView.OptionsView.EnableAppearanceEvenRow = true;
			this.SignalGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.SignalGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.SignalGridView.OptionsView.ShowGroupPanel = false;
			this.SignalGridView.OptionsView.ShowIndicator = false;
			this.SignalGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.SignalGridView_CustomDrawCell);
			this.SignalGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.SignalGridView_CustomRowCellEdit);
			this.SignalGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.SignalGridView_PopupMenuShowing);
			this.SignalGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.SignalGridView_ShowingEditor);
			this.SignalGridView.ShownEditor += new System.EventHandler(this.SignalGridView_ShownEditor);
			this.SignalGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.SignalGridView_FocusedRowChanged);
			this.SignalGridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.GridView_FocusedColumnChanged);
			this.SignalGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.SignalGridView_CustomColumnSort);
			this.SignalGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SignalGridView_MouseDown);
			this.SignalGridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.SignalGridView_ValidatingEditor);
			this.SignalGridView.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.SignalGridView_InvalidValueException);
			// 
			// colSignalName
			// 
			resources.ApplyResources(this.colSignalName, "colSignalName");
			this.colSignalName.Name = "colSignalName";
			this.colSignalName.OptionsColumn.ReadOnly = true;
			// 
			// colGeneratorControl
			// 
			resources.ApplyResources(this.colGeneratorControl, "colGeneratorControl");
			this.colGeneratorControl.ColumnEdit = this.repositoryItemGeneratorSettingsStartStop;
			this.colGeneratorControl.Name = "colGeneratorControl";
			// 
			// repositoryItemGeneratorSettingsStartStop
			// 
			resources.ApplyResources(this.repositoryItemGeneratorSettingsStartStop, "repositoryItemGeneratorSettingsStartStop");
			resources.ApplyResources(serializableAppearanceObject1, "serializableAppearanceObject1");
			resources.ApplyResources(serializableAppearanceObject2, "serializableAppearanceObject2");
			resources.ApplyResources(serializableAppearanceObject3, "serializableAppearanceObject3");
			this.repositoryItemGeneratorSettingsStartStop.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons"))), resources.GetString("repositoryItemGeneratorSettingsStartStop.Buttons1"), ((int)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons2"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons3"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons4"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons6"))), Properties.Resources.State_Start, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemGeneratorSettingsStartStop.Buttons7"), resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons9"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons10")))),
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons11"))), resources.GetString("repositoryItemGeneratorSettingsStartStop.Buttons12"), ((int)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons13"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons14"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons15"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons16"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons17"))), Properties.Resources.State_Stop, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, resources.GetString("repositoryItemGeneratorSettingsStartStop.Buttons18"), resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons19"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons20"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons21")))),
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons22"))), resources.GetString("repositoryItemGeneratorSettingsStartStop.Buttons23"), ((int)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons24"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons25"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons26"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons27"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons28"))), Properties.Resources.Settings, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, resources.GetString("repositoryItemGeneratorSettingsStartStop.Buttons29"), resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons30"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons31"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Buttons32"))))});
			this.repositoryItemGeneratorSettingsStartStop.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Mask.AutoComplete")));
			this.repositoryItemGeneratorSettingsStartStop.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Mask.BeepOnError")));
			this.repositoryItemGeneratorSettingsStartStop.Mask.EditMask = resources.GetString("repositoryItemGeneratorSettingsStartStop.Mask.EditMask");
			this.repositoryItemGeneratorSettingsStartStop.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Mask.IgnoreMaskBlank")));
			this.repositoryItemGeneratorSettingsStartStop.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Mask.MaskType")));
			this.repositoryItemGeneratorSettingsStartStop.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Mask.PlaceHolder")));
			this.repositoryItemGeneratorSettingsStartStop.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Mask.SaveLiteral")));
			this.repositoryItemGeneratorSettingsStartStop.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Mask.ShowPlaceHolders")));
			this.repositoryItemGeneratorSettingsStartStop.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemGeneratorSettingsStartStop.Mask.UseMaskAsDisplayFormat")));
			this.repositoryItemGeneratorSettingsStartStop.Name = "repositoryItemGeneratorSettingsStartStop";
			this.repositoryItemGeneratorSettingsStartStop.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.repositoryItemGeneratorSettingsStartStop.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemGeneratorSettingsStartStop_ButtonPressed);
			// 
			// colGeneratorType
			// 
			resources.ApplyResources(this.colGeneratorType, "colGeneratorType");
			this.colGeneratorType.ColumnEdit = this.repositoryItemGeneratorTypeComboBox;
			this.colGeneratorType.Name = "colGeneratorType";
			// 
			// repositoryItemGeneratorTypeComboBox
			// 
			resources.ApplyResources(this.repositoryItemGeneratorTypeComboBox, "repositoryItemGeneratorTypeComboBox");
			this.repositoryItemGeneratorTypeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemGeneratorTypeComboBox.Buttons"))))});
			this.repositoryItemGeneratorTypeComboBox.Name = "repositoryItemGeneratorTypeComboBox";
			this.repositoryItemGeneratorTypeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.repositoryItemGeneratorTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.repositoryItemGeneratorTypeComboBox_SelectedIndexChanged);
			// 
			// colRawValue
			// 
			resources.ApplyResources(this.colRawValue, "colRawValue");
			this.colRawValue.ColumnEdit = this.repositoryItemRawSignalValueEditor;
			this.colRawValue.MinWidth = 30;
			this.colRawValue.Name = "colRawValue";
			this.colRawValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// repositoryItemRawSignalValueEditor
			// 
			resources.ApplyResources(this.repositoryItemRawSignalValueEditor, "repositoryItemRawSignalValueEditor");
			resources.ApplyResources(serializableAppearanceObject4, "serializableAppearanceObject4");
			resources.ApplyResources(serializableAppearanceObject5, "serializableAppearanceObject5");
			this.repositoryItemRawSignalValueEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons"))), resources.GetString("repositoryItemRawSignalValueEditor.Buttons1"), ((int)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons2"))), ((bool)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons3"))), ((bool)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons4"))), ((bool)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, resources.GetString("repositoryItemRawSignalValueEditor.Buttons8"), resources.GetObject("repositoryItemRawSignalValueEditor.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons10"))), ((bool)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons11")))),
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons12"))), resources.GetString("repositoryItemRawSignalValueEditor.Buttons13"), ((int)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons14"))), ((bool)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons15"))), ((bool)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons16"))), ((bool)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, resources.GetString("repositoryItemRawSignalValueEditor.Buttons20"), resources.GetObject("repositoryItemRawSignalValueEditor.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons22"))), ((bool)(resources.GetObject("repositoryItemRawSignalValueEditor.Buttons23"))))});
			this.repositoryItemRawSignalValueEditor.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemRawSignalValueEditor.Mask.AutoComplete")));
			this.repositoryItemRawSignalValueEditor.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemRawSignalValueEditor.Mask.BeepOnError")));
			this.repositoryItemRawSignalValueEditor.Mask.EditMask = resources.GetString("repositoryItemRawSignalValueEditor.Mask.EditMask");
			this.repositoryItemRawSignalValueEditor.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemRawSignalValueEditor.Mask.IgnoreMaskBlank")));
			this.repositoryItemRawSignalValueEditor.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemRawSignalValueEditor.Mask.MaskType")));
			this.repositoryItemRawSignalValueEditor.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemRawSignalValueEditor.Mask.PlaceHolder")));
			this.repositoryItemRawSignalValueEditor.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemRawSignalValueEditor.Mask.SaveLiteral")));
			this.repositoryItemRawSignalValueEditor.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemRawSignalValueEditor.Mask.ShowPlaceHolders")));
			this.repositoryItemRawSignalValueEditor.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemRawSignalValueEditor.Mask.UseMaskAsDisplayFormat")));
			this.repositoryItemRawSignalValueEditor.Name = "repositoryItemRawSignalValueEditor";
			this.repositoryItemRawSignalValueEditor.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemRawSignalValueEditor_ButtonPressed);
			// 
			// colRawValueStepSize
			// 
			resources.ApplyResources(this.colRawValueStepSize, "colRawValueStepSize");
			this.colRawValueStepSize.Name = "colRawValueStepSize";
			this.colRawValueStepSize.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// colPhysicalValue
			// 
			resources.ApplyResources(this.colPhysicalValue, "colPhysicalValue");
			this.colPhysicalValue.ColumnEdit = this.repositoryItemPhysicalSignalValueEditor;
			this.colPhysicalValue.MinWidth = 30;
			this.colPhysicalValue.Name = "colPhysicalValue";
			this.colPhysicalValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// repositoryItemPhysicalSignalValueEditor
			// 
			resources.ApplyResources(this.repositoryItemPhysicalSignalValueEditor, "repositoryItemPhysicalSignalValueEditor");
			resources.ApplyResources(serializableAppearanceObject6, "serializableAppearanceObject6");
			resources.ApplyResources(serializableAppearanceObject7, "serializableAppearanceObject7");
			this.repositoryItemPhysicalSignalValueEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons"))), resources.GetString("repositoryItemPhysicalSignalValueEditor.Buttons1"), ((int)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons2"))), ((bool)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons3"))), ((bool)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons4"))), ((bool)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject6, resources.GetString("repositoryItemPhysicalSignalValueEditor.Buttons8"), resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons10"))), ((bool)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons11")))),
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons12"))), resources.GetString("repositoryItemPhysicalSignalValueEditor.Buttons13"), ((int)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons14"))), ((bool)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons15"))), ((bool)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons16"))), ((bool)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons19"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject7, resources.GetString("repositoryItemPhysicalSignalValueEditor.Buttons20"), resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons22"))), ((bool)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Buttons23"))))});
			this.repositoryItemPhysicalSignalValueEditor.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Mask.AutoComplete")));
			this.repositoryItemPhysicalSignalValueEditor.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Mask.BeepOnError")));
			this.repositoryItemPhysicalSignalValueEditor.Mask.EditMask = resources.GetString("repositoryItemPhysicalSignalValueEditor.Mask.EditMask");
			this.repositoryItemPhysicalSignalValueEditor.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Mask.IgnoreMaskBlank")));
			this.repositoryItemPhysicalSignalValueEditor.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Mask.MaskType")));
			this.repositoryItemPhysicalSignalValueEditor.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Mask.PlaceHolder")));
			this.repositoryItemPhysicalSignalValueEditor.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Mask.SaveLiteral")));
			this.repositoryItemPhysicalSignalValueEditor.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Mask.ShowPlaceHolders")));
			this.repositoryItemPhysicalSignalValueEditor.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemPhysicalSignalValueEditor.Mask.UseMaskAsDisplayFormat")));
			this.repositoryItemPhysicalSignalValueEditor.Name = "repositoryItemPhysicalSignalValueEditor";
			this.repositoryItemPhysicalSignalValueEditor.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemPhysicalSignalValueEditor_ButtonPressed);
			this.repositoryItemPhysicalSignalValueEditor.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemPhysicalSignalValueEditor_ParseEditValue);
			// 
			// colPhysicalStepSize
			// 
			resources.ApplyResources(this.colPhysicalStepSize, "colPhysicalStepSize");
			this.colPhysicalStepSize.Name = "colPhysicalStepSize";
			this.colPhysicalStepSize.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// colUnit
			// 
			resources.ApplyResources(this.colUnit, "colUnit");
			this.colUnit.Name = "colUnit";
			this.colUnit.OptionsColumn.ReadOnly = true;
			// 
			// colStartBit
			// 
			resources.ApplyResources(this.colStartBit, "colStartBit");
			this.colStartBit.Name = "colStartBit";
			this.colStartBit.OptionsColumn.ReadOnly = true;
			this.colStartBit.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// colSignalLength
			// 
			resources.ApplyResources(this.colSignalLength, "colSignalLength");
			this.colSignalLength.Name = "colSignalLength";
			this.colSignalLength.OptionsColumn.ReadOnly = true;
			this.colSignalLength.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// colDatabaseComment
			// 
			resources.ApplyResources(this.colDatabaseComment, "colDatabaseComment");
			this.colDatabaseComment.Name = "colDatabaseComment";
			this.colDatabaseComment.OptionsColumn.AllowEdit = false;
			this.colDatabaseComment.OptionsColumn.ReadOnly = true;
			// 
			// repositoryItemGeneratorSettingsPauseStop
			// 
			resources.ApplyResources(this.repositoryItemGeneratorSettingsPauseStop, "repositoryItemGeneratorSettingsPauseStop");
			resources.ApplyResources(serializableAppearanceObject8, "serializableAppearanceObject8");
			resources.ApplyResources(serializableAppearanceObject9, "serializableAppearanceObject9");
			resources.ApplyResources(serializableAppearanceObject10, "serializableAppearanceObject10");
			this.repositoryItemGeneratorSettingsPauseStop.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons"))), resources.GetString("repositoryItemGeneratorSettingsPauseStop.Buttons1"), ((int)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons2"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons3"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons4"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons6"))), Properties.Resources.State_Pause, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject8, resources.GetString("repositoryItemGeneratorSettingsPauseStop.Buttons7"), resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons8"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons9"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons10")))),
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons11"))), resources.GetString("repositoryItemGeneratorSettingsPauseStop.Buttons12"), ((int)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons13"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons14"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons15"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons16"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons17"))), Properties.Resources.State_Stop, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, resources.GetString("repositoryItemGeneratorSettingsPauseStop.Buttons18"), resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons19"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons20"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons21")))),
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons22"))), resources.GetString("repositoryItemGeneratorSettingsPauseStop.Buttons23"), ((int)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons24"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons25"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons26"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons27"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons28"))), Properties.Resources.Settings, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject10, resources.GetString("repositoryItemGeneratorSettingsPauseStop.Buttons29"), resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons30"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons31"))), ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Buttons32"))))});
			this.repositoryItemGeneratorSettingsPauseStop.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Mask.AutoComplete")));
			this.repositoryItemGeneratorSettingsPauseStop.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Mask.BeepOnError")));
			this.repositoryItemGeneratorSettingsPauseStop.Mask.EditMask = resources.GetString("repositoryItemGeneratorSettingsPauseStop.Mask.EditMask");
			this.repositoryItemGeneratorSettingsPauseStop.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Mask.IgnoreMaskBlank")));
			this.repositoryItemGeneratorSettingsPauseStop.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Mask.MaskType")));
			this.repositoryItemGeneratorSettingsPauseStop.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Mask.PlaceHolder")));
			this.repositoryItemGeneratorSettingsPauseStop.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Mask.SaveLiteral")));
			this.repositoryItemGeneratorSettingsPauseStop.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Mask.ShowPlaceHolders")));
			this.repositoryItemGeneratorSettingsPauseStop.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemGeneratorSettingsPauseStop.Mask.UseMaskAsDisplayFormat")));
			this.repositoryItemGeneratorSettingsPauseStop.Name = "repositoryItemGeneratorSettingsPauseStop";
			this.repositoryItemGeneratorSettingsPauseStop.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.repositoryItemGeneratorSettingsPauseStop.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemGeneratorSettingsPauseStop_ButtonPressed);
			// 
			// repositoryItemMultiplexorEdit
			// 
			resources.ApplyResources(this.repositoryItemMultiplexorEdit, "repositoryItemMultiplexorEdit");
			this.repositoryItemMultiplexorEdit.ContextImage = Properties.Resources.Multiplexor;
			this.repositoryItemMultiplexorEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemMultiplexorEdit.Mask.AutoComplete")));
			this.repositoryItemMultiplexorEdit.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemMultiplexorEdit.Mask.BeepOnError")));
			this.repositoryItemMultiplexorEdit.Mask.EditMask = resources.GetString("repositoryItemMultiplexorEdit.Mask.EditMask");
			this.repositoryItemMultiplexorEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemMultiplexorEdit.Mask.IgnoreMaskBlank")));
			this.repositoryItemMultiplexorEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemMultiplexorEdit.Mask.MaskType")));
			this.repositoryItemMultiplexorEdit.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemMultiplexorEdit.Mask.PlaceHolder")));
			this.repositoryItemMultiplexorEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemMultiplexorEdit.Mask.SaveLiteral")));
			this.repositoryItemMultiplexorEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemMultiplexorEdit.Mask.ShowPlaceHolders")));
			this.repositoryItemMultiplexorEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemMultiplexorEdit.Mask.UseMaskAsDisplayFormat")));
			this.repositoryItemMultiplexorEdit.Name = "repositoryItemMultiplexorEdit";
			this.repositoryItemMultiplexorEdit.ReadOnly = true;
			this.repositoryItemMultiplexorEdit.UseReadOnlyAppearance = false;
			// 
			// repositoryItemMultiplexedEdit
			// 
			resources.ApplyResources(this.repositoryItemMultiplexedEdit, "repositoryItemMultiplexedEdit");
			this.repositoryItemMultiplexedEdit.ContextImage = Properties.Resources.signalMultiplexed;
			this.repositoryItemMultiplexedEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemMultiplexedEdit.Mask.AutoComplete")));
			this.repositoryItemMultiplexedEdit.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemMultiplexedEdit.Mask.BeepOnError")));
			this.repositoryItemMultiplexedEdit.Mask.EditMask = resources.GetString("repositoryItemMultiplexedEdit.Mask.EditMask");
			this.repositoryItemMultiplexedEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemMultiplexedEdit.Mask.IgnoreMaskBlank")));
			this.repositoryItemMultiplexedEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemMultiplexedEdit.Mask.MaskType")));
			this.repositoryItemMultiplexedEdit.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemMultiplexedEdit.Mask.PlaceHolder")));
			this.repositoryItemMultiplexedEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemMultiplexedEdit.Mask.SaveLiteral")));
			this.repositoryItemMultiplexedEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemMultiplexedEdit.Mask.ShowPlaceHolders")));
			this.repositoryItemMultiplexedEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemMultiplexedEdit.Mask.UseMaskAsDisplayFormat")));
			this.repositoryItemMultiplexedEdit.Name = "repositoryItemMultiplexedEdit";
			this.repositoryItemMultiplexedEdit.ReadOnly = true;
			this.repositoryItemMultiplexedEdit.UseReadOnlyAppearance = false;
			// 
			// SignalListControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.SignalList);
			this.Name = "SignalListControl";
			this.Load += new System.EventHandler(this.Control_Load);
			((System.ComponentModel.ISupportInitialize)(this.SignalList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SignalGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGeneratorSettingsStartStop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGeneratorTypeComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemRawSignalValueEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPhysicalSignalValueEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemGeneratorSettingsPauseStop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMultiplexorEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMultiplexedEdit)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
