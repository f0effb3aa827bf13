/*
 * A one-line control that shows a chip select number and slave name and binds three numeric fields
 * to a SpiSlaveConfig. Setting BoundSlaveConfig creates the bindings and loads the fields. Setting
 * ChipSelectLineIndex only updates the label, so the two can be set in either order.
 */
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using ZenraRo.SensorConfigurator.Source.UI.Common.DataBindings;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.SpiControls
{
    /// <summary>
    /// One row of the SPI master page: the chip select line of a slave with its clock frequency
    /// and the wait times around the chip select.
    /// </summary>
    internal class SpiSlaveConfigControl : UserControl
    {
        /// <summary>
        /// Bindings are added only by the BoundSlaveConfig setter.
        /// </summary>
        private readonly DataBindingManager mBindings = new DataBindingManager();
        private SpiSlaveConfig mBoundSlaveConfig;
        private uint mChipSelectLineIndex;

        private Label mLblSlave;
        private NumericUpDown mNumFrequency;
        private NumericUpDown mNumWaitAfterActive;
        private NumericUpDown mNumWaitBeforeInactive;

        public SpiSlaveConfigControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The number of the chip select line the slave hangs on (1-based).
        /// </summary>
        public uint ChipSelectLineIndex
        {
            get { return mChipSelectLineIndex; }
            set
            {
                mChipSelectLineIndex = value;
                // The label is rebuilt from the new index and the bound slave's name.
                UpdateLabel();
            }
        }

        /// <summary>
        /// The slave whose settings the row shows and edits.
        /// </summary>
        public SpiSlaveConfig BoundSlaveConfig
        {
            get { return mBoundSlaveConfig; }
            set
            {
                mBoundSlaveConfig = value;
                // The lambdas read mBoundSlaveConfig when they run, so they act on whichever
                // config was assigned last.
                mBindings.AddDataBinding(new DataBinding<uint>(mNumFrequency, v => mBoundSlaveConfig.ClockFrequencyHz = v, () => mBoundSlaveConfig.ClockFrequencyHz));
                mBindings.AddDataBinding(new DataBinding<double>(mNumWaitAfterActive, v => mBoundSlaveConfig.WaitTimeAfterCsActiveUs = v, () => mBoundSlaveConfig.WaitTimeAfterCsActiveUs));
                mBindings.AddDataBinding(new DataBinding<double>(mNumWaitBeforeInactive, v => mBoundSlaveConfig.WaitTimeBeforeCsInactiveUs = v, () => mBoundSlaveConfig.WaitTimeBeforeCsInactiveUs));
                // Loads the three fields from the newly bound config.
                mBindings.RefreshGuiSettings();
                UpdateLabel();
            }
        }

        private void UpdateLabel()
        {
            // Index 2 with a slave named X gives "CS2: X"; with no config bound, only "CS2: " is
            // shown.
            mLblSlave.Text = "CS" + mChipSelectLineIndex + ": " + (mBoundSlaveConfig != null ? mBoundSlaveConfig.Name : "");
        }

        /// <summary>
        /// The label, frequency and two wait times sit left to right in one row that does not wrap;
        /// the frequency has no decimals and the wait times have two.
        /// </summary>
        private void InitializeComponent()
        {
            var table = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            mLblSlave = new Label { AutoSize = false, Width = 160, Name = "mLblSlave" };
            mNumFrequency = new NumericUpDown { Maximum = 100000000, Width = 100, Name = "mNumFrequency" };
            mNumWaitAfterActive = new NumericUpDown { Maximum = 100000, DecimalPlaces = 2, Width = 80, Name = "mNumWaitAfterActive" };
            mNumWaitBeforeInactive = new NumericUpDown { Maximum = 100000, DecimalPlaces = 2, Width = 80, Name = "mNumWaitBeforeInactive" };
            table.Controls.Add(mLblSlave);
            table.Controls.Add(mNumFrequency);
            table.Controls.Add(mNumWaitAfterActive);
            table.Controls.Add(mNumWaitBeforeInactive);
            Controls.Add(table);
            Height = 30;
            Name = "SpiSlaveConfigControl";
        }
    }
}
