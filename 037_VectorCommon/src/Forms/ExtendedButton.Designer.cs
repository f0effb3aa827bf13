namespace Vector.Common.Forms
{
  partial class ExtendedButton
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
      this.mPanel = new DevComponents.DotNetBar.PanelEx();
      this.mImage = new System.Windows.Forms.PictureBox();
      this.mPanel.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.mImage ) ).BeginInit();
      this.SuspendLayout();
      // 
      // mPanel
      // 
      this.mPanel.CanvasColor = System.Drawing.SystemColors.Control;
      this.mPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.mPanel.Controls.Add( this.mImage );
      this.mPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mPanel.Location = new System.Drawing.Point( 0, 0 );
      this.mPanel.Margin = new System.Windows.Forms.Padding( 0 );
      this.mPanel.Name = "mPanel";
      this.mPanel.Size = new System.Drawing.Size( 301, 24 );
      this.mPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.mPanel.Style.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
      this.mPanel.Style.BackColor2.Color = System.Drawing.SystemColors.ControlLight;
      this.mPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.mPanel.Style.BorderColor.Color = System.Drawing.SystemColors.ControlLight;
      this.mPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.mPanel.Style.GradientAngle = 90;
      this.mPanel.StyleMouseDown.BackColor1.Color = System.Drawing.SystemColors.ButtonHighlight;
      this.mPanel.StyleMouseDown.BackColor2.Color = System.Drawing.SystemColors.ButtonFace;
      this.mPanel.StyleMouseDown.BorderColor.Color = System.Drawing.SystemColors.ControlLight;
      this.mPanel.StyleMouseOver.BackColor1.Color = System.Drawing.SystemColors.ButtonHighlight;
      this.mPanel.StyleMouseOver.BackColor2.Color = System.Drawing.SystemColors.ButtonFace;
      this.mPanel.StyleMouseOver.BorderColor.Color = System.Drawing.SystemColors.ControlLight;
      this.mPanel.TabIndex = 2;
      this.mPanel.MouseUp += new System.Windows.Forms.MouseEventHandler( this.mPanel_MouseUp );
      // 
      // mImage
      // 
      this.mImage.Location = new System.Drawing.Point( 142, 4 );
      this.mImage.Name = "mImage";
      this.mImage.Size = new System.Drawing.Size( 16, 16 );
      this.mImage.TabIndex = 0;
      this.mImage.TabStop = false;
      this.mImage.MouseUp += new System.Windows.Forms.MouseEventHandler( this.mPanel_MouseUp );
      // 
      // ExtendedButton
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add( this.mPanel );
      this.Name = "ExtendedButton";
      this.Size = new System.Drawing.Size( 301, 24 );
      this.SizeChanged += new System.EventHandler( this.AdditionalButton_SizeChanged );
      this.mPanel.ResumeLayout( false );
      ( (System.ComponentModel.ISupportInitialize)( this.mImage ) ).EndInit();
      this.ResumeLayout( false );

    }

    #endregion

    private DevComponents.DotNetBar.PanelEx mPanel;
    private System.Windows.Forms.PictureBox mImage;
  }
}
