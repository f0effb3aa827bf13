namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.SpiControls
{
    partial class FrequencyEdit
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
            this.mCbxUnit = new System.Windows.Forms.ComboBox();
            this.mNumFlex = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.mNumFlex)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mCbxUnit
            // 
            this.mCbxUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mCbxUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCbxUnit.FormattingEnabled = true;
            this.mCbxUnit.Items.AddRange(new object[] {
            "MHz",
            "kHz",
            "Hz"});
            this.mCbxUnit.Location = new System.Drawing.Point(157, 3);
            this.mCbxUnit.Name = "mCbxUnit";
            this.mCbxUnit.Size = new System.Drawing.Size(51, 21);
            this.mCbxUnit.TabIndex = 1;
            this.mCbxUnit.SelectedIndexChanged += new System.EventHandler(this.OnMCbxUnitSelectedIndexChanged);
            // 
            // mNumFlex
            // 
            this.mNumFlex.DecimalPlaces = 1;
            this.mNumFlex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mNumFlex.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.mNumFlex.Location = new System.Drawing.Point(3, 3);
            this.mNumFlex.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.mNumFlex.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.mNumFlex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.mNumFlex.Name = "mNumFlex";
            this.mNumFlex.Size = new System.Drawing.Size(151, 20);
            this.mNumFlex.TabIndex = 0;
            this.mNumFlex.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.mNumFlex.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.mNumFlex.ValueChanged += new System.EventHandler(this.OnMNumFlexValueChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.mCbxUnit, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.mNumFlex, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(211, 91);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // FrequencyEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FrequencyEdit";
            this.Size = new System.Drawing.Size(211, 91);
            ((System.ComponentModel.ISupportInitialize)(this.mNumFlex)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ComboBox mCbxUnit;
        private System.Windows.Forms.NumericUpDown mNumFlex;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
