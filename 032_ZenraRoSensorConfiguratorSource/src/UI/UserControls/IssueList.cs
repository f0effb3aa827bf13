/*
 * Shows validation issues in a read-only grid, one row per issue with a severity icon, the
 * affected item's name and a description. SetIssues turns the issues into row entries, binds them
 * to the grid and records in HasErrors whether any issue is an error. The mouse handlers show a
 * hand cursor over hyperlink-style cells. Releasing the mouse on such a cell maps the focused row
 * back to its entry in mIssues and raises OnSelectionWasMade with that entry's issue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;
using ZenraRo.SensorConfigurator.Source.Validation;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls
{
    internal class IssueList : UserControl
    {
        /// <summary>
        /// Bound as the grid's data source. SetIssues replaces it wholesale, and the mouse-up
        /// handler indexes it by data-source row index.
        /// </summary>
        private BindingList<ListEntry> mIssues;

        private IContainer components;
        private DevExpress.XtraGrid.GridControl mGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView mGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colSeverity;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox mRepositoryItemImageComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit mRepositoryItemHyperLinkEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.Utils.ImageCollection mIconCollection;
                
        public IssueList()
        {
            InitializeComponent();

            mGridView.MouseUp += OnMGridViewMouseUp;
            mGridControl.MouseLeave += OnMGridControlMouseLeave;
            mGridView.MouseMove += OnMGridViewMouseMove;
        }

        /// <summary>
        /// True only if the last SetIssues call held at least one issue of Error severity; any
        /// other severity leaves it false.
        /// </summary>
        public bool HasErrors { get; private set; }

        private void OnMGridControlMouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The hand cursor appears only over data cells whose column uses the hyperlink editor
        /// (Name and Description); headers, empty space and Severity cells get the default cursor.
        /// </summary>
        private void OnMGridViewMouseMove(object sender, MouseEventArgs e)
        {
            var hi = (sender as DevExpress.XtraGrid.Views.Grid.GridView).CalcHitInfo(new System.Drawing.Point(e.X, e.Y));

            if (hi.InRowCell)
            {
                object editor = hi.Column.ColumnEdit;

                if (editor is DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit)
                {
                    Cursor = Cursors.Hand;
                    return;
                }
            } 
            
            Cursor = Cursors.Default;
        }

        private void OnMGridViewMouseUp(object sender, MouseEventArgs e)
        {
            var hi = (sender as DevExpress.XtraGrid.Views.Grid.GridView).CalcHitInfo(new System.Drawing.Point(e.X, e.Y));

            if (hi.InRowCell)
            {
                object editor = hi.Column.ColumnEdit;

                if (editor is DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit)
                {
                    // The view row handle is converted to a data-source index, so the lookup stays
                    // correct when the view order differs from list order.
                    int iDataRowIdx = mGridView.GetDataSourceRowIndex(mGridView.FocusedRowHandle);

                    var entry = mIssues[iDataRowIdx];
                    if (OnSelectionWasMade != null)
                    {
                        OnSelectionWasMade(entry.Issue);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new list rather than editing the old one. For example, one Warning and one
        /// Error give two rows and HasErrors true; an empty sequence gives an empty grid and
        /// HasErrors false.
        /// </summary>
        public void SetIssues(IEnumerable<ValidationIssue> issues)
        {
            HasErrors = false;
            var newEntries = new BindingList<ListEntry>();
            foreach (var issue in issues)
            {
                // Named config items show their Name; any other item falls back to ToString.
                string name = (issue.AffectedItem is INamedConfigItem) ? ((issue.AffectedItem) as INamedConfigItem).Name 
                                                                        : issue.AffectedItem.ToString();
                string desc = issue.Description;
                // Stored as an int so the severity column's image combo box can match it against
                // its item values to choose an icon.
                int severity = (int) issue.Severity;
                newEntries.Add(new ListEntry
                {
                    Name = name,
                    Description = desc,
                    Severity = severity,
                    Issue = issue
                });

                if (issue.Severity == ValidationSeverity.Error)
                {
                    HasErrors = true;
                }
            }

            // Assigned before rebinding so that mouse-up lookups index the same list the grid
            // displays.
            mIssues = newEntries;
            
            mGridControl.DataSource = mIssues;
            mGridView.BestFitColumns();
        }

        /// <summary>
        /// Raised with the ValidationIssue behind a clicked Name or Description cell; nothing is
        /// raised if no handler is attached.
        /// </summary>
        public event Action<ValidationIssue> OnSelectionWasMade;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IssueList));
            this.mGridControl = new DevExpress.XtraGrid.GridControl();
            this.mGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSeverity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.mIconCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mRepositoryItemHyperLinkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mIconCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemHyperLinkEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mGridControl
            // 
            resources.ApplyResources(this.mGridControl, "mGridControl");
            this.mGridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("mGridControl.EmbeddedNavigator.AccessibleDescription");
            this.mGridControl.EmbeddedNavigator.AccessibleName = resources.GetString("mGridControl.EmbeddedNavigator.AccessibleName");
            this.mGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("mGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.mGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mGridControl.EmbeddedNavigator.Anchor")));
            this.mGridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mGridControl.EmbeddedNavigator.BackgroundImage")));
            this.mGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("mGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.mGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mGridControl.EmbeddedNavigator.ImeMode")));
            this.mGridControl.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("mGridControl.EmbeddedNavigator.MaximumSize")));
            this.mGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("mGridControl.EmbeddedNavigator.TextLocation")));
            this.mGridControl.EmbeddedNavigator.ToolTip = resources.GetString("mGridControl.EmbeddedNavigator.ToolTip");
            this.mGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("mGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.mGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("mGridControl.EmbeddedNavigator.ToolTipTitle");
            this.mGridControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.mGridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mGridControl.LookAndFeel.UseWindowsXPTheme = true;
            this.mGridControl.MainView = this.mGridView;
            this.mGridControl.Name = "mGridControl";
            this.mGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mRepositoryItemHyperLinkEdit,
            this.mRepositoryItemImageComboBox});
            this.mGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mGridView});
            // 
            // mGridView
            // 
            this.mGridView.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.HorzLine.BackColor")));
            this.mGridView.Appearance.HorzLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridView.Appearance.HorzLine.GradientMode")));
            this.mGridView.Appearance.HorzLine.Image = ((System.Drawing.Image)(resources.GetObject("mGridView.Appearance.HorzLine.Image")));
            this.mGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.mGridView.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.Row.ForeColor")));
            this.mGridView.Appearance.Row.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridView.Appearance.Row.GradientMode")));
            this.mGridView.Appearance.Row.Image = ((System.Drawing.Image)(resources.GetObject("mGridView.Appearance.Row.Image")));
            this.mGridView.Appearance.Row.Options.UseForeColor = true;
            this.mGridView.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mGridView.Appearance.VertLine.BackColor")));
            this.mGridView.Appearance.VertLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mGridView.Appearance.VertLine.GradientMode")));
            this.mGridView.Appearance.VertLine.Image = ((System.Drawing.Image)(resources.GetObject("mGridView.Appearance.VertLine.Image")));
            this.mGridView.Appearance.VertLine.Options.UseBackColor = true;
            resources.ApplyResources(this.mGridView, "mGridView");
            this.mGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSeverity,
            this.colName,
            this.colDescription});
            this.mGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.mGridView.GridControl = this.mGridControl;
            this.mGridView.Name = "mGridView";
            this.mGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.mGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.mGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.mGridView.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.mGridView.OptionsBehavior.ReadOnly = true;
            this.mGridView.OptionsCustomization.AllowFilter = false;
            this.mGridView.OptionsCustomization.AllowGroup = false;
            this.mGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.mGridView.OptionsFilter.AllowFilterEditor = false;
            this.mGridView.OptionsFind.AllowFindPanel = false;
            this.mGridView.OptionsLayout.Columns.StoreAllOptions = true;
            this.mGridView.OptionsLayout.Columns.StoreAppearance = true;
            this.mGridView.OptionsLayout.StoreAllOptions = true;
            this.mGridView.OptionsLayout.StoreAppearance = true;
            this.mGridView.OptionsNavigation.UseTabKey = false;
            this.mGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.mGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.mGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.mGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.mGridView.OptionsView.ShowGroupPanel = false;
            this.mGridView.OptionsView.ShowIndicator = false;
            // 
            // colSeverity
            // 
            resources.ApplyResources(this.colSeverity, "colSeverity");
            this.colSeverity.ColumnEdit = this.mRepositoryItemImageComboBox;
            this.colSeverity.FieldName = "Severity";
            this.colSeverity.Name = "colSeverity";
            this.colSeverity.OptionsColumn.ReadOnly = true;
            this.colSeverity.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem()});
            // 
            // mRepositoryItemImageComboBox
            // 
            resources.ApplyResources(this.mRepositoryItemImageComboBox, "mRepositoryItemImageComboBox");
            this.mRepositoryItemImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("mRepositoryItemImageComboBox.Items"), resources.GetObject("mRepositoryItemImageComboBox.Items1"), ((int)(resources.GetObject("mRepositoryItemImageComboBox.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("mRepositoryItemImageComboBox.Items3"), resources.GetObject("mRepositoryItemImageComboBox.Items4"), ((int)(resources.GetObject("mRepositoryItemImageComboBox.Items5"))))});
            this.mRepositoryItemImageComboBox.Name = "mRepositoryItemImageComboBox";
            this.mRepositoryItemImageComboBox.ReadOnly = true;
            this.mRepositoryItemImageComboBox.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.mRepositoryItemImageComboBox.SmallImages = this.mIconCollection;
            // 
            // mIconCollection
            // 
            this.mIconCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("mIconCollection.ImageStream")));
            this.mIconCollection.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.Warning, "Warning", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 0);
            this.mIconCollection.Images.SetKeyName(0, "Warning");
            this.mIconCollection.InsertImage(global::ZenraRo.SensorConfigurator.Resources.Images.Images.Error, "Error", typeof(global::ZenraRo.SensorConfigurator.Resources.Images.Images), 1);
            this.mIconCollection.Images.SetKeyName(1, "Error");
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.ColumnEdit = this.mRepositoryItemHyperLinkEdit;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem()});
            // 
            // mRepositoryItemHyperLinkEdit
            // 
            resources.ApplyResources(this.mRepositoryItemHyperLinkEdit, "mRepositoryItemHyperLinkEdit");
            this.mRepositoryItemHyperLinkEdit.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("mRepositoryItemHyperLinkEdit.AppearanceReadOnly.GradientMode")));
            this.mRepositoryItemHyperLinkEdit.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("mRepositoryItemHyperLinkEdit.AppearanceReadOnly.Image")));
            this.mRepositoryItemHyperLinkEdit.AppearanceReadOnly.Options.UseFont = true;
            this.mRepositoryItemHyperLinkEdit.LinkColor = System.Drawing.SystemColors.HotTrack;
            this.mRepositoryItemHyperLinkEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("mRepositoryItemHyperLinkEdit.Mask.AutoComplete")));
            this.mRepositoryItemHyperLinkEdit.Mask.BeepOnError = ((bool)(resources.GetObject("mRepositoryItemHyperLinkEdit.Mask.BeepOnError")));
            this.mRepositoryItemHyperLinkEdit.Mask.EditMask = resources.GetString("mRepositoryItemHyperLinkEdit.Mask.EditMask");
            this.mRepositoryItemHyperLinkEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("mRepositoryItemHyperLinkEdit.Mask.IgnoreMaskBlank")));
            this.mRepositoryItemHyperLinkEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("mRepositoryItemHyperLinkEdit.Mask.MaskType")));
            this.mRepositoryItemHyperLinkEdit.Mask.PlaceHolder = ((char)(resources.GetObject("mRepositoryItemHyperLinkEdit.Mask.PlaceHolder")));
            this.mRepositoryItemHyperLinkEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("mRepositoryItemHyperLinkEdit.Mask.SaveLiteral")));
            this.mRepositoryItemHyperLinkEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("mRepositoryItemHyperLinkEdit.Mask.ShowPlaceHolders")));
            this.mRepositoryItemHyperLinkEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("mRepositoryItemHyperLinkEdit.Mask.UseMaskAsDisplayFormat")));
            this.mRepositoryItemHyperLinkEdit.Name = "mRepositoryItemHyperLinkEdit";
            this.mRepositoryItemHyperLinkEdit.ReadOnly = true;
            this.mRepositoryItemHyperLinkEdit.SingleClick = true;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.ColumnEdit = this.mRepositoryItemHyperLinkEdit;
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.ReadOnly = true;
            this.colDescription.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem()});
            // 
            // IssueList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mGridControl);
            this.Name = "IssueList";
            ((System.ComponentModel.ISupportInitialize)(this.mGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mIconCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemHyperLinkEdit)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds one grid row; its property names match the columns' FieldName values, which is how
        /// the grid finds each cell value.
        /// </summary>
        private class ListEntry
        {
            public string Name { get; set; }
            public string Description { get; set; }
            public int Severity { get; set; }
            public ValidationIssue Issue { get; set; }
        }
    }
}
