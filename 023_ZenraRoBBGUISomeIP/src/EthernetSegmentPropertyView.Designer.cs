namespace ZenraRo.BBGUI.SomeIP
{
    partial class EthernetSegmentPropertyView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EthernetSegmentPropertyView));
            this.mPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.mCategoryEthernetSegment = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.mRowVLANId = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
            ((System.ComponentModel.ISupportInitialize)(this.mPropertyGridControl)).BeginInit();
            this.SuspendLayout();
            // 
            // mPropertyGridControl
            // 
            this.mPropertyGridControl.Cursor = System.Windows.Forms.Cursors.SizeWE;
            resources.ApplyResources(this.mPropertyGridControl, "mPropertyGridControl");
            this.mPropertyGridControl.Name = "mPropertyGridControl";
            this.mPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.mPropertyGridControl.OptionsBehavior.ResizeRowHeaders = false;
            this.mPropertyGridControl.OptionsBehavior.ShowEditorOnMouseUp = true;
            this.mPropertyGridControl.OptionsBehavior.UseTabKey = false;
            this.mPropertyGridControl.OptionsView.MinRowAutoHeight = 18;
            this.mPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.mCategoryEthernetSegment,
            this.mRowVLANId});
            // 
            // mCategoryEthernetSegment
            // 
            this.mCategoryEthernetSegment.Name = "mCategoryEthernetSegment";
            this.mCategoryEthernetSegment.OptionsRow.AllowFocus = false;
            this.mCategoryEthernetSegment.OptionsRow.AllowMove = false;
            this.mCategoryEthernetSegment.OptionsRow.AllowMoveToCustomizationForm = false;
            this.mCategoryEthernetSegment.OptionsRow.AllowSize = false;
            this.mCategoryEthernetSegment.OptionsRow.DblClickExpanding = false;
            this.mCategoryEthernetSegment.OptionsRow.ShowInCustomizationForm = false;
            this.mCategoryEthernetSegment.Properties.Caption = resources.GetString("mCategoryEthernetSegment.Properties.Caption");
            // 
            // mRowVLANId
            // 
            this.mRowVLANId.Name = "mRowVLANId";
            this.mRowVLANId.Properties.Caption = resources.GetString("mRowVLANId.Properties.Caption");
            this.mRowVLANId.Properties.FieldName = "VLANID";
            // 
            // EthernetSegmentPropertyView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mPropertyGridControl);
            this.Name = "EthernetSegmentPropertyView";
            ((System.ComponentModel.ISupportInitialize)(this.mPropertyGridControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraVerticalGrid.PropertyGridControl mPropertyGridControl;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow mCategoryEthernetSegment;
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow mRowVLANId;
    }
}
