/*
 * Handles edits on the SENT ECU settings page. Each numeric or combo change marks the document
 * modified and then refreshes the signal tree through UpdateSignalTree.
 */
using System;
using System.Windows.Forms;
using JaldaNex.Sensor.Serializer;
using SK = JaldaNex.Sensor.Serializer.Constants;

namespace ZenraRo.SensorConfigurator
{
    public partial class SettingsPageEcuSent : SettingsTabPage
    {
        // inherits SettingsTabPage => Init()
        #region Main

        /// <summary>
        /// Constructor for ECU settings
        /// </summary>
        public SettingsPageEcuSent()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        private void IndividualControl_mNum_ValueChanged(object sender, EventArgs e)
        {
            SetDocumentModified(true);
            UpdateSignalTree();
        }

        private void IndividualControl_mCbx_Changed(object sender, EventArgs e)
        {
            SetDocumentModified(true);
            UpdateSignalTree();
        }

        #endregion
    }
}
