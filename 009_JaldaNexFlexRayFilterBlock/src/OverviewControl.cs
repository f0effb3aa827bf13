/*
 * Shows a grid with one row per registered filter view, where the name cell is a clickable link
 * that raises OnItemClicked with that row's view. Views are added and removed through
 * AddControlView and RemoveControlView. A label states whether listed items are passed or blocked.
 * Initialize subscribes to the filter block's settings and to the model's frame, PDU, ECU and
 * event filter lists, and their changes only refresh the grid. Call Initialize before relying on
 * the label text or on refreshes.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
    using System.Collections.Generic;

	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraEditors.Controls;

    internal class OverviewControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Handler signature for OnItemClicked; the second argument is the view behind the clicked
        /// row.
        /// </summary>
        internal delegate void ItemEventHandler(object sender, IFilterControlView e);

        internal event ItemEventHandler OnItemClicked;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the registered views in insertion order, with no duplicates; the binding source
        /// holds one ControlItem wrapper per entry, in the same order.
        /// </summary>
        private List<IFilterControlView> mViewSet;

		private System.Windows.Forms.BindingSource mControlItemBindingSource;
        private DevExpress.XtraGrid.GridControl mGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit mInPlaceEditLink;
        private DevExpress.XtraGrid.Columns.GridColumn colText;
		/// <summary>
		/// Last label text chosen from the filter mode; it is always written to label1 at the same
		/// time.
		/// </summary>
		private string mText;
        private Label label1;

        /// <summary>
        /// A fixed value of 20 that does not scale with DPI, unlike GetDesiredHeight.
        /// </summary>
        internal int RowHeight
        {
            get
            {
                return 20;
            }
        }

        internal OverviewControl()
        {
            this.InitializeComponent();
            // The list is created after InitializeComponent, so no designer-time code can reach
            // it.
            mViewSet = new List<IFilterControlView>();
        }

        internal void AddControlView(IFilterControlView viewControl)
        {
            // Adding a view that is already registered does nothing, so no grid row is duplicated.
            if (!mViewSet.Contains(viewControl))
            {
                mViewSet.Add(viewControl);
                mControlItemBindingSource.Add(new ControlItem(viewControl));
            }
        }

        internal void RemoveControlView(IFilterControlView viewControl)
        {
            if (mViewSet.Contains(viewControl))
            {
                // The grid rows are not removed one by one. The binding source is cleared and
                // rebuilt from mViewSet, so the rows keep the same order as the remaining views.
                // Removing an unregistered view leaves the grid untouched.
                mControlItemBindingSource.Clear();
                mViewSet.Remove(viewControl);
                foreach (IFilterControlView view in mViewSet)
                {
                    mControlItemBindingSource.Add(new ControlItem(view));
                }
            }

        }

        /// <summary>
        /// OnClick of hyper link
        /// </summary>
        private void mInPlaceEditLink_Click(object sender, EventArgs e)
        {
            // The link editor has both a Click and an OpenLink handler, and each one raises
            // OnItemClicked for the focused row.
            if (this.OnItemClicked != null)
            {
                this.OnItemClicked(this, GetSelectedItem().ControlView);
            }
        }

        internal int GetDesiredHeight()
        {
            int height;
            using (Graphics graphics = CreateGraphics())
            {
                // Scales a fixed base height of 130 against the 96 DPI baseline. For example, at
                // 144 DPI the scale is 1.5, so the result is Math.Ceiling(195.0) = 195. At 96 DPI
                // it stays 130.
                double dpiScale = graphics.DpiY / 96.0f;
                height = (int)(Math.Ceiling(130 * dpiScale));
            }

            return height;
        }

        private ControlItem GetSelectedItem()
        {
            // Reads the row at the focused handle. Because the link is SingleClick, the clicked
            // row is the focused one when the handlers run.
            return mGridView.GetRow(mGridView.FocusedRowHandle) as ControlItem;
        }

        private void mInPlaceEditLink_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // Marking the event handled stops the editor's own link opening, so the click only
            // raises OnItemClicked.
            e.Handled = true;
            if (this.OnItemClicked != null)
            {
                this.OnItemClicked(this, GetSelectedItem().ControlView);
            }
        }

        internal void Initialize(IFlexRayFilterBlock fb, FilterModel fm)
        {
            // The settings event supplies the new OperationMode, which keeps the label in sync
            // with later mode changes.
            fb.Configuration.OnFilterSettingsChanged += new ComponentConfiguration.FilterSettingsChanged(componentConfiguration_OnFilterSettingsChanged);

            fm.FrameFilters.OnFilterAdded += new GenericFilterList<IConfiguredFrameFilter>.FilterAddedHandler(FrameFilters_OnFilterAdded);
            fm.FrameFilters.OnFilterRemoved += new GenericFilterList<IConfiguredFrameFilter>.FilterRemovedHandler(FrameFilters_OnFilterRemoved);
            fm.FrameFilters.OnFilterPropertyChanged += new GenericFilterList<IConfiguredFrameFilter>.FilterPropertyChangedHandler(FrameFilters_OnFilterPropertyChanged);

            fm.PDUFilters.OnFilterAdded += new GenericFilterList<IConfiguredPDUFilter>.FilterAddedHandler(PDUFilters_OnFilterAdded);
            fm.PDUFilters.OnFilterRemoved += new GenericFilterList<IConfiguredPDUFilter>.FilterRemovedHandler(PDUFilters_OnFilterRemoved);
            fm.PDUFilters.OnFilterPropertyChanged += new GenericFilterList<IConfiguredPDUFilter>.FilterPropertyChangedHandler(PDUFilters_OnFilterPropertyChanged);

            fm.ECUFilters.OnFilterAdded += new GenericFilterList<IConfiguredECUFilter>.FilterAddedHandler(ECUFilters_OnFilterAdded);
            fm.ECUFilters.OnFilterRemoved += new GenericFilterList<IConfiguredECUFilter>.FilterRemovedHandler(ECUFilters_OnFilterRemoved);
            fm.ECUFilters.OnFilterPropertyChanged += new GenericFilterList<IConfiguredECUFilter>.FilterPropertyChangedHandler(ECUFilters_OnFilterPropertyChanged);

            // For event filters only property changes are observed; additions and removals are not
            // subscribed.
            fm.EventFilters.OnFilterPropertyChanged += new GenericFilterList<IConfiguredEventFilter>.FilterPropertyChangedHandler(EventFilters_OnFilterPropertyChanged);

            // Any mode other than PassFilter selects the blocked text.
            mText = (fb.Configuration.FilterMode == OperationMode.PassFilter) ? TextResources.TEXT_OVERVIEW_ITEMS_PASSED : TextResources.TEXT_OVERVIEW_ITEMS_BLOCKED;
            this.label1.Text = mText;
        }

        private void EventFilters_OnFilterPropertyChanged(object sender, IConfiguredEventFilter data, string property)
        {
            // Each model handler below only redraws the grid so that the bound ControlItem values
            // are read again. The set of rows is changed only through AddControlView and
            // RemoveControlView.
            mGridView.RefreshData();
        }

        private void ECUFilters_OnFilterPropertyChanged(object sender, IConfiguredECUFilter data, string property)
        {
            mGridView.RefreshData();
        }

        private void ECUFilters_OnFilterRemoved(object sender, IConfiguredECUFilter data)
        {
            mGridView.RefreshData();
        }

        private void ECUFilters_OnFilterAdded(object sender, IConfiguredECUFilter data)
        {
            mGridView.RefreshData();
        }

        private void PDUFilters_OnFilterPropertyChanged(object sender, IConfiguredPDUFilter data, string property)
        {
            mGridView.RefreshData();
        }

        private void PDUFilters_OnFilterRemoved(object sender, IConfiguredPDUFilter data)
        {
            mGridView.RefreshData();
        }

        private void PDUFilters_OnFilterAdded(object sender, IConfiguredPDUFilter data)
        {
            mGridView.RefreshData();
        }

        private void FrameFilters_OnFilterPropertyChanged(object sender, IConfiguredFrameFilter data, string property)
        {
            mGridView.RefreshData();
        }

        private void FrameFilters_OnFilterRemoved(object sender, IConfiguredFrameFilter data)
        {
            mGridView.RefreshData();
        }

        private void FrameFilters_OnFilterAdded(object sender, IConfiguredFrameFilter data)
        {
            mGridView.RefreshData();
        }

        private void componentConfiguration_OnFilterSettingsChanged(object sender, OperationMode mode)
        {
            mText = (mode == OperationMode.PassFilter) ? TextResources.TEXT_OVERVIEW_ITEMS_PASSED : TextResources.TEXT_OVERVIEW_ITEMS_BLOCKED;
            this.label1.Text = mText;
            // Refreshes after the label update so that row texts depending on the mode are read
            // again.
            mGridView.RefreshData();
        }

		/// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    // components owns the binding source. The grid and the label are child
                    // controls and are disposed by base.Dispose.
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mControlItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mGridControl = new DevExpress.XtraGrid.GridControl();
            this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mInPlaceEditLink = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.colText = new DevExpress.XtraGrid.Columns.GridColumn();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mControlItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditLink)).BeginInit();
            this.SuspendLayout();
            // 
            // mControlItemBindingSource
            // 
            this.mControlItemBindingSource.DataSource = typeof(JaldaNex.FlexRay.FilterBlock.ControlItem);
            // 
            // mGridControl
            // 
            this.mGridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mGridControl.DataSource = this.mControlItemBindingSource;
            this.mGridControl.Location = new System.Drawing.Point(0, 19);
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mInPlaceEditLink});
            this.mGridControl.Size = new System.Drawing.Size(501, 151);
            this.mGridControl.TabIndex = 2;
            this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            // 
            // mGridView
            // 
            this.mGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.mGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colText});
            this.mGridView.GridControl = this.mGridControl;
            this.mGridView.Name = "mGridView";
            this.mGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridView.OptionsCustomization.AllowColumnMoving = false;
            this.mGridView.OptionsCustomization.AllowFilter = false;
            this.mGridView.OptionsMenu.EnableColumnMenu = false;
            this.mGridView.OptionsMenu.EnableFooterMenu = false;
            this.mGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.mGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.mGridView.OptionsView.ShowColumnHeaders = false;
            this.mGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mGridView.OptionsView.ShowIndicator = false;
            this.mGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mGridView.PaintStyleName = "WindowsXP";
            // 
            // colName
            // 
            this.colName.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.colName.AppearanceCell.ForeColor = System.Drawing.Color.Blue;
            this.colName.AppearanceCell.Options.UseForeColor = true;
            this.colName.Caption = "Name";
            this.colName.ColumnEdit = this.mInPlaceEditLink;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.FixedWidth = true;
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 135;
            // 
            // mInPlaceEditLink
            // 
            this.mInPlaceEditLink.AutoHeight = false;
            this.mInPlaceEditLink.Name = "mInPlaceEditLink";
            this.mInPlaceEditLink.ReadOnly = true;
            this.mInPlaceEditLink.SingleClick = true;
            this.mInPlaceEditLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.mInPlaceEditLink_OpenLink);
            this.mInPlaceEditLink.Click += new System.EventHandler(this.mInPlaceEditLink_Click);
            // 
            // colText
            // 
            this.colText.Caption = "Text";
            this.colText.FieldName = "Text";
            this.colText.Name = "colText";
            this.colText.OptionsColumn.AllowEdit = false;
            this.colText.OptionsColumn.ReadOnly = true;
            this.colText.Visible = true;
            this.colText.VisibleIndex = 1;
            this.colText.Width = 364;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Aktuelle konfigurierte Filter:";
            // 
            // OverviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mGridControl);
            this.Name = "OverviewControl";
            this.Size = new System.Drawing.Size(501, 173);
            ((System.ComponentModel.ISupportInitialize)(this.mControlItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInPlaceEditLink)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
