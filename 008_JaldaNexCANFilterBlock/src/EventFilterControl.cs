/*
 * Shows the component model's event filters in a DevExpress grid with an editable activation
 * column and a read-only name column. After construction, InitializeView must be called. It reads
 * the event control configuration, fills the activation combo, and binds the grid directly to the
 * model's EventFilters list. It also subscribes to that list's add and property-change
 * notifications and builds three edit commands that set the activation state of the rows
 * GetSelectedItems returns. The multi-select edit service, created last, receives the grid's mouse
 * and cell-change events so that an Enabled edit can spread across the selected rows.
 */
namespace JaldaNex.CAN.FilterBlock
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using JaldaNex.CAN;
    using Vector.Common.DevExpress;

    internal class EventFilterControl : UserControl, IFilterControlView
    {
        private FilterBlockComponent mComponent;
        private TabPage mParentControl;
        private EventControlConfiguration mConfig;
        private CmdGeneralAction mCmdEnable;
        private CmdGeneralAction mCmdDisable;
        private CmdGeneralAction mCmdIgnore;
        private XtraGridMultiSelectEditService mMultiSelectEditService;
        private IContainer components;
        private GridControl mGridControlEvents;
        private GridView mGridViewEvents;
        private GridColumn colEnabled;
        private RepositoryItemComboBox mInPlaceEditEnabled;
        private GridColumn colName;
        private BindingSource mBindingSourceEvents;
        private ContextMenuStrip mContextMenuStrip;

        public EventFilterControl()
        {
            this.InitializeComponent();
        }

        public void InitializeView(FilterBlockComponent component, TabPage parentControl)
        {
            this.mComponent = component;
            this.mParentControl = parentControl;
            this.mConfig = this.mComponent.ComponentConfiguration.GetControlConfiguration(ControlType.EventControl) as EventControlConfiguration;
            this.InitInPlaceEditors();
            // Replaces the designer's BindingSource with the model list itself, so each grid row
            // is one of the list's filter objects and list indexes line up with the data indexes
            // used in the property-change handler.
            this.mGridControlEvents.DataSource = this.mComponent.Model.EventFilters;
            // These subscriptions let the grid follow changes made outside it, such as those made
            // by the three commands below, which change the filter objects rather than the grid
            // cells.
            this.mComponent.Model.EventFilters.OnFilterPropertyChanged += new GenericFilterList<IConfiguredEventFilter>.FilterPropertyChangedHandler(this.EventFilters_OnFilterPropertyChanged);
            this.mComponent.Model.EventFilters.OnFilterAdded += new GenericFilterList<IConfiguredEventFilter>.FilterAddedHandler(this.EventFilters_OnFilterAdded);

            // Each command ignores its parameter and assigns a new ActivationFlagPresenter to
            // every item GetSelectedItems returns; the cast relies on the grid being bound to
            // EventFilters.
            this.mCmdEnable = new CmdGeneralAction(TextResources.CMD_ACTIVATE, (param) =>
            {
                foreach (var item in GetSelectedItems())
                {
                    var eventFilter = (IConfiguredEventFilter)item;
                    eventFilter.Enabled = new ActivationFlagPresenter(ActivationFlag.Enabled);
                }
            });
            this.mCmdDisable = new CmdGeneralAction(TextResources.CMD_DEACTIVATE, (param) =>
            {
                foreach (var item in GetSelectedItems())
                {
                    var eventFilter = (IConfiguredEventFilter)item;
                    eventFilter.Enabled = new ActivationFlagPresenter(ActivationFlag.Disabled);
                }
            });
            this.mCmdIgnore = new CmdGeneralAction(TextResources.CMD_IGNORE, (param) =>
            {
                foreach (var item in GetSelectedItems())
                {
                    var eventFilter = (IConfiguredEventFilter)item;
                    eventFilter.Enabled = new ActivationFlagPresenter(ActivationFlag.Ignored);
                }
            });

            // Only colEnabled is handed to the service, so multi-row editing applies to the
            // activation column alone; the mouse and cell-change handlers call into this field, so
            // they depend on InitializeView having run.
            mMultiSelectEditService = new XtraGridMultiSelectEditService(mGridViewEvents, new GridColumn[] { colEnabled });
        }

        // Event Handler for Filter Data Changes
        private void EventFilters_OnFilterAdded(object sender, IConfiguredEventFilter data)
        {
            // An added filter changes the row count, so the whole data source is refreshed rather
            // than one row.
            mGridControlEvents.RefreshDataSource();
        }

        // Event Handler for Filter Data Changes
        private void EventFilters_OnFilterPropertyChanged(object sender, IConfiguredEventFilter data, string property)
        {
            // The list index is turned into a grid row handle because sorting can make the two
            // differ; an index of -1 means the filter is not in the list and nothing is redrawn.
            int index = mComponent.Model.EventFilters.IndexOf(data);
            if (index != -1)
            {
                var rowHandle = mGridViewEvents.GetRowHandle(index);
                mGridViewEvents.RefreshRow(rowHandle);
            }
        }

        /// <summary>
        /// Copies the filters into a new list typed as the base interface, so a caller can change
        /// the returned list without changing the model.
        /// </summary>
        public List<IConfiguredFilter> GetItems()
        {
            List<IConfiguredFilter> list = new List<IConfiguredFilter>();
            foreach (var filter in mComponent.Model.EventFilters)
            {
                list.Add(filter);
            }
            return list;
        }

        public List<IConfiguredFilter> GetSelectedItems()
        {
            return Utils.GetSelectedOrFocusedGridRowItems(this.mGridViewEvents);
        }

        #region private functions

        /// <summary>
        /// initialize the in place editors
        /// </summary>
        private void InitInPlaceEditors()
        {
            // The order of these calls sets the order of the drop-down choices: Ignored, Enabled,
            // Disabled.
            mInPlaceEditEnabled.Items.Add(new ActivationFlagPresenter(ActivationFlag.Ignored));
            mInPlaceEditEnabled.Items.Add(new ActivationFlagPresenter(ActivationFlag.Enabled));
            mInPlaceEditEnabled.Items.Add(new ActivationFlagPresenter(ActivationFlag.Disabled));
        }

        #endregion

        #region IFilterControlView

        /// <summary>
        /// Event filters have no grouping here, so the index is discarded and GetGroupIndex always
        /// reports 0.
        /// </summary>
        public void SetGroupIndex(int index) { }

        public int GetGroupIndex()
        {
            return 0;
        }

        public ControlType Type
        {
            get { return ControlType.EventControl; }
        }

        public string DisplayText
        {
            get { return TextResources.TEXT_EVENT_FILTER; }
        }

        public int ImageIndex
        {
            get { return 2; }
        }

        public Control ParentControl
        {
            get { return mParentControl; }
        }

        public bool GetCommands(List<IMenuCommand> commands, CommandMenuType menuType, CommandMenuGroup menuGroup)
        {
            // The three commands are re-enabled on every request whatever the selection; they are
            // added only for the Edit group, and the return value tells the caller whether
            // anything was added.
            mCmdEnable.Enabled = mCmdDisable.Enabled = mCmdIgnore.Enabled = true;

            if (menuGroup == CommandMenuGroup.Edit)
            {
                commands.Add(mCmdEnable);
                commands.Add(mCmdDisable);
                commands.Add(mCmdIgnore);

                return true;
            }

            return false;
        }

        public string GetOverviewText()
        {
            StringBuilder resultText = new StringBuilder();

            foreach (var item in mComponent.Model.EventFilters)
            {
                // In PassFilter mode a filter is listed if it is Enabled or Ignored, in any other
                // mode only if Enabled; for A Enabled, B Ignored and C Disabled, the result is "A,
                // B" in PassFilter mode and "A" otherwise.
                if (mComponent.ApplicationInterface.ComponentConfiguration.FilterMode == OperationMode.PassFilter)
                {
                    if (item.Enabled.Value == ActivationFlag.Enabled || 
                        item.Enabled.Value == ActivationFlag.Ignored)
                    {

                        resultText.Append(item.Name);
                        resultText.Append(", ");
                    }
                }
                else
                {
                    if (item.Enabled.Value == ActivationFlag.Enabled)
                    {
                        resultText.Append(item.Name);
                        resultText.Append(", ");
                    }
                }
            }

            // Drops the ", " left after the last name; when no filter qualifies, the builder is
            // empty and an empty string is returned.
            if (resultText.Length > 0)
                resultText.Length -= 2;

            return resultText.ToString();
        }

        #endregion

        private void mContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Utils.InitializeContextMenuEdit(this, mContextMenuStrip, e);
        }

        private void mGridViewEvents_MouseDown(object sender, MouseEventArgs e)
        {
            mMultiSelectEditService.MouseDown(e);
        }

        private IConfiguredEventFilter GetSelectedItem(int focusedRowHandle)
        {
            // Works for any row handle, not just the focused one; the as-cast yields null when the
            // row is not an event filter.
            return mGridViewEvents.GetRow(focusedRowHandle) as IConfiguredEventFilter;
        }

        private void mGridViewEvents_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            IConfiguredEventFilter eventFilter = GetSelectedItem(e.RowHandle);

            // Rows without an event filter are left to the grid's default drawing.
            if (eventFilter != null)
            {
                Drawing.DrawEventFilterCell(eventFilter, e);
            }
        }

        // inplace editors

        private void mInPlaceEditEnabled_SelectedIndexChanged(object sender, EventArgs e)
        {
            // workaround for immediate edit mode
            mGridViewEvents.PostEditor();
        }

        /// <summary>
        /// Commits the active editor's value to the bound filter and then closes the editor, so a
        /// pending combo choice reaches the model.
        /// </summary>
        public void PostEditors()
        {
            this.mGridViewEvents.PostEditor();
            this.mGridViewEvents.CloseEditor();
        }

        private void mGridViewEvents_MouseUp(object sender, MouseEventArgs e)
        {
            mMultiSelectEditService.MouseUp(e);
        }

        private void mGridViewEvents_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            mMultiSelectEditService.CellValueChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BindingSource typed to IConfiguredEventFilter only describes the columns at design
        /// time, since InitializeView rebinds the grid; EditorShowMode.MouseUp together with the
        /// PostEditor call in the SelectedIndexChanged handler makes a combo choice take effect as
        /// soon as it is picked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EventFilterControl));
            this.mGridControlEvents = new GridControl();
            this.mContextMenuStrip = new ContextMenuStrip(this.components);
            this.mBindingSourceEvents = new BindingSource(this.components);
            this.mGridViewEvents = new GridView();
            this.colEnabled = new GridColumn();
            this.mInPlaceEditEnabled = new RepositoryItemComboBox();
            this.colName = new GridColumn();
            ((ISupportInitialize)this.mGridControlEvents).BeginInit();
            ((ISupportInitialize)this.mBindingSourceEvents).BeginInit();
            ((ISupportInitialize)this.mGridViewEvents).BeginInit();
            ((ISupportInitialize)this.mInPlaceEditEnabled).BeginInit();
            this.SuspendLayout();
            // 
            // mGridControlEvents
            // 
            this.mGridControlEvents.ContextMenuStrip = this.mContextMenuStrip;
            this.mGridControlEvents.DataSource = this.mBindingSourceEvents;
            resources.ApplyResources(this.mGridControlEvents, "mGridControlEvents");
            this.mGridControlEvents.MainView = this.mGridViewEvents;
            this.mGridControlEvents.Name = "mGridControlEvents";
            this.mGridControlEvents.RepositoryItems.AddRange(new RepositoryItem[] { this.mInPlaceEditEnabled });
            this.mGridControlEvents.ViewCollection.AddRange(new BaseView[] { this.mGridViewEvents });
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
            this.mGridViewEvents.Appearance.EvenRow.BackColor = (Color)resources.GetObject("mGridViewEvents.Appearance.EvenRow.BackColor");
            this.mGridViewEvents.Appearance.EvenRow.Options.UseBackColor = true;
            this.mGridViewEvents.Appearance.HideSelectionRow.BackColor = (Color)resources.GetObject("mGridViewEvents.Appearance.HideSelectionRow.BackColor");
            this.mGridViewEvents.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.mGridViewEvents.Appearance.HorzLine.BackColor = (Color)resources.GetObject("mGridViewEvents.Appearance.HorzLine.BackColor");
            this.mGridViewEvents.Appearance.HorzLine.Options.UseBackColor = true;
            this.mGridViewEvents.Appearance.VertLine.BackColor = (Color)resources.GetObject("mGridViewEvents.Appearance.VertLine.BackColor");
            this.mGridViewEvents.Appearance.VertLine.Options.UseBackColor = true;
            this.mGridViewEvents.Columns.AddRange(new GridColumn[] { this.colEnabled, this.colName });
            this.mGridViewEvents.GridControl = this.mGridControlEvents;
            this.mGridViewEvents.Name = "mGridViewEvents";
            this.mGridViewEvents.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
            this.mGridViewEvents.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridViewEvents.OptionsCustomization.AllowFilter = false;
            this.mGridViewEvents.OptionsCustomization.AllowQuickHideColumns = false;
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
            this.mInPlaceEditEnabled.Buttons.AddRange(new EditorButton[] { new EditorButton((ButtonPredefines)resources.GetObject("mInPlaceEditEnabled.Buttons")) });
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
            ((ISupportInitialize)this.mGridControlEvents).EndInit();
            ((ISupportInitialize)this.mBindingSourceEvents).EndInit();
            ((ISupportInitialize)this.mGridViewEvents).EndInit();
            ((ISupportInitialize)this.mInPlaceEditEnabled).EndInit();
            this.ResumeLayout(false);
        }
    }
}
