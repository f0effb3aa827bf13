namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
    using System.ComponentModel;

    public partial class DualPropertyControl
    {
        private IContainer components;

        private VerticalSplitControl mVerticalSplitControl;
        private CustomPropertyGridControl mLowerPropertyGrid;
        private CustomPropertyGridControl mUpperPropertyGrid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mVerticalSplitControl = new JaldaNex.LIN.InteractiveScheduler.View.Controls.VerticalSplitControl();
            this.mLowerPropertyGrid = new JaldaNex.LIN.InteractiveScheduler.View.Controls.CustomPropertyGridControl();
            this.mUpperPropertyGrid = new JaldaNex.LIN.InteractiveScheduler.View.Controls.CustomPropertyGridControl();
            this.mVerticalSplitControl.LowerPanel.SuspendLayout();
            this.mVerticalSplitControl.UpperPanel.SuspendLayout();
            this.mVerticalSplitControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // mVerticalSplitControl
            // 
            this.mVerticalSplitControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mVerticalSplitControl.Location = new System.Drawing.Point(0, 0);
            this.mVerticalSplitControl.LowerPanel.Controls.Add(this.mLowerPropertyGrid);
            this.mVerticalSplitControl.LowerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mVerticalSplitControl.LowerPanel.Location = new System.Drawing.Point(0, 359);
            this.mVerticalSplitControl.LowerPanel.Name = "LowerPanel";
            this.mVerticalSplitControl.LowerPanel.Size = new System.Drawing.Size(354, 200);
            this.mVerticalSplitControl.LowerPanel.TabIndex = 2;
            this.mVerticalSplitControl.LowerPanelHeight = 200;
            this.mVerticalSplitControl.Name = "mVerticalSplitControl";
            this.mVerticalSplitControl.Size = new System.Drawing.Size(354, 559);
            this.mVerticalSplitControl.TabIndex = 0;
            this.mVerticalSplitControl.UpperPanel.Controls.Add(this.mUpperPropertyGrid);
            this.mVerticalSplitControl.UpperPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mVerticalSplitControl.UpperPanel.Location = new System.Drawing.Point(0, 0);
            this.mVerticalSplitControl.UpperPanel.Name = "UpperPanel";
            this.mVerticalSplitControl.UpperPanel.Size = new System.Drawing.Size(354, 351);
            this.mVerticalSplitControl.UpperPanel.TabIndex = 0;
            // 
            // mLowerPropertyGrid
            // 
            this.mLowerPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mLowerPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.mLowerPropertyGrid.Name = "mLowerPropertyGrid";
            this.mLowerPropertyGrid.Size = new System.Drawing.Size(354, 200);
            this.mLowerPropertyGrid.TabIndex = 0;
            // 
            // mUpperPropertyGrid
            // 
            this.mUpperPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mUpperPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.mUpperPropertyGrid.Name = "mUpperPropertyGrid";
            this.mUpperPropertyGrid.Size = new System.Drawing.Size(354, 351);
            this.mUpperPropertyGrid.TabIndex = 0;
            // 
            // DualPropertyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mVerticalSplitControl);
            this.Name = "DualPropertyControl";
            this.Size = new System.Drawing.Size(354, 559);
            this.mVerticalSplitControl.LowerPanel.ResumeLayout(false);
            this.mVerticalSplitControl.UpperPanel.ResumeLayout(false);
            this.mVerticalSplitControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
