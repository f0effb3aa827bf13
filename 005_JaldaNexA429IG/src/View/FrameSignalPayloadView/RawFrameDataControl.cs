/*
 * Edits the payload bytes of the selected send-list frame in two ways: a grid of byte rows, and,
 * when the payload is exactly four bytes, per-bit checkboxes, SDI radio buttons, SSM combo boxes,
 * a parity checkbox and a hexadecimal data field. SetDisplayedItem and UpdateValues load
 * Frame.FramePayload into DataRowPresenter rows held in mItems and then fill the other controls
 * from those rows. Each edit handler rebuilds the whole byte array with GetCurrentValues, changes
 * some bits and assigns the array to the IFramePayloadProvider. UIUpdateInProgress is raised while
 * controls are filled so that their change handlers don't write back.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View.Presenters;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Vector.Common.DevExpress;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using JaldaNex.A429.IG.Model.SendItemList;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
#endregion

namespace JaldaNex.A429.IG.View.FrameSignalPayloadView
{
    public partial class RawFrameDataControl : UserControl
    {
        /// <summary>
        /// Shared grid helper used by the popup-menu, editor-showing, cell-drawing and load
        /// handlers below.
        /// </summary>
        private Vector.Common.DevExpress.XtraGridGeneralService mUtilityService;
        /// <summary>
        /// Keyboard navigation helper, notified each time a cell editor is shown.
        /// </summary>
        private Vector.Common.DevExpress.XtraGridKeyboardNavigationService mKeyBoardNavigationService;

        /// <summary>
        /// Frame currently shown; a null item disables the whole control (see SetDisplayedItem).
        /// </summary>
        private SendListItem mCurrentDisplayedItem;
        /// <summary>
        /// Backing field; true selects the hex cell editor and false the decimal one (see
        /// RawFrameView_CustomRowCellEdit).
        /// </summary>
        private Boolean mUseHexdecimalNumberFormat;
        /// <summary>
        /// One DataRowPresenter per slice of the payload. It stays null until UpdateValues first
        /// runs with dlcMayHaveChanged set, and GetCurrentValues joins the slices back into one
        /// array, so edit handlers need it to exist.
        /// </summary>
        private BindingList<DataRowPresenter> mItems = null;
        /// <summary>
        /// Set when a paste has already written the open editor's cell and committed, so
        /// RawFrameView_ValidatingEditor skips a second CommitChanges; it is reset after every
        /// validation.
        /// </summary>
        private Boolean mCommitedDataOnActiveEditor = false;
        /// <summary>
        /// Handles keystrokes inside the byte cell editors through HandleActiveEditor.
        /// </summary>
        private ActiveEditorManager mKeyBoardControl = null;

        /// <summary>
        /// Receiver of every edited payload; assigning its FramePayload is how this control writes
        /// bytes back, and it is set by SetDisplayedItem.
        /// </summary>
        private IFramePayloadProvider mPayloadProvider;

        /// <summary>
        /// True while code, not the user, is setting controls. The checkbox, radio, combo and text
        /// handlers return at once while it is set, so filling the view doesn't write the payload
        /// back.
        /// </summary>
        private bool UIUpdateInProgress { get; set; }

        public RawFrameDataControl()
        {
            // InitializeComponent must run first because the arrays and services below take
            // references to the designer-created controls.
            InitializeComponent();
            PayloadByte3Checkboxes = new CheckBox[] { PayloadBitCheckBox31, PayloadBitCheckBox32, PayloadBitCheckBox33, PayloadBitCheckBox34, PayloadBitCheckBox35, PayloadBitCheckBox36, PayloadBitCheckBox37, PayloadBitCheckBox38 };
            PayloadByte2Checkboxes = new CheckBox[] { PayloadBitCheckBox21, PayloadBitCheckBox22, PayloadBitCheckBox23, PayloadBitCheckBox24, PayloadBitCheckBox25, PayloadBitCheckBox26, PayloadBitCheckBox27, PayloadBitCheckBox28 };
            PayloadByte1Checkboxes = new CheckBox[] { PayloadBitCheckBox11, PayloadBitCheckBox12, PayloadBitCheckBox13, PayloadBitCheckBox14, PayloadBitCheckBox15, PayloadBitCheckBox16, PayloadBitCheckBox17, PayloadBitCheckBox18 };
            BindColumnsToProperties();
            mUtilityService = new Vector.Common.DevExpress.XtraGridGeneralService(RawFrameView);
            mKeyBoardNavigationService = new Vector.Common.DevExpress.XtraGridKeyboardNavigationService(RawFrameView);
            mCommitedDataOnActiveEditor = false;
            mKeyBoardControl = new ActiveEditorManager(RawFrameView);
            // Hands the widths of table columns 0, 2, 3 and 4 to the layout viewer so its drawing
            // lines up with the cells below it; column 1 is not passed.
            PanelSignalLayout.ColParityWidth = (Int32)tablePanelA429RawWord.ColumnStyles[0].Width;
            PanelSignalLayout.ColPayloadWidth = (Int32)tablePanelA429RawWord.ColumnStyles[2].Width;
            PanelSignalLayout.ColSDIWidth = (Int32)tablePanelA429RawWord.ColumnStyles[3].Width;
            PanelSignalLayout.ColLabelWidth = (Int32)tablePanelA429RawWord.ColumnStyles[4].Width;
        }

        /// <summary>
        /// Filled in the constructor. Array index equals bit position, so PayloadBitCheckBox31 is
        /// bit 0 of byte 3 and PayloadBitCheckBox38 is bit 7; bytes 2 and 1 follow the same
        /// pattern.
        /// </summary>
        private CheckBox[] PayloadByte3Checkboxes;
        private CheckBox[] PayloadByte2Checkboxes;
        private CheckBox[] PayloadByte1Checkboxes;
        /// <summary>
        /// Maps the clicked checkbox back to its byte and bit and writes that one bit. Despite the
        /// names, iByteIndex holds the bit position (the array index) and iBitIndex holds the byte
        /// number 1 to 3. Example: unchecking PayloadBitCheckBox23 finds index 2 in
        /// PayloadByte2Checkboxes, so byte 2 is ANDed with ~0x04, turning 0x0F into 0x0B.
        /// </summary>
        private void PayloadBitCheckBoxes_CheckedChanged(object sender, EventArgs e)
        {
            // Skips changes made by UpdateValues or ClearRawDataControls.
            if (UIUpdateInProgress)
                return;
            CheckBox cb = sender as CheckBox;
            if (cb != null)
            {
                byte[] currentValues = GetCurrentValues();
                bool bNewBitValue = cb.Checked;
                int? iByteIndex = null;
                int? iBitIndex = null;
                // Each pass tests bit i of all three arrays; the first reference match ends the
                // search.
                for (int i = 0; i < 8; i++)
                {
                    if (Object.ReferenceEquals(PayloadByte1Checkboxes[i], cb))
                    {
                        iByteIndex = i;
                        iBitIndex = 1;
                        break;
                    }
                    if (Object.ReferenceEquals(PayloadByte2Checkboxes[i], cb))
                    {
                        iByteIndex = i;
                        iBitIndex = 2;
                        break;
                    }
                    if (Object.ReferenceEquals(PayloadByte3Checkboxes[i], cb))
                    {
                        iByteIndex = i;
                        iBitIndex = 3;
                        break;
                    }
                }
                // Both indexes stay null only for a checkbox outside the three arrays, in which
                // case nothing is written.
                if (iByteIndex != null && iBitIndex != null)
                {
                    // Index 1 to 3 of the full payload array; byte 0 has no checkboxes.
                    byte payloadByte = currentValues[(int)iBitIndex];
                    if (bNewBitValue == true)
                    {
                        payloadByte = (byte)(payloadByte | (byte)((UInt32)1 << (int)iByteIndex));
                    }
                    else
                    {
                        payloadByte = (byte)(payloadByte & (byte)~((UInt32)1 << (int)iByteIndex));
                    }
                    currentValues[(int)iBitIndex] = payloadByte;
                    // The whole array is assigned, not just the changed byte.
                    mPayloadProvider.FramePayload = currentValues;
                }
            }
        }

        /// <summary>
        /// Ties each grid column to a DataRowPresenter property. The designer adds colByte3 first,
        /// so byte 3 comes first in RawFrameView.Columns, which OnPasteData walks by AbsoluteIndex.
        /// </summary>
        private void BindColumnsToProperties()
        {
            colByte0.FieldName = DataRowPresenter.PropertyNames.DataByte0;
            colByte1.FieldName = DataRowPresenter.PropertyNames.DataByte1;
            colByte2.FieldName = DataRowPresenter.PropertyNames.DataByte2;
            colByte3.FieldName = DataRowPresenter.PropertyNames.DataByte3;
        }

        /// <summary>
        /// Acts only when the hex or decimal choice actually changes. The open editor is closed
        /// before the switch, the event lets every subscribed row (see AddDataRowPresenter) update,
        /// and RefreshData redraws the cells with the editor picked by
        /// RawFrameView_CustomRowCellEdit.
        /// </summary>
        internal void SetCANoeSettings(CANWinSettings settings)
        {
            if (this.UseHexadecimalNumberFormat != settings.UseHexadecimalFormat)
            {
                RawFrameView.HideEditor();
                this.UseHexadecimalNumberFormat = settings.UseHexadecimalFormat;
                if (CANWinSettingsChanged != null)
                {
                    CANWinSettingsChanged(this, settings);
                }
                RawFrameView.RefreshData();
            }
        }

        /// <summary>
        /// Plain stored flag read by CustomRowCellEdit, AddDataRowPresenter and HandleActiveEditor;
        /// setting it doesn't refresh the grid, which SetCANoeSettings does.
        /// </summary>
        internal bool UseHexadecimalNumberFormat
        {
            get
            {
                return this.mUseHexdecimalNumberFormat;
            }
            set
            {
                if (mUseHexdecimalNumberFormat != value)
                {
                    mUseHexdecimalNumberFormat = value;
                }
            }
        }

        /// <summary>
        /// Joins all rows into one array. The length counts 8 bytes for every row but the last,
        /// plus the last row's DataLength, and each row copies itself at the running offset.
        /// Example: rows of 8 and 3 bytes give an 11-byte array, with the second row written from
        /// index 8. With no rows the result is a single 0xFF byte.
        /// </summary>
        private byte[] GetCurrentValues()
        {
            byte[] data;
            if (mItems.Count > 0)
            {
                int lastValidIndex = (mItems.Count - 1) * 8 + mItems[mItems.Count - 1].DataLength;
                data = new byte[lastValidIndex];
                int iUsedLength = 0;
                foreach (DataRowPresenter item in this.mItems)
                {
                    item.CopyToByteArray(iUsedLength, data);
                    iUsedLength += item.DataLength;
                }
            }
            else
            {
                data = new byte[1];
                data[0] = 0xFF;
            }
            return data;
        }

        /// <summary>
        /// Enables the control only for a non-null item. A working database connection rebuilds the
        /// rows from the frame. Otherwise the old rows are dropped, and for a null item only, every
        /// bit control is reset as well.
        /// </summary>
        internal void SetDisplayedItem(SendListItem item, IFramePayloadProvider payloadProvider)
        {
            this.mCurrentDisplayedItem = item;
            this.mPayloadProvider = payloadProvider;
            this.Enabled = item != null;
            if (item != null)
            {
                if (item.IsDatabaseConnectionOk() == true)
                {
                    UpdateValues(true);
                }
                else
                {
                    RemoveOldItems();
                }
            }
            else
            {
                RemoveOldItems();
                ClearRawDataControls();
            }
        }

        /// <summary>
        /// Does nothing when the list is null or already empty. Each row is detached from
        /// CANWinSettingsChanged before the list is cleared, so removed rows stop receiving format
        /// changes, and an open editor is hidden before its row goes away.
        /// </summary>
        private void RemoveOldItems()
        {
            if ((mItems != null) && (mItems.Count > 0))
            {
                foreach (DataRowPresenter item in this.mItems)
                {
                    CANWinSettingsChanged -= item.CANWinOptionsDidChange;
                }
                if (RawFrameView.ActiveEditor != null)
                {
                    RawFrameView.HideEditor();
                }
                this.mItems.Clear();
                RawFrameGridControl.DataSource = null;
            }
        }

        /// <summary>
        /// Rows built here subscribe to CANWinSettingsChanged; RemoveOldItems undoes that, so every
        /// row added must be removed through it.
        /// </summary>
        private void AddDataRowPresenter(List<byte> byteValuesForRow, int rowIndex)
        {
            DataRowPresenter item = new DataRowPresenter(byteValuesForRow.ToArray(), rowIndex, UseHexadecimalNumberFormat);
            item.PayloadIsReadOnly = false;
            CANWinSettingsChanged += item.CANWinOptionsDidChange;
            mItems.Add(item);
        }

        /// <summary>
        /// Raises UIUpdateInProgress around the resets because unchecking boxes and checking
        /// radioBtnSDIDisabled fire handlers that would otherwise write a payload.
        /// </summary>
        internal void ClearRawDataControls()
        {
            UIUpdateInProgress = true;
            SSMTypeComboBox.Properties.Items.Clear();
            SSMValueComboBox.Properties.Items.Clear();

            CheckBoxParityBit.Checked = false;

            PanelSignalLayout.HasSDI = false;

            PanelSignalLayout.HasSSM = false;

            PanelSignalLayout.Invalidate();
            foreach (CheckBox cb in PayloadByte1Checkboxes)
            {
                cb.Checked = false;
            }
            foreach (CheckBox cb in PayloadByte2Checkboxes)
            {
                cb.Checked = false;
            }
            foreach (CheckBox cb in PayloadByte3Checkboxes)
            {
                cb.Checked = false;
            }
            PayloadValueTextEdit.Text = String.Empty;
            radioBtnSDIDisabled.Checked = true;

            labelControlWordLabel.Text = string.Empty;
            UIUpdateInProgress = false;
        }

        /// <summary>
        /// Refreshes the grid and, for a four-byte payload, all bit controls from
        /// mCurrentDisplayedItem.Frame. With dlcMayHaveChanged the rows are rebuilt; without it the
        /// existing rows are refilled in place, by position.
        /// </summary>
        internal void UpdateValues(Boolean dlcMayHaveChanged)
        {
            // With no item or frame only the rows are removed; the bit controls keep their last
            // state.
            Boolean inputDataMissing = mCurrentDisplayedItem == null || mCurrentDisplayedItem.Frame == null;
            if (inputDataMissing)
            {
                RemoveOldItems();
                return;
            }
            List<byte> valuesList = new List<byte>(mCurrentDisplayedItem.Frame.FramePayload);
            if (dlcMayHaveChanged)
            {
                RemoveOldItems();
                mItems = new BindingList<DataRowPresenter>();
                // Splits the payload into rows of NUMBER_OF_BYTES. For a payload of 2 ×
                // NUMBER_OF_BYTES + 3 bytes the loop takes two full rows, iCount ends at 3, and
                // the tail becomes a third row of 3 bytes. An exact multiple leaves iCount at 0
                // and adds no tail row.
                if (valuesList.Count > DataRowPresenter.NUMBER_OF_BYTES)
                {
                    int iCount = valuesList.Count;
                    int iStart = 0;
                    int iRowIndex = 0;
                    do
                    {
                        List<byte> byteValuesForRow = valuesList.GetRange(iStart, DataRowPresenter.NUMBER_OF_BYTES);
                        iCount -= DataRowPresenter.NUMBER_OF_BYTES;
                        AddDataRowPresenter(byteValuesForRow, iRowIndex);
                        iStart += DataRowPresenter.NUMBER_OF_BYTES;
                        iRowIndex++;
                    }
                    while ((iCount > 0) && (iCount >= DataRowPresenter.NUMBER_OF_BYTES));
                    if (iCount > 0)
                    {
                        List<byte> byteValuesForRow = valuesList.GetRange(iStart, iCount);
                        AddDataRowPresenter(byteValuesForRow, iRowIndex);
                    }
                }
                else
                {
                    // A payload no longer than one row, empty included, becomes a single row.
                    AddDataRowPresenter(valuesList, 0);
                }
                RawFrameGridControl.DataSource = mItems;
            }
            else
            {
                // Each row gets its slice of the payload; when fewer than a full row of bytes
                // remain, the row gets only those.
                int countOfBytes = 0;
                foreach (DataRowPresenter item in this.mItems)
                {
                    if ((valuesList.Count) < (countOfBytes + DataRowPresenter.NUMBER_OF_BYTES))
                    {
                        int remainingBytes = valuesList.Count - countOfBytes;
                        item.SetData(valuesList.GetRange(countOfBytes, remainingBytes).ToArray());
                    }
                    else
                    {
                        item.SetData(valuesList.GetRange(countOfBytes, DataRowPresenter.NUMBER_OF_BYTES).ToArray());
                    }
                    countOfBytes += DataRowPresenter.NUMBER_OF_BYTES;
                }
            }
            RawFrameView.RefreshData();
            // The label is shown as formatted by CANUtilities.LabelToOctalString.
            labelControlWordLabel.Text = @"Label: " + CANUtilities.LabelToOctalString(mCurrentDisplayedItem.Frame.Label);

            // Frame Payload Bits

            Boolean equalsExpectedPayloadLengthForLocalSSMandSDI = (mCurrentDisplayedItem.Frame.Parity == A429Parity.Disabled);
            // The parity checkbox and the calculate menu stay usable only when the frame's parity
            // is Disabled and, if settings exist for an active transmit channel, that channel's
            // parity is Disabled too. For inactive or receive channels, or missing settings, the
            // frame's value alone decides.
            if (mCurrentDisplayedItem.Frame.Parity == A429Parity.Disabled)
            {
                A429ChannelSettings channelSettings = A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(mCurrentDisplayedItem.Frame.Channel.ChannelNumber);
                if (channelSettings != null)
                {
                    if (channelSettings.ChannelActive &&
                    channelSettings.TxChannel)
                    {
                        equalsExpectedPayloadLengthForLocalSSMandSDI = channelSettings.Parity == A429Parity.Disabled;
                    }
                }
            }
            // Raised here, after the grid refresh, and held to the end of the method so every
            // control set below stays silent.
            UIUpdateInProgress = true;
            CheckBoxParityBit.Enabled = equalsExpectedPayloadLengthForLocalSSMandSDI;
            menuStripCalcParity.Visible = equalsExpectedPayloadLengthForLocalSSMandSDI;

            // update SSMTypeComboBox
            SSMTypeComboBox.Properties.Items.Clear();
            // Both lists are emptied so AddEnum doesn't add a second copy; the value list is
            // refilled in the switch further down.
            SSMValueComboBox.Properties.Items.Clear();
            SSMTypeComboBox.Properties.Items.AddEnum<RawSSMType>(EnumLookups.ConvertRawSSMType);
            // A database SSM signal forces the 2-bit type whatever the frame's raw type is, and
            // any database signal locks the type selector.
            if (mCurrentDisplayedItem.Frame.HasDBSSMSignal)
            {
                SSMTypeComboBox.SelectedItem = SSMTypeComboBox.Properties.Items.GetItem(RawSSMType.SSM_2_BIT);
            }
            else
            {
                SSMTypeComboBox.SelectedItem = SSMTypeComboBox.Properties.Items.GetItem(mCurrentDisplayedItem.Frame.SSMTypeRaw);
            }
            SSMTypeComboBox.Enabled = !(mCurrentDisplayedItem.Frame.HasDBSignals);
            // update all other view items

            byte[] data = GetCurrentValues();
            // The bit view is filled only for a payload of exactly four bytes; for other lengths
            // these controls keep whatever they showed before.
            if (data.Length == 4)
            {
                byte bPayloadByte1 = data[1];
                byte bPayloadByte2 = data[2];
                byte bPayloadByte3 = data[3];
                // SDI counts as present when it is set locally or supplied by a database signal;
                // SSM works the same way.
                bool hasLocalSDI = (mCurrentDisplayedItem.Frame.SDITypeRaw != RawSDIType.None) || mCurrentDisplayedItem.Frame.HasDBSDISignal;
                bool hasLocalSSM = (mCurrentDisplayedItem.Frame.SSMTypeRaw != RawSSMType.None) || mCurrentDisplayedItem.Frame.HasDBSSMSignal;
                CheckBoxParityBit.Checked = mCurrentDisplayedItem.Frame.GetParityBit(bPayloadByte3);
                PanelSignalLayout.HasSDI = hasLocalSDI;
                PanelSignalLayout.HasSSM = hasLocalSSM;
                PanelSignalLayout.Invalidate();
                // In each byte, the fields owned by SDI or SSM are locked: bits 0-1 of byte 1 for
                // SDI and bits 5-6 of byte 3 for SSM. Bit 7 of byte 3, which the masks below treat
                // as the parity bit, is always locked here and is shown through CheckBoxParityBit.
                for (Int32 iByteIndex = 1; iByteIndex <= 3; iByteIndex++)
                {
                    CheckBox[] checkBoxes = null;
                    byte bCurrentByteValue = 0;
                    if (iByteIndex == 1)
                    {
                        checkBoxes = PayloadByte1Checkboxes;
                        checkBoxes[0].Enabled = !hasLocalSDI;
                        checkBoxes[1].Enabled = !hasLocalSDI;
                        bCurrentByteValue = bPayloadByte1;
                    }
                    else if (iByteIndex == 2)
                    {
                        checkBoxes = PayloadByte2Checkboxes;
                        bCurrentByteValue = bPayloadByte2;
                    }
                    else if (iByteIndex == 3)
                    {
                        checkBoxes = PayloadByte3Checkboxes;
                        checkBoxes[5].Enabled = !hasLocalSSM;
                        checkBoxes[6].Enabled = !hasLocalSSM;
                        checkBoxes[7].Enabled = false;
                        bCurrentByteValue = bPayloadByte3;
                    }
                    for (Int32 iBitIndex = 0; iBitIndex < 8; iBitIndex++)
                    {
                        checkBoxes[iBitIndex].Checked = ((bCurrentByteValue & (1 << iBitIndex)) != 0);
                    }
                }

                //
                // SET the new frame payload field in the text edit control 
                //
                UInt32 value = 0;
                // Builds the data field shown in hex. It takes bits 0-4 of byte 3 when SSM is
                // present (0x1F) or bits 0-6 otherwise (0x7F), then bytes 2 and 1, then shifts out
                // the two SDI bits. Example with SDI and SSM: bytes 1 to 3 of 0x05, 0x12 and 0x7F
                // give 0x1F1205, which shifts right by 2 to 0x7C481, shown as "7C481"; bSSM is
                // then 3 and bSDI is 1.
                if (hasLocalSSM == true)
                {
                    value |= ((UInt32)(bPayloadByte3 & 0x1F) << 16);   // We don't want the parity bit here
                }
                else
                {
                    value |= ((UInt32)(bPayloadByte3 & 0x7F) << 16);   // We don't want the parity bit here
                }
                value |= ((UInt32)(bPayloadByte2) << 8);
                value |= ((UInt32)(bPayloadByte1));

                if (hasLocalSDI == true)
                {
                    value = value >> 2;
                }
                // Both fields are read straight from the raw bytes: SSM from bits 5-6 of byte 3,
                // SDI from bits 0-1 of byte 1.
                int bSSM = (bPayloadByte3 >> 5) & 0x03;
                int bSDI = (bPayloadByte1) & 0x03;

                PayloadValueTextEdit.Text = value.ToString("X");

                // set SDI controls
                radioBtnSDIDisabled.Enabled = !(mCurrentDisplayedItem.Frame.HasDBSignals);
                // The SDI value buttons stay usable when there are no database signals or there is
                // a database SDI signal; the disabled button is usable only when there are no
                // database signals at all.
                bool radioBtnsSDIEnableStatus = !(mCurrentDisplayedItem.Frame.HasDBSignals) || mCurrentDisplayedItem.Frame.HasDBSDISignal;
                radioBtnSDIVal00.Enabled = radioBtnsSDIEnableStatus;
                radioBtnSDIVal01.Enabled = radioBtnsSDIEnableStatus;
                radioBtnSDIVal10.Enabled = radioBtnsSDIEnableStatus;
                radioBtnSDIVal11.Enabled = radioBtnsSDIEnableStatus;
                // Without SDI the disabled button is checked; with SDI the button matching bSDI is
                // checked, so bSDI 2 checks radioBtnSDIVal10.
                if (hasLocalSDI == true)
                {
                    if (bSDI == 0)
                    {
                        radioBtnSDIVal00.Checked = true;
                    }
                    else if (bSDI == 1)
                    {
                        radioBtnSDIVal01.Checked = true;
                    }
                    else if (bSDI == 2)
                    {
                        radioBtnSDIVal10.Checked = true;
                    }
                    else if (bSDI == 3)
                    {
                        radioBtnSDIVal11.Checked = true;
                    }
                }
                else
                {
                    radioBtnSDIDisabled.Checked = true;
                }

                //
                // SET the SSM field
                //
                RawSSMType typeOfRawSSM = mCurrentDisplayedItem.Frame.SSMTypeRaw;
                // Editable with a local SSM type and no database signals, or with a database SSM
                // signal.
                SSMValueComboBox.Enabled = (((mCurrentDisplayedItem.Frame.SSMTypeRaw != RawSSMType.None) && !mCurrentDisplayedItem.Frame.HasDBSignals) || mCurrentDisplayedItem.Frame.HasDBSSMSignal);
                if (mCurrentDisplayedItem.Frame.HasDBSSMSignal)
                {
                    typeOfRawSSM = RawSSMType.SSM_2_BIT;
                }
                // The value list matches the SSM type, and the 2-bit field is cast to that enum to
                // pick the entry; for None the list stays empty because it was cleared above.
                switch (typeOfRawSSM)
                {
                    case RawSSMType.SSM_BCD:
                        SSMValueComboBox.Properties.Items.AddEnum<RawSSMBCD>(EnumLookups.ConvertRawSSMBCD);
                        SSMValueComboBox.SelectedItem = SSMValueComboBox.Properties.Items.GetItem((RawSSMBCD)bSSM);
                        break;
                    case RawSSMType.SSM_BNR:
                        SSMValueComboBox.Properties.Items.AddEnum<RawSSMBNR>(EnumLookups.ConvertRawSSMBNR);
                        SSMValueComboBox.SelectedItem = SSMValueComboBox.Properties.Items.GetItem((RawSSMBNR)bSSM);
                        break;
                    case RawSSMType.SSM_DISCRETE:
                        SSMValueComboBox.Properties.Items.AddEnum<RawSSMDisc>(EnumLookups.ConvertRawSSMDisc);
                        SSMValueComboBox.SelectedItem = SSMValueComboBox.Properties.Items.GetItem((RawSSMDisc)bSSM);
                        break;
                    case RawSSMType.SSM_2_BIT:
                        SSMValueComboBox.Properties.Items.AddEnum<RawSSM2Bit>(EnumLookups.ConvertRawSSM2Bit);
                        SSMValueComboBox.SelectedItem = SSMValueComboBox.Properties.Items.GetItem((RawSSM2Bit)bSSM);
                        break;
                    case RawSSMType.None:
                    default:
                        SSMValueComboBox.SelectedItem = null;
                        break;
                }
            }
            UIUpdateInProgress = false;
        }

        /// <summary>
        /// Sends the grid's bytes as the new payload and returns focus to the grid; called after
        /// paste, delete and editor validation.
        /// </summary>
        private void CommitChanges()
        {
            mPayloadProvider.FramePayload = GetCurrentValues();
            RawFrameView.Focus();
        }

        /// <summary>
        /// Both read-only checks ask the presenter by field name; they are passed as separate
        /// callbacks to the utility service, one for the column and one for the cell.
        /// </summary>
        private Boolean ShouldColumnBeDrawnAsReadOnly(DataRowPresenter presenter, GridColumn column)
        {
            return presenter.ShouldPropertyBeReadOnly(column.FieldName);
        }

        private Boolean ShouldCellBeReadOnly(DataRowPresenter presenter, GridColumn column)
        {
            return presenter.ShouldPropertyBeReadOnly(column.FieldName);
        }

        /// <summary>
        /// Raised by SetCANoeSettings; every row created in AddDataRowPresenter subscribes until
        /// RemoveOldItems removes it.
        /// </summary>
        internal event EventHandler<CANWinSettings> CANWinSettingsChanged;

        /// <summary>
        /// Column-header menus are left to the utility service alone. For cell menus, the clicked
        /// cell becomes the selection if it wasn't already part of it. Copy and Reset Selected need
        /// a selection, Paste needs clipboard text that parses as hex bytes, and the menu opens at
        /// the click point.
        /// </summary>
        private void RawFrameView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            mUtilityService.PopupMenuShowing(e);
            if (e.MenuType != GridMenuType.Column)
            {
                RawFrameView.Focus();
                SelectFocusedCell(e.HitInfo);
                Boolean hasSelectedCells = RawFrameView.GetSelectedCells().Length > 0;
                mCopyToolStripMenuItem.Enabled = hasSelectedCells;
                mResetSelectedToolStripMenuItem.Enabled = hasSelectedCells;
                mPasteToolStripMenuItem.Enabled = HasClipboardPasteData() != null;
                mContextMenuRawDataControl.Show(this, e.Point);
            }
        }

        /// <summary>
        /// Linear scan of the current selection.
        /// </summary>
        private bool IsCellSelected(int rowHandle, GridColumn column)
        {
            bool isSelected = false;
            GridCell[] selectedCells = RawFrameView.GetSelectedCells();

            foreach (GridCell selectedCell in selectedCells)
            {
                if (selectedCell.Column == column && selectedCell.RowHandle == rowHandle)
                {
                    isSelected = true;
                }
            }

            return isSelected;
        }

        /// <summary>
        /// Row-indicator clicks and clicks on cells that are already selected keep the existing
        /// selection, so a right click inside a multi-cell selection acts on all of it. Any other
        /// click replaces the selection with the focused cell.
        /// </summary>
        private void SelectFocusedCell(GridHitInfo hitInfo)
        {
            if ((hitInfo.HitTest != GridHitTest.RowIndicator && !IsCellSelected(hitInfo.RowHandle, hitInfo.Column)))
            {
                RawFrameView.ClearSelection();
                RawFrameView.SelectCells(RawFrameView.FocusedRowHandle, RawFrameView.FocusedColumn, RawFrameView.FocusedRowHandle, RawFrameView.FocusedColumn);
            }
        }

        /// <summary>
        /// Editing is refused when there is no provider or the provider reports that setting a
        /// payload isn't possible; otherwise the utility service decides, using the read-only
        /// callbacks.
        /// </summary>
        private void RawFrameView_ShowingEditor(object sender, CancelEventArgs e)
        {
            if ((mPayloadProvider != null) && (mPayloadProvider.IsPayloadSetPossible))
            {
                DataRowPresenter presenter = RawFrameView.GetRow(RawFrameView.FocusedRowHandle) as DataRowPresenter;
                mUtilityService.ShowingEditor<DataRowPresenter>(e, presenter, RawFrameView.FocusedColumn,
                 ShouldColumnBeDrawnAsReadOnly, ShouldCellBeReadOnly);
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Selects all text in the new editor so typing replaces the whole byte.
        /// </summary>
        private void RawFrameView_ShownEditor(object sender, EventArgs e)
        {
            mKeyBoardNavigationService.GridViewShownEditor();
            TextEdit textEdit = RawFrameView.ActiveEditor as TextEdit;
            textEdit.SelectionStart = 0;
            textEdit.SelectionLength = textEdit.Text.Length;
        }

        /// <summary>
        /// Copies the selected bytes as one hex string without separators, so 0x0A and 0xFF become
        /// "0AFF". The presenter is fetched again only when the row changes. The buffer is sized to
        /// the selection; a cell whose read fails doesn't advance count, so its slot goes to the
        /// next cell, and unused slots at the end stay 0.
        /// </summary>
        private void OnCopyData()
        {
            GridCell[] selectedCells = RawFrameView.GetSelectedCells();
            if (selectedCells.Length > 0)
            {
                byte[] clipboardData = new byte[selectedCells.Length];
                DataRowPresenter presenter = null;
                int rowHandle = -1;
                int count = 0;
                foreach (GridCell selectedCell in selectedCells)
                {
                    if (rowHandle != selectedCell.RowHandle)
                    {
                        rowHandle = selectedCell.RowHandle;
                        presenter = RawFrameView.GetRow(selectedCell.RowHandle) as DataRowPresenter;
                    }

                    if (presenter != null && (presenter.GetDataFromColumnProperty(selectedCell.Column.FieldName, out clipboardData[count])))
                    {
                        count++;
                    }
                }
                System.Windows.Forms.Clipboard.SetText(BitConverter.ToString(clipboardData).Replace("-", ""), TextDataFormat.Text);
            }
        }

        /// <summary>
        /// Parses hex text into bytes. Empty text gives null, spaces are removed, an odd length
        /// gets a leading "0", and any pair that isn't hex makes the whole result null. Example: "A
        /// BC" becomes "0ABC" and then { 0x0A, 0xBC }; "1G" gives null.
        /// </summary>
        private byte[] ConvertStringToByteArray(string text)
        {
            byte[] pasteData = null;
            if (text.Length > 0)
            {
                if (text.Contains(" "))
                {
                    text = text.Replace(" ", "");
                }
                if (text.Length % 2 != 0)
                {
                    text = text.Insert(0, "0");
                }
                pasteData = new byte[text.Length / 2];
                for (int i = 0; i < pasteData.Length; i++)
                {
                    String textValue = "";
                    if (i * 2 < text.Length)
                    {
                        textValue = text.Substring(i * 2, 2);
                    }
                    if (textValue.Length > 0)
                    {
                        byte temp = 0;
                        if (Byte.TryParse(textValue, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out temp))
                        {
                            pasteData[i] = temp;
                        }
                        else
                        {
                            pasteData = null;
                            break;
                        }
                    }
                }
            }
            return pasteData;
        }

        /// <summary>
        /// Returns the parsed clipboard bytes or null; used both to enable Paste and to perform it.
        /// </summary>
        private byte[] HasClipboardPasteData()
        {
            byte[] pasteData = null;
            if (System.Windows.Forms.Clipboard.ContainsText(TextDataFormat.Text))
            {
                string text = System.Windows.Forms.Clipboard.GetText(TextDataFormat.Text);
                pasteData = ConvertStringToByteArray(text);
            }

            return pasteData;
        }

        /// <summary>
        /// Writes the bytes starting at the first selected cell, moving through
        /// RawFrameView.Columns by AbsoluteIndex and wrapping to column 0 of the next row; bytes
        /// past the last row are dropped. Each written cell is added to the selection, and a single
        /// CommitChanges sends the result.
        /// </summary>
        private void OnPasteData()
        {
            byte[] pasteData = HasClipboardPasteData();
            if (pasteData != null)
            {
                GridCell[] selectedCells = RawFrameView.GetSelectedCells();
                if (pasteData.Length > 0 && selectedCells.Length > 0)
                {
                    DataRowPresenter presenter = null;
                    GridCell selectedCell = selectedCells[0];
                    presenter = RawFrameView.GetRow(selectedCell.RowHandle) as DataRowPresenter;
                    int rowHandle = selectedCell.RowHandle;
                    GridColumn column = selectedCell.Column;
                    for (int i = 0; i < pasteData.Length; i++)
                    {
                        bool ret = presenter.SetDataFromColumnProperty(column.FieldName, pasteData[i], 0);
                        if (ret)
                        {
                            // When an editor is open, the first byte is also put into its text,
                            // and the flag stops RawFrameView_ValidatingEditor from committing a
                            // second time.
                            if ((i == 0) && (RawFrameView.ActiveEditor != null))
                            {
                                RawFrameView.ActiveEditor.Text = presenter.GetDataFromColumnProperty(column.FieldName);
                                mCommitedDataOnActiveEditor = true;
                            }
                            RawFrameView.SelectCell(rowHandle, column);
                        }
                        if (column.AbsoluteIndex < RawFrameView.Columns.Count - 1)
                        {
                            column = RawFrameView.Columns[column.AbsoluteIndex + 1];
                        }
                        else
                        {
                            rowHandle++;
                            presenter = RawFrameView.GetRow(rowHandle) as DataRowPresenter;
                            column = RawFrameView.Columns[0];
                            // GetRow returns no presenter past the last row, which ends the paste.
                            if (presenter == null)
                            {
                                break;
                            }
                        }
                    }
                    CommitChanges();
                }
            }
        }

        /// <summary>
        /// deleteAll selects every cell first. The focused cell is always added, so Delete clears
        /// at least that cell. Each selected byte is set to 0, and one commit follows.
        /// </summary>
        private void OnDeleteData(Boolean deleteAll)
        {
            if (deleteAll)
            {
                RawFrameView.SelectAll();
            }
            if (RawFrameView.FocusedColumn != null)
            {
                RawFrameView.SelectCell(RawFrameView.FocusedRowHandle, RawFrameView.FocusedColumn);
            }
            GridCell[] selectedCells = RawFrameView.GetSelectedCells();
            DataRowPresenter presenter;
            foreach (GridCell selectedCell in selectedCells)
            {
                presenter = null;
                presenter = RawFrameView.GetRow(selectedCell.RowHandle) as DataRowPresenter;
                presenter.SetDataFromColumnProperty(selectedCell.Column.FieldName, 0, 0);
            }
            CommitChanges();
        }

        /// <summary>
        /// Handles Ctrl+C, Ctrl+V, Ctrl+Delete (reset all) and Delete (reset selection). The Delete
        /// variants act only when no editor is open, so the editor keeps its own Delete key. The
        /// key is marked handled and suppressed only when one of these actions ran.
        /// </summary>
        private void RawFrameView_KeyDown(object sender, KeyEventArgs e)
        {
            Boolean eventHandled = false;
            if (e.Modifiers == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.C:
                        OnCopyData();
                        eventHandled = true;
                        break;
                    case Keys.V:
                        OnPasteData();
                        eventHandled = true;
                        break;
                    case Keys.Delete:
                        if (RawFrameView.ActiveEditor == null)
                        {
                            OnDeleteData(true);
                            eventHandled = true;
                        }
                        break;
                }
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        if (RawFrameView.ActiveEditor == null)
                        {
                            OnDeleteData(false);
                            eventHandled = true;
                        }
                        break;
                }
            }
            e.Handled = eventHandled;
            e.SuppressKeyPress = eventHandled;
        }

        /// <summary>
        /// Writes the edited text into the presenter, storing empty text as "0". The commit is
        /// skipped when a paste has already committed; then the editor is closed and the flag is
        /// reset for the next edit.
        /// </summary>
        private void RawFrameView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            GridColumn column = RawFrameView.FocusedColumn;
            DataRowPresenter presenter = RawFrameView.GetRow(RawFrameView.FocusedRowHandle) as DataRowPresenter;
            if ((e.Value as String).Length > 0)
            {
                presenter.AssignValueToProperty(column.FieldName, e.Value);
            }
            else
            {
                presenter.AssignValueToProperty(column.FieldName, "0");
            }
            if (mCommitedDataOnActiveEditor == false)
            {
                CommitChanges();
            }
            RawFrameView.HideEditor();
            mCommitedDataOnActiveEditor = false;
        }

        /// <summary>
        /// The utility service's custom drawing applies only to columns up to the last visible one,
        /// by AbsoluteIndex.
        /// </summary>
        private void RawFrameView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            DataRowPresenter presenter = RawFrameView.GetRow(e.RowHandle) as DataRowPresenter;
            Boolean readOnlyColumn = ShouldColumnBeDrawnAsReadOnly(presenter, e.Column);
            Boolean readOnlyCell = ShouldCellBeReadOnly(presenter, e.Column);
            if (e.Column.AbsoluteIndex <= RawFrameView.VisibleColumns[RawFrameView.VisibleColumns.Count - 1].AbsoluteIndex)
            {
                mUtilityService.CustomDrawCell(e, readOnlyColumn, readOnlyCell);
            }
        }

        /// <summary>
        /// Sets ExceptionMode.Ignore so a rejected editor value raises no error message.
        /// </summary>
        private void RawFrameView_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.Ignore;
        }

        /// <summary>
        /// Picks the cell editor on every request from the current format, so a format change needs
        /// only a refresh. The designer allows the hex editor up to 4 characters and the decimal
        /// editor up to 3.
        /// </summary>
        private void RawFrameView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (UseHexadecimalNumberFormat)
            {
                e.RepositoryItem = repositoryItemByteValueEditorHex;
            }
            else
            {
                e.RepositoryItem = repositoryItemByteValueEditorDec;
            }
        }

        private void RawFrameView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
        }

        private void RawFrameView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
        }

        /// <summary>
        /// Applies the utility service's grid appearance once the grid control has loaded.
        /// </summary>
        private void RawFrameGridControl_Load(object sender, EventArgs e)
        {
            mUtilityService.InitAppearance();
        }

        private void mCopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnCopyData();
        }

        private void mPasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnPasteData();
        }

        /// <summary>
        /// With no open editor, the selected cells are reset to 0. Inside an editor, the text is
        /// cleared when the selection test holds: "3F" fully selected from 0 gives a length of 2
        /// minus a start of 0, which equals 2. Otherwise the one character at the caret is removed
        /// unless the caret is at the end, so a caret at 1 in "3F" leaves "3", and the caret is put
        /// back.
        /// </summary>
        private void mResetSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (RawFrameView.ActiveEditor == null)
            {
                OnDeleteData(false);
            }
            else
            {
                TextEdit text = RawFrameView.ActiveEditor as TextEdit;
                bool selectionFinishesAtEndOfString = (text.SelectionLength - text.SelectionStart) == text.Text.Length;
                if (selectionFinishesAtEndOfString)
                {
                    text.Text = "";
                }
                else if (text.SelectionStart != text.Text.Length)
                {
                    int selectionStart = text.SelectionStart;
                    text.Text = text.Text.Remove(text.SelectionStart, 1);
                    text.SelectionStart = selectionStart;
                }
            }
        }

        /// <summary>
        /// Acts only when no editor is open, like Ctrl+Delete.
        /// </summary>
        private void mResetAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (RawFrameView.ActiveEditor == null)
            {
                OnDeleteData(true);
            }
        }

        /// <summary>
        /// Both byte editors route keystrokes to ActiveEditorManager with the rows and the current
        /// format; its return value decides whether the key counts as handled.
        /// </summary>
        private void HandleActiveEditor(object sender, KeyEventArgs e)
        {
            TextEdit textEdit = sender as TextEdit;
            e.Handled = mKeyBoardControl.DoActiveEditorHandling(mItems, UseHexadecimalNumberFormat, textEdit, e);
        }

        private void repositoryItemByteValueEditorDec_KeyDown(object sender, KeyEventArgs e)
        {
            HandleActiveEditor(sender, e);
        }

        private void repositoryItemByteValueEditorHex_KeyDown(object sender, KeyEventArgs e)
        {
            HandleActiveEditor(sender, e);
        }

        /// <summary>
        /// Writes the chosen SSM type to the frame; selections made by UpdateValues are ignored
        /// through UIUpdateInProgress.
        /// </summary>
        private void SSMTypeComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (UIUpdateInProgress == true)
                return;
            if (SSMTypeComboBox.SelectedItem is DevExpress.XtraEditors.Controls.ImageComboBoxItem)
            {
                mCurrentDisplayedItem.Frame.SSMTypeRaw = (RawSSMType)(SSMTypeComboBox.SelectedItem as DevExpress.XtraEditors.Controls.ImageComboBoxItem).Value;
            }
        }

        /// <summary>
        /// Replaces bits 5-6 of byte 3 with the chosen entry's value and sends the payload.
        /// Example: byte 3 of 0xE5 with value 1 gives (0xE5 &amp; 0x9F) | 0x20 = 0xA5.
        /// </summary>
        private void SSMValueComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            if (UIUpdateInProgress == true)
                return;
            if (SSMValueComboBox.SelectedItem is DevExpress.XtraEditors.Controls.ImageComboBoxItem)
            {
                Int32 iNewSSMIndex = (Int32)((SSMValueComboBox.SelectedItem as DevExpress.XtraEditors.Controls.ImageComboBoxItem).Value);
                byte[] currentPayload = GetCurrentValues();
                byte currentPayload3 = currentPayload[3];
                currentPayload[3] = (byte)((currentPayload3 & 0x9F) | ((iNewSSMIndex & 0x03) << 5));   // 0x9F is needed to clear the two bits 
                mPayloadProvider.FramePayload = currentPayload;
            }
        }

        /// <summary>
        /// Both the newly unchecked and the newly checked button raise this event; only the checked
        /// one acts.
        /// </summary>
        private void radioBtnsSDI_CheckedChanged(object sender, EventArgs e)
        {
            if (UIUpdateInProgress == true)
                return;
            if (mCurrentDisplayedItem == null)
                return;
            if (mCurrentDisplayedItem.Frame == null)
                return;
            RadioButton rb = sender as RadioButton;
            if (rb.Checked != true)
                return;
            byte? newSDIVal = null;
            if (rb == radioBtnSDIDisabled)
            {
                newSDIVal = null; 
            }
            else if (rb == radioBtnSDIVal00)
            {
                newSDIVal = 0x00;
            }
            else if (rb == radioBtnSDIVal01)
            {
                newSDIVal = 0x01;
            }
            else if (rb == radioBtnSDIVal10)
            {
                newSDIVal = 0x02;
            }
            else if (rb == radioBtnSDIVal11)
            {
                newSDIVal = 0x03;
            }

            // A value button marks the frame as 2-bit SDI and sets bits 0-1 of byte 1, so 0x57
            // with radioBtnSDIVal10 becomes 0x56. The disabled button only sets the SDI type to
            // None and leaves the payload bytes unchanged.
            if (newSDIVal != null)
            {
                if (mCurrentDisplayedItem.Frame.SDITypeRaw != RawSDIType.SDI_2_BIT)
                {
                    mCurrentDisplayedItem.Frame.SDITypeRaw = RawSDIType.SDI_2_BIT;
                }

                byte[] currentPayload = GetCurrentValues();
                byte currentPayload1 = currentPayload[1];
                currentPayload[1] = (byte)((currentPayload1 & 0xFC) | ((byte)(newSDIVal) & 0x03));   // 0xFC is needed to clear the lower two bits 
                mPayloadProvider.FramePayload = currentPayload;
            }
            else
            {
                mCurrentDisplayedItem.Frame.SDITypeRaw = RawSDIType.None;
            }
        }

        /// <summary>
        /// Reverses the data field built in UpdateValues. It parses the hex text, checks the range,
        /// shifts past the SDI bits, restores the SDI and SSM bits from the current payload,
        /// recomputes parity and sends the four bytes.
        /// </summary>
        private void PayloadValueTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (UIUpdateInProgress == true)
                return;
            if (mCurrentDisplayedItem == null)
                return;
            if (mCurrentDisplayedItem.Frame == null)
                return;

            UInt32 value = 0;
            ErrorProvider.ClearErrors();
            bool hasLocalSDI = (mCurrentDisplayedItem.Frame.SDITypeRaw != RawSDIType.None) || mCurrentDisplayedItem.Frame.HasDBSDISignal;
            bool hasLocalSSM = (mCurrentDisplayedItem.Frame.SSMTypeRaw != RawSSMType.None) || mCurrentDisplayedItem.Frame.HasDBSSMSignal;
            // When the text doesn't parse, empty text included, TryParse leaves value at 0 and the
            // data bits below are written as zero.
            if (UInt32.TryParse(PayloadValueTextEdit.Text, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                // 23 data bits, less 2 each for SDI and SSM; with both present, 19 bits give a
                // maximum of 0x7FFFF. A larger value shows the error and writes nothing.
                int iBits = 23;
                if (hasLocalSDI)
                {
                    iBits -= 2;
                }
                if (hasLocalSSM)
                {
                    iBits -= 2;
                }
                UInt32 iMaxValue = (UInt32)Math.Pow(2, iBits) - 1;
                if (value > iMaxValue)
                {
                    string fmt = String.Format("Only values in range 0..{0} are valid", iMaxValue.ToString("X"));
                    ErrorProvider.SetError(PayloadValueTextEdit, fmt);
                    return;
                }
            }
            // Example: 0x7C481 with SDI and SSM shifts to 0x1F1204, giving bytes 0x04, 0x12 and
            // 0x1F. Keeping SDI bits 01 and SSM bits 11 from the current payload yields 0x05, 0x12
            // and 0x7F.
            if (hasLocalSDI)
            {
                value = value << 2;
            }
            // Bytes 1 to 3 are replaced from value, except the SDI and SSM bits, which are kept.
            // Byte 0 is kept, and the parity bit is set again below.
            byte byte1 = (byte)(value & 0x0000FF);
            byte byte2 = (byte)((value & 0x00FF00) >> 8);
            byte byte3 = (byte)((value & 0xFF0000) >> 16);
            byte[] currentPayload = GetCurrentValues();
            // Only a four-byte payload is written; other lengths leave the frame untouched.
            if (currentPayload.Length == 4)
            {
                if (hasLocalSDI)
                {
                    byte1 = (byte)((byte1 & 0xFC) | (currentPayload[1] & 0x03));
                }
                if (hasLocalSSM)
                {
                    byte3 = (byte)((byte3 & 0x9F) | (currentPayload[3] & 0x60));
                }
                currentPayload[1] = byte1;
                currentPayload[2] = byte2;
                currentPayload[3] = byte3;
                //
                // calc new parity
                //
                bool? parity = mCurrentDisplayedItem.Frame.CalcNeededParity(null, currentPayload);
                // A null result leaves the parity bit as it was assembled from value.
                if (parity != null)
                {
                    mCurrentDisplayedItem.Frame.SetParityBit((bool)parity, currentPayload);
                }
                //
                // finally set new payload
                //
                mPayloadProvider.FramePayload = currentPayload;
            }
        }

        /// <summary>
        /// Sets the parity bit on a fresh copy of the grid bytes, using the frame's
        /// CalcNeededParity with false passed here; a null result writes nothing.
        /// </summary>
        private void CalcEvenParityMenuItem_Click(object sender, EventArgs e)
        {
            byte[] currentPayload = GetCurrentValues();
            //
            // calc new parity
            //
            bool? parity = mCurrentDisplayedItem.Frame.CalcNeededParity(false, null);
            if (parity != null)
            {
                mCurrentDisplayedItem.Frame.SetParityBit((bool)parity, currentPayload);
                //
                // finally set new payload
                //
                mPayloadProvider.FramePayload = currentPayload;
            }
        }

        /// <summary>
        /// Same as the even-parity item, but passes true to CalcNeededParity.
        /// </summary>
        private void CalcOddParityMenuItem_Click(object sender, EventArgs e)
        {
            byte[] currentPayload = GetCurrentValues();
            //
            // calc new parity
            //
            bool? parity = mCurrentDisplayedItem.Frame.CalcNeededParity(true, null);
            if (parity != null)
            {
                mCurrentDisplayedItem.Frame.SetParityBit((bool)parity, currentPayload);
                //
                // finally set new payload
                //
                mPayloadProvider.FramePayload = currentPayload;
            }
        }
    }
}
