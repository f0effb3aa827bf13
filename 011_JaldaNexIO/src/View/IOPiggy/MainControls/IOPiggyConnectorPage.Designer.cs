namespace JaldaNex.IO.View.IOPiggy.MainControls
{
    partial class IOPiggyConnectorPage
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.mVectorCanvas = new JaldaNex.IO.View.VectorGraphics.Common.VectorCanvas();
            this.SuspendLayout();
            // 
            // mVectorCanvas
            // 
            this.mVectorCanvas.CanvasBorder = 0F;
            this.mVectorCanvas.CanvasHeight = 900F;
            this.mVectorCanvas.CanvasWidth = 1400F;
            this.mVectorCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mVectorCanvas.DrawingDataSource = null;
            this.mVectorCanvas.Location = new System.Drawing.Point(0, 0);
            this.mVectorCanvas.Name = "mVectorCanvas";
            this.mVectorCanvas.Size = new System.Drawing.Size(764, 461);
            this.mVectorCanvas.TabIndex = 0;
            // 
            // IOPiggyConnectorPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mVectorCanvas);
            this.Name = "IOPiggyConnectorPage";
            this.Size = new System.Drawing.Size(764, 461);
            this.ResumeLayout(false);
        }

        #endregion

        private JaldaNex.IO.View.VectorGraphics.Common.VectorCanvas mVectorCanvas;
    }
}
