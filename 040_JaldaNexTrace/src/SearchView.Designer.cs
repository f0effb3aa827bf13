namespace JaldaNex.Trace
{
    partial class SearchView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private JaldaNex.Trace.TraceToolTipController mCondSearchToolTipController;
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchView));
            this.mSearchMainPanel = new Vector.Common.Forms.AutoScrollPanel();
            this.mNavigationPanel = new System.Windows.Forms.Panel();
            this.mContextSearchLabel = new System.Windows.Forms.LinkLabel();
            this.mPatternSearchLabel = new System.Windows.Forms.LinkLabel();
            this.mConditionSearchLabel = new System.Windows.Forms.LinkLabel();
            this.mTextSearchLabel = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.mSearchDirectionPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.mSearchDownButton = new System.Windows.Forms.RadioButton();
            this.mSearchUpButton = new System.Windows.Forms.RadioButton();
            this.mSearchOptionsPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.mSearchTextConsiderMarker = new System.Windows.Forms.CheckBox();
            this.mSearchKeepSelection = new System.Windows.Forms.CheckBox();
            this.mSearchTextInSublines = new System.Windows.Forms.CheckBox();
            this.mSearchTextWholeWord = new System.Windows.Forms.CheckBox();
            this.mSearchTextMatchCase = new System.Windows.Forms.CheckBox();
            this.mContextSearchPanel = new System.Windows.Forms.Panel();
            this.mNoContextSearchLabel = new System.Windows.Forms.Label();
            this.mContextSearchTextLabel = new System.Windows.Forms.Label();
            this.mPatternSearchPanel = new System.Windows.Forms.Panel();
            this.mPatternHintLabel = new System.Windows.Forms.Label();
            this.mPatternSearchButton = new System.Windows.Forms.Button();
            this.mPatternsView = new SearchView.PatternListView();
            this.mColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.mPatternSearchContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mRemovePatternItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mEventsImages = new System.Windows.Forms.ImageList(this.components);
            this.mPatternLabel = new System.Windows.Forms.Label();
            this.mConditionSearchPanel = new System.Windows.Forms.Panel();
            this.mSearchConditionTree = new DevExpress.XtraTreeList.TreeList();
            this.mConditionTreeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mConditionSearchContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mEditConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCondSearchImages = new System.Windows.Forms.ImageList(this.components);
            this.mCondSearchToolTipController = new JaldaNex.Trace.TraceToolTipController(this.components);
            this.mConditionSearchCfgButton = new System.Windows.Forms.Button();
            this.mConditionSearchButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.mTextSearchPanel = new System.Windows.Forms.Panel();
            this.mTextSearchButton = new System.Windows.Forms.Button();
            this.mSearchText = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mQuickSearchToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mSearchMainPanel.SuspendLayout();
            this.mNavigationPanel.SuspendLayout();
            this.mSearchDirectionPanel.SuspendLayout();
            this.mSearchOptionsPanel.SuspendLayout();
            this.mContextSearchPanel.SuspendLayout();
            this.mPatternSearchPanel.SuspendLayout();
            this.mPatternSearchContextMenuStrip.SuspendLayout();
            this.mConditionSearchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSearchConditionTree)).BeginInit();
            this.mConditionSearchContextMenuStrip.SuspendLayout();
            this.mTextSearchPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSearchMainPanel
            // 
            resources.ApplyResources(this.mSearchMainPanel, "mSearchMainPanel");
            this.mSearchMainPanel.BackColor = System.Drawing.SystemColors.Window;
            this.mSearchMainPanel.Controls.Add(this.mNavigationPanel);
            this.mSearchMainPanel.Controls.Add(this.mSearchDirectionPanel);
            this.mSearchMainPanel.Controls.Add(this.mSearchOptionsPanel);
            this.mSearchMainPanel.Controls.Add(this.mContextSearchPanel);
            this.mSearchMainPanel.Controls.Add(this.mPatternSearchPanel);
            this.mSearchMainPanel.Controls.Add(this.mConditionSearchPanel);
            this.mSearchMainPanel.Controls.Add(this.mTextSearchPanel);
            this.mSearchMainPanel.Name = "mSearchMainPanel";
            // 
            // mNavigationPanel
            // 
            this.mNavigationPanel.Controls.Add(this.mContextSearchLabel);
            this.mNavigationPanel.Controls.Add(this.mPatternSearchLabel);
            this.mNavigationPanel.Controls.Add(this.mConditionSearchLabel);
            this.mNavigationPanel.Controls.Add(this.mTextSearchLabel);
            this.mNavigationPanel.Controls.Add(this.label1);
            resources.ApplyResources(this.mNavigationPanel, "mNavigationPanel");
            this.mNavigationPanel.Name = "mNavigationPanel";
            // 
            // mContextSearchLabel
            // 
            resources.ApplyResources(this.mContextSearchLabel, "mContextSearchLabel");
            this.mContextSearchLabel.Name = "mContextSearchLabel";
            this.mContextSearchLabel.TabStop = true;
            this.mContextSearchLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mContextSearchLabel_LinkClicked);
            // 
            // mPatternSearchLabel
            // 
            resources.ApplyResources(this.mPatternSearchLabel, "mPatternSearchLabel");
            this.mPatternSearchLabel.Name = "mPatternSearchLabel";
            this.mPatternSearchLabel.TabStop = true;
            this.mPatternSearchLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mPatternSearchLabel_LinkClicked);
            // 
            // mConditionSearchLabel
            // 
            resources.ApplyResources(this.mConditionSearchLabel, "mConditionSearchLabel");
            this.mConditionSearchLabel.Name = "mConditionSearchLabel";
            this.mConditionSearchLabel.TabStop = true;
            this.mConditionSearchLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mConditionSearchLabel_LinkClicked);
            // 
            // mTextSearchLabel
            // 
            resources.ApplyResources(this.mTextSearchLabel, "mTextSearchLabel");
            this.mTextSearchLabel.Name = "mTextSearchLabel";
            this.mTextSearchLabel.TabStop = true;
            this.mTextSearchLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mTextSearchLabel_LinkClicked);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mSearchDirectionPanel
            // 
            this.mSearchDirectionPanel.AnimationTime = 0;
            this.mSearchDirectionPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mSearchDirectionPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mSearchDirectionPanel.Controls.Add(this.mSearchDownButton);
            this.mSearchDirectionPanel.Controls.Add(this.mSearchUpButton);
            resources.ApplyResources(this.mSearchDirectionPanel, "mSearchDirectionPanel");
            this.mSearchDirectionPanel.Expanded = false;
            this.mSearchDirectionPanel.ExpandedBounds = new System.Drawing.Rectangle(0, 704, 167, 67);
            this.mSearchDirectionPanel.Name = "mSearchDirectionPanel";
            this.mSearchDirectionPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mSearchDirectionPanel.Style.BackColor1.Color = System.Drawing.SystemColors.Window;
            this.mSearchDirectionPanel.Style.BackColor2.Color = System.Drawing.SystemColors.Window;
            this.mSearchDirectionPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mSearchDirectionPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mSearchDirectionPanel.Style.GradientAngle = 90;
            this.mSearchDirectionPanel.TitleStyle.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
            this.mSearchDirectionPanel.TitleStyle.BackColor2.Color = System.Drawing.SystemColors.ControlLight;
            this.mSearchDirectionPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.mSearchDirectionPanel.TitleStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.mSearchDirectionPanel.TitleStyle.GradientAngle = 90;
            // 
            // mSearchDownButton
            // 
            resources.ApplyResources(this.mSearchDownButton, "mSearchDownButton");
            this.mSearchDownButton.Name = "mSearchDownButton";
            this.mSearchDownButton.TabStop = true;
            this.mSearchDownButton.UseVisualStyleBackColor = true;
            // 
            // mSearchUpButton
            // 
            resources.ApplyResources(this.mSearchUpButton, "mSearchUpButton");
            this.mSearchUpButton.Name = "mSearchUpButton";
            this.mSearchUpButton.TabStop = true;
            this.mSearchUpButton.UseVisualStyleBackColor = true;
            // 
            // mSearchOptionsPanel
            // 
            this.mSearchOptionsPanel.AnimationTime = 0;
            this.mSearchOptionsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mSearchOptionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mSearchOptionsPanel.Controls.Add(this.mSearchTextConsiderMarker);
            this.mSearchOptionsPanel.Controls.Add(this.mSearchKeepSelection);
            this.mSearchOptionsPanel.Controls.Add(this.mSearchTextInSublines);
            this.mSearchOptionsPanel.Controls.Add(this.mSearchTextWholeWord);
            this.mSearchOptionsPanel.Controls.Add(this.mSearchTextMatchCase);
            resources.ApplyResources(this.mSearchOptionsPanel, "mSearchOptionsPanel");
            this.mSearchOptionsPanel.Name = "mSearchOptionsPanel";
            this.mSearchOptionsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mSearchOptionsPanel.Style.BackColor1.Color = System.Drawing.SystemColors.Window;
            this.mSearchOptionsPanel.Style.BackColor2.Color = System.Drawing.SystemColors.Window;
            this.mSearchOptionsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mSearchOptionsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mSearchOptionsPanel.Style.GradientAngle = 90;
            this.mSearchOptionsPanel.TitleStyle.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
            this.mSearchOptionsPanel.TitleStyle.BackColor2.Color = System.Drawing.SystemColors.ControlLight;
            this.mSearchOptionsPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemBorder;
            this.mSearchOptionsPanel.TitleStyle.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.mSearchOptionsPanel.TitleStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.mSearchOptionsPanel.TitleStyle.GradientAngle = 90;
            this.mSearchOptionsPanel.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.mSearchOptionsPanel_ExpandedChanged);
            // 
            // mSearchTextConsiderMarker
            // 
            resources.ApplyResources(this.mSearchTextConsiderMarker, "mSearchTextConsiderMarker");
            this.mSearchTextConsiderMarker.Name = "mSearchTextConsiderMarker";
            this.mSearchTextConsiderMarker.UseVisualStyleBackColor = true;
            this.mSearchTextConsiderMarker.CheckedChanged += new System.EventHandler(this.mSearchTextConsiderMarker_CheckedChanged);
            // 
            // mSearchKeepSelection
            // 
            resources.ApplyResources(this.mSearchKeepSelection, "mSearchKeepSelection");
            this.mSearchKeepSelection.Name = "mSearchKeepSelection";
            this.mSearchKeepSelection.UseVisualStyleBackColor = true;
            this.mSearchKeepSelection.CheckedChanged += new System.EventHandler(this.mSearchKeepSelection_CheckedChanged);
            // 
            // mSearchTextInSublines
            // 
            resources.ApplyResources(this.mSearchTextInSublines, "mSearchTextInSublines");
            this.mSearchTextInSublines.MaximumSize = new System.Drawing.Size(4000, 46);
            this.mSearchTextInSublines.MinimumSize = new System.Drawing.Size(100, 46);
            this.mSearchTextInSublines.Name = "mSearchTextInSublines";
            this.mSearchTextInSublines.UseVisualStyleBackColor = true;
            this.mSearchTextInSublines.CheckedChanged += new System.EventHandler(this.mSearchTextInSublines_CheckedChanged);
            // 
            // mSearchTextWholeWord
            // 
            resources.ApplyResources(this.mSearchTextWholeWord, "mSearchTextWholeWord");
            this.mSearchTextWholeWord.Name = "mSearchTextWholeWord";
            this.mSearchTextWholeWord.UseVisualStyleBackColor = true;
            this.mSearchTextWholeWord.CheckedChanged += new System.EventHandler(this.mSearchTextWholeWord_CheckedChanged);
            // 
            // mSearchTextMatchCase
            // 
            resources.ApplyResources(this.mSearchTextMatchCase, "mSearchTextMatchCase");
            this.mSearchTextMatchCase.Name = "mSearchTextMatchCase";
            this.mSearchTextMatchCase.UseVisualStyleBackColor = true;
            this.mSearchTextMatchCase.CheckedChanged += new System.EventHandler(this.mSearchTextMatchCase_CheckedChanged);
            // 
            // mContextSearchPanel
            // 
            this.mContextSearchPanel.BackColor = System.Drawing.SystemColors.Window;
            this.mContextSearchPanel.Controls.Add(this.mNoContextSearchLabel);
            this.mContextSearchPanel.Controls.Add(this.mContextSearchTextLabel);
            resources.ApplyResources(this.mContextSearchPanel, "mContextSearchPanel");
            this.mContextSearchPanel.MinimumSize = new System.Drawing.Size(156, 199);
            this.mContextSearchPanel.Name = "mContextSearchPanel";
            this.mContextSearchPanel.VisibleChanged += new System.EventHandler(this.mContextSearchPanel_VisibleChanged);
            // 
            // mNoContextSearchLabel
            // 
            resources.ApplyResources(this.mNoContextSearchLabel, "mNoContextSearchLabel");
            this.mNoContextSearchLabel.MaximumSize = new System.Drawing.Size(156, 39);
            this.mNoContextSearchLabel.MinimumSize = new System.Drawing.Size(156, 39);
            this.mNoContextSearchLabel.Name = "mNoContextSearchLabel";
            // 
            // mContextSearchTextLabel
            // 
            resources.ApplyResources(this.mContextSearchTextLabel, "mContextSearchTextLabel");
            this.mContextSearchTextLabel.Name = "mContextSearchTextLabel";
            // 
            // mPatternSearchPanel
            // 
            this.mPatternSearchPanel.BackColor = System.Drawing.SystemColors.Window;
            this.mPatternSearchPanel.Controls.Add(this.mPatternHintLabel);
            this.mPatternSearchPanel.Controls.Add(this.mPatternSearchButton);
            this.mPatternSearchPanel.Controls.Add(this.mPatternsView);
            this.mPatternSearchPanel.Controls.Add(this.mPatternLabel);
            resources.ApplyResources(this.mPatternSearchPanel, "mPatternSearchPanel");
            this.mPatternSearchPanel.MinimumSize = new System.Drawing.Size(76, 173);
            this.mPatternSearchPanel.Name = "mPatternSearchPanel";
            this.mPatternSearchPanel.VisibleChanged += new System.EventHandler(this.mPatternSearchPanel_VisibleChanged);
            // 
            // mPatternHintLabel
            // 
            this.mPatternHintLabel.AllowDrop = true;
            this.mPatternHintLabel.AutoEllipsis = true;
            this.mPatternHintLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(this.mPatternHintLabel, "mPatternHintLabel");
            this.mPatternHintLabel.Name = "mPatternHintLabel";
            this.mPatternHintLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.mPatternsView_DragDrop);
            this.mPatternHintLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.mPatternsView_DragEnter);
            this.mPatternHintLabel.DragOver += new System.Windows.Forms.DragEventHandler(this.mPatternsView_DragOver);
            // 
            // mPatternSearchButton
            // 
            resources.ApplyResources(this.mPatternSearchButton, "mPatternSearchButton");
            this.mPatternSearchButton.BackColor = System.Drawing.SystemColors.Control;
            this.mPatternSearchButton.Name = "mPatternSearchButton";
            this.mPatternSearchButton.UseVisualStyleBackColor = true;
            this.mPatternSearchButton.Click += new System.EventHandler(this.mPatternSearchButton_Click);
            this.mPatternSearchButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mPatternSearchButton_KeyPress);
            // 
            // mPatternsView
            // 
            this.mPatternsView.AllowDrop = true;
            resources.ApplyResources(this.mPatternsView, "mPatternsView");
            this.mPatternsView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mColumnHeader});
            this.mPatternsView.ContextMenuStrip = this.mPatternSearchContextMenuStrip;
            this.mPatternsView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.mPatternsView.Name = "mPatternsView";
            this.mPatternsView.ShowItemToolTips = true;
            this.mPatternsView.SmallImageList = this.mEventsImages;
            this.mPatternsView.UseCompatibleStateImageBehavior = false;
            this.mPatternsView.View = System.Windows.Forms.View.Details;
            this.mPatternsView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.mPatternsView_ItemDrag);
            this.mPatternsView.SizeChanged += new System.EventHandler(this.mPatternsView_SizeChanged);
            this.mPatternsView.DragDrop += new System.Windows.Forms.DragEventHandler(this.mPatternsView_DragDrop);
            this.mPatternsView.DragEnter += new System.Windows.Forms.DragEventHandler(this.mPatternsView_DragEnter);
            this.mPatternsView.DragOver += new System.Windows.Forms.DragEventHandler(this.mPatternsView_DragOver);
            this.mPatternsView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mPatternsView_KeyDown);
            // 
            // mColumnHeader
            // 
            resources.ApplyResources(this.mColumnHeader, "mColumnHeader");
            // 
            // mPatternSearchContextMenuStrip
            // 
            this.mPatternSearchContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mRemovePatternItemToolStripMenuItem});
            this.mPatternSearchContextMenuStrip.Name = "mPatternSearchContextMenuStrip";
            resources.ApplyResources(this.mPatternSearchContextMenuStrip, "mPatternSearchContextMenuStrip");
            this.mPatternSearchContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.mPatternSearchContextMenuStrip_Opening);
            this.mPatternSearchContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mPatternSearchContextMenuStrip_ItemClicked);
            // 
            // mRemovePatternItemToolStripMenuItem
            // 
            this.mRemovePatternItemToolStripMenuItem.Name = "mRemovePatternItemToolStripMenuItem";
            resources.ApplyResources(this.mRemovePatternItemToolStripMenuItem, "mRemovePatternItemToolStripMenuItem");
            // 
            // mEventsImages
            // 
            this.mEventsImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.mEventsImages, "mEventsImages");
            this.mEventsImages.TransparentColor = System.Drawing.Color.Lime;
            // 
            // mPatternLabel
            // 
            resources.ApplyResources(this.mPatternLabel, "mPatternLabel");
            this.mPatternLabel.Name = "mPatternLabel";
            // 
            // mConditionSearchPanel
            // 
            this.mConditionSearchPanel.BackColor = System.Drawing.SystemColors.Window;
            this.mConditionSearchPanel.Controls.Add(this.mSearchConditionTree);
            this.mConditionSearchPanel.Controls.Add(this.mConditionSearchCfgButton);
            this.mConditionSearchPanel.Controls.Add(this.mConditionSearchButton);
            this.mConditionSearchPanel.Controls.Add(this.label3);
            resources.ApplyResources(this.mConditionSearchPanel, "mConditionSearchPanel");
            this.mConditionSearchPanel.MinimumSize = new System.Drawing.Size(156, 173);
            this.mConditionSearchPanel.Name = "mConditionSearchPanel";
            this.mConditionSearchPanel.VisibleChanged += new System.EventHandler(this.mConditionSearchPanel_VisibleChanged);
            // 
            // mSearchConditionTree
            // 
            resources.ApplyResources(this.mSearchConditionTree, "mSearchConditionTree");
            this.mSearchConditionTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mConditionTreeColumn});
            this.mSearchConditionTree.ContextMenuStrip = this.mConditionSearchContextMenuStrip;
            this.mSearchConditionTree.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mSearchConditionTree.LookAndFeel.UseWindowsXPTheme = true;
            this.mSearchConditionTree.Name = "mSearchConditionTree";
            this.mSearchConditionTree.OptionsBehavior.Editable = false;
            this.mSearchConditionTree.OptionsCustomization.AllowFilter = false;
            this.mSearchConditionTree.OptionsMenu.EnableColumnMenu = false;
            this.mSearchConditionTree.OptionsMenu.EnableFooterMenu = false;
            this.mSearchConditionTree.OptionsView.ShowCheckBoxes = true;
            this.mSearchConditionTree.OptionsView.ShowColumns = false;
            this.mSearchConditionTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.mSearchConditionTree.OptionsView.ShowHorzLines = false;
            this.mSearchConditionTree.OptionsView.ShowIndicator = false;
            this.mSearchConditionTree.OptionsView.ShowVertLines = false;
            this.mSearchConditionTree.SelectImageList = this.mCondSearchImages;
            this.mSearchConditionTree.ToolTipController = this.mCondSearchToolTipController;
            this.mSearchConditionTree.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.mSearchConditionTree_BeforeCheckNode);
            this.mSearchConditionTree.DoubleClick += new System.EventHandler(this.mSearchConditionTree_DoubleClick);
            // 
            // mConditionTreeColumn
            // 
            resources.ApplyResources(this.mConditionTreeColumn, "mConditionTreeColumn");
            this.mConditionTreeColumn.FieldName = "mConditionTreeColumn";
            this.mConditionTreeColumn.Name = "mConditionTreeColumn";
            this.mConditionTreeColumn.OptionsColumn.AllowEdit = false;
            this.mConditionTreeColumn.OptionsColumn.AllowFocus = false;
            this.mConditionTreeColumn.OptionsColumn.AllowMove = false;
            this.mConditionTreeColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.mConditionTreeColumn.OptionsColumn.AllowSize = false;
            this.mConditionTreeColumn.OptionsColumn.AllowSort = false;
            this.mConditionTreeColumn.OptionsColumn.ReadOnly = true;
            // 
            // mConditionSearchContextMenuStrip
            // 
            this.mConditionSearchContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mEditConditionToolStripMenuItem});
            this.mConditionSearchContextMenuStrip.Name = "mConditionSearchContextMenuStrip";
            resources.ApplyResources(this.mConditionSearchContextMenuStrip, "mConditionSearchContextMenuStrip");
            this.mConditionSearchContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mConditionSearchContextMenuStrip_ItemClicked);
            // 
            // mEditConditionToolStripMenuItem
            // 
            this.mEditConditionToolStripMenuItem.Name = "mEditConditionToolStripMenuItem";
            resources.ApplyResources(this.mEditConditionToolStripMenuItem, "mEditConditionToolStripMenuItem");
            // 
            // mCondSearchImages
            // 
            this.mCondSearchImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mCondSearchImages.ImageStream")));
            this.mCondSearchImages.TransparentColor = System.Drawing.Color.Transparent;
            this.mCondSearchImages.Images.SetKeyName(0, "SearchGroup.png");
            this.mCondSearchImages.Images.SetKeyName(1, "SearchCondDiscret.png");
            this.mCondSearchImages.Images.SetKeyName(2, "SearchCondContinuous.png");
            // 
            // mCondSearchToolTipController
            // 
            this.mCondSearchToolTipController.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("mCondSearchToolTipController.Appearance.BackColor")));
            this.mCondSearchToolTipController.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("mCondSearchToolTipController.Appearance.ForeColor")));
            this.mCondSearchToolTipController.Appearance.Options.UseBackColor = true;
            this.mCondSearchToolTipController.Appearance.Options.UseForeColor = true;
            this.mCondSearchToolTipController.AppearanceTitle.BackColor = ((System.Drawing.Color)(resources.GetObject("mCondSearchToolTipController.AppearanceTitle.BackColor")));
            this.mCondSearchToolTipController.AppearanceTitle.ForeColor = ((System.Drawing.Color)(resources.GetObject("mCondSearchToolTipController.AppearanceTitle.ForeColor")));
            this.mCondSearchToolTipController.AppearanceTitle.Options.UseBackColor = true;
            this.mCondSearchToolTipController.AppearanceTitle.Options.UseForeColor = true;
            this.mCondSearchToolTipController.MaxWidth = 500;
            this.mCondSearchToolTipController.UseNativeLookAndFeel = true;
            // 
            // mConditionSearchCfgButton
            // 
            resources.ApplyResources(this.mConditionSearchCfgButton, "mConditionSearchCfgButton");
            this.mConditionSearchCfgButton.BackColor = System.Drawing.SystemColors.Control;
            this.mConditionSearchCfgButton.Name = "mConditionSearchCfgButton";
            this.mConditionSearchCfgButton.UseVisualStyleBackColor = true;
            this.mConditionSearchCfgButton.Click += new System.EventHandler(this.mConditionSearchCfgButton_Click);
            this.mConditionSearchCfgButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mConditionSearchCfgButton_KeyPress);
            // 
            // mConditionSearchButton
            // 
            resources.ApplyResources(this.mConditionSearchButton, "mConditionSearchButton");
            this.mConditionSearchButton.BackColor = System.Drawing.SystemColors.Control;
            this.mConditionSearchButton.Name = "mConditionSearchButton";
            this.mConditionSearchButton.UseVisualStyleBackColor = true;
            this.mConditionSearchButton.Click += new System.EventHandler(this.mConditionSearchButton_Click);
            this.mConditionSearchButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mConditionSearchButton_KeyPress);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mTextSearchPanel
            // 
            this.mTextSearchPanel.BackColor = System.Drawing.SystemColors.Window;
            this.mTextSearchPanel.Controls.Add(this.mTextSearchButton);
            this.mTextSearchPanel.Controls.Add(this.mSearchText);
            this.mTextSearchPanel.Controls.Add(this.label2);
            resources.ApplyResources(this.mTextSearchPanel, "mTextSearchPanel");
            this.mTextSearchPanel.MinimumSize = new System.Drawing.Size(76, 79);
            this.mTextSearchPanel.Name = "mTextSearchPanel";
            this.mTextSearchPanel.TabStop = true;
            this.mTextSearchPanel.VisibleChanged += new System.EventHandler(this.mTextSearchPanel_VisibleChanged);
            // 
            // mTextSearchButton
            // 
            resources.ApplyResources(this.mTextSearchButton, "mTextSearchButton");
            this.mTextSearchButton.BackColor = System.Drawing.SystemColors.Control;
            this.mTextSearchButton.Name = "mTextSearchButton";
            this.mTextSearchButton.UseVisualStyleBackColor = true;
            this.mTextSearchButton.Click += new System.EventHandler(this.mTextSearchButton_Click);
            this.mTextSearchButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mTextSearchButton_KeyPress);
            // 
            // mSearchText
            // 
            resources.ApplyResources(this.mSearchText, "mSearchText");
            this.mSearchText.FormattingEnabled = true;
            this.mSearchText.Name = "mSearchText";
            this.mSearchText.DropDown += new System.EventHandler(this.mSearchText_DropDown);
            this.mSearchText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mSearchText_KeyDown);
            this.mSearchText.Leave += new System.EventHandler(this.mSearchText_Leave);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // SearchView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mSearchMainPanel);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(142, 0);
            this.Name = "SearchView";
            this.Load += new System.EventHandler(this.SearchView_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchView_HelpRequested);
            this.Resize += new System.EventHandler(this.SearchView_Resize);
            this.mSearchMainPanel.ResumeLayout(false);
            this.mNavigationPanel.ResumeLayout(false);
            this.mNavigationPanel.PerformLayout();
            this.mSearchDirectionPanel.ResumeLayout(false);
            this.mSearchDirectionPanel.PerformLayout();
            this.mSearchOptionsPanel.ResumeLayout(false);
            this.mSearchOptionsPanel.PerformLayout();
            this.mContextSearchPanel.ResumeLayout(false);
            this.mContextSearchPanel.PerformLayout();
            this.mPatternSearchPanel.ResumeLayout(false);
            this.mPatternSearchPanel.PerformLayout();
            this.mPatternSearchContextMenuStrip.ResumeLayout(false);
            this.mConditionSearchPanel.ResumeLayout(false);
            this.mConditionSearchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSearchConditionTree)).EndInit();
            this.mConditionSearchContextMenuStrip.ResumeLayout(false);
            this.mTextSearchPanel.ResumeLayout(false);
            this.mTextSearchPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel mTextSearchPanel;
        private System.Windows.Forms.Panel mPatternSearchPanel;
        private System.Windows.Forms.Panel mConditionSearchPanel;
        private System.Windows.Forms.Panel mContextSearchPanel;
        private System.Windows.Forms.Panel mNavigationPanel;
        private System.Windows.Forms.LinkLabel mContextSearchLabel;
        private System.Windows.Forms.LinkLabel mPatternSearchLabel;
        private System.Windows.Forms.LinkLabel mConditionSearchLabel;
        private System.Windows.Forms.LinkLabel mTextSearchLabel;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.ExpandablePanel mSearchDirectionPanel;
        private DevComponents.DotNetBar.ExpandablePanel mSearchOptionsPanel;
        private System.Windows.Forms.CheckBox mSearchTextInSublines;
        private System.Windows.Forms.CheckBox mSearchTextWholeWord;
        private System.Windows.Forms.CheckBox mSearchTextMatchCase;
        private System.Windows.Forms.RadioButton mSearchDownButton;
        private System.Windows.Forms.RadioButton mSearchUpButton;
        private System.Windows.Forms.Button mTextSearchButton;
        private System.Windows.Forms.ComboBox mSearchText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button mPatternSearchButton;
        private PatternListView mPatternsView;
        private System.Windows.Forms.Button mConditionSearchCfgButton;
        private System.Windows.Forms.Button mConditionSearchButton;
        private System.Windows.Forms.ImageList mCondSearchImages;
        private System.Windows.Forms.ToolTip mQuickSearchToolTip;
        private System.Windows.Forms.ColumnHeader mColumnHeader;
        private System.Windows.Forms.ContextMenuStrip mPatternSearchContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mRemovePatternItemToolStripMenuItem;
        private System.Windows.Forms.Label mNoContextSearchLabel;
        private System.Windows.Forms.ContextMenuStrip mConditionSearchContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mEditConditionToolStripMenuItem;
        private System.Windows.Forms.ImageList mEventsImages;
        private System.Windows.Forms.CheckBox mSearchKeepSelection;
        private DevExpress.XtraTreeList.TreeList mSearchConditionTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mConditionTreeColumn;
        private System.Windows.Forms.Label mPatternHintLabel;
        private System.Windows.Forms.CheckBox mSearchTextConsiderMarker;
        private Vector.Common.Forms.AutoScrollPanel mSearchMainPanel;
        private System.Windows.Forms.Label mContextSearchTextLabel;
        private System.Windows.Forms.Label mPatternLabel;
    }
}
