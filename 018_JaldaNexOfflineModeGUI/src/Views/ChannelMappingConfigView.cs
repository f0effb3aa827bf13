/*
 * A WinForms user control that edits channel mappings in a grid with bus type, source channel and
 * destination channel columns. It binds one-way to a view model and validates every row. Assigning
 * a non-null DataContext wires the grid, toolbar, context menu and Delete key to the view model's
 * collections and commands, then validates once. After that, new rows, cell edits, row count
 * changes and editor value changes each rerun ValidateInput. ValidateInput fills the shared
 * GUIValidator and repaints the grid, and CustomDrawCell reads those results back per cell. When a
 * destination editor opens, its drop-down is rebuilt from the channel count configured for that
 * row's bus type.
 */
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
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using JaldaNex;
using JaldaNex.OfflineMode.GUI.Controls;
using JaldaNex.OfflineMode.GUI.Converters;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using JaldaNex.OfflineMode.GUI.Views.Interfaces;
using Vector.WinFormsMvvm;
using Vector.ValidationFramework;
using JaldaNex.OfflineMode.GUI.Validators;
using JaldaNex.OfflineMode.GUI.Helpers;

namespace JaldaNex.OfflineMode.GUI.Views
{
    /// <summary>
    ///   This view displays the channel mapping configuration.
    /// </summary>
    public class ChannelMappingConfigView : UserControl, ITitledObject
    {
        #region --- private member variables ---

        /// <summary>
        /// Upper bound for source channels. It sets the source spin editor's maximum and is the
        /// limit checked in ValidateIfSourceChannelInRange.
        /// </summary>
        private const int MaxSourceChannels = 255;
        private const int MinSourceChannels = 1;

        private IContainer components;
        private GridControl mGridControlChannelMapping;
        private ChannelMappingGridView mGridViewChannelMapping;
        private GridColumn mGridColumnBusType;
        private GridColumn mGridColumnSource;
        private GridColumn mGridColumnDestination;
        private RepositoryItemLookUpEdit mRepositoryItemLookUpEditBusType;
        private RepositoryItemSpinEdit mRepositoryItemSpinEditSource;
        private RepositoryItemLookUpEdit mRepositoryItemLookUpEditDestination;
        private ToolStripButton mRemoveMappingButton;
        private ToolStripButton mRemoveAllMappingsButton;
        private ToolStripButton mImportMappingsButton;
        private ToolStripButton mExportMappingsButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStrip mToolBar;
        private ErrorProvider mErrorProviderError;
        private ErrorProvider mErrorProviderWarning;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel mPaddingPanel;
        /// <summary>
        /// Created in the constructor for the grid view. Its Commands are only assigned in
        /// EstablishDataBindings.
        /// </summary>
        private readonly ChannelMappingContextMenu mContextMenu;
        /// <summary>
        /// Collects validation results per model property and routes each error class to the error
        /// or warning provider registered for it.
        /// </summary>
        private readonly GUIValidator mGuiValidator;
        /// <summary>
        /// Stays null until DataContext is assigned, and ValidateInput returns early while it is
        /// null.
        /// </summary>
        private IChannelMappingConfigViewModel mDataContext;

        #endregion

        #region --- constructing / destructing ---

        /// <summary>
        ///   Creates a new view instance, that displays the channel mapping configuration.
        /// </summary>
        public ChannelMappingConfigView()
        {
            InitializeComponent();
            Title = Texts.ChannelMappingConfigViewTitle;

            mGridViewChannelMapping.BestFitColumns(true);
            mContextMenu = new ChannelMappingContextMenu(mGridViewChannelMapping);
            // Asks the command infrastructure to re-query command state, so selection-dependent
            // commands such as removing mappings update when the selection changes.
            mGridViewChannelMapping.SelectionChanged += (s, e) => CommandManager.SuggestRequery();
            
            mGridViewChannelMapping.CustomDrawCell += mGridViewChannelMapping_CustomDrawCell;
            // Validation reruns on new rows, value edits and row additions or removals, so markers
            // follow every change to the list.
            mGridViewChannelMapping.InitNewRow += (s, e) => ValidateInput();
            mGridViewChannelMapping.CellValueChanged += (s, e) => ValidateInput();
            mGridViewChannelMapping.RowCountChanged += (s, e) => ValidateInput();
            
            mGuiValidator = new GUIValidator();
            // Format errors and local model errors share the error provider, and both warning
            // classes share the warning provider, so the icon depends only on severity.
            mGuiValidator.General.RegisterErrorProviderForErrorClass(ValidationErrorClass.FormatError, mErrorProviderError);
            mGuiValidator.General.RegisterErrorProviderForErrorClass(ValidationErrorClass.GeneralModelWarning, mErrorProviderWarning);
            mGuiValidator.General.RegisterErrorProviderForErrorClass(ValidationErrorClass.LocalModelError, mErrorProviderError);
            mGuiValidator.General.RegisterErrorProviderForErrorClass(ValidationErrorClass.LocalModelWarning, mErrorProviderWarning);
        }

        /// <summary>
        ///   Releases the resources used by this view.
        /// </summary>
        /// <param name="disposing">true, if managed resources shall be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the two ErrorProviders created in InitializeComponent.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region --- private members ---

        /// <summary>
        ///   Returns the current data context.
        /// </summary>
        /// <value>
        ///   The data context.
        /// </value>
        internal IChannelMappingConfigViewModel DataContext
        {
            get { return mDataContext; }
            // Each non-null assignment calls EstablishDataBindings again. Assigning null only
            // stores null and binds nothing.
            set
            {
                mDataContext = value;
                if (value != null)
                    EstablishDataBindings();
            }
        }

        /// <summary>
        /// Gets or sets the view's title.
        /// </summary>
        /// <value>
        /// The view's title.
        /// </value>
        public string Title { get; set; }

        #endregion


		#region --- data bindings ---

        /// <summary>
        /// Binds Enabled to IsEditable, the grid to ChannelMappings, and the bus type lookup to the
        /// keys of ConfiguredChannels. It then hooks up commands and ends with ValidateInput, so
        /// markers appear for the freshly bound data.
        /// </summary>
        private void EstablishDataBindings()
        {
            DataBinding.BindToPropertyPathOneWay(() => Enabled, () => DataContext.IsEditable);
            DataBinding.BindToPropertyPathOneWay(() => mGridControlChannelMapping.DataSource, () => DataContext.ChannelMappings);

            DataBinding.BindToPropertyPathOneWay(() => mRepositoryItemLookUpEditBusType.DataSource, () => DataContext.ConfiguredChannels,
                new GetDictionaryKeysConverter());
            // Each entry pairs a command expression with a provider for its parameter.
            // RemoveAllMappings takes no parameter, so its provider is null.
            mContextMenu.Commands = new Dictionary<ChannelMappingContextMenuItemKey, Tuple<Expression<Func<object>>, Func<object>>>
                {
                    { ChannelMappingContextMenuItemKey.RemoveMapping, Tuple.Create<Expression<Func<object>>, Func<object>>(() => DataContext.RemoveMappingsCommand, () => mGridViewChannelMapping.SelectedItems) },
                    { ChannelMappingContextMenuItemKey.RemoveAllMappings, Tuple.Create<Expression<Func<object>>, Func<object>>(() => DataContext.RemoveAllMappingsCommand, null) },
                };

            mRemoveMappingButton.BindClickToCommand(() => DataContext.RemoveMappingsCommand, () => mGridViewChannelMapping.SelectedItems);
            mRemoveAllMappingsButton.BindClickToCommand(() => DataContext.RemoveAllMappingsCommand);
            mImportMappingsButton.BindClickToCommand(() => DataContext.LetUserImportMappingsCommand);
            mExportMappingsButton.BindClickToCommand(() => DataContext.LetUserExportMappingsCommand);

            // Delete is bound on the grid and on both lookup editors, so it removes the selected
            // rows whichever of them receives the key.
            mGridControlChannelMapping.BindKeyDownToCommand(Keys.Delete, () => DataContext.RemoveMappingsCommand, () => mGridViewChannelMapping.SelectedItems);
            mRepositoryItemLookUpEditBusType.BindKeyDownToCommand(Keys.Delete, () => DataContext.RemoveMappingsCommand, () => mGridViewChannelMapping.SelectedItems);
            mRepositoryItemLookUpEditDestination.BindKeyDownToCommand(Keys.Delete, () => DataContext.RemoveMappingsCommand, () => mGridViewChannelMapping.SelectedItems);

            // Replaces the grid's built-in menus with the mapping context menu set up above.
            mGridViewChannelMapping.HideColumnHeaderContextMenu();
            mGridViewChannelMapping.SetCustomContextMenu(mContextMenu);

            ValidateInput();
        }

        /// <summary>
        /// Runs when a cell editor opens but acts only on the DestinationChannel column. It fills
        /// the drop-down with an ignore entry valued 0, then 1 to N, where N is the count
        /// configured for the row's bus type. For example, 3 configured channels give ignore/0, 1,
        /// 2, 3. If the bus type is null or not configured, the editor keeps its previous data
        /// source.
        /// </summary>
        private void mGridViewChannelMapping_ShownEditor(object sender, EventArgs e)
        {
            // dummy is only the typed target of the member-name expressions below.
            IChannelMapping dummy = null;
            GridView view = (GridView)sender;

            if(view.FocusedColumn.FieldName != GeneralUtil.GetMemberName(() => dummy.DestinationChannel))
                return;

            LookUpEdit editor = (LookUpEdit)view.ActiveEditor;
            object busType = view.GetRowCellValue(view.FocusedRowHandle, GeneralUtil.GetMemberName(() => dummy.BusType));
            
            if (busType == null || !DataContext.ConfiguredChannels.ContainsKey((BusType)busType))
                return;
            
            List<Tuple<string, int>> dataSource = new List<Tuple<string, int>> { Tuple.Create(Texts.ChannelMappingIgnore, 0) };
            for (int i = 1; i <= DataContext.ConfiguredChannels[(BusType)busType]; i++)
                dataSource.Add(Tuple.Create(i.ToString(), i));

            Tuple<string, int> dummyTuple = null;
            editor.Properties.DataSource = dataSource;
            // Shows Item1 as text and stores Item2, so the cell value stays the integer channel.
            editor.Properties.Columns[0].FieldName = GeneralUtil.GetMemberName(() => dummyTuple.Item1);
            editor.Properties.ValueMember = GeneralUtil.GetMemberName(() => dummyTuple.Item2);
        }

        /// <summary>
        /// Shows the ignore text for value 0 and the number for any other value. A null value keeps
        /// the default text.
        /// </summary>
        private void mRepositoryItemLookUpEditDestination_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value == null)
                return;
            e.DisplayText = (int)e.Value == 0 ? Texts.ChannelMappingIgnore : e.Value.ToString();
        }

        /// <summary>
        /// Posts the editor's value into the row first, so ValidateInput checks the new value
        /// instead of the old one.
        /// </summary>
        private void mRepositoryItem_EditValueChanged(object sender, EventArgs e)
        {
            mGridViewChannelMapping.PostEditor();
            ValidateInput();
        }

        private void mGridViewChannelMapping_HiddenEditor(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps the row handle to a data source index and skips rows with no matching entry in
        /// ChannelMappings. It collects only the property shown in this column, and the validator
        /// draws any result recorded for that property into the cell. Columns other than the three
        /// listed pass an empty collection.
        /// </summary>
        private void mGridViewChannelMapping_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            int dsIdx = mGridViewChannelMapping.GetDataSourceRowIndex(e.RowHandle);

            if ((dsIdx < 0) || (dsIdx >= DataContext.ChannelMappings.Count))
                return;

            var channelMapping = (IChannelMapping)DataContext.ChannelMappings[dsIdx];

            ModelElementCollection modelCollection = new ModelElementCollection();
            if (e.Column == mGridColumnBusType)
            {
                modelCollection.AddModelElement(channelMapping, () => channelMapping.BusType);
            }
            else if (e.Column == mGridColumnSource)
            {
                modelCollection.AddModelElement(channelMapping, () => channelMapping.SourceChannel);
            }
            else if(e.Column == mGridColumnDestination)
            {
                modelCollection.AddModelElement(channelMapping, () => channelMapping.DestinationChannel);
            }
            mGuiValidator.Grid.DisplayErrorWithoutMapping(e.Column, dsIdx, e, modelCollection);
        }

        private void ValidateInput()
        {
            // The reset runs before the null check, so old markers are cleared even when there is
            // nothing to validate.
            mGuiValidator.General.Reset(true, true);

            if (DataContext == null || DataContext.ChannelMappings == null)
                return;

            IDictionary<BusType, int> configuredChannelsPerBusType = DataContext.ConfiguredChannels;

            // Every mapping passes through all six checks, so one cell can receive results from
            // several rules.
            foreach (IChannelMapping channelMapItem in DataContext.ChannelMappings)
            {
                ValidateIfSourceChannelInRange(channelMapItem);
                ValidateIfConfigurationChannelInRange(configuredChannelsPerBusType, channelMapItem);
                ValidateIfBusTypeIsConfigured(configuredChannelsPerBusType, channelMapItem);
                ValidateIfNoDuplicateSourceChannel(channelMapItem);
                ValidateIfDuplicateDestinationChannels(channelMapItem);
                ValidateIfDuplicateMapping(channelMapItem);
            }

            // Repaints the grid, so CustomDrawCell picks up the new results.
            mGridControlChannelMapping.Refresh();
        }

        /// <summary>
        /// The count includes the item itself, so a value above 1 means another mapping shares its
        /// bus type and destination. Destination 0 (ignore) is excluded. For example, two rows
        /// mapping to destination 2 on the same bus both get a warning, while two rows set to 0 get
        /// none.
        /// </summary>
        private void ValidateIfDuplicateDestinationChannels(IChannelMapping channelMapItem)
        {
            int conflictCounter = ((IList<IChannelMapping>)DataContext.ChannelMappings).Count(elem => elem.BusType == channelMapItem.BusType && elem.DestinationChannel == channelMapItem.DestinationChannel && elem.DestinationChannel != 0);
            if (conflictCounter > 1)
                mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelWarning, channelMapItem, () => channelMapItem.DestinationChannel, String.Format(Messages.ErrorDestinationConflict, channelMapItem.BusType, channelMapItem.DestinationChannel));
        }

        /// <summary>
        /// Flags mappings identical in bus type, source and destination as a general warning on the
        /// source cell. Such rows also trigger both conflict checks.
        /// </summary>
        private void ValidateIfDuplicateMapping(IChannelMapping channelMapItem)
        {
            int conflictCounter = ((IList<IChannelMapping>)DataContext.ChannelMappings).Count(elem => elem.BusType == channelMapItem.BusType && elem.DestinationChannel == channelMapItem.DestinationChannel && elem.SourceChannel == channelMapItem.SourceChannel);
            if (conflictCounter > 1)
                mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.GeneralModelWarning, channelMapItem, () => channelMapItem.SourceChannel, String.Format(Messages.ErrorDuplicateChannelMapping, channelMapItem.BusType));
        }

        /// <summary>
        /// Matches on bus type and source only, whatever the destination. For example, source 5 to
        /// destination 1 and source 5 to destination 2 on one bus mark both rows with an error.
        /// </summary>
        private void ValidateIfNoDuplicateSourceChannel(IChannelMapping channelMapItem)
        {
            int conflictCounter = ((IList<IChannelMapping>)DataContext.ChannelMappings).Count(elem => elem.BusType == channelMapItem.BusType && elem.SourceChannel == channelMapItem.SourceChannel);
            if (conflictCounter > 1)
                mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError, channelMapItem, () => channelMapItem.SourceChannel, String.Format(Messages.ErrorSourceConflict, channelMapItem.BusType, channelMapItem.SourceChannel));
        }

        /// <summary>
        /// Warns on the bus type cell when the bus type is missing from the configuration or is
        /// configured with 0 channels.
        /// </summary>
        private void ValidateIfBusTypeIsConfigured(IDictionary<BusType, int> configuredChannelsPerBusType, IChannelMapping channelMapItem)
        {
            if (!configuredChannelsPerBusType.ContainsKey(channelMapItem.BusType) || configuredChannelsPerBusType[channelMapItem.BusType] == 0)
            {
                mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelWarning, channelMapItem, () => channelMapItem.BusType, String.Format(Messages.ErrorUnconfiguredBus, channelMapItem.BusType));
            }
        }

        /// <summary>
        /// Only bus types present in the configuration are checked here. With 2 configured
        /// channels, destination 3 is warned about, and destination 0 never exceeds the limit.
        /// </summary>
        private void ValidateIfConfigurationChannelInRange(IDictionary<BusType, int> configuredChannelsPerBusType, IChannelMapping channelMapItem)
        {
            if (configuredChannelsPerBusType.ContainsKey(channelMapItem.BusType) && channelMapItem.DestinationChannel > configuredChannelsPerBusType[channelMapItem.BusType])
            {
                mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelWarning,
                    channelMapItem,
                    () => channelMapItem.DestinationChannel,
                    String.Format(Messages.ErrorUnconfiguredDestination, channelMapItem.BusType, channelMapItem.DestinationChannel, configuredChannelsPerBusType[channelMapItem.BusType]));
            }

        }

        private void ValidateIfSourceChannelInRange(IChannelMapping channelMapItem)
        {
            // Source values below 1 or above MaxSourceChannels are errors, matching the spin
            // editor's allowed range.
            if (channelMapItem.SourceChannel < 1 || channelMapItem.SourceChannel > MaxSourceChannels)
            {
                mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError,
                    channelMapItem,
                    () => channelMapItem.SourceChannel,
                    String.Format(Messages.ErrorSourceRange, MinSourceChannels, MaxSourceChannels));
            }
        }

        #endregion

        #region --- designer ---

        /// <summary>
        /// Builds the layout: the toolbar sits in the padding panel in table row 0 and the grid in
        /// row 1. It binds the columns to BusType, SourceChannel and DestinationChannel. All three
        /// repository editors report value changes to mRepositoryItem_EditValueChanged, and
        /// ShownEditor is hooked here to rebuild the destination list.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChannelMappingConfigView));
            mGridControlChannelMapping = new GridControl();
            mGridViewChannelMapping = new ChannelMappingGridView();
            mGridColumnBusType = new GridColumn();
            mRepositoryItemLookUpEditBusType = new RepositoryItemLookUpEdit();
            mGridColumnSource = new GridColumn();
            mRepositoryItemSpinEditSource = new RepositoryItemSpinEdit();
            mGridColumnDestination = new GridColumn();
            mRepositoryItemLookUpEditDestination = new RepositoryItemLookUpEdit();
            mToolBar = new ToolStrip();
            mRemoveMappingButton = new ToolStripButton();
            mRemoveAllMappingsButton = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            mImportMappingsButton = new ToolStripButton();
            mExportMappingsButton = new ToolStripButton();
            mErrorProviderError = new ErrorProvider(components);
            tableLayoutPanel1 = new TableLayoutPanel();
            mPaddingPanel = new Panel();
            mErrorProviderWarning = new ErrorProvider(components);
            ((ISupportInitialize)mGridControlChannelMapping).BeginInit();
            ((ISupportInitialize)mGridViewChannelMapping).BeginInit();
            ((ISupportInitialize)mRepositoryItemLookUpEditBusType).BeginInit();
            ((ISupportInitialize)mRepositoryItemSpinEditSource).BeginInit();
            ((ISupportInitialize)mRepositoryItemLookUpEditDestination).BeginInit();
            mToolBar.SuspendLayout();
            ((ISupportInitialize)mErrorProviderError).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            mPaddingPanel.SuspendLayout();
            ((ISupportInitialize)mErrorProviderWarning).BeginInit();
            SuspendLayout();
            // 
            // mGridControlChannelMapping
            // 
            resources.ApplyResources(mGridControlChannelMapping, "mGridControlChannelMapping");
            mGridControlChannelMapping.EmbeddedNavigator.AccessibleDescription = resources.GetString("mGridControlChannelMapping.EmbeddedNavigator.AccessibleDescription");
            mGridControlChannelMapping.EmbeddedNavigator.AccessibleName = resources.GetString("mGridControlChannelMapping.EmbeddedNavigator.AccessibleName");
            mGridControlChannelMapping.EmbeddedNavigator.AllowHtmlTextInToolTip = (DefaultBoolean)resources.GetObject("mGridControlChannelMapping.EmbeddedNavigator.AllowHtmlTextInToolTip");
            mGridControlChannelMapping.EmbeddedNavigator.Anchor = (AnchorStyles)resources.GetObject("mGridControlChannelMapping.EmbeddedNavigator.Anchor");
            mGridControlChannelMapping.EmbeddedNavigator.BackgroundImage = (Image)resources.GetObject("mGridControlChannelMapping.EmbeddedNavigator.BackgroundImage");
            mGridControlChannelMapping.EmbeddedNavigator.BackgroundImageLayout = (ImageLayout)resources.GetObject("mGridControlChannelMapping.EmbeddedNavigator.BackgroundImageLayout");
            mGridControlChannelMapping.EmbeddedNavigator.ImeMode = (ImeMode)resources.GetObject("mGridControlChannelMapping.EmbeddedNavigator.ImeMode");
            mGridControlChannelMapping.EmbeddedNavigator.MaximumSize = (Size)resources.GetObject("mGridControlChannelMapping.EmbeddedNavigator.MaximumSize");
            mGridControlChannelMapping.EmbeddedNavigator.TextLocation = (NavigatorButtonsTextLocation)resources.GetObject("mGridControlChannelMapping.EmbeddedNavigator.TextLocation");
            mGridControlChannelMapping.EmbeddedNavigator.ToolTip = resources.GetString("mGridControlChannelMapping.EmbeddedNavigator.ToolTip");
            mGridControlChannelMapping.EmbeddedNavigator.ToolTipIconType = (ToolTipIconType)resources.GetObject("mGridControlChannelMapping.EmbeddedNavigator.ToolTipIconType");
            mGridControlChannelMapping.EmbeddedNavigator.ToolTipTitle = resources.GetString("mGridControlChannelMapping.EmbeddedNavigator.ToolTipTitle");
            mErrorProviderError.SetError(mGridControlChannelMapping, resources.GetString("mGridControlChannelMapping.Error"));
            mErrorProviderWarning.SetError(mGridControlChannelMapping, resources.GetString("mGridControlChannelMapping.Error1"));
            mErrorProviderWarning.SetIconAlignment(mGridControlChannelMapping, (ErrorIconAlignment)resources.GetObject("mGridControlChannelMapping.IconAlignment"));
            mErrorProviderError.SetIconAlignment(mGridControlChannelMapping, (ErrorIconAlignment)resources.GetObject("mGridControlChannelMapping.IconAlignment1"));
            mErrorProviderError.SetIconPadding(mGridControlChannelMapping, (int)resources.GetObject("mGridControlChannelMapping.IconPadding"));
            mErrorProviderWarning.SetIconPadding(mGridControlChannelMapping, (int)resources.GetObject("mGridControlChannelMapping.IconPadding1"));
            mGridControlChannelMapping.MainView = mGridViewChannelMapping;
            mGridControlChannelMapping.Name = "mGridControlChannelMapping";
            mGridControlChannelMapping.RepositoryItems.AddRange(new RepositoryItem[] {
                mRepositoryItemSpinEditSource,
                mRepositoryItemLookUpEditBusType,
                mRepositoryItemLookUpEditDestination});
            mGridControlChannelMapping.ViewCollection.AddRange(new BaseView[] {
                mGridViewChannelMapping});
            // 
            // mGridViewChannelMapping
            // 
            mGridViewChannelMapping.Appearance.EvenRow.FontSizeDelta = (int)resources.GetObject("mGridViewChannelMapping.Appearance.EvenRow.FontSizeDelta");
            mGridViewChannelMapping.Appearance.EvenRow.FontStyleDelta = (FontStyle)resources.GetObject("mGridViewChannelMapping.Appearance.EvenRow.FontStyleDelta");
            mGridViewChannelMapping.Appearance.EvenRow.GradientMode = (LinearGradientMode)resources.GetObject("mGridViewChannelMapping.Appearance.EvenRow.GradientMode");
            mGridViewChannelMapping.Appearance.EvenRow.Image = (Image)resources.GetObject("mGridViewChannelMapping.Appearance.EvenRow.Image");
            mGridViewChannelMapping.Appearance.EvenRow.Options.UseBackColor = true;
            mGridViewChannelMapping.Appearance.FixedLine.BackColor = (Color)resources.GetObject("mGridViewChannelMapping.Appearance.FixedLine.BackColor");
            mGridViewChannelMapping.Appearance.FixedLine.FontSizeDelta = (int)resources.GetObject("mGridViewChannelMapping.Appearance.FixedLine.FontSizeDelta");
            mGridViewChannelMapping.Appearance.FixedLine.FontStyleDelta = (FontStyle)resources.GetObject("mGridViewChannelMapping.Appearance.FixedLine.FontStyleDelta");
            mGridViewChannelMapping.Appearance.FixedLine.GradientMode = (LinearGradientMode)resources.GetObject("mGridViewChannelMapping.Appearance.FixedLine.GradientMode");
            mGridViewChannelMapping.Appearance.FixedLine.Image = (Image)resources.GetObject("mGridViewChannelMapping.Appearance.FixedLine.Image");
            mGridViewChannelMapping.Appearance.FixedLine.Options.UseBackColor = true;
            mGridViewChannelMapping.Appearance.HorzLine.BackColor = (Color)resources.GetObject("mGridViewChannelMapping.Appearance.HorzLine.BackColor");
            mGridViewChannelMapping.Appearance.HorzLine.FontSizeDelta = (int)resources.GetObject("mGridViewChannelMapping.Appearance.HorzLine.FontSizeDelta");
            mGridViewChannelMapping.Appearance.HorzLine.FontStyleDelta = (FontStyle)resources.GetObject("mGridViewChannelMapping.Appearance.HorzLine.FontStyleDelta");
            mGridViewChannelMapping.Appearance.HorzLine.ForeColor = (Color)resources.GetObject("mGridViewChannelMapping.Appearance.HorzLine.ForeColor");
            mGridViewChannelMapping.Appearance.HorzLine.GradientMode = (LinearGradientMode)resources.GetObject("mGridViewChannelMapping.Appearance.HorzLine.GradientMode");
            mGridViewChannelMapping.Appearance.HorzLine.Image = (Image)resources.GetObject("mGridViewChannelMapping.Appearance.HorzLine.Image");
            mGridViewChannelMapping.Appearance.HorzLine.Options.UseBackColor = true;
            mGridViewChannelMapping.Appearance.VertLine.BackColor = (Color)resources.GetObject("mGridViewChannelMapping.Appearance.VertLine.BackColor");
            mGridViewChannelMapping.Appearance.VertLine.FontSizeDelta = (int)resources.GetObject("mGridViewChannelMapping.Appearance.VertLine.FontSizeDelta");
            mGridViewChannelMapping.Appearance.VertLine.FontStyleDelta = (FontStyle)resources.GetObject("mGridViewChannelMapping.Appearance.VertLine.FontStyleDelta");
            mGridViewChannelMapping.Appearance.VertLine.ForeColor = (Color)resources.GetObject("mGridViewChannelMapping.Appearance.VertLine.ForeColor");
            mGridViewChannelMapping.Appearance.VertLine.GradientMode = (LinearGradientMode)resources.GetObject("mGridViewChannelMapping.Appearance.VertLine.GradientMode");
            mGridViewChannelMapping.Appearance.VertLine.Image = (Image)resources.GetObject("mGridViewChannelMapping.Appearance.VertLine.Image");
            mGridViewChannelMapping.Appearance.VertLine.Options.UseBackColor = true;
            resources.ApplyResources(mGridViewChannelMapping, "mGridViewChannelMapping");
            mGridViewChannelMapping.Columns.AddRange(new GridColumn[] {
                mGridColumnBusType,
                mGridColumnSource,
                mGridColumnDestination});
            mGridViewChannelMapping.GridControl = mGridControlChannelMapping;
            mGridViewChannelMapping.Name = "mGridViewChannelMapping";
            mGridViewChannelMapping.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            mGridViewChannelMapping.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            mGridViewChannelMapping.OptionsBehavior.ImmediateUpdateRowPosition = false;
            mGridViewChannelMapping.OptionsCustomization.AllowColumnMoving = false;
            mGridViewChannelMapping.OptionsCustomization.AllowColumnResizing = false;
            mGridViewChannelMapping.OptionsCustomization.AllowFilter = false;
            mGridViewChannelMapping.OptionsCustomization.AllowGroup = false;
            mGridViewChannelMapping.OptionsFilter.AllowFilterEditor = false;
            mGridViewChannelMapping.OptionsFind.AllowFindPanel = false;
            mGridViewChannelMapping.OptionsMenu.EnableFooterMenu = false;
            mGridViewChannelMapping.OptionsMenu.EnableGroupPanelMenu = false;
            mGridViewChannelMapping.OptionsNavigation.UseTabKey = false;
            mGridViewChannelMapping.OptionsSelection.MultiSelect = true;
            mGridViewChannelMapping.OptionsView.ColumnAutoWidth = false;
            mGridViewChannelMapping.OptionsView.EnableAppearanceEvenRow = true;
            mGridViewChannelMapping.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            mGridViewChannelMapping.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            mGridViewChannelMapping.OptionsView.ShowGroupPanel = false;
            mGridViewChannelMapping.OptionsView.ShowIndicator = false;
            mGridViewChannelMapping.HiddenEditor += mGridViewChannelMapping_HiddenEditor;
            mGridViewChannelMapping.ShownEditor += mGridViewChannelMapping_ShownEditor;
            // 
            // mGridColumnBusType
            // 
            mGridColumnBusType.AppearanceCell.FontSizeDelta = (int)resources.GetObject("mGridColumnBusType.AppearanceCell.FontSizeDelta");
            mGridColumnBusType.AppearanceCell.FontStyleDelta = (FontStyle)resources.GetObject("mGridColumnBusType.AppearanceCell.FontStyleDelta");
            mGridColumnBusType.AppearanceCell.GradientMode = (LinearGradientMode)resources.GetObject("mGridColumnBusType.AppearanceCell.GradientMode");
            mGridColumnBusType.AppearanceCell.Image = (Image)resources.GetObject("mGridColumnBusType.AppearanceCell.Image");
            mGridColumnBusType.AppearanceCell.Options.UseTextOptions = true;
            mGridColumnBusType.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            resources.ApplyResources(mGridColumnBusType, "mGridColumnBusType");
            mGridColumnBusType.ColumnEdit = mRepositoryItemLookUpEditBusType;
            mGridColumnBusType.DisplayFormat.FormatType = FormatType.Custom;
            mGridColumnBusType.FieldName = "BusType";
            mGridColumnBusType.MinWidth = 106;
            mGridColumnBusType.Name = "mGridColumnBusType";
            mGridColumnBusType.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            mGridColumnBusType.Summary.AddRange(new GridSummaryItem[] {
                new GridColumnSummaryItem()});
            // 
            // mRepositoryItemLookUpEditBusType
            // 
            resources.ApplyResources(mRepositoryItemLookUpEditBusType, "mRepositoryItemLookUpEditBusType");
            mRepositoryItemLookUpEditBusType.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("mRepositoryItemLookUpEditBusType.Buttons"))});
            mRepositoryItemLookUpEditBusType.Name = "mRepositoryItemLookUpEditBusType";
            mRepositoryItemLookUpEditBusType.PopupBorderStyle = PopupBorderStyles.Flat;
            mRepositoryItemLookUpEditBusType.PopupSizeable = false;
            mRepositoryItemLookUpEditBusType.ShowFooter = false;
            mRepositoryItemLookUpEditBusType.ShowHeader = false;
            mRepositoryItemLookUpEditBusType.EditValueChanged += mRepositoryItem_EditValueChanged;
            // 
            // mGridColumnSource
            // 
            resources.ApplyResources(mGridColumnSource, "mGridColumnSource");
            mGridColumnSource.ColumnEdit = mRepositoryItemSpinEditSource;
            mGridColumnSource.FieldName = "SourceChannel";
            mGridColumnSource.Name = "mGridColumnSource";
            mGridColumnSource.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            // 
            // mRepositoryItemSpinEditSource
            // 
            resources.ApplyResources(mRepositoryItemSpinEditSource, "mRepositoryItemSpinEditSource");
            mRepositoryItemSpinEditSource.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            mRepositoryItemSpinEditSource.EditFormat.FormatType = FormatType.Numeric;
            mRepositoryItemSpinEditSource.HideSelection = false;
            mRepositoryItemSpinEditSource.IsFloatValue = false;
            mRepositoryItemSpinEditSource.Mask.AutoComplete = (AutoCompleteType)resources.GetObject("mRepositoryItemSpinEditSource.Mask.AutoComplete");
            mRepositoryItemSpinEditSource.Mask.BeepOnError = (bool)resources.GetObject("mRepositoryItemSpinEditSource.Mask.BeepOnError");
            mRepositoryItemSpinEditSource.Mask.EditMask = resources.GetString("mRepositoryItemSpinEditSource.Mask.EditMask");
            mRepositoryItemSpinEditSource.Mask.IgnoreMaskBlank = (bool)resources.GetObject("mRepositoryItemSpinEditSource.Mask.IgnoreMaskBlank");
            mRepositoryItemSpinEditSource.Mask.MaskType = (MaskType)resources.GetObject("mRepositoryItemSpinEditSource.Mask.MaskType");
            mRepositoryItemSpinEditSource.Mask.PlaceHolder = (char)resources.GetObject("mRepositoryItemSpinEditSource.Mask.PlaceHolder");
            mRepositoryItemSpinEditSource.Mask.SaveLiteral = (bool)resources.GetObject("mRepositoryItemSpinEditSource.Mask.SaveLiteral");
            mRepositoryItemSpinEditSource.Mask.ShowPlaceHolders = (bool)resources.GetObject("mRepositoryItemSpinEditSource.Mask.ShowPlaceHolders");
            mRepositoryItemSpinEditSource.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("mRepositoryItemSpinEditSource.Mask.UseMaskAsDisplayFormat");
            mRepositoryItemSpinEditSource.MaxValue = new decimal(new int[] { MaxSourceChannels, 0, 0, 0 });
            mRepositoryItemSpinEditSource.MinValue = new decimal(new int[] { MinSourceChannels, 0, 0, 0 });
            mRepositoryItemSpinEditSource.Name = "mRepositoryItemSpinEditSource";
            mRepositoryItemSpinEditSource.EditValueChanged += mRepositoryItem_EditValueChanged;
            // 
            // mGridColumnDestination
            // 
            resources.ApplyResources(mGridColumnDestination, "mGridColumnDestination");
            mGridColumnDestination.ColumnEdit = mRepositoryItemLookUpEditDestination;
            mGridColumnDestination.FieldName = "DestinationChannel";
            mGridColumnDestination.Name = "mGridColumnDestination";
            mGridColumnDestination.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            // 
            // mRepositoryItemLookUpEditDestination
            // 
            resources.ApplyResources(mRepositoryItemLookUpEditDestination, "mRepositoryItemLookUpEditDestination");
            mRepositoryItemLookUpEditDestination.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("mRepositoryItemLookUpEditDestination.Buttons"))});
            mRepositoryItemLookUpEditDestination.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo(resources.GetString("mRepositoryItemLookUpEditDestination.Columns"), resources.GetString("mRepositoryItemLookUpEditDestination.Columns1"))});
            mRepositoryItemLookUpEditDestination.Name = "mRepositoryItemLookUpEditDestination";
            mRepositoryItemLookUpEditDestination.PopupBorderStyle = PopupBorderStyles.Flat;
            mRepositoryItemLookUpEditDestination.PopupSizeable = false;
            mRepositoryItemLookUpEditDestination.ShowFooter = false;
            mRepositoryItemLookUpEditDestination.ShowHeader = false;
            mRepositoryItemLookUpEditDestination.EditValueChanged += mRepositoryItem_EditValueChanged;
            mRepositoryItemLookUpEditDestination.CustomDisplayText += mRepositoryItemLookUpEditDestination_CustomDisplayText;
            // 
            // mToolBar
            // 
            resources.ApplyResources(mToolBar, "mToolBar");
            mErrorProviderError.SetError(mToolBar, resources.GetString("mToolBar.Error"));
            mErrorProviderWarning.SetError(mToolBar, resources.GetString("mToolBar.Error1"));
            mToolBar.GripStyle = ToolStripGripStyle.Hidden;
            mErrorProviderError.SetIconAlignment(mToolBar, (ErrorIconAlignment)resources.GetObject("mToolBar.IconAlignment"));
            mErrorProviderWarning.SetIconAlignment(mToolBar, (ErrorIconAlignment)resources.GetObject("mToolBar.IconAlignment1"));
            mErrorProviderError.SetIconPadding(mToolBar, (int)resources.GetObject("mToolBar.IconPadding"));
            mErrorProviderWarning.SetIconPadding(mToolBar, (int)resources.GetObject("mToolBar.IconPadding1"));
            mToolBar.Items.AddRange(new ToolStripItem[] {
                mRemoveMappingButton,
                mRemoveAllMappingsButton,
                toolStripSeparator1,
                mImportMappingsButton,
                mExportMappingsButton});
            mToolBar.Name = "mToolBar";
            // 
            // mRemoveMappingButton
            // 
            resources.ApplyResources(mRemoveMappingButton, "mRemoveMappingButton");
            mRemoveMappingButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            mRemoveMappingButton.Image = ImageResources.DeleteChannelMapping;
            mRemoveMappingButton.Name = "mRemoveMappingButton";
            // 
            // mRemoveAllMappingsButton
            // 
            resources.ApplyResources(mRemoveAllMappingsButton, "mRemoveAllMappingsButton");
            mRemoveAllMappingsButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            mRemoveAllMappingsButton.Image = ImageResources.DeleteAllChannelMapping;
            mRemoveAllMappingsButton.Name = "mRemoveAllMappingsButton";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // mImportMappingsButton
            // 
            resources.ApplyResources(mImportMappingsButton, "mImportMappingsButton");
            mImportMappingsButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            mImportMappingsButton.DoubleClickEnabled = true;
            mImportMappingsButton.Image = ImageResources.Import;
            mImportMappingsButton.Name = "mImportMappingsButton";
            // 
            // mExportMappingsButton
            // 
            resources.ApplyResources(mExportMappingsButton, "mExportMappingsButton");
            mExportMappingsButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            mExportMappingsButton.DoubleClickEnabled = true;
            mExportMappingsButton.Image = ImageResources.Export;
            mExportMappingsButton.Name = "mExportMappingsButton";
            // 
            // mErrorProviderError
            // 
            mErrorProviderError.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            mErrorProviderError.ContainerControl = this;
            resources.ApplyResources(mErrorProviderError, "mErrorProviderError");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(mPaddingPanel, 0, 0);
            tableLayoutPanel1.Controls.Add(mGridControlChannelMapping, 0, 1);
            mErrorProviderError.SetError(tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Error"));
            mErrorProviderWarning.SetError(tableLayoutPanel1, resources.GetString("tableLayoutPanel1.Error1"));
            mErrorProviderWarning.SetIconAlignment(tableLayoutPanel1, (ErrorIconAlignment)resources.GetObject("tableLayoutPanel1.IconAlignment"));
            mErrorProviderError.SetIconAlignment(tableLayoutPanel1, (ErrorIconAlignment)resources.GetObject("tableLayoutPanel1.IconAlignment1"));
            mErrorProviderError.SetIconPadding(tableLayoutPanel1, (int)resources.GetObject("tableLayoutPanel1.IconPadding"));
            mErrorProviderWarning.SetIconPadding(tableLayoutPanel1, (int)resources.GetObject("tableLayoutPanel1.IconPadding1"));
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // mPaddingPanel
            // 
            resources.ApplyResources(mPaddingPanel, "mPaddingPanel");
            mPaddingPanel.Controls.Add(mToolBar);
            mErrorProviderError.SetError(mPaddingPanel, resources.GetString("mPaddingPanel.Error"));
            mErrorProviderWarning.SetError(mPaddingPanel, resources.GetString("mPaddingPanel.Error1"));
            mErrorProviderError.SetIconAlignment(mPaddingPanel, (ErrorIconAlignment)resources.GetObject("mPaddingPanel.IconAlignment"));
            mErrorProviderWarning.SetIconAlignment(mPaddingPanel, (ErrorIconAlignment)resources.GetObject("mPaddingPanel.IconAlignment1"));
            mErrorProviderWarning.SetIconPadding(mPaddingPanel, (int)resources.GetObject("mPaddingPanel.IconPadding"));
            mErrorProviderError.SetIconPadding(mPaddingPanel, (int)resources.GetObject("mPaddingPanel.IconPadding1"));
            mPaddingPanel.Name = "mPaddingPanel";
            // 
            // mErrorProviderWarning
            // 
            mErrorProviderWarning.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            mErrorProviderWarning.ContainerControl = this;
            resources.ApplyResources(mErrorProviderWarning, "mErrorProviderWarning");
            // 
            // ChannelMappingConfigView
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(tableLayoutPanel1);
            DoubleBuffered = true;
            mErrorProviderWarning.SetError(this, resources.GetString("$this.Error"));
            mErrorProviderError.SetError(this, resources.GetString("$this.Error1"));
            mErrorProviderError.SetIconAlignment(this, (ErrorIconAlignment)resources.GetObject("$this.IconAlignment"));
            mErrorProviderWarning.SetIconAlignment(this, (ErrorIconAlignment)resources.GetObject("$this.IconAlignment1"));
            mErrorProviderWarning.SetIconPadding(this, (int)resources.GetObject("$this.IconPadding"));
            mErrorProviderError.SetIconPadding(this, (int)resources.GetObject("$this.IconPadding1"));
            Name = "ChannelMappingConfigView";
            ((ISupportInitialize)mGridControlChannelMapping).EndInit();
            ((ISupportInitialize)mGridViewChannelMapping).EndInit();
            ((ISupportInitialize)mRepositoryItemLookUpEditBusType).EndInit();
            ((ISupportInitialize)mRepositoryItemSpinEditSource).EndInit();
            ((ISupportInitialize)mRepositoryItemLookUpEditDestination).EndInit();
            mToolBar.ResumeLayout(false);
            mToolBar.PerformLayout();
            ((ISupportInitialize)mErrorProviderError).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            mPaddingPanel.ResumeLayout(false);
            mPaddingPanel.PerformLayout();
            ((ISupportInitialize)mErrorProviderWarning).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
