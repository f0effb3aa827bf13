namespace JaldaNex.VisualSequencer.GUI
{
    partial class ByteArrayEditor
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
            this.mDataGridViewBytes = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.mDataGridViewBytes)).BeginInit();
            this.SuspendLayout();
            // 
            // mDataGridViewBytes
            // 
            this.mDataGridViewBytes.AllowUserToAddRows = false;
            this.mDataGridViewBytes.AllowUserToDeleteRows = false;
            this.mDataGridViewBytes.AllowUserToResizeColumns = false;
            this.mDataGridViewBytes.AllowUserToResizeRows = false;
            this.mDataGridViewBytes.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
            this.mDataGridViewBytes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mDataGridViewBytes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mDataGridViewBytes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mDataGridViewBytes.Location = new System.Drawing.Point(0, 0);
            this.mDataGridViewBytes.Margin = new System.Windows.Forms.Padding(0);
            this.mDataGridViewBytes.MultiSelect = false;
            this.mDataGridViewBytes.Name = "mDataGridViewBytes";
            this.mDataGridViewBytes.RowHeadersWidth = 20;
            this.mDataGridViewBytes.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.mDataGridViewBytes.Size = new System.Drawing.Size(270, 200);
            this.mDataGridViewBytes.TabIndex = 0;
            this.mDataGridViewBytes.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBytes_CellEndEdit);
            this.mDataGridViewBytes.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvBytes_CellValidating);
            this.mDataGridViewBytes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvBytes_KeyUp);
            // 
            // ByteArrayEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.mDataGridViewBytes);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ByteArrayEditor";
            this.Size = new System.Drawing.Size(270, 200);
            this.SizeChanged += new System.EventHandler(this.ByteArrayEditor_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.mDataGridViewBytes)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView mDataGridViewBytes;
    }
}
