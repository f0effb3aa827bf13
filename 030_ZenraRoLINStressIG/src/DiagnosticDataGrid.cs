using System;
using System.Windows.Forms;
using Vector.COMdbLib;
using ZenraRo.LIN.SIL;

namespace ZenraRo.LIN.StressIG
{
    /// <summary>
    /// Shows the data bytes of a diagnostic frame (0x3C/0x3D) as fields of a node configuration command,
    /// one row per byte after the frame row; raw values are editable and the select buttons open the
    /// dialogs that pick a command, NAD, PCI, supplier, frame or PID.
    /// </summary>
    class DiagnosticDataGrid : System.Windows.Forms.DataGridView
    {
        #region Public Methods

        public void Initialize(GUIManager guiManagerInstance)
        {
            if (guiManagerInstance == null) throw new ArgumentNullException("GUIManager cannot be null");
            if (Columns.Count < (int)ColDiagData.ColDiagDataCount) throw new ApplicationException("Not all required columns defined in diagnostic data view");

            mGUIManager = guiManagerInstance;
            mIsDataLoading = true;
            Rows.Clear();
            Rows.Add((int)RowDiagData.RowDiagDataCount);
            foreach (DataGridViewRow row in Rows)
            {
                row.Cells[(int)ColDiagData.Field].ReadOnly = true;
                row.Cells[(int)ColDiagData.SymbolicValue].ReadOnly = true;
            }
            mIsDataLoading = false;
        }

        /// <summary>
        /// Shows the diagnostic fields of the current entry.
        /// </summary>
        public void InvalidateData()
        {
            StressEntryData entryData = mGUIManager.EntryData;
            this.Tag = entryData;
            foreach (DataGridViewRow row in Rows)
            {
                row.Visible = (entryData != null);
            }
            if (entryData != null)
            {
                FillData(entryData);
            }
            this.Invalidate();
        }

        /// <summary>
        /// The node configuration command the data bytes hold.
        /// </summary>
        public ReconfCommandType GetReconfCommandType()
        {
            return DiagAuxData.GetReconfCommandType(Entry);
        }

        /// <summary>
        /// True when the data bytes hold a node configuration command.
        /// </summary>
        public bool IsInterpretationAsReconfiguration
        {
            get { return GetReconfCommandType() != ReconfCommandType.UnknownCommand; }
        }

        public bool IsReconfCommandTypeSupported(ReconfCommandType type)
        {
            return DiagAuxData.IsReconfCommandTypeSupported(Entry, type);
        }

        /// <summary>
        /// The PCI type in the high nibble of D2.
        /// </summary>
        public PCIType GetPCIType()
        {
            switch (Entry.Frame.RawSettings.DataBytes[1] >> 4)
            {
                case 0: return PCIType.SF;
                case 1: return PCIType.FF;
                case 2: return PCIType.CF;
                default: return PCIType.Invalid;
            }
        }

        /// <summary>
        /// The name and id of the frame the addressed slave (NAD in D1) configures under the given
        /// message id (LIN 2.0) or position (LIN 2.1); "" when there is none.
        /// </summary>
        public string GetFrameNameForMsgID(ushort msgId, out byte frameId)
        {
            frameId = 0;
            ILINSlaveNode slave = GetSlaveNode(Entry.Frame.RawSettings.DataBytes[0]);
            if (slave == null)
                return "";
            foreach (IConfigurableFrame cfgFrame in slave.ConfigurableFrames)
            {
                uint frameMsgId = 0xFFFF;
                cfgFrame.GetMessageID(ref frameMsgId);
                if ((frameMsgId != 0xFFFF) ? (frameMsgId == msgId) : (cfgFrame.PositionIndex == msgId))
                {
                    frameId = (byte)cfgFrame.LINFrame.ID;
                    return cfgFrame.LINFrame.Name;
                }
            }
            return "";
        }

        /// <summary>
        /// The protocol version of the slave with the given configured NAD.
        /// </summary>
        public NodeProtocolVersion GetNodeProtocolVersionForConfiguredNAD(byte nad)
        {
            ILINSlaveNode slave = GetSlaveNode(nad);
            if (slave == null)
                return NodeProtocolVersion.NO_SUPPORT;
            if (slave.ProtocolVersion == "2.0")
                return NodeProtocolVersion.LIN_2_0;
            if (slave.ProtocolVersion.StartsWith("2.") || slave.ProtocolVersion.StartsWith("ISO"))
                return NodeProtocolVersion.LIN_2_1_And_Higher;
            return NodeProtocolVersion.NO_SUPPORT;
        }

        /// <summary>
        /// The name of the slave with the given configured NAD, the broadcast text for 127, else the
        /// number; withValue appends the number to a name.
        /// </summary>
        public string NAD2String(byte nad, bool withValue)
        {
            string value = mGUIManager.AppData.GetHexDecNumberAsText(nad);
            if (nad == 127)
                return Strings.STR_DIAG_SYMBOLIC_NAD_BROADCAST + (withValue ? " (" + value + ")" : "");
            ILINSlaveNode slave = GetSlaveNode(nad);
            if (slave == null)
                return value;
            return slave.Name + (withValue ? " (" + value + ")" : "");
        }

        /// <summary>
        /// Joins two data bytes, least significant first.
        /// </summary>
        public static ushort Bytes2Short(byte lsb, byte msb)
        {
            return (ushort)(lsb | (msb << 8));
        }

        /// <summary>
        /// Splits a value into two data bytes, least significant first.
        /// </summary>
        public static void Short2Bytes(ushort value, out byte lsb, out byte msb)
        {
            lsb = (byte)(value & 0xFF);
            msb = (byte)(value >> 8);
        }

        #endregion // Public Methods

        #region Private Methods

        StressEntryData Entry
        {
            get
            {
                StressEntryData entry = this.Tag as StressEntryData;
                if (entry == null)
                    throw new ApplicationException("Inconsistent state. Diagnostic Data Grid has invalid data connection");
                return entry;
            }
        }

        ILINSlaveNode GetSlaveNode(byte nad)
        {
            ChannelData chanData = Entry.GetChannelData();
            ILINBus bus = (chanData != null) ? chanData.LINBus : null;
            if (bus == null)
                return null;
            foreach (ILINSlaveNode slave in bus.LINSlaveNodes)
            {
                if (slave.ConfiguredNAD == nad)
                    return slave;
            }
            return null;
        }

        // The field name of a data byte (0-based) for the command.
        string GetFieldName(int byteIndex, ReconfCommandType cmd)
        {
            switch (byteIndex)
            {
                case 0: return Strings.STR_DIAG_NAD;
                case 1: return Strings.STR_DIAG_FIELD_PCI;
                case 2: return (Entry.Frame.Id == 0x3C) ? Strings.STR_DIAG_FIELD_SID : Strings.STR_DIAG_FIELD_RSID;
            }
            if (DiagAuxData.IsConfigResponse_Negative(cmd))
                return (byteIndex == 3) ? Strings.STR_DIAG_FIELD_SID : (byteIndex == 4) ? Strings.STR_DIAG_FIELD_ERROR_CODE : Strings.STR_NOT_APPLICABLE_ABBR;
            switch (cmd)
            {
                case ReconfCommandType.AssignNAD:
                    return new string[] { Strings.STR_DIAG_SUPPLIER_ID_LSB, Strings.STR_DIAG_SUPPLIER_ID_MSB, Strings.STR_DIAG_FUNCTION_ID_LSB, Strings.STR_DIAG_FUNCTION_ID_MSB, Strings.STR_DIAG_NEW_NAD }[byteIndex - 3];
                case ReconfCommandType.AssignFrameID:
                    return new string[] { Strings.STR_DIAG_SUPPLIER_ID_LSB, Strings.STR_DIAG_SUPPLIER_ID_MSB, Strings.STR_DIAG_MESSAGE_ID_LSB, Strings.STR_DIAG_MESSAGE_ID_MSB, Strings.STR_DIAG_PID }[byteIndex - 3];
                case ReconfCommandType.AssignFrameIDRange:
                    return (byteIndex == 3) ? Strings.STR_DIAG_START_INDEX : Strings.STR_DIAG_PID_INDEX + " " + (byteIndex - 4).ToString();
                case ReconfCommandType.ConditionalChangeNAD:
                    return new string[] { Strings.STR_DIAG_ID, Strings.STR_DIAG_BYTE, Strings.STR_DIAG_MASK, Strings.STR_DIAG_INVERT, Strings.STR_DIAG_NEW_NAD }[byteIndex - 3];
                case ReconfCommandType.ReadByID:
                    return new string[] { Strings.STR_DIAG_ID, Strings.STR_DIAG_SUPPLIER_ID_LSB, Strings.STR_DIAG_SUPPLIER_ID_MSB, Strings.STR_DIAG_FUNCTION_ID_LSB, Strings.STR_DIAG_FUNCTION_ID_MSB }[byteIndex - 3];
                case ReconfCommandType.DataDump:
                    return Strings.STR_DIAG_USER_DEFINED;
                default:
                    return new string[] { Strings.STR_DIAG_FIELD_D1, Strings.STR_DIAG_FIELD_D2, Strings.STR_DIAG_FIELD_D3, Strings.STR_DIAG_FIELD_D4, Strings.STR_DIAG_FIELD_D5 }[byteIndex - 3];
            }
        }

        // The dialog the select button of a data byte (0-based) opens, null when there is none.
        Form CreateSelectionDialog(int byteIndex, ReconfCommandType cmd)
        {
            RawData raw = Entry.Frame.RawSettings;
            switch (byteIndex)
            {
                case 0: return new NADSelection(this, 0);
                case 1: return new PCISelection(this);
                case 2: return new CommandSelection(this);
            }
            switch (cmd)
            {
                case ReconfCommandType.AssignNAD:
                    if (byteIndex == 7)
                        return new NADSelection(this, 7);
                    return new SupplierSelection(this, Bytes2Short(raw.DataBytes[3], raw.DataBytes[4]));
                case ReconfCommandType.AssignFrameID:
                    if (byteIndex <= 4)
                        return new SupplierSelection(this, Bytes2Short(raw.DataBytes[3], raw.DataBytes[4]));
                    if (byteIndex <= 6)
                        return new FrameSelection(this);
                    return new PIDSelection(this, byteIndex - 4);
                case ReconfCommandType.AssignFrameIDRange:
                    if (byteIndex == 3)
                        return new FrameSelection(this);
                    return new PIDSelection(this, byteIndex - 4);
                case ReconfCommandType.ConditionalChangeNAD:
                    return (byteIndex == 7) ? new NADSelection(this, 7) : null;
                case ReconfCommandType.ReadByID:
                    return (byteIndex >= 4) ? new SupplierSelection(this, Bytes2Short(raw.DataBytes[4], raw.DataBytes[5])) : null;
                default:
                    return null;
            }
        }

        string GetSymbolicValue(int byteIndex, ReconfCommandType cmd)
        {
            RawData raw = Entry.Frame.RawSettings;
            switch (byteIndex)
            {
                case 0:
                    return NAD2String(raw.DataBytes[0], false);
                case 1:
                    switch (GetPCIType())
                    {
                        case PCIType.SF: return Strings.STR_DIAG_SYMBOLIC_SF + ", " + Strings.STR_DIAG_SYMBOLIC_LENGTH + " " + (raw.DataBytes[1] & 0x0F).ToString();
                        case PCIType.FF: return Strings.STR_DIAG_SYMBOLIC_FF;
                        case PCIType.CF: return Strings.STR_DIAG_SYMBOLIC_CF + ", " + Strings.STR_DIAG_SYMBOLIC_FRAME_COUNTER + " " + (raw.DataBytes[1] & 0x0F).ToString();
                        default: return Strings.STR_DIAG_SYMBOLIC_UNKNOWN_PCI;
                    }
                case 2:
                    return (cmd != ReconfCommandType.UnknownCommand) ? DiagAuxData.ReconfCommandType2String(cmd) : Strings.STR_DIAG_SYMBOLIC_DIAGNOSTIC;
            }
            if ((cmd == ReconfCommandType.AssignNAD || cmd == ReconfCommandType.AssignFrameID) && (byteIndex == 3 || byteIndex == 4))
                return Entry.HostIG.LINSupplierID2SupplierName(Bytes2Short(raw.DataBytes[3], raw.DataBytes[4]));
            if ((cmd == ReconfCommandType.AssignNAD || cmd == ReconfCommandType.ConditionalChangeNAD) && byteIndex == 7)
                return NAD2String(raw.DataBytes[7], false);
            if (cmd == ReconfCommandType.AssignFrameID && (byteIndex == 5 || byteIndex == 6))
            {
                byte frameId;
                return GetFrameNameForMsgID(Bytes2Short(raw.DataBytes[5], raw.DataBytes[6]), out frameId);
            }
            return "";
        }

        void FillData(StressEntryData entryData)
        {
            mIsDataLoading = true;
            ApplicationData appData = mGUIManager.AppData;
            ReconfCommandType cmd = GetReconfCommandType();

            DataGridViewRow header = Rows[(int)RowDiagData.HeaderRow];
            header.Cells[(int)ColDiagData.Field].Value = Strings.STR_DIAG_ID;
            header.Cells[(int)ColDiagData.RawValue].Value = appData.GetHexDecNumberAsText((uint)entryData.Frame.Id);
            header.Cells[(int)ColDiagData.RawValue].ReadOnly = true;
            header.Cells[(int)ColDiagData.SymbolicValue].Value = entryData.Frame.Name;
            SetSelectButton(header, false);

            for (int byteIndex = 0; byteIndex < (int)RowDiagData.RowDiagDataCount - 1; byteIndex++)
            {
                DataGridViewRow row = Rows[(int)RowDiagData.RawByte1 + byteIndex];
                bool exists = byteIndex < entryData.Frame.RawSettings.DataBytes.Count;
                row.Cells[(int)ColDiagData.Field].Value = GetFieldName(byteIndex, cmd);
                row.Cells[(int)ColDiagData.RawValue].Value = exists ? appData.GetHexDecNumberAsText(entryData.Frame.RawSettings.DataBytes[byteIndex]) : "";
                row.Cells[(int)ColDiagData.RawValue].ReadOnly = !exists;
                row.Cells[(int)ColDiagData.SymbolicValue].Value = exists ? GetSymbolicValue(byteIndex, cmd) : "";
                SetSelectButton(row, exists && HasSelectionDialog(byteIndex, cmd));
            }
            mIsDataLoading = false;
        }

        bool HasSelectionDialog(int byteIndex, ReconfCommandType cmd)
        {
            if (byteIndex <= 2)
                return true;
            switch (cmd)
            {
                case ReconfCommandType.AssignNAD:
                case ReconfCommandType.AssignFrameID:
                case ReconfCommandType.AssignFrameIDRange:
                    return true;
                case ReconfCommandType.ConditionalChangeNAD:
                    return byteIndex == 7;
                case ReconfCommandType.ReadByID:
                    return byteIndex >= 4;
                default:
                    return false;
            }
        }

        void SetSelectButton(DataGridViewRow row, bool enabled)
        {
            DataGridViewCell cell = row.Cells[(int)ColDiagData.Select];
            cell.Value = enabled ? Strings.STR_DIAG_SELECT_BUTTON : "";
            DataGridViewDisableButtonCell button = cell as DataGridViewDisableButtonCell;
            if (button != null)
                button.Enabled = enabled && !ReadOnly;
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            if (mIsDataLoading || e.RowIndex < (int)RowDiagData.RawByte1 || e.ColumnIndex != (int)ColDiagData.RawValue)
                return;

            try
            {
                int byteIndex = e.RowIndex - (int)RowDiagData.RawByte1;
                object value = Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                int newValue = Entry.Frame.RawSettings.GetByteValueFromText(byteIndex, (value != null) ? value.ToString() : "");
                Entry.Frame.RawSettings.ModifyDatabyteValue(byteIndex, (byte)newValue);
                bool commandModified = Entry.Frame.RawSettings.IsByteConainingDiagnosticCommandType(byteIndex);
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(delegate { RefreshAfterEdit(commandModified); }));
                else
                    RefreshAfterEdit(commandModified);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        void RefreshAfterEdit(bool commandModified)
        {
            InvalidateData();
            mGUIManager.OnDatabyteModified();
            if (commandModified)
                mGUIManager.OnDiagCommandTypeModified();
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            base.OnCellContentClick(e);
            if (e.RowIndex < (int)RowDiagData.RawByte1 || e.ColumnIndex != (int)ColDiagData.Select)
                return;
            DataGridViewDisableButtonCell button = Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewDisableButtonCell;
            if (button != null && !button.Enabled)
                return;
            try
            {
                Form dialog = CreateSelectionDialog(e.RowIndex - (int)RowDiagData.RawByte1, GetReconfCommandType());
                if (dialog == null)
                    return;
                using (dialog)
                {
                    dialog.ShowDialog(this);
                }
                RefreshAfterEdit(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && mGUIManager != null)
                mGUIManager.OnUnhandledKeyDown(this, e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (!e.Handled && mGUIManager != null)
                mGUIManager.OnUnhandledKeyUp(this, e);
        }

        #endregion // Private Methods

        #region Members

        GUIManager mGUIManager;
        bool mIsDataLoading;

        #endregion // Members
    }
}
