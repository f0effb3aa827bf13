/*
 * Builds the buffer page's controls in code and moves values between them and a
 * TestTraceBufferSettings object. Each combo box's selected index is the mode number itself, with
 * index 4 as the custom entry. Choosing a memory mode enables the history size box only for
 * custom. SetSettings clamps incoming values into what the controls can show, and PageBufferCfg
 * reads them back through the internal properties.
 */
using System;
using System.Windows.Forms;
using Vector.Common.Forms;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// View of the buffer page: memory mode (short, middle, long, very long, custom with the history
    /// size), swap file mode and the sizes of the view and non-processed buffers.
    /// </summary>
    public class PageBufferCfgView : ConfigurationPageView
    {
        /// <summary>
        /// Index of the last entry in both combo boxes; SetSettings also uses it as the upper bound
        /// for the swap file mode.
        /// </summary>
        private const int CustomMode = 4;
        /// <summary>
        /// MinHistorySize and MaxHistoryLimit bound the history size box, and SetSettings clamps
        /// into the same range.
        /// </summary>
        private const int MinHistorySize = 10000;
        private const int MaxHistoryLimit = 50000;

        private ComboBox mMemoryMode;
        private ComboBox mSwapFileMode;
        private NumericUpDown mHistorySize;
        private Label mHistoryHint;
        private Label mViewBufferSize;
        private Label mNPBufferSize;

        public PageBufferCfgView()
            : base()
        {
            mMemoryMode = NewComboBox("mMemoryMode", 16);
            // The custom entry's format placeholder is filled with an empty string.
            mMemoryMode.Items.AddRange(new object[] { ResourcesTrace.SBMemoryShort, ResourcesTrace.SBMemoryMiddle, ResourcesTrace.SBMemoryLong, ResourcesTrace.SBMemoryVeryLong, String.Format(ResourcesTrace.SBMemoryCustom, "") });
            // Subscribed before the initial SelectedIndex is set below, so that assignment already
            // runs UpdateHistorySizeEnabled and leaves the history box disabled.
            mMemoryMode.SelectedIndexChanged += new EventHandler(mMemoryMode_SelectedIndexChanged);
            mHistorySize = new NumericUpDown();
            mHistorySize.Name = "mHistorySize";
            mHistorySize.Minimum = MinHistorySize;
            mHistorySize.Maximum = MaxHistoryLimit;
            mHistorySize.Location = new System.Drawing.Point(12, 44);
            mHistorySize.Width = 100;
            mHistoryHint = NewLabel(ResourcesTrace.MaxHistorySize, 120, 46);
            mSwapFileMode = NewComboBox("mSwapFileMode", 76);
            mSwapFileMode.Items.AddRange(new object[] { ResourcesTrace.SBSwapFileNone, ResourcesTrace.SBSwapFile4GB, ResourcesTrace.SBSwapFile50GB, ResourcesTrace.SBSwapFile200GB, String.Format(ResourcesTrace.SBSwapFileCustom, "") });
            mViewBufferSize = NewLabel(ResourcesTrace.ViewBufferSize, 12, 110);
            mNPBufferSize = NewLabel(ResourcesTrace.NPBufferSize, 12, 134);
            Controls.AddRange(new Control[] { mMemoryMode, mHistorySize, mHistoryHint, mSwapFileMode, mViewBufferSize, mNPBufferSize });
            // Moving from the initial index -1 to 0 raises SelectedIndexChanged.
            mMemoryMode.SelectedIndex = 0;
            mSwapFileMode.SelectedIndex = 0;
        }

        internal int MemoryMode
        {
            get { return mMemoryMode.SelectedIndex; }
        }

        internal int SwapFileMode
        {
            get { return mSwapFileMode.SelectedIndex; }
        }

        internal UInt64 MaxHistorySize
        {
            // The box's range keeps this value between 10000 and 50000.
            get { return (UInt64)mHistorySize.Value; }
        }

        internal ComboBox MemoryModeBox
        {
            get { return mMemoryMode; }
        }

        internal NumericUpDown HistorySizeBox
        {
            get { return mHistorySize; }
        }

        internal void SetSettings(TestTraceBufferSettings settings)
        {
            // Out-of-range modes are clamped: 7 becomes 4 (custom) and -1 becomes 0.
            mMemoryMode.SelectedIndex = Math.Max(0, Math.Min(CustomMode, settings.SBMemoryMode));
            mSwapFileMode.SelectedIndex = Math.Max(0, Math.Min(CustomMode, settings.SBSwapFileMode));
            // Clamped before assignment because NumericUpDown rejects values outside its range;
            // 5000 shows as 10000 and 60000 as 50000.
            mHistorySize.Value = Math.Max(MinHistorySize, Math.Min(MaxHistoryLimit, (decimal)settings.MaxHistorySize));
            // Every lowercase x in the resource text is replaced by the size.
            mViewBufferSize.Text = ResourcesTrace.ViewBufferSize.Replace("x", settings.ViewBufferSize.ToString());
            mNPBufferSize.Text = ResourcesTrace.NPBufferSize.Replace("x", settings.NPBufferSize.ToString());
            // Called directly because the memory mode index may not have changed, in which case no
            // event fires.
            UpdateHistorySizeEnabled();
        }

        private void mMemoryMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateHistorySizeEnabled();
        }

        /// <summary>
        /// The history size is entered only for the custom memory mode.
        /// </summary>
        private void UpdateHistorySizeEnabled()
        {
            mHistorySize.Enabled = (mMemoryMode.SelectedIndex == CustomMode);
            // The hint label follows the box's enabled state.
            mHistoryHint.Enabled = mHistorySize.Enabled;
        }

        private static ComboBox NewComboBox(string name, int y)
        {
            ComboBox box = new ComboBox();
            box.Name = name;
            // DropDownList allows only the listed entries, so SelectedIndex always maps to a mode
            // value.
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Location = new System.Drawing.Point(12, y);
            box.Width = 380;
            return box;
        }

        private static Label NewLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(x, y);
            return label;
        }
    }
}
