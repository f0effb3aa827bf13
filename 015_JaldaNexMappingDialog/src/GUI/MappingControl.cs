/*
 * Hosts the mapping editor layout: a groups view and a mapping relations view side by side in a
 * split container, with a symbol explorer panel docked to the right behind an expandable splitter.
 * The symbol explorer is created with the control but is only placed into its panel when the
 * control loads. Once both the groups and mappings view models are assigned, the mappings view
 * follows the group focused in the groups view. Initialize passes the host flags on to the child
 * views, and the splitter positions are exposed so callers can save and restore them.
 */
namespace JaldaNex.MappingDialog.GUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq.Expressions;
    using System.Windows.Forms;

    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Nodes.Operations;
    using DevComponents.DotNetBar;
    using JaldaNex.MappingDialog.ViewModel;
    using Vector.WinFormsMvvm;

    /// <summary>
    /// main editor
    /// </summary>
    public class MappingControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SplitContainerControl mSplitContainerControl;
        private GroupsView mGroupsView;
        private MappingRelationsView mMappingRelationsView;
        private System.Windows.Forms.Panel mBackgroundPanel;
        private System.Windows.Forms.Panel mGroupExplorerPanel;
        private Vector.Common.Forms.ExpandableSplitter mExpandableSplitter;
        private System.Windows.Forms.Panel mSymbolExplorerPanel;
        /// <summary>
        /// Created here rather than in InitializeComponent, so it has no parent and takes no part
        /// in the layout until MappingControl_Load runs.
        /// </summary>
        private SymbolExplorerView mSymbolExplorerView = new SymbolExplorerView();

        /// <summary>
        /// Initializes a new instance of the <see cref="MappingControl"/> class.
        /// </summary>
        public MappingControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Places the symbol explorer view into its panel.
        /// </summary>
        private void MappingControl_Load(object sender, EventArgs e)
        {            
            this.mSymbolExplorerView.Parent = this.mSymbolExplorerPanel;
            this.mSymbolExplorerView.Dock = DockStyle.Fill;
            // Placing it one tab stop after its panel puts keyboard focus into the explorer right
            // after the panel in the tab order.
            this.mSymbolExplorerView.TabIndex = this.mSymbolExplorerPanel.TabIndex + 1;
            this.mSymbolExplorerView.TabStop = true;
            this.mSymbolExplorerPanel.Controls.Add(this.mSymbolExplorerView);
        }

        internal void Initialize(bool isCANoe, bool isCANoePEX, bool isFunctionBusAvailable)
        {
            // Each child is null-checked, so calling this before the views exist does nothing
            // instead of throwing.
            if (this.mMappingRelationsView != null)
            {
                this.mMappingRelationsView.Initialize(isCANoe, isCANoePEX, isFunctionBusAvailable);
            }

            if (this.mSymbolExplorerView != null)
            {
                this.mSymbolExplorerView.Initialize();
            }
        }

        /// <summary>
        /// Sets the bindings which requires the initial data.
        /// </summary>
        private void SetBindings()
        {
            // The binding joins two view models, so it is only made once both are set; until then
            // each setter call does nothing here. Once both are set, every setter call makes the
            // bind call again.
            if (this.GroupsViewModel != null && this.MappingsViewModel != null)
            {
                // One-way: the focused group moves from the groups view model into the mappings
                // view model, and changes made on the mappings side are not copied back.
                DataBinding.BindToPropertyPathOneWay(() => this.mMappingRelationsView.MappingsViewModel.CurrentFocusedGroup, () => this.mGroupsView.GroupsViewModel.CurrentFocusedGroup);
            }
        }

        /// <summary>
        /// Gets or sets the groups view model.
        /// </summary>
        /// <value>The groups view model.</value>
        public GroupsViewModel GroupsViewModel
        {
            get
            {
                // No backing field; the view model lives on the child view, so the getter returns
                // whatever was last assigned there.
                return this.mGroupsView.GroupsViewModel;
            }

            set
            {
                this.mGroupsView.GroupsViewModel = value;
                this.SetBindings();
            }
        }

        /// <summary>
        /// Gets or sets the mappings view model.
        /// </summary>
        /// <value>The mappings view model.</value>
        public MappingsViewModel MappingsViewModel
        {
            get
            {
                return this.mMappingRelationsView.MappingsViewModel;
            }

            set
            {
                this.mMappingRelationsView.MappingsViewModel = value;
                this.SetBindings();
            }
        }

        /// <summary>
        /// Gets or sets the search view model.
        /// </summary>
        /// <value>The search view model.</value>
        public SearchViewModel SearchViewModel
        {
            get
            {
                // Unlike the other view model properties, this one checks for a missing relations
                // view and returns null instead of throwing.
                if (this.mMappingRelationsView == null)
                {
                    return null;
                }

                return this.mMappingRelationsView.SearchViewModel;
            }

            set
            {
                if (this.mMappingRelationsView != null)
                {
                    this.mMappingRelationsView.SearchViewModel = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the symbol explorer splitter position.
        /// </summary>
        /// <value>The symbol explorer splitter position.</value>
        public int SymbolExplorerSplitterPosition 
        {
            get 
            {
                return this.mExpandableSplitter.SplitPosition;
            }
            set 
            {
                // Negative values, such as -1 from a setting that was never saved, are ignored and
                // the current position stays as it is.
                if (value < 0)
                {
                    return;
                }

                this.mExpandableSplitter.SplitPosition = value;
            }
        }

        /// <summary>
        /// Gets or sets the group explorer splitter position.
        /// </summary>
        /// <value>The group explorer splitter position.</value>
        public int GroupExplorerSplitterPosition
        {
            get
            {
                return this.mSplitContainerControl.SplitterPosition;
            }
            set
            {
                // Same rule as the symbol explorer splitter: a negative value leaves the split
                // where it is.
                if (value < 0)
                {
                    return;
                }

                this.mSplitContainerControl.SplitterPosition = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose( disposing );
        }

        /// <summary>
        /// The widths add up: 857 for the group explorer, 8 for the splitter and 220 for the symbol
        /// explorer make 1085, and the fixed single border of the background panel adds one pixel
        /// per side to give 1087. The minimums (155 and 600 in the split container, 150 and 550 on
        /// the expandable splitter) limit how far each splitter can be dragged.
        /// </summary>
        private void InitializeComponent()
        {
            this.mSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.mBackgroundPanel = new System.Windows.Forms.Panel();
            this.mGroupExplorerPanel = new System.Windows.Forms.Panel();
            this.mExpandableSplitter = new Vector.Common.Forms.ExpandableSplitter();
            this.mSymbolExplorerPanel = new System.Windows.Forms.Panel();
            this.mGroupsView = new GroupsView();
            this.mMappingRelationsView = new MappingRelationsView();
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainerControl)).BeginInit();
            this.mSplitContainerControl.SuspendLayout();
            this.mBackgroundPanel.SuspendLayout();
            this.mGroupExplorerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSplitContainerControl
            // 
            this.mSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mSplitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.mSplitContainerControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mSplitContainerControl.Margin = new System.Windows.Forms.Padding(0);
            this.mSplitContainerControl.Name = "mSplitContainerControl";
            this.mSplitContainerControl.Padding = new System.Windows.Forms.Padding(3);
            this.mSplitContainerControl.Panel1.Controls.Add(this.mGroupsView);
            this.mSplitContainerControl.Panel1.MinSize = 155;
            this.mSplitContainerControl.Panel2.Controls.Add(this.mMappingRelationsView);
            this.mSplitContainerControl.Panel2.MinSize = 600;
            this.mSplitContainerControl.Size = new System.Drawing.Size(857, 428);
            this.mSplitContainerControl.SplitterPosition = 234;
            this.mSplitContainerControl.TabIndex = 0;
            this.mSplitContainerControl.Text = "splitContainerControl1";
            // 
            // mBackgroundPanel
            // 
            this.mBackgroundPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mBackgroundPanel.Controls.Add(this.mGroupExplorerPanel);
            this.mBackgroundPanel.Controls.Add(this.mExpandableSplitter);
            this.mBackgroundPanel.Controls.Add(this.mSymbolExplorerPanel);
            this.mBackgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mBackgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.mBackgroundPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mBackgroundPanel.Name = "mBackgroundPanel";
            this.mBackgroundPanel.Size = new System.Drawing.Size(1087, 430);
            this.mBackgroundPanel.TabIndex = 0;
            // 
            // mGroupExplorerPanel
            // 
            this.mGroupExplorerPanel.Controls.Add(this.mSplitContainerControl);
            this.mGroupExplorerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mGroupExplorerPanel.Location = new System.Drawing.Point(0, 0);
            this.mGroupExplorerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mGroupExplorerPanel.Name = "mGroupExplorerPanel";
            this.mGroupExplorerPanel.Size = new System.Drawing.Size(857, 428);
            this.mGroupExplorerPanel.TabIndex = 0;
            // 
            // mExpandableSplitter
            // 
            this.mExpandableSplitter.BackColor = System.Drawing.SystemColors.Control;
            this.mExpandableSplitter.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
            this.mExpandableSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.mExpandableSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.mExpandableSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.mExpandableSplitter.ExpandableControl = this.mSymbolExplorerPanel;
            this.mExpandableSplitter.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mExpandableSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.mExpandableSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.mExpandableSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mExpandableSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.mExpandableSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mExpandableSplitter.GripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.mExpandableSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.mExpandableSplitter.HotBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.mExpandableSplitter.HotBackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.mExpandableSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.mExpandableSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.mExpandableSplitter.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mExpandableSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.mExpandableSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.mExpandableSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mExpandableSplitter.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mExpandableSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.mExpandableSplitter.HotGripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.mExpandableSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.mExpandableSplitter.Location = new System.Drawing.Point(857, 0);
            this.mExpandableSplitter.Margin = new System.Windows.Forms.Padding(0);
            this.mExpandableSplitter.MinExtra = 550;
            this.mExpandableSplitter.MinSize = 150;
            this.mExpandableSplitter.Name = "mExpandableSplitter";
            this.mExpandableSplitter.Size = new System.Drawing.Size(8, 428);
            this.mExpandableSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.mExpandableSplitter.TabIndex = 1;
            this.mExpandableSplitter.TabStop = false;
            // 
            // mSymbolExplorerPanel
            // 
            this.mSymbolExplorerPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.mSymbolExplorerPanel.Location = new System.Drawing.Point(865, 0);
            this.mSymbolExplorerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mSymbolExplorerPanel.Name = "mSymbolExplorerPanel";
            this.mSymbolExplorerPanel.Size = new System.Drawing.Size(220, 428);
            this.mSymbolExplorerPanel.TabIndex = 0;
            // 
            // mGroupsView
            // 
            this.mGroupsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mGroupsView.GroupsViewModel = null;
            this.mGroupsView.Location = new System.Drawing.Point(0, 0);
            this.mGroupsView.Name = "mGroupsView";
            this.mGroupsView.Size = new System.Drawing.Size(234, 422);
            this.mGroupsView.TabIndex = 0;
            // 
            // mMappingRelationsView
            // 
            this.mMappingRelationsView.AllowDrop = true;
            this.mMappingRelationsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMappingRelationsView.DropTargetRowHandle = 0;
            this.mMappingRelationsView.Location = new System.Drawing.Point(0, 0);
            this.mMappingRelationsView.MappingsViewModel = null;
            this.mMappingRelationsView.Name = "mMappingRelationsView";
            this.mMappingRelationsView.SearchViewModel = null;
            this.mMappingRelationsView.Size = new System.Drawing.Size(612, 422);
            this.mMappingRelationsView.TabIndex = 0;
            // 
            // MappingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.mBackgroundPanel);
            this.Name = "MappingControl";
            this.Size = new System.Drawing.Size(1087, 430);
            this.Load += new System.EventHandler(this.MappingControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainerControl)).EndInit();
            this.mSplitContainerControl.ResumeLayout(false);
            this.mBackgroundPanel.ResumeLayout(false);
            this.mGroupExplorerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
