namespace Vector.Common.Forms
{
  partial class LoadingIndicator
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.mLabel = new System.Windows.Forms.Label();
      this.mLoadingIndicator = new Vector.Common.DevExpress.LoadingIndicatorItem();
      ( (System.ComponentModel.ISupportInitialize)( this.mLoadingIndicator.Properties ) ).BeginInit();
      this.SuspendLayout();
      // 
      // mLabel
      // 
      this.mLabel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mLabel.Location = new System.Drawing.Point( 30, 0 );
      this.mLabel.Name = "mLabel";
      this.mLabel.Size = new System.Drawing.Size( 185, 30 );
      this.mLabel.TabIndex = 1;
      this.mLabel.Text = "Text";
      this.mLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // mLoadingIndicator
      // 
      this.mLoadingIndicator.Dock = System.Windows.Forms.DockStyle.Left;
      this.mLoadingIndicator.EditValue = 0;
      this.mLoadingIndicator.Location = new System.Drawing.Point( 0, 0 );
      this.mLoadingIndicator.MinimumSize = new System.Drawing.Size( 14, 14 );
      this.mLoadingIndicator.Name = "mLoadingIndicator";
      this.mLoadingIndicator.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.mLoadingIndicator.Properties.ColorMode = Vector.Common.DevExpress.IndicatorColors.VectorRed;
      this.mLoadingIndicator.Properties.IsActive = false;
      this.mLoadingIndicator.Properties.LookAndFeel.SkinName = "Office 2013";
      this.mLoadingIndicator.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
      this.mLoadingIndicator.Properties.SegmentSize = Vector.Common.DevExpress.SegmentSize.Medium;
      this.mLoadingIndicator.Size = new System.Drawing.Size( 30, 30 );
      this.mLoadingIndicator.TabIndex = 0;
      // 
      // LoadingIndicator
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add( this.mLabel );
      this.Controls.Add( this.mLoadingIndicator );
      this.MaximumSize = new System.Drawing.Size( 1024, 54 );
      this.MinimumSize = new System.Drawing.Size( 20, 16 );
      this.Name = "LoadingIndicator";
      this.Size = new System.Drawing.Size( 215, 30 );
      this.Resize += new System.EventHandler( this.LoadingIndicator_Resize );
      ( (System.ComponentModel.ISupportInitialize)( this.mLoadingIndicator.Properties ) ).EndInit();
      this.ResumeLayout( false );

    }

    #endregion

    private Vector.Common.DevExpress.LoadingIndicatorItem mLoadingIndicator;
    private System.Windows.Forms.Label mLabel;
  }
}
