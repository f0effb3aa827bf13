namespace JaldaNex.Trace
{
    partial class PredefFilterGroup
    {
        private System.ComponentModel.IContainer components;
        private ScalableExpandablePanel mExpandablePanelIntern;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.mExpandablePanelIntern = new ScalableExpandablePanel();
            this.SuspendLayout();
            // 
            // mExpandablePanelIntern
            // 
            this.mExpandablePanelIntern.AnimationTime = 0;
            this.mExpandablePanelIntern.CanvasColor = System.Drawing.SystemColors.Control;
            this.mExpandablePanelIntern.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mExpandablePanelIntern.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mExpandablePanelIntern.Location = new System.Drawing.Point(0, 0);
            this.mExpandablePanelIntern.Name = "mExpandablePanelIntern";
            this.mExpandablePanelIntern.Size = new System.Drawing.Size(199, 105);
            this.mExpandablePanelIntern.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mExpandablePanelIntern.Style.BackColor1.Color = System.Drawing.SystemColors.Window;
            this.mExpandablePanelIntern.Style.BackColor2.Color = System.Drawing.SystemColors.Window;
            this.mExpandablePanelIntern.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.mExpandablePanelIntern.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mExpandablePanelIntern.Style.GradientAngle = 90;
            this.mExpandablePanelIntern.TabIndex = 0;
            this.mExpandablePanelIntern.TitleStyle.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
            this.mExpandablePanelIntern.TitleStyle.BackColor2.Color = System.Drawing.SystemColors.ControlLight;
            this.mExpandablePanelIntern.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mExpandablePanelIntern.TitleStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.mExpandablePanelIntern.TitleStyle.GradientAngle = 90;
            this.mExpandablePanelIntern.TitleStyle.MarginLeft = 23;
            this.mExpandablePanelIntern.TitleText = "Title Bar";
            this.mExpandablePanelIntern.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.mExpandablePanelIntern_ExpandedChanged);
            this.mExpandablePanelIntern.SizeChanged += new System.EventHandler(this.mExpandablePanelIntern_SizeChanged);
            // 
            // PredefFilterGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mExpandablePanelIntern);
            this.DoubleBuffered = true;
            this.Name = "PredefFilterGroup";
            this.Size = new System.Drawing.Size(199, 105);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
