/*
 * Lets the user choose between the SF, FF and CF forms of the PCI byte of the frame bound to a
 * DiagnosticDataGrid, edit the number stored with it, and write the result into the frame's data
 * bytes. The constructor reads the current type from the grid. FillValuesList then selects the
 * matching combo entry, which raises comboBoxPCIType_SelectedIndexChanged. That handler decodes
 * the current number from data bytes 1 and 2, and one of the ChangeGUIStyle2 methods sets the
 * labels and the numeric range. On OK, ApplySelection encodes the choice back into byte 1 (and
 * byte 2 for FF), and the grid's InvalidateData is called.
 */
using System;
using System.Windows.Forms;

namespace ZenraRo.LIN.StressIG
{
    /// <summary>
    /// Form that allows the selection of a PCI.
    /// </summary>
    internal partial class PCISelection : Form
    {
        public PCISelection(DiagnosticDataGrid diagGrid)
        {
            // this calls generated InitializeComponent
            InitializeComponent();

            // user must provides its grid
            mDiagGrid = diagGrid;

            // The grid's Tag must hold the StressEntryData whose frame is edited. Any other Tag,
            // including null, makes the constructor throw.
            mHostEntry = diagGrid.Tag as StressEntryData;

            if (mHostEntry == null)
            {
                throw new System.ApplicationException("Inconsistent state. Entry data is obligatory");
            }

            Icon = ResourcesIG.IconWindow;

            // The type must be read before FillValuesList runs, because selecting a combo entry
            // there at once runs the change handler, which reads the frame bytes through
            // mHostEntry.
            mPciType = mDiagGrid.GetPCIType();

            FillValuesList();
        }

        /// <summary>
        /// The order in which entries are added is the index contract used everywhere else in this
        /// form: 0 is SF, 1 is FF, 2 is CF.
        /// </summary>
        private void FillValuesList()
        {
            // reset items
            comboBoxPCIType.Items.Clear();

            // fill items
            comboBoxPCIType.Items.Add(Strings.STR_DIAG_DIALOG_PCI_SF);
            comboBoxPCIType.Items.Add(Strings.STR_DIAG_DIALOG_PCI_FF);
            comboBoxPCIType.Items.Add(Strings.STR_DIAG_DIALOG_PCI_CF);

            switch (mPciType)
            {
                case PCIType.SF:
                    {
                        comboBoxPCIType.SelectedIndex = 0;
                    }
                    break;

                case PCIType.FF:
                    {
                        comboBoxPCIType.SelectedIndex = 1;
                    }
                    break;

                case PCIType.CF:
                    {
                        comboBoxPCIType.SelectedIndex = 2;
                    }
                    break;

                // Invalid and any unlisted type both fall back to SF at index 0.
                case PCIType.Invalid:
                    {
                        // default is SF
                        comboBoxPCIType.SelectedIndex = 0;
                    }
                    break;

                default:
                    {
                        comboBoxPCIType.SelectedIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Decodes the value already stored in the frame so the numeric field starts from it. The
        /// index checks repeat the entry order set in FillValuesList.
        /// </summary>
        private void comboBoxPCIType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // default value
            int length = 0;

            if (comboBoxPCIType.SelectedIndex == 1) // FF
            {
                // FF keeps a 12-bit length, with the low nibble of byte 1 as the high part and all
                // of byte 2 as the low part, e.g. bytes 0x12 and 0x34 give 0x234 = 564.
                length = ((mHostEntry.Frame.RawSettings.DataBytes[1] & 0xF) << 8) | mHostEntry.Frame.RawSettings.DataBytes[2];
            }
            else
            {
                // SF and CF keep their number in the low nibble of byte 1 only, e.g. 0x25 gives 5,
                // so the value is 0 to 15 before clamping.
                length = (mHostEntry.Frame.RawSettings.DataBytes[1] & 0xF);
            }

            if (length < 0)
            {
                length = 0;
            }

            // Index -1 (no selection) or any index above 2 is shown as SF.
            if (comboBoxPCIType.SelectedIndex <= 0 || comboBoxPCIType.SelectedIndex > 2) // SF or invalid case
            {
                ChangeGUIStyle2SF(length);
            }
            else if (comboBoxPCIType.SelectedIndex == 1) // FF
            {
                ChangeGUIStyle2FF(length);
            }
            else if (comboBoxPCIType.SelectedIndex == 2) // CF
            {
                ChangeGUIStyle2CF(length);
            }
        }

        /// <summary>
        /// NumericUpDown throws when Value lies outside Minimum..Maximum, so the range is set first
        /// and the decoded length is clamped into it; a stored nibble of 0 shows as 1 and 9 shows
        /// as 6.
        /// </summary>
        private void ChangeGUIStyle2SF(int length)
        {
            labelHint.Text = Strings.STR_HINT + ": " + Strings.STR_DIAG_DIALOG_PCI_SF_HINT;
            labelInfo.Text = Strings.STR_DIAG_DIALOG_PCI_LENGTH;
            labelBytes.Visible = true;

            // configure NumericUpDown
            numericUpDown.Minimum = 1;
            numericUpDown.Maximum = 6;

            // limit value to the allowed range
            if (length < 1)
            {
                length = 1;
            }
            else if (length > 6)
            {
                length = 6;
            }

            numericUpDown.Tag = Strings.STR_DIAG_DIALOG_PCI_SF_HINT;
            numericUpDown.Value = length;
        }

        private void ChangeGUIStyle2FF(int length)
        {
            labelHint.Text = Strings.STR_HINT + ": " + Strings.STR_DIAG_DIALOG_PCI_FF_HINT;
            labelInfo.Text = Strings.STR_DIAG_DIALOG_PCI_LENGTH;
            labelBytes.Visible = true;

            // configure NumericUpDown
            numericUpDown.Minimum = 1;
            // 0xFFF (4095) is the largest value the 12 bits spread over bytes 1 and 2 can hold.
            numericUpDown.Maximum = 0xFFF;

            // limit value to the allowed range
            if (length < 1)
            {
                length = 1;
            }
            else if (length > 0xFFF)
            {
                length = 0xFFF;
            }

            numericUpDown.Tag = Strings.STR_DIAG_DIALOG_PCI_FF_HINT;
            numericUpDown.Value = length;
        }

        /// <summary>
        /// CF reuses the numeric field for a frame counter of 0 to 15 instead of a byte count, so
        /// the bytes label is hidden and zero is allowed.
        /// </summary>
        private void ChangeGUIStyle2CF(int frameCounter)
        {
            labelHint.Text = Strings.STR_HINT + ": " + Strings.STR_DIAG_DIALOG_PCI_CF_HINT;
            labelInfo.Text = Strings.STR_DIAG_DIALOG_PCI_FRAME_COUNTER;
            labelBytes.Visible = false;

            // configure NumericUpDown
            numericUpDown.Minimum = 0;
            numericUpDown.Maximum = 15;

            // limit value to the allowed range
            if (frameCounter < 0)
            {
                frameCounter = 0;
            }
            else if (frameCounter > 15)
            {
                frameCounter = 15;
            }

            numericUpDown.Tag = Strings.STR_DIAG_DIALOG_PCI_CF_HINT;
            numericUpDown.Value = frameCounter;
        }

        /// <summary>
        /// Encodes the selection through RawSettings.ModifyDatabyteValue. There is no failing path,
        /// so it always returns true.
        /// </summary>
        private bool ApplySelection()
        {
            byte pci = 0;

            if (comboBoxPCIType.SelectedIndex == 1) // FF
            {
                pci = 0x10;
                // Type 0x10 goes in the high nibble and bits 11..8 of the length in the low
                // nibble. The low 8 bits go to byte 2, e.g. 564 = 0x234 writes 0x12 and then 0x34.
                pci |= (byte)((0xF) & (((int)numericUpDown.Value & 0xFFF) >> 8));
                byte lenLowNibble = (byte)((int)numericUpDown.Value & 0xFF);
                mHostEntry.Frame.RawSettings.ModifyDatabyteValue(1, pci);
                mHostEntry.Frame.RawSettings.ModifyDatabyteValue(2, lenLowNibble);
            }
            else
            {
                if (comboBoxPCIType.SelectedIndex == 2) // CF
                {
                    pci = 0x20;
                }
                else // SF
                {
                    pci = 0;
                }

                // Type 0x00 or 0x20 goes in the high nibble and the value, masked to its low
                // nibble, in the low nibble; e.g. CF counter 5 writes 0x25 and SF length 6 writes
                // 0x06. Byte 2 is left untouched.
                pci |= (byte)((0xF) & ((int)numericUpDown.Value & 0xFF));
                mHostEntry.Frame.RawSettings.ModifyDatabyteValue(1, pci);
            }

            return true;
        }

        private void OnOK()
        {
            if (ApplySelection())
            {
                // Setting DialogResult to OK closes the modal dialog; InvalidateData is called on
                // the grid only after the bytes have been written.
                DialogResult = DialogResult.OK;
                mDiagGrid.InvalidateData();
            }
            else
            {
                DialogResult = DialogResult.None;
                return;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            OnOK();
        }

        private void PCISelection_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 opens the PCI selection page of the online help.
            mHostEntry.HostIG.AppData.ShowHelp(OnlineHelpPage.DiagPCISelection);
        }

        private DiagnosticDataGrid mDiagGrid;
        private StressEntryData mHostEntry;
        /// <summary>
        /// Starts as Invalid and is replaced in the constructor by the grid's current type.
        /// </summary>
        private PCIType mPciType = PCIType.Invalid;
    }
}
