/*
 * Shows a 16-bit mask as a row of clickable numbered labels, where label i stands for bit i. Each
 * label's Tag holds its state (2 set, 1 clear, 0 beyond BitCount), and SetBitState keeps the Tag
 * and the colour in step. A click changes one label. UpdateGuiToValue then rebuilds mValue from
 * all Tags and raises OnValueChanged, and UpdateValueToGui repaints every label from mValue and
 * raises OnValidationFinished. Setting Value runs only the repaint.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.SpiControls
{
    /// <summary>
    /// A bit mask editor. Allows toggling of single bits to modify a value.
    /// </summary>
    public sealed partial class DecoderMaskEditor : UserControl
    {
        /// <summary>
        /// Number of labels built, so bits 0 to 15 can be edited; higher bits of Value have no
        /// label.
        /// </summary>
        private const int MaxBitCount = 16;
        /// <summary>
        /// Bit i belongs to the i-th label in mLayoutPanel. Bits above 15 stay here and count
        /// toward TooManyBitsActive until the next click rebuilds the mask from the labels.
        /// </summary>
        private int mValue;

        private enum BitState
        {
            Inactive = 0,
            Active = 1,
            Disabled = 2
        }

        public delegate void OnValueChangedHandler(Int32 value, Int32 numBits);

        /// <summary>
        /// Raised only after a click, with the rebuilt mask and BitCount; setting Value does not
        /// raise it.
        /// </summary>
        public event OnValueChangedHandler OnValueChanged;
        /// <summary>
        /// Raised on every repaint, with true when at most seven bits are set.
        /// </summary>
        public event Action<bool> OnValidationFinished;

        /// <summary>
        /// Labels below this index count as enabled. Clicking a label at or above it raises it to
        /// that label's index plus one, and nothing here lowers it.
        /// </summary>
        public Int32 BitCount { get; set; }

        public bool TooManyBitsActive
        {
            get
            {
                // Counts the set bits of the whole mValue, not of the labels, so a colour picked
                // before mValue is rebuilt can be stale.
                Int32 countedBits = BitAnalyzer.CountBits((UInt32)mValue);
                return countedBits > 7;
            }
        }

        public DecoderMaskEditor()
        {
            // Eight enabled bits by default, before any Value is shown.
            BitCount = 8;
            InitializeComponent();
            // The panel is empty after InitializeComponent, so numbering starts at 0 and each
            // label's text equals its bit index.
            Int32 id = mLayoutPanel.Controls.Count;
            for (Int32 i = 0; i < MaxBitCount; i++)
            {
                // Every label starts with Tag 0; the click handler and IsBitActive test these Tag
                // numbers, not the enum values.
                Label tmp = new Label
                {
                    Text = id.ToString(CultureInfo.InvariantCulture),
                    BackColor = Palette.Vector.VectorGray4,
                    ForeColor = Palette.Custom.White,
                    Margin = new Padding(1, 0, 1, 0),
                    TextAlign = ContentAlignment.MiddleCenter,
                    Font = new Font(FontFamily.GenericSansSerif, 12),
                    AutoSize = false,
                    Size = new Size(32, 32),
                    Cursor = Cursors.Hand,
                    Tag = 0
                };
                tmp.MouseDown += HandleBitMouseDown;
                mLayoutPanel.Controls.Add(tmp);
                id++;
            }
        }

        public Int32 Value
        {
            get
            {
                return mValue;
            }
            set
            {
                mValue = value;
                // Repaints only; OnValueChanged is not raised from here.
                UpdateValueToGui();
            }
        }

        /// <summary>
        /// A label's position in the panel is its bit index; a label not in the panel yields 0.
        /// </summary>
        private Int32 GetBitIndex(Label lbl)
        {
            for (Int32 i = 0; i < mLayoutPanel.Controls.Count; i++)
            {
                if (ReferenceEquals(mLayoutPanel.Controls[i], lbl))
                {
                    return i;
                }
            }

            return 0;
        }

        private void HandleBitMouseDown(object sender, MouseEventArgs e)
        {
            Label selectedLabel = sender as Label;
            if (selectedLabel != null)
            {
                // Tag 0 is a label beyond BitCount. Clicking it widens BitCount to include it and
                // sets the bit. For example, with BitCount 8 a click on label 10 makes BitCount
                // 11, so labels 8 and 9 are repainted as clear rather than disabled.
                if (selectedLabel.Tag.Equals(0))
                {
                    BitCount = GetBitIndex(selectedLabel) + 1;
                    SetBitState(selectedLabel, BitState.Active);
                }
                else if (selectedLabel.Tag.Equals(1))
                {
                    // Tag 1 is a clear, enabled bit, which becomes set.
                    SetBitState(selectedLabel, BitState.Active);
                }
                else if (selectedLabel.Tag.Equals(2))
                {
                    SetBitState(selectedLabel, BitState.Inactive);
                }
            }

            // The mask is rebuilt first and then repainted. SetBitState picked its colour from the
            // old mValue, and a changed BitCount alters other labels, so only the full repaint
            // shows the right colour and enabled range.
            UpdateGuiToValue();
            UpdateValueToGui();
        }

        private static bool IsBitActive(Control bitLabel)
        {
            Label lbl = bitLabel as Label;
            if (lbl == null)
            {
                return false;
            }

            // Tag 2 is written only for BitState.Active.
            return lbl.Tag.Equals(2);
        }

        private void OnEnabledChanged(object sender, EventArgs e)
        {
            // SetBitState leaves colours alone while the control is disabled, so enabling it
            // repaints everything from mValue.
            if (Enabled)
            {
                UpdateValueToGui();
            }
            else
            {
                foreach (Control control in mLayoutPanel.Controls)
                {
                    control.BackColor = Palette.Vector.VectorGray1;
                }
            }
        }

        private void SetBitState(Label bitLabel, BitState state)
        {
            // The Tag is always updated but the colour only when Enabled, so a disabled control
            // keeps its grey while its states still follow mValue.
            if (state == BitState.Active)
            {
                if (Enabled)
                {
                    bitLabel.BackColor = TooManyBitsActive ? Palette.Custom.ErrorRed : Palette.Vector.VectorOrange;
                }
                bitLabel.Tag = 2;
            }
            else if (state == BitState.Inactive)
            {
                if (Enabled)
                {
                    bitLabel.BackColor = Palette.Vector.VectorGray4;
                }
                bitLabel.Tag = 1;
            }
            else
            {
                if (Enabled)
                {
                    bitLabel.BackColor = Palette.Vector.VectorGray1;
                }
                bitLabel.Tag = 0;
            }
        }

        private void UpdateGuiToValue()
        {
            Int32 tmpDecoderMask = 0;
            for (Int32 i = 0; i < mLayoutPanel.Controls.Count; i++)
            {
                if (IsBitActive(mLayoutPanel.Controls[i]))
                {
                    // For example, labels 0 and 3 set give 1 + 8 = 9; with 16 labels the result
                    // stays within 0 to 65535.
                    tmpDecoderMask += 1 << i;
                }
            }
            mValue = tmpDecoderMask;
            OnValueChanged?.Invoke(mValue, BitCount);
        }

        private void UpdateValueToGui()
        {
            for (Int32 i = 0; i < mLayoutPanel.Controls.Count; i++)
            {
                bool isBitSet = ((mValue >> i) & 1) == 1;
                bool isBitEnabled = i < BitCount;
                // A set bit shows as active even beyond BitCount; a clear bit is clear below
                // BitCount and disabled above it. For example, mValue 261 (bits 0, 2 and 8) with
                // BitCount 8 makes labels 0, 2 and 8 active, 1 and 3 to 7 clear, and 9 to 15
                // disabled.
                BitState state = isBitSet ? BitState.Active : isBitEnabled ? BitState.Inactive : BitState.Disabled;
                SetBitState(mLayoutPanel.Controls[i] as Label, state);
            }
            OnValidationFinished?.Invoke(!TooManyBitsActive);
        }
    }
}
