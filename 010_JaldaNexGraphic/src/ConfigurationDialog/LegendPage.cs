using System;
using System.Windows.Forms;
using Vector.Common.Forms;

namespace JaldaNex.Graphic.ConfigurationDialog
{
    /// <summary>
    /// Configuration page for legend settings
    /// </summary>
    public partial class LegendPage : ConfigurationPageView
    {
        private LegendPageController mController;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller">Controller of this page.</param>
        public LegendPage(LegendPageController controller)
        {
            mController = controller;
            InitializeComponent();
        }

        /// <summary>
        /// Set legend configuration data in user interface .
        /// </summary>
        /// <param name="data">Legend configuration data.</param>
        internal void SetData(LegendDataNet data)
        {
            mChkShowDetailsInNameColumn.Checked = data.ShowDetailsInNameColumn;
            // The two radio buttons form one boolean. Exactly one of them is checked, so GetData
            // can read the value from mRbShowColumnsAlways alone.
            if (data.ShowMeasurementColumnAlways)
            {
                mRbShowColumnsAlways.Checked = true;
            }
            else
            {
                mRbShowColumnsWhenMeasurementDataIsShown.Checked = true;
            }
        }

        /// <summary>
        /// Get input form user interface.
        /// </summary>
        /// <param name="data">Input from user interface.</param>
        internal void GetData(ref LegendDataNet data)
        {
            // Only the two legend fields are written. Any other field of data keeps the value the
            // caller passed in.
            data.ShowDetailsInNameColumn = mChkShowDetailsInNameColumn.Checked;
            data.ShowMeasurementColumnAlways = mRbShowColumnsAlways.Checked;
        }

        private void mBtnFont_Click(object sender, EventArgs e)
        {
            // The font is edited through the host, not through this page's data, so it is not part
            // of GetData or SetData.
            mController.ShowFontDialog();
        }
    }
}
