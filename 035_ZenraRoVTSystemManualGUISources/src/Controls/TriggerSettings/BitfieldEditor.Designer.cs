namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.TriggerSettings
{
    partial class BitfieldEditor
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
            this.mTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // mTablePanel
            // 
            this.mTablePanel.ColumnCount = 1;
            this.mTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTablePanel.Location = new System.Drawing.Point(0, 0);
            this.mTablePanel.Name = "mTablePanel";
            this.mTablePanel.RowCount = 1;
            this.mTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.mTablePanel.Size = new System.Drawing.Size(242, 58);
            this.mTablePanel.TabIndex = 1;
            // 
            // BitfieldEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTablePanel);
            this.Name = "BitfieldEditor";
            this.Size = new System.Drawing.Size(242, 58);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel mTablePanel;
    }
}
