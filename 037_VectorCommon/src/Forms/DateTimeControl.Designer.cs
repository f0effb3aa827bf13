namespace Vector.Common.Forms
{
    partial class DateTimeControl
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mTableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.mTextBox = new System.Windows.Forms.TextBox();
            this.mDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.mTableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTableLayoutPanelMain
            // 
            this.mTableLayoutPanelMain.AutoSize = true;
            this.mTableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mTableLayoutPanelMain.ColumnCount = 2;
            this.mTableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mTableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.mTableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mTableLayoutPanelMain.Controls.Add(this.mTextBox, 0, 0);
            this.mTableLayoutPanelMain.Controls.Add(this.mDateTimePicker, 1, 0);
            this.mTableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.mTableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.mTableLayoutPanelMain.Name = "mTableLayoutPanelMain";
            this.mTableLayoutPanelMain.RowCount = 1;
            this.mTableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mTableLayoutPanelMain.Size = new System.Drawing.Size(193, 20);
            this.mTableLayoutPanelMain.TabIndex = 0;
            // 
            // mTextBox
            // 
            this.mTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTextBox.Location = new System.Drawing.Point(0, 0);
            this.mTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.mTextBox.Name = "mTextBox";
            this.mTextBox.Size = new System.Drawing.Size(89, 20);
            this.mTextBox.TabIndex = 0;
            this.mTextBox.Leave += new System.EventHandler(this.UserTime_Validating);
            // 
            // mDateTimePicker
            // 
            this.mDateTimePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.mDateTimePicker.Location = new System.Drawing.Point(92, 0);
            this.mDateTimePicker.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.mDateTimePicker.Name = "mDateTimePicker";
            this.mDateTimePicker.Size = new System.Drawing.Size(101, 20);
            this.mDateTimePicker.TabIndex = 1;
            this.mDateTimePicker.Value = new System.DateTime(1847, 1, 1, 0, 0, 0, 0);
            this.mDateTimePicker.Leave += new System.EventHandler(this.UserTime_Validating);
            // 
            // DateTimeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.mTableLayoutPanelMain);
            this.Name = "DateTimeControl";
            this.Size = new System.Drawing.Size(193, 20);
            this.mTableLayoutPanelMain.ResumeLayout(false);
            this.mTableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanelMain;
        private System.Windows.Forms.TextBox mTextBox;
        private System.Windows.Forms.DateTimePicker mDateTimePicker;
    }
}
