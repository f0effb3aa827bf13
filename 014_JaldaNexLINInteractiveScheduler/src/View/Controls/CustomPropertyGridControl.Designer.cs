namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
    partial class CustomPropertyGridControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.mPropertyGridControl = new JaldaNex.LIN.InteractiveScheduler.View.Controls.ExtendedPropertyGridControl();
            this.mRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.mPropertyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemCheckEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mPropertyGridControl
            // 
            this.mPropertyGridControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mPropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.mRepositoryItemCheckEdit)});
            this.mPropertyGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPropertyGridControl.Location = new System.Drawing.Point(0, 0);
            this.mPropertyGridControl.Name = "mPropertyGridControl";
            this.mPropertyGridControl.OptionsBehavior.AutoSelectAllInEditor = false;
            this.mPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.mPropertyGridControl.OptionsBehavior.UseTabKey = false;
            this.mPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mRepositoryItemCheckEdit});
            this.mPropertyGridControl.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.Default;
            this.mPropertyGridControl.Size = new System.Drawing.Size(307, 322);
            this.mPropertyGridControl.TabIndex = 0;
            this.mPropertyGridControl.ViewSettings = null;
            this.mPropertyGridControl.ViewSettingsChanging += new System.EventHandler(this.mPropertyGridControl_ViewSettingsChanging);
            this.mPropertyGridControl.ViewSettingsChanged += new System.EventHandler(this.mPropertyGridControl_ViewSettingsChanged);
            this.mPropertyGridControl.ViewSettingsPropertyChanged += new System.EventHandler<System.ComponentModel.PropertyChangedEventArgs>(this.mPropertyGridControl_ViewSettingsPropertyChanged);
            this.mPropertyGridControl.RowChanged += new DevExpress.XtraVerticalGrid.Events.RowChangedEventHandler(this.mPropertyGridControl_RowChanged);
            this.mPropertyGridControl.CustomRecordCellEdit += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(this.mPropertyGridControl_CustomRecordCellEdit);
            this.mPropertyGridControl.CustomDrawRowValueCell += new DevExpress.XtraVerticalGrid.Events.CustomDrawRowValueCellEventHandler(this.mPropertyGridControl_CustomDrawRowValueCell);
            this.mPropertyGridControl.ShownEditor += new System.EventHandler(this.mPropertyGridControl_ShownEditor);
            this.mPropertyGridControl.HiddenEditor += new System.EventHandler(this.mPropertyGridControl_HiddenEditor);
            this.mPropertyGridControl.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.mPropertyGridControl_InvalidValueException);
            this.mPropertyGridControl.Enter += new System.EventHandler(this.mPropertyGridControl_Enter);
            // 
            // mRepositoryItemCheckEdit
            // 
            this.mRepositoryItemCheckEdit.AutoHeight = false;
            this.mRepositoryItemCheckEdit.Name = "mRepositoryItemCheckEdit";
            // 
            // CustomPropertyGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mPropertyGridControl);
            this.Name = "CustomPropertyGridControl";
            this.Size = new System.Drawing.Size(307, 322);
            ((System.ComponentModel.ISupportInitialize)(this.mPropertyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemCheckEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private ExtendedPropertyGridControl mPropertyGridControl;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mRepositoryItemCheckEdit;
    }
}
