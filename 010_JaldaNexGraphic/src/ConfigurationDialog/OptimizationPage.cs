/*
 * Edits the refresh settings of an OptimizationDataNet. SetData loads the limits, the time and the
 * checkbox from the data. GetData writes back only the checkbox state and the time. The checkbox
 * enables or disables the numeric field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vector.Common.Forms;

namespace JaldaNex.Graphic.ConfigurationDialog
{
    /// <summary>
    /// Configuration page for the refresh of the graphic: the host's automatic refresh or a
    /// user-defined refresh time within the host's limits.
    /// </summary>
    public class OptimizationPage : ConfigurationPageView
    {
        private CheckBox mChkUserDefinedRefresh;
        private NumericUpDown mNumRefreshTime;
        private Label mLblRefreshTime;

        /// <summary>
        /// Constructor
        /// </summary>
        public OptimizationPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set optimization data in user interface; the refresh time is kept within its limits.
        /// </summary>
        internal void SetData(OptimizationDataNet data)
        {
            mNumRefreshTime.Minimum = data.MinRefreshTime;
            // Maximum is raised to Minimum if lower: with min 100 and max 50 the range is 100 to
            // 100.
            mNumRefreshTime.Maximum = Math.Max(data.MinRefreshTime, data.MaxRefreshTime);
            // Clamping keeps Value in range, which NumericUpDown requires; with range 10 to 1000,
            // 5 becomes 10 and 2000 becomes 1000.
            mNumRefreshTime.Value = Math.Min(mNumRefreshTime.Maximum, Math.Max(mNumRefreshTime.Minimum, data.RefreshTime));
            mChkUserDefinedRefresh.Checked = data.UserDefinedRefresh;
            // Set here because CheckedChanged fires only when Checked actually changes value.
            mNumRefreshTime.Enabled = data.UserDefinedRefresh;
        }

        /// <summary>
        /// Get input form user interface; other fields of data keep their values.
        /// </summary>
        internal void GetData(OptimizationDataNet data)
        {
            data.UserDefinedRefresh = mChkUserDefinedRefresh.Checked;
            // Value is a decimal; the cast to long drops any fraction.
            data.RefreshTime = (long)mNumRefreshTime.Value;
        }

        private void mChkUserDefinedRefresh_CheckedChanged(object sender, EventArgs e)
        {
            mNumRefreshTime.Enabled = mChkUserDefinedRefresh.Checked;
        }

        private void InitializeComponent()
        {
            this.mChkUserDefinedRefresh = new CheckBox();
            this.mLblRefreshTime = new Label();
            this.mNumRefreshTime = new NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.mNumRefreshTime)).BeginInit();
            this.SuspendLayout();
            this.mChkUserDefinedRefresh.AutoSize = true;
            this.mChkUserDefinedRefresh.Location = new Point(12, 12);
            this.mChkUserDefinedRefresh.Name = "mChkUserDefinedRefresh";
            this.mChkUserDefinedRefresh.Text = "UserDefinedRefresh";
            this.mChkUserDefinedRefresh.CheckedChanged += new EventHandler(this.mChkUserDefinedRefresh_CheckedChanged);
            this.mLblRefreshTime.AutoSize = true;
            this.mLblRefreshTime.Location = new Point(28, 42);
            this.mLblRefreshTime.Name = "mLblRefreshTime";
            this.mLblRefreshTime.Text = "RefreshTime";
            this.mNumRefreshTime.Location = new Point(140, 40);
            this.mNumRefreshTime.Name = "mNumRefreshTime";
            this.mNumRefreshTime.Size = new Size(100, 20);
            this.Controls.Add(this.mChkUserDefinedRefresh);
            this.Controls.Add(this.mLblRefreshTime);
            this.Controls.Add(this.mNumRefreshTime);
            this.Name = "OptimizationPage";
            ((System.ComponentModel.ISupportInitialize)(this.mNumRefreshTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
