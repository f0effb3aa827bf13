namespace ZenraRo.XCPConfigurator.Views.DeviceView
{
  partial class VPropertyGridCCP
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
      this.mPropertyGrid = new DevExpress.XtraVerticalGrid.PropertyGridControl();
      ((System.ComponentModel.ISupportInitialize)(this.mPropertyGrid)).BeginInit();
      this.SuspendLayout();
      // 
      // mPropertyGrid
      // 
      this.mPropertyGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.mPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mPropertyGrid.Location = new System.Drawing.Point(0, 0);
      this.mPropertyGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
      this.mPropertyGrid.LookAndFeel.UseDefaultLookAndFeel = false;
      this.mPropertyGrid.LookAndFeel.UseWindowsXPTheme = true;
      this.mPropertyGrid.Name = "mPropertyGrid";
      this.mPropertyGrid.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
      this.mPropertyGrid.OptionsBehavior.ResizeRowHeaders = false;
      this.mPropertyGrid.OptionsBehavior.ResizeRowValues = false;
      this.mPropertyGrid.OptionsView.MaxRowAutoHeight = 20;
      this.mPropertyGrid.OptionsView.MinRowAutoHeight = 20;
      this.mPropertyGrid.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.Default;
      this.mPropertyGrid.Size = new System.Drawing.Size(306, 194);
      this.mPropertyGrid.TabIndex = 1;
      this.mPropertyGrid.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.ExplorerBar;
      // 
      // VPropertyGridCCP
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.mPropertyGrid);
      this.Name = "VPropertyGridCCP";
      this.Size = new System.Drawing.Size(306, 194);
      ((System.ComponentModel.ISupportInitialize)(this.mPropertyGrid)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraVerticalGrid.PropertyGridControl mPropertyGrid;

  }
}
