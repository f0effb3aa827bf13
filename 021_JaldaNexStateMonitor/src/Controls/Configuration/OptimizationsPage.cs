/*
 * Loads the sampling optimisation flag, the memory per signal and the view update interval from a
 * configuration into a check box and two bounded number fields. OnOK writes them back. The whole
 * panel is disabled while the state monitor reports a running measurement, so the user cannot edit
 * then. Stored values are clamped into each field's range on load, because a NumericUpDown rejects
 * a Value outside Minimum and Maximum with an exception.
 */
using System;
using System.Windows.Forms;

using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Interfaces;

namespace JaldaNex.StateMonitor.Controls.Configuration
{
    /// <summary>
    /// Configuration page of the optimizations: sampling reduction, memory per item and the view
    /// update interval. They can't be changed while the measurement runs.
    /// </summary>
    internal class OptimizationsPage : UserControl
    {
        private ComponentConfiguration mConfig;
        private CheckBox mCBSamplingsOptimization;
        private NumericUpDown mNumMemoryPerSignal;
        private NumericUpDown mNumViewUpdateInterval;

        internal OptimizationsPage(IStateMonitor sm, ComponentConfiguration conf)
        {
            mConfig = conf;
            // Enabled is read only once, here; if the measurement starts or stops while the page
            // is open, the panel keeps its initial state.
            FlowLayoutPanel panel = new FlowLayoutPanel() { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Enabled = !sm.MeasurementRunning };
            mCBSamplingsOptimization = new CheckBox() { Name = "mCBSamplingsOptimization", Text = "SamplingsOptimization", AutoSize = true, Checked = conf.SamplingsOptimization };
            mNumMemoryPerSignal = new NumericUpDown() { Name = "mNumMemoryPerSignal", Minimum = 1, Maximum = 1024 };
            // Clamps into 1..1024: a stored 2000 is shown as 1024 and a stored 0 as 1.
            mNumMemoryPerSignal.Value = Math.Max(mNumMemoryPerSignal.Minimum, Math.Min(mNumMemoryPerSignal.Maximum, conf.MemoryPerSignal));
            mNumViewUpdateInterval = new NumericUpDown() { Name = "mNumViewUpdateInterval", Minimum = 10, Maximum = 10000 };
            // Clamps into 10..10000: a stored 5 is shown as 10.
            mNumViewUpdateInterval.Value = Math.Max(mNumViewUpdateInterval.Minimum, Math.Min(mNumViewUpdateInterval.Maximum, conf.ViewUpdateInterval));
            panel.Controls.AddRange(new Control[]
            {
                mCBSamplingsOptimization,
                new Label() { Text = "MemoryPerSignal", AutoSize = true }, mNumMemoryPerSignal,
                new Label() { Text = "ViewUpdateInterval", AutoSize = true }, mNumViewUpdateInterval
            });
            Controls.Add(panel);
        }

        /// <summary>
        /// Writes the page into the configuration.
        /// </summary>
        internal void OnOK()
        {
            // OnOK also runs when the panel was disabled; it then writes back the loaded values,
            // which are clamped when they were out of range (for example 2000 becomes 1024).
            mConfig.SamplingsOptimization = mCBSamplingsOptimization.Checked;
            // The decimal field value is always a whole number within its range, so the cast to
            // int cannot overflow.
            mConfig.MemoryPerSignal = (int)mNumMemoryPerSignal.Value;
            mConfig.ViewUpdateInterval = (int)mNumViewUpdateInterval.Value;
        }
    }
}
