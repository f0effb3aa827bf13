/*
 * Shows four check boxes for the diagram display options, each starting from the matching flag of
 * the given configuration. Nothing is written back while the user clicks. OnOK copies all four
 * check states into that same configuration object at once, so closing the page without calling
 * OnOK leaves the configuration unchanged.
 */
using System.Windows.Forms;

using JaldaNex.StateMonitor.Component;

namespace JaldaNex.StateMonitor.Controls.Configuration
{
    /// <summary>
    /// Configuration page of the diagram: grid, sampling points, state labels and initial values.
    /// </summary>
    internal class DiagramConfigurationPage : UserControl
    {
        /// <summary>
        /// The configuration object passed to the constructor; OnOK writes into it directly rather
        /// than into a copy.
        /// </summary>
        private ComponentConfiguration mConfig;
        private CheckBox mCBShowGrid;
        private CheckBox mCBShowSamplingPoints;
        private CheckBox mCBShowStateLabels;
        private CheckBox mCBShowInitialValues;

        internal DiagramConfigurationPage(ComponentConfiguration conf)
        {
            mConfig = conf;
            // A top-down flow panel that fills the page stacks the check boxes vertically without
            // fixed positions.
            FlowLayoutPanel panel = new FlowLayoutPanel() { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            mCBShowGrid = new CheckBox() { Name = "mCBShowGrid", Text = "ShowGrid", AutoSize = true, Checked = conf.ShowGrid };
            mCBShowSamplingPoints = new CheckBox() { Name = "mCBShowSamplingPoints", Text = "ShowSamplingPoints", AutoSize = true, Checked = conf.ShowSamplingPoints };
            mCBShowStateLabels = new CheckBox() { Name = "mCBShowStateLabels", Text = "ShowStateLabels", AutoSize = true, Checked = conf.ShowStateLabels };
            mCBShowInitialValues = new CheckBox() { Name = "mCBShowInitialValues", Text = "ShowInitialValues", AutoSize = true, Checked = conf.ShowInitialValues };
            panel.Controls.AddRange(new Control[] { mCBShowGrid, mCBShowSamplingPoints, mCBShowStateLabels, mCBShowInitialValues });
            Controls.Add(panel);
        }

        /// <summary>
        /// Writes the page into the configuration.
        /// </summary>
        internal void OnOK()
        {
            // All four flags are overwritten every time, including those the user did not touch.
            mConfig.ShowGrid = mCBShowGrid.Checked;
            mConfig.ShowSamplingPoints = mCBShowSamplingPoints.Checked;
            mConfig.ShowStateLabels = mCBShowStateLabels.Checked;
            mConfig.ShowInitialValues = mCBShowInitialValues.Checked;
        }
    }
}
