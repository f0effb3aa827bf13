/*
 * Shows a row of numbered checkboxes that edit a bitfield, with checkbox i holding bit i.
 * NumberOfBits rebuilds the row, Bits and the uint methods read or write the checkboxes, and any
 * checkbox change is forwarded through ValueChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.TriggerSettings
{
    public partial class BitfieldEditor : UserControl
    {
        #region private controls and members
        private readonly List<CheckBox> mCheckBoxes;

        // Number of bits shown in the editor
        private int mNumBits;
        #endregion

        #region Public members

        /// <summary>
        /// Raised once per checkbox whose state changes, so setting Bits can raise it several
        /// times; the sender is the editor, not the checkbox.
        /// </summary>
        public Action<Object, EventArgs> ValueChanged;

        public BitArray Bits
        {
            get
            {
                var b = new BitArray(mNumBits);

                for (int i = 0; i < mNumBits; i++)
                {
                    b[i] = mCheckBoxes[i].Checked;
                }

                return b;
            }
            set
            {
                // Reads only the first mNumBits entries, so a shorter array throws and extra
                // entries are ignored.
                for (int i = 0; i < mNumBits; i++)
                {
                    mCheckBoxes[i].Checked = value[i];
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of bits in the bitfield editor.
        /// </summary>
        public int NumberOfBits
        {
            get { return mNumBits; }
            set
            {
                // Rebuilding discards the old checkboxes, so every bit reads false afterwards.
                mNumBits = value;
                SetupControls();
            }
        }

        #endregion

        #region Public methods

        public BitfieldEditor()
        {
            // mTablePanel and the list must both exist before NumberOfBits runs SetupControls.
            InitializeComponent();
            mCheckBoxes = new List<CheckBox>();
            NumberOfBits = 8; // Default 8 since 8 bits in a byte
        }

        public uint GetBitsAsUint()
        {
            uint result = 0u;
            uint inc = 1u;
            // Bit i adds 2^i, e.g. boxes "1" and "3" checked give 1 + 4 = 5; beyond 32 bits inc
            // wraps to 0 and adds nothing.
            for (int i = 0; i < Bits.Length; i++)
            {
                if (Bits[i])
                    result += inc;
                inc *= 2;
            }
            return result;
        }

        #endregion

        #region Private methods

        private void OnCheckboxChanged(object sender, EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        public void SetBitsFromUint(uint input)
        {
            // On little-endian machines the four bytes give 32 bits in value order, e.g. 5 checks
            // boxes "1" and "3"; more than 32 bits makes the Bits setter throw.
            byte[] b = BitConverter.GetBytes(input);
            Bits = new BitArray(b);
        }
        #endregion

        #region control logic

        private void SetupControls()
        {
            mTablePanel.Controls.Clear();
            mCheckBoxes.Clear();
            mTablePanel.ColumnCount = mNumBits;
            mTablePanel.ColumnStyles.Clear();

            for (var i = 0; i < mNumBits; i++)
            {
                // 12.5% per column splits the width evenly for the default of 8 bits.
                mTablePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
                var cb = new CheckBox
                {
                    Text = (i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture),

                    Dock = DockStyle.Fill,
                    CheckAlign = ContentAlignment.TopCenter,
                    TextAlign = ContentAlignment.BottomCenter
                };
                cb.CheckedChanged += OnCheckboxChanged;
                mCheckBoxes.Add(cb);
                mTablePanel.Controls.Add(cb, i, 0);
            }
        }

        #endregion
    }
}
