/*
 * Shows the model's event filters in a DevExpress grid with an editable activation column and a
 * read-only name column. InitializeView must run once after construction. It binds the grid to the
 * component's EventFilters collection, fills the combo editor with the three activation states,
 * subscribes to the collection's added and property-changed notifications, and builds the commands
 * that GetCommands hands to the host menus. Each command replaces a filter's Enabled value with a
 * new ActivationFlagPresenter. The property-changed notification then refreshes that filter's row.
 * GetOverviewText lists the names of the filters counted as active under the configured filter
 * mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using JaldaNex.BasicTypes;
using Vector.Common.DevExpress;

namespace JaldaNex.FlexRay.FilterBlock
{
    internal class EventFilterControl : UserControl, IFilterControlView
    {
        #region Fields

        /// <summary>
        /// Stays null until InitializeView, so GetItems, GetOverviewText, cell drawing and the
        /// notification handlers cannot run before that call.
        /// </summary>
        private FilterBlockComponent mComponent;
        private TabPage mParentControl;

        /// <summary>
        /// Context-menu commands act on the selected rows through GetSelectedItems; the "All"
        /// variants below act on every filter through GetItems.
        /// </summary>
        private CmdGeneralAction mCmdActivate;
        private CmdGeneralAction mCmdDeactivate;

        private CmdGeneralAction mCmdActivateAll;
        private CmdGeneralAction mCmdDeactivateAll;

        private CmdGeneralAction mCmdIgnore;
        private CmdGeneralAction mCmdIgnoreAll;

        private CmdGeneralAction mCmdSelectAll;

        /// <summary>
        /// Covers only colEnabled; the grid's MouseDown, MouseUp and CellValueChanged handlers
        /// forward their events to it.
        /// </summary>
        private Vector.Common.DevExpress.XtraGridMultiSelectEditService mMultiSelectEditService;

        private System.ComponentModel.IContainer components;
        private GridControl mGridControlEvents;
        private GridView mGridViewEvents;
        private GridColumn colEnabled;
        private GridColumn colName;
        private BindingSource mBindingSourceEvents;
        private ContextMenuStrip mContextMenuStrip;
        private RepositoryItemComboBox mInPlaceEditEnabled;

        #endregion Fields

        #region Constructor

        /// <summary>Default .NET Framework constructor</summary>
        public EventFilterControl()
        {
            // Only builds the grid layout; no model data is shown until InitializeView is called.
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods
        /// <summary>Inits the view.</summary>
        public void InitializeView(FilterBlockComponent component, TabPage parentControl)
        {
            mComponent = component;
            mParentControl = parentControl;

            // Binds the model collection directly in place of the designer's BindingSource, so a
            // data-source row index is an index into EventFilters, which CustomDrawCell relies on.
            mGridControlEvents.DataSource = mComponent.Model.EventFilters;

            // Items.Add appends, so a second InitializeView call would duplicate the combo entries
            // and subscribe both handlers again.
            InitInPlaceEditors();

            mComponent.Model.EventFilters.OnFilterPropertyChanged += this.EventFilters_OnFilterPropertyChanged;
            mComponent.Model.EventFilters.OnFilterAdded += EventFilters_OnFilterAdded;

            // create context menu commands
            mCmdActivate = new CmdGeneralAction(TextResources.CMD_ACTIVATE, _ => SetFilterEnabled(true, GetSelectedItems())) { Enabled = true };
            mCmdDeactivate = new CmdGeneralAction(TextResources.CMD_DEACTIVATE, _ => SetFilterEnabled(false, GetSelectedItems())) { Enabled = true };

            mCmdActivateAll = new CmdGeneralAction(TextResources.CMD_ACTIVATE_ALL, _ => SetFilterEnabled(true, GetItems())) { Enabled = true };
            mCmdDeactivateAll = new CmdGeneralAction(TextResources.CMD_DEACTIVATE_ALL, _ => SetFilterEnabled(false, GetItems())) { Enabled = true };

            mCmdIgnore = new CmdGeneralAction(TextResources.CMD_IGNORE, _ => SetFilterIgnored(GetSelectedItems())) { Enabled = true };
            mCmdIgnoreAll = new CmdGeneralAction(TextResources.CMD_IGNORE_ALL, _ => SetFilterIgnored(GetItems())) { Enabled = true };

            mCmdSelectAll = new CmdGeneralAction(TextResources.CMD_SELECT_ALL, _ => mGridViewEvents.SelectAll()) { Enabled = true };

            mMultiSelectEditService = new XtraGridMultiSelectEditService(mGridViewEvents, new GridColumn[] { colEnabled });
        }

        /// <summary>
        /// called when a filter was added
        /// implementing observer pattern
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="data"></param>
        private void EventFilters_OnFilterAdded(object sender, IConfiguredEventFilter data)
        {
            // Makes the grid re-read the collection so the new filter gets a row.
            mGridControlEvents.RefreshDataSource();
        }

        /// <summary>
        /// called when filter value changed
        /// implementing observer pattern
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="data"></param>
        /// <param name="property"></param>
        private void EventFilters_OnFilterPropertyChanged(object sender, IConfiguredEventFilter data, string property)
        {
            // IndexOf gives -1 for a filter not in the collection, and then nothing is refreshed;
            // GetRowHandle turns the collection index into the grid's row handle, which can differ
            // once rows are sorted.
            int index = mComponent.Model.EventFilters.IndexOf(data);
            if (index != -1)
            {
                mGridViewEvents.RefreshRow(mGridViewEvents.GetRowHandle(index));
            }
        }

        private void mContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            Utils.Helper.InitializeContextMenuEdit(this, mContextMenuStrip, e);
        }

        private void mInPlaceEditEnabled_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Posts the combo choice as soon as the selection changes, so the filter's Enabled is
            // written without the user leaving the cell.
            mGridViewEvents.PostEditor();
        }

        /// <summary>called when context menu "ignore" is pressed</summary>
        private void SetFilterIgnored(List<IConfiguredFilter> filterList)
        {
            // OfType skips entries that are not event filters, and each filter gets its own new
            // presenter instance.
            foreach (var item in filterList.OfType<IConfiguredEventFilter>())
            {
                item.Enabled = new ActivationFlagPresenter(ActivationFlag.Ignored);
            }
        }

        /// <summary>called when context menu "activate/deactivate" is pressed</summary>
        private void SetFilterEnabled(bool enabled, List<IConfiguredFilter> filterList)
        {
            foreach (var item in filterList.OfType<IConfiguredEventFilter>())
            {
                // For example, Deactivate passes false, so every listed filter becomes
                // ActivationFlag.Disabled.
                item.Enabled = new ActivationFlagPresenter(enabled ? ActivationFlag.Enabled : ActivationFlag.Disabled);
            }
        }

        private void InitInPlaceEditors()
        {
            // The order of these calls is the order shown in the dropdown: Ignored, Enabled,
            // Disabled.
            mInPlaceEditEnabled.Items.Add( (new ActivationFlagPresenter(ActivationFlag.Ignored)));
            mInPlaceEditEnabled.Items.Add( (new ActivationFlagPresenter(ActivationFlag.Enabled)));
            mInPlaceEditEnabled.Items.Add( (new ActivationFlagPresenter(ActivationFlag.Disabled)));
        }

        public void PostEditors()
        {
            // Writes any pending in-place value to the filter before closing the editor, so
            // callers read the model with the user's last edit applied.
            mGridViewEvents.PostEditor();
            mGridViewEvents.CloseEditor();
        }

        #region IFilterControlView Members

        /// <summary>Type of IFilterControlView-Implementation</summary>
        public ControlType Type
        {
            get { return ControlType.ServiceTypeControl; }
        }

        /// <summary>Displaytext</summary>
        public string DisplayText
        {
            get { return TextResources.TEXT_EVENT_FILTER; }
        }

        /// <summary>ImageIndex</summary>
        public int ImageIndex
        {
            get { return 3; }
        }

        /// <summary>Control to be displayed by Container</summary>
        public Control ParentControl
        {
            get { return mParentControl; }
        }

        /// <summary>Get Commands of IFilterControlView-Implementation</summary>
        public bool GetCommands(List<IMenuCommand> commands, CommandMenuType menuType, MenuGroup menuGroup)
        {
            // Appends commands to the caller's list and returns true only for the Edit group with
            // a context or toolbar menu. For example, Edit plus ToolBarMenu adds the three "All"
            // commands, while any other group adds nothing and returns false.
            if (menuGroup == MenuGroup.Edit)
            {
                switch (menuType)
                {
                    case CommandMenuType.ContextMenu:
                        commands.Add(mCmdActivate);
                        commands.Add(mCmdDeactivate);
                        commands.Add(mCmdIgnore);
                        commands.Add(mCmdSelectAll);
                        break;

                    case CommandMenuType.ToolBarMenu:
                        commands.Add(mCmdActivateAll);
                        commands.Add(mCmdDeactivateAll);
                        commands.Add(mCmdIgnoreAll);
                        break;

                    default:
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>Returns strongly typed List of Filter Configurations</summary>
        public List<IConfiguredFilter> GetItems()
        {
            List<IConfiguredFilter> r = new List<IConfiguredFilter>();

            // Copies into a new list, so callers can change the returned list without touching the
            // model collection; each element is cast to IConfiguredEventFilter.
            foreach (IConfiguredEventFilter item in mComponent.Model.EventFilters)
                r.Add(item);

            return r;
        }

        public List<IConfiguredFilter> GetSelectedItems()
        {
            return FilterBlock.Utils.Helper.GetSelectedAndFocusedGridRowItems(mGridViewEvents);
        }

        /// <summary>Set filter group index</summary>
        public void SetGroupIndex(int index)
        {
            // not used in this type of list because there is no separation via node
        }

        /// <summary>Get filter group index</summary>
        public int GetGroupIndex()
        {
            // not used in this type of list because there is no separation via node
            return 0;
        }

        /// <summary>Gets the state of the overview.</summary>
        /// <returns>String of View's overview</returns>
        public string GetOverviewText()
        {
            StringBuilder sb = new StringBuilder();
            // add all filters
            foreach (IConfiguredEventFilter filter in mComponent.Model.EventFilters)
            {
                // The mode is read again for each filter rather than once before the loop.
                if (mComponent.ApplicationInterface.Configuration.FilterMode == OperationMode.PassFilter)
                {
                    // In pass mode, Ignored filters count as active too. With A Enabled, B Ignored
                    // and C Disabled, pass mode gives "A, B" and any other mode gives "A".
                    if (filter.Enabled.Value == ActivationFlag.Enabled ||
                        filter.Enabled.Value == ActivationFlag.Ignored)
                    {
                        sb.Append(filter.Name);
                        sb.Append(", ");
                    }
                }
                else
                {
                    if (filter.Enabled.Value == ActivationFlag.Enabled)
                    {
                        sb.Append(filter.Name);
                        sb.Append(", ");
                    }
                }
            }

            // Drops the trailing ", " left by the last name; with no matching filters the result
            // is an empty string.
            if (sb.Length > 0)
                sb.Length -= 2;

            return sb.ToString();
        }

        /// <summary>
        /// Checks if the provided dataobject contains a valid format.
        /// Dropping is not supported by this view.
        /// </summary>
        public bool IsValidDropData(IDataObject data)
        {
            // Always rejects dropped data, so DropData is never reached through a valid drop.
            return false;
        }

        /// <summary>
        /// Dragdrop has been finished.
        /// </summary>
        public void DropData()
        {
        }
        #endregion

        #endregion

        #region grid view events
        private void mGridViewEvents_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion

        private void mGridViewEvents_MouseDown(object sender, MouseEventArgs e)
        {
            // Forwarded so the multi-select service can apply an Enabled edit across all selected
            // rows.
            mMultiSelectEditService.MouseDown(e);
        }

        private void mGridViewEvents_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // GetDataSourceRowIndex maps the visual row handle back to the collection index, so
            // the cell is drawn for the right filter even after sorting.
            IConfiguredEventFilter configuredeventfilter = mComponent.Model.EventFilters[mGridViewEvents.GetDataSourceRowIndex(e.RowHandle)];
            if (configuredeventfilter != null)
                Utils.Drawing.DrawEventFilterCell(configuredeventfilter, e);
        }

        private void mGridViewEvents_MouseUp(object sender, MouseEventArgs e)
        {
            mMultiSelectEditService.MouseUp(e);
        }

        private void mGridViewEvents_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The service receives every committed cell change, including those posted by the
            // combo's SelectedIndexChanged handler.
            mMultiSelectEditService.CellValueChanged(e);
        }

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu strip and the binding source created in
            // InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Lays out a grid with two columns. Enabled uses a combo whose text box is hidden, so
        /// values can only be picked from the list. Name is read-only and cannot take focus.
        /// Multi-select is on, editors open on mouse down, and the binding source set here is
        /// replaced in InitializeView.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventFilterControl));
            this.mGridControlEvents = new GridControl();
            this.mContextMenuStrip = new ContextMenuStrip(this.components);
            this.mBindingSourceEvents = new BindingSource(this.components);
            this.mGridViewEvents = new GridView();
            this.colEnabled = new GridColumn();
            this.mInPlaceEditEnabled = new RepositoryItemComboBox();
            this.colName = new GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSourceEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).BeginInit();
            this.SuspendLayout();
            // 
            // mGridControlEvents
            // 
            this.mGridControlEvents.ContextMenuStrip = this.mContextMenuStrip;
            this.mGridControlEvents.DataSource = this.mBindingSourceEvents;
            resources.ApplyResources(this.mGridControlEvents, "mGridControlEvents");
            this.mGridControlEvents.MainView = this.mGridViewEvents;
            this.mGridControlEvents.Name = "mGridControlEvents";
            this.mGridControlEvents.RepositoryItems.AddRange(new RepositoryItem[] {
            this.mInPlaceEditEnabled});
            this.mGridControlEvents.ViewCollection.AddRange(new BaseView[] {
            this.mGridViewEvents});
            // 
            // mContextMenuStrip
            // 
            this.mContextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.mContextMenuStrip, "mContextMenuStrip");
            this.mContextMenuStrip.Opening += new CancelEventHandler(this.mContextMenuStrip_Opening);
            // 
            // mBindingSourceEvents
            // 
            this.mBindingSourceEvents.DataSource = typeof(IConfiguredEventFilter);
            // 
            // mGridViewEvents
            // 
            this.mGridViewEvents.Appearance.EvenRow.BackColor = ((Color)(resources.GetObject("mGridViewEvents.Appearance.EvenRow.BackColor")));
            this.mGridViewEvents.Appearance.EvenRow.Options.UseBackColor = true;
            this.mGridViewEvents.Appearance.HideSelectionRow.BackColor = ((Color)(resources.GetObject("mGridViewEvents.Appearance.HideSelectionRow.BackColor")));
            this.mGridViewEvents.Appearance.HideSelectionRow.ForeColor = ((Color)(resources.GetObject("mGridViewEvents.Appearance.HideSelectionRow.ForeColor")));
            this.mGridViewEvents.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridViewEvents.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.mGridViewEvents.Appearance.HorzLine.BackColor = ((Color)(resources.GetObject("mGridViewEvents.Appearance.HorzLine.BackColor")));
            this.mGridViewEvents.Appearance.HorzLine.Options.UseBackColor = true;
            this.mGridViewEvents.Appearance.VertLine.BackColor = ((Color)(resources.GetObject("mGridViewEvents.Appearance.VertLine.BackColor")));
            this.mGridViewEvents.Appearance.VertLine.Options.UseBackColor = true;
            this.mGridViewEvents.Columns.AddRange(new GridColumn[] {
            this.colEnabled,
            this.colName});
            this.mGridViewEvents.GridControl = this.mGridControlEvents;
            this.mGridViewEvents.Name = "mGridViewEvents";
            this.mGridViewEvents.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            this.mGridViewEvents.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridViewEvents.OptionsCustomization.AllowColumnMoving = false;
            this.mGridViewEvents.OptionsCustomization.AllowFilter = false;
            this.mGridViewEvents.OptionsMenu.EnableColumnMenu = false;
            this.mGridViewEvents.OptionsMenu.EnableFooterMenu = false;
            this.mGridViewEvents.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridViewEvents.OptionsSelection.MultiSelect = true;
            this.mGridViewEvents.OptionsView.EnableAppearanceEvenRow = true;
            this.mGridViewEvents.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.mGridViewEvents.OptionsView.ShowGroupPanel = false;
            this.mGridViewEvents.OptionsView.ShowIndicator = false;
            this.mGridViewEvents.PaintStyleName = "WindowsXP";
            this.mGridViewEvents.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            this.mGridViewEvents.CustomDrawCell += new RowCellCustomDrawEventHandler(this.mGridViewEvents_CustomDrawCell);
            this.mGridViewEvents.CellValueChanged += new CellValueChangedEventHandler(this.mGridViewEvents_CellValueChanged);
            this.mGridViewEvents.KeyDown += new KeyEventHandler(this.mGridViewEvents_KeyDown);
            this.mGridViewEvents.MouseDown += new MouseEventHandler(this.mGridViewEvents_MouseDown);
            this.mGridViewEvents.MouseUp += new MouseEventHandler(this.mGridViewEvents_MouseUp);
            // 
            // colEnabled
            // 
            this.colEnabled.AppearanceCell.Options.UseTextOptions = true;
            this.colEnabled.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            resources.ApplyResources(this.colEnabled, "colEnabled");
            this.colEnabled.ColumnEdit = this.mInPlaceEditEnabled;
            this.colEnabled.FieldName = "Enabled";
            this.colEnabled.Name = "colEnabled";
            // 
            // mInPlaceEditEnabled
            // 
            resources.ApplyResources(this.mInPlaceEditEnabled, "mInPlaceEditEnabled");
            this.mInPlaceEditEnabled.Buttons.AddRange(new EditorButton[] {
            new EditorButton(((ButtonPredefines)(resources.GetObject("mInPlaceEditEnabled.Buttons"))))});
            this.mInPlaceEditEnabled.Name = "mInPlaceEditEnabled";
            this.mInPlaceEditEnabled.TextEditStyle = TextEditStyles.HideTextEditor;
            this.mInPlaceEditEnabled.SelectedIndexChanged += new EventHandler(this.mInPlaceEditEnabled_SelectedIndexChanged);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowFocus = false;
            this.colName.OptionsColumn.ReadOnly = true;
            // 
            // EventFilterControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mGridControlEvents);
            this.Name = "EventFilterControl";
            ((System.ComponentModel.ISupportInitialize)(this.mGridControlEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBindingSourceEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridViewEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditEnabled)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
