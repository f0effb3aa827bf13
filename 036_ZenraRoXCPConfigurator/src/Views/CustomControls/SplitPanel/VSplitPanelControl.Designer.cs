namespace ZenraRo.XCPConfigurator.Views.CustomControls.SplitPanel
{
    partial class VSplitPanelControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mPanelLeft = new ZenraRo.XCPConfigurator.Views.CustomControls.SplitPanel.VDoubleBufferedPanel();
            this.mSplitter = new Vector.Common.Forms.ExpandableSplitter();
            this.mPanelRight = new ZenraRo.XCPConfigurator.Views.CustomControls.SplitPanel.VDoubleBufferedPanel();
            this.SuspendLayout();
            // 
            // mPanelLeft
            // 
            this.mPanelLeft.BackColor = System.Drawing.SystemColors.Window;
            this.mPanelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.mPanelLeft.Location = new System.Drawing.Point(0, 0);
            this.mPanelLeft.Name = "mPanelLeft";
            this.mPanelLeft.Size = new System.Drawing.Size(200, 390);
            this.mPanelLeft.TabIndex = 0;
            // 
            // mSplitter
            // 
            this.mSplitter.BackColor = System.Drawing.SystemColors.Control;
            this.mSplitter.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
            this.mSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedShadow;
            this.mSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedShadow;
            this.mSplitter.ExpandableControl = this.mPanelLeft;
            this.mSplitter.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedShadow;
            this.mSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.mSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.mSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.mSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.mSplitter.GripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.mSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedShadow;
            this.mSplitter.HotBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.mSplitter.HotBackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.mSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedShadow;
            this.mSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedShadow;
            this.mSplitter.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedShadow;
            this.mSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.mSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.mSplitter.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedShadow;
            this.mSplitter.HotGripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.mSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedShadow;
            this.mSplitter.Location = new System.Drawing.Point(200, 0);
            this.mSplitter.Name = "mSplitter";
            this.mSplitter.Size = new System.Drawing.Size(8, 390);
            this.mSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.mSplitter.TabIndex = 2;
            this.mSplitter.TabStop = false;
            // 
            // mPanelRight
            // 
            this.mPanelRight.BackColor = System.Drawing.SystemColors.Window;
            this.mPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPanelRight.Location = new System.Drawing.Point(208, 0);
            this.mPanelRight.Name = "mPanelRight";
            this.mPanelRight.Size = new System.Drawing.Size(348, 390);
            this.mPanelRight.TabIndex = 3;
            // 
            // VSplitPanelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mPanelRight);
            this.Controls.Add(this.mSplitter);
            this.Controls.Add(this.mPanelLeft);
            this.Name = "VSplitPanelControl";
            this.Size = new System.Drawing.Size(556, 390);
            this.ResumeLayout(false);

        }

        #endregion

        private VDoubleBufferedPanel mPanelLeft;
        private Vector.Common.Forms.ExpandableSplitter mSplitter;
        private VDoubleBufferedPanel mPanelRight;

    }
}
