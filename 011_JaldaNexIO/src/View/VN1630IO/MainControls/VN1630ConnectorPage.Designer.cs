using System.Drawing;
using System.Windows.Forms;
using JaldaNex.IO.View.VectorGraphics.Common;
using JaldaNex.IO.View.VN1630IO.VectorDrawings;

namespace JaldaNex.IO.View.VN1630IO.MainControls
{
    partial class VN1630ConnectorPage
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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mVectorCanvas = new JaldaNex.IO.View.VectorGraphics.Common.VectorCanvas();
            this.SuspendLayout();
            // 
            // mVectorCanvas
            // 
            this.mVectorCanvas.CanvasBorder = 8F;
            this.mVectorCanvas.CanvasHeight = 900F;
            this.mVectorCanvas.CanvasWidth = 1400F;
            this.mVectorCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mVectorCanvas.DrawingDataSource = null;
            this.mVectorCanvas.Location = new System.Drawing.Point(0, 0);
            this.mVectorCanvas.Name = "mVectorCanvas";
            this.mVectorCanvas.Size = new System.Drawing.Size(724, 568);
            this.mVectorCanvas.TabIndex = 1;
            // 
            // VN1630ConnectorPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mVectorCanvas);
            this.Name = "VN1630ConnectorPage";
            this.Size = new System.Drawing.Size(724, 568);
            this.ResumeLayout(false);
        }
        #endregion
        private VectorCanvas mVectorCanvas;
    }
}
