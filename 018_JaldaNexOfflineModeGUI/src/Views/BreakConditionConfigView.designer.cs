namespace JaldaNex.OfflineMode.GUI.Views
{
    partial class BreakConditionConfigView
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BreakConditionConfigView));
            this.mTableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.mTreeListConditionTree = new DevExpress.XtraTreeList.TreeList();
            this.mTreeListColumnConditions = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mImageListConditions = new System.Windows.Forms.ImageList(this.components);
            this.mButtonDefineCondition = new System.Windows.Forms.Button();
            this.mCheckBoxBreakOnTimeStamp = new System.Windows.Forms.CheckBox();
            this.mDateTimeBreakOffset = new Vector.Common.Forms.DateTimeControl();
            this.mCheckBoxBreakOnCondition = new System.Windows.Forms.CheckBox();
            this.mComboBoxBreakpointOffsetType = new System.Windows.Forms.ComboBox();
            this.mGroupHeaderControlBreakAtTime = new JaldaNex.OfflineMode.GUI.Controls.GroupHeaderControl();
            this.mGroupHeaderControlBreakOnCondition = new JaldaNex.OfflineMode.GUI.Controls.GroupHeaderControl();
            this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mTableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTreeListConditionTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // mTableLayoutPanelMain
            // 
            resources.ApplyResources(this.mTableLayoutPanelMain, "mTableLayoutPanelMain");
            this.mTableLayoutPanelMain.Controls.Add(this.mTreeListConditionTree, 0, 5);
            this.mTableLayoutPanelMain.Controls.Add(this.mButtonDefineCondition, 0, 6);
            this.mTableLayoutPanelMain.Controls.Add(this.mCheckBoxBreakOnTimeStamp, 0, 1);
            this.mTableLayoutPanelMain.Controls.Add(this.mDateTimeBreakOffset, 1, 2);
            this.mTableLayoutPanelMain.Controls.Add(this.mCheckBoxBreakOnCondition, 0, 4);
            this.mTableLayoutPanelMain.Controls.Add(this.mComboBoxBreakpointOffsetType, 1, 1);
            this.mTableLayoutPanelMain.Controls.Add(this.mGroupHeaderControlBreakAtTime, 0, 0);
            this.mTableLayoutPanelMain.Controls.Add(this.mGroupHeaderControlBreakOnCondition, 0, 3);
            this.mErrorProvider.SetIconAlignment(this.mTableLayoutPanelMain, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTableLayoutPanelMain.IconAlignment"))));
            this.mTableLayoutPanelMain.Name = "mTableLayoutPanelMain";
            // 
            // mTreeListConditionTree
            // 
            this.mTreeListConditionTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mTreeListColumnConditions});
            this.mTableLayoutPanelMain.SetColumnSpan(this.mTreeListConditionTree, 3);
            resources.ApplyResources(this.mTreeListConditionTree, "mTreeListConditionTree");
            this.mErrorProvider.SetIconAlignment(this.mTreeListConditionTree, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mTreeListConditionTree.IconAlignment"))));
            this.mTreeListConditionTree.ImageIndexFieldName = "Type";
            this.mTreeListConditionTree.KeyFieldName = "Id";
            this.mTreeListConditionTree.Name = "mTreeListConditionTree";
            this.mTreeListConditionTree.OptionsBehavior.Editable = false;
            this.mTreeListConditionTree.OptionsBehavior.ReadOnly = true;
            this.mTreeListConditionTree.OptionsCustomization.AllowFilter = false;
            this.mTreeListConditionTree.OptionsFind.ExpandNodesOnIncrementalSearch = true;
            this.mTreeListConditionTree.OptionsMenu.ShowAutoFilterRowItem = false;
            this.mTreeListConditionTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.mTreeListConditionTree.OptionsView.ShowCheckBoxes = true;
            this.mTreeListConditionTree.OptionsView.ShowColumns = false;
            this.mTreeListConditionTree.OptionsView.ShowHorzLines = false;
            this.mTreeListConditionTree.OptionsView.ShowIndicator = false;
            this.mTreeListConditionTree.OptionsView.ShowVertLines = false;
            this.mTreeListConditionTree.ParentFieldName = "ParentId";
            this.mTreeListConditionTree.SelectImageList = this.mImageListConditions;
            this.mTreeListConditionTree.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.mTreeListConditionTree_BeforeCheckNode);
            this.mTreeListConditionTree.NodeChanged += new DevExpress.XtraTreeList.NodeChangedEventHandler(this.mTreeListConditionTree_NodeChanged);
            // 
            // mTreeListColumnConditions
            // 
            resources.ApplyResources(this.mTreeListColumnConditions, "mTreeListColumnConditions");
            this.mTreeListColumnConditions.FieldName = "Name";
            this.mTreeListColumnConditions.Name = "mTreeListColumnConditions";
            this.mTreeListColumnConditions.OptionsColumn.AllowEdit = false;
            this.mTreeListColumnConditions.OptionsColumn.ReadOnly = true;
            // 
            // mImageListConditions
            // 
            this.mImageListConditions.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageListConditions.ImageStream")));
            this.mImageListConditions.TransparentColor = System.Drawing.Color.Transparent;
            this.mImageListConditions.Images.SetKeyName(0, "CondGroup.png");
            this.mImageListConditions.Images.SetKeyName(1, "CondDiscret.png");
            this.mImageListConditions.Images.SetKeyName(2, "CondContinuous.png");
            // 
            // mButtonDefineCondition
            // 
            resources.ApplyResources(this.mButtonDefineCondition, "mButtonDefineCondition");
            this.mTableLayoutPanelMain.SetColumnSpan(this.mButtonDefineCondition, 2);
            this.mErrorProvider.SetIconAlignment(this.mButtonDefineCondition, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mButtonDefineCondition.IconAlignment"))));
            this.mButtonDefineCondition.Name = "mButtonDefineCondition";
            this.mButtonDefineCondition.UseVisualStyleBackColor = true;
            // 
            // mCheckBoxBreakOnTimeStamp
            // 
            resources.ApplyResources(this.mCheckBoxBreakOnTimeStamp, "mCheckBoxBreakOnTimeStamp");
            this.mErrorProvider.SetIconAlignment(this.mCheckBoxBreakOnTimeStamp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mCheckBoxBreakOnTimeStamp.IconAlignment"))));
            this.mCheckBoxBreakOnTimeStamp.Name = "mCheckBoxBreakOnTimeStamp";
            this.mCheckBoxBreakOnTimeStamp.UseVisualStyleBackColor = true;
            // 
            // mDateTimeBreakOffset
            // 
            this.mDateTimeBreakOffset.AbsoluteDateTime = new System.DateTime(((long)(0)));
            resources.ApplyResources(this.mDateTimeBreakOffset, "mDateTimeBreakOffset");
            this.mTableLayoutPanelMain.SetColumnSpan(this.mDateTimeBreakOffset, 2);
            this.mDateTimeBreakOffset.DateTimeFieldVisibilityMode = Vector.Common.Forms.DateTimeFieldVisibilityMode.AlwaysVisible;
            this.mErrorProvider.SetIconAlignment(this.mDateTimeBreakOffset, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mDateTimeBreakOffset.IconAlignment"))));
            this.mDateTimeBreakOffset.Name = "mDateTimeBreakOffset";
            this.mDateTimeBreakOffset.Offset = System.TimeSpan.Parse("00:00:00");
            this.mDateTimeBreakOffset.RoundUp = Vector.Common.Forms.RoundUpMode.None;
            this.mDateTimeBreakOffset.TimeDisplayMode = Vector.Common.Forms.TimeDisplayMode.RelativeSeconds;
            // 
            // mCheckBoxBreakOnCondition
            // 
            resources.ApplyResources(this.mCheckBoxBreakOnCondition, "mCheckBoxBreakOnCondition");
            this.mErrorProvider.SetIconAlignment(this.mCheckBoxBreakOnCondition, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mCheckBoxBreakOnCondition.IconAlignment"))));
            this.mCheckBoxBreakOnCondition.Name = "mCheckBoxBreakOnCondition";
            this.mCheckBoxBreakOnCondition.UseVisualStyleBackColor = true;
            // 
            // mComboBoxBreakpointOffsetType
            // 
            this.mTableLayoutPanelMain.SetColumnSpan(this.mComboBoxBreakpointOffsetType, 2);
            this.mComboBoxBreakpointOffsetType.DisplayMember = "Item1";
            resources.ApplyResources(this.mComboBoxBreakpointOffsetType, "mComboBoxBreakpointOffsetType");
            this.mComboBoxBreakpointOffsetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mComboBoxBreakpointOffsetType.FormattingEnabled = true;
            this.mErrorProvider.SetIconAlignment(this.mComboBoxBreakpointOffsetType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mComboBoxBreakpointOffsetType.IconAlignment"))));
            this.mComboBoxBreakpointOffsetType.Name = "mComboBoxBreakpointOffsetType";
            this.mComboBoxBreakpointOffsetType.ValueMember = "Item2";
            // 
            // mGroupHeaderControlBreakAtTime
            // 
            this.mGroupHeaderControlBreakAtTime.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.mTableLayoutPanelMain.SetColumnSpan(this.mGroupHeaderControlBreakAtTime, 3);
            resources.ApplyResources(this.mGroupHeaderControlBreakAtTime, "mGroupHeaderControlBreakAtTime");
            this.mGroupHeaderControlBreakAtTime.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mErrorProvider.SetIconAlignment(this.mGroupHeaderControlBreakAtTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mGroupHeaderControlBreakAtTime.IconAlignment"))));
            this.mGroupHeaderControlBreakAtTime.Name = "mGroupHeaderControlBreakAtTime";
            this.mGroupHeaderControlBreakAtTime.UseMnemonic = false;
            // 
            // mGroupHeaderControlBreakOnCondition
            // 
            this.mGroupHeaderControlBreakOnCondition.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.mTableLayoutPanelMain.SetColumnSpan(this.mGroupHeaderControlBreakOnCondition, 3);
            resources.ApplyResources(this.mGroupHeaderControlBreakOnCondition, "mGroupHeaderControlBreakOnCondition");
            this.mGroupHeaderControlBreakOnCondition.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mErrorProvider.SetIconAlignment(this.mGroupHeaderControlBreakOnCondition, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("mGroupHeaderControlBreakOnCondition.IconAlignment"))));
            this.mGroupHeaderControlBreakOnCondition.Name = "mGroupHeaderControlBreakOnCondition";
            this.mGroupHeaderControlBreakOnCondition.UseMnemonic = false;
            // 
            // mErrorProvider
            // 
            this.mErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.mErrorProvider, "mErrorProvider");
            // 
            // BreakConditionConfigView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mTableLayoutPanelMain);
            this.DoubleBuffered = true;
            this.mErrorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
            this.Name = "BreakConditionConfigView";
            resources.ApplyResources(this, "$this");
            this.mTableLayoutPanelMain.ResumeLayout(false);
            this.mTableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTreeListConditionTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanelMain;
        private System.Windows.Forms.ImageList mImageListConditions;
        private DevExpress.XtraTreeList.TreeList mTreeListConditionTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnConditions;
        private System.Windows.Forms.Button mButtonDefineCondition;
        private System.Windows.Forms.ComboBox mComboBoxBreakpointOffsetType;
        private System.Windows.Forms.CheckBox mCheckBoxBreakOnCondition;
        private Vector.Common.Forms.DateTimeControl mDateTimeBreakOffset;
        private System.Windows.Forms.CheckBox mCheckBoxBreakOnTimeStamp;
        private System.Windows.Forms.ErrorProvider mErrorProvider;
        private Controls.GroupHeaderControl mGroupHeaderControlBreakAtTime;
        private Controls.GroupHeaderControl mGroupHeaderControlBreakOnCondition;
    }
}
