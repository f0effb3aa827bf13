/*
 * Drives the LIN stress block through a Harness that hosts its form. Entries are added by frame id
 * text and edited in their raw, signal, header, response and checksum views. They are also saved
 * and loaded back, and sent while a measurement runs. Frame names, ids and start bytes come from
 * the database behind the harness, where id 0x21 is LightControl and id 0x10 is DoorStatus. Each
 * test owns its harness in a using block, so the harness is disposed at the end even when an
 * assertion fails.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart;
using HostStart.Lin;
using JaldaNex;
using ZenraRo.LIN.StressIG;
using Xunit;

public class StressIGTests
{
    [Fact]
    public void SavedBlock_LoadsBackWithItsEntriesAndSelection()
    {
        using (Harness h = new Harness())
        {
            // Id text is read as decimal unless it carries a 0x prefix, so "0x21" and "33" pick
            // the same frame and "16" picks 0x10.
            h.AddRawEntry("0x21");
            h.AddRawEntry("16");
            StressEntryData light = (StressEntryData)h.Entries.Rows[0].Tag;
            // The changed byte must survive the save, which is checked on the loaded copy below.
            light.Frame.RawSettings.ModifyDatabyteValue(0, 0x5A);

            StressIG loaded = HostPart.SaveAndLoad(h.Block);
            StressIGForm form = (StressIGForm)loaded.Control;

            Assert.Equal(2, form.Data.Entries.Count);
            Assert.Equal("LightControl", form.Data.Entries[0].Frame.Name);
            Assert.Equal(0x5A, form.Data.Entries[0].Frame.RawSettings.DataBytes[0]);
            Assert.Equal("DoorStatus", form.Data.Entries[1].Frame.Name);
            // The loaded block is attached to the same host application; it is a second block, so
            // the test disposes it itself.
            Assert.Same(h.App, loaded.Application);
            loaded.Dispose();
        }
    }

    [Fact]
    public void HostChanges_HexModeAndBusNameReachTheTable()
    {
        using (Harness h = new Harness())
        {
            h.AddRawEntry("33");
            ((HostOptions)h.App.Options).HexadecimalNumberDisplay = true;
            ((HostOptions)h.App.Options).RaiseOptionsChanged();
            ((HostBus)h.App.SimulationSetup.GetBus(JaldaNex.BusType.LIN, 1)).Name = "Body";

            // Hex display is switched on and announced before these checks, while the bus is only
            // renamed, yet the channel cell must already show the new name.
            Assert.Equal("HEX", h.Find<StatusStrip>("statusStrip1").Items["toolStripStatusLabelHexMode"].Text);
            Assert.Equal("0x21", h.Entries.Rows[0].Cells[(int)ColumnsEntries.FrameId].Value);
            Assert.Equal("LIN 1 (Body)", h.Entries.Rows[0].Cells[(int)ColumnsEntries.Channel].Value);
        }
    }

    [Fact]
    public void NewRawAndDatabaseEntries_AreAddedToTheTable()
    {
        using (Harness h = new Harness())
        {
            h.ToolItem("rawFrameToolStripMenuItem").PerformClick();
            Harness.Pump();
            // The handler is registered before the click, because the symbolic item opens a modal
            // dialog that would block the test until something closes it.
            Harness.OnNextModal(dialog =>
            {
                ListBox list = dialog.Controls.OfType<ListBox>().Single();
                list.SelectedItem = list.Items.Cast<SymbolSelectionItem>().Single(i => i.MessageName == "DoorStatus");
                dialog.DialogResult = DialogResult.OK;
            });
            h.ToolItem("symbolicFrameToolStripMenuItem").PerformClick();
            Harness.Pump();

            Assert.Equal(2, h.Entries.Rows.Count);
            StressEntryData symbolic = (StressEntryData)h.Entries.Rows[1].Tag;
            Assert.Equal("DoorStatus", symbolic.Frame.Name);
            Assert.Equal(0x10, symbolic.Frame.Id);
            // initial values: DoorState 1 in bits 0-1, WindowPos 128 in the second byte
            Assert.Equal(new byte[] { 0xFD, 0x80 }, symbolic.Frame.RawSettings.DataBytes.Take(2).ToArray());
        }
    }

    [Fact]
    public void Entries_MoveRemoveAndSortByFrameId()
    {
        using (Harness h = new Harness())
        {
            StressEntryData light = h.AddRawEntry("33");
            StressEntryData door = h.AddRawEntry("16");
            // After move up, the door entry that was added second is first in the data list.
            h.ToolItem("toolStripButtonMoveUp").PerformClick();
            Harness.Pump();
            Assert.Same(door, h.Form.Data.Entries[0]);

            // Descending by id puts LightControl (0x21, 33) above DoorStatus (0x10, 16) in row 0.
            h.Entries.Sort(h.Entries.Columns[(int)ColumnsEntries.FrameId], System.ComponentModel.ListSortDirection.Descending);
            Assert.Same(light, h.Entries.Rows[0].Tag);

            h.Entries.CurrentCell = h.Entries.Rows[0].Cells[(int)ColumnsEntries.FrameId];
            // Removal asks for confirmation in a modal box; answering Yes ahead of the click lets
            // it go through, leaving only the door entry.
            Harness.OnNextModal(box => box.DialogResult = DialogResult.Yes);
            h.ToolItem("toolStripButtonRemove").PerformClick();
            Harness.Pump();
            Assert.Equal(new[] { door }, h.Form.Data.Entries.ToArray());
        }
    }

    [Fact]
    public void ActionInMeasurement_SendsResponseThenHeaderBits()
    {
        using (Harness h = new Harness())
        {
            h.AddRawEntry("16");
            // Measurement is initialised and started before the click, since the action is
            // disabled outside a measurement, as a later test shows.
            h.Block.InitMeasurement();
            h.Block.StartMeasurement();
            Harness.ClickCell(h.Entries, (int)ColumnsEntries.Action, 0);

            Assert.Equal(new[] { "SetRespBitStream", "SendBitStream" }, h.Transmitter.Records.Select(r => r.Call).ToArray());
            // 18 bit break, 2 bit delimiter, sync byte 0x55 (start bit, data LSB first, stop bit), PID of id 0x10 (0x50)
            Assert.Equal("000000000000000000" + "11" + "0101010101" + "0" + "00001010", h.Transmitter.Records[1].Bits);
            // Record 0 names the frame id 0x10 itself, while record 1 carries its PID. The parity
            // bits over id 0x10 (binary 010000) give P0 = 1 and P1 = 0, so the PID is 0x50, which
            // reads 00001010 LSB first after the start bit.
            Assert.Equal(0x10, h.Transmitter.Records[0].FrameId);
        }
    }

    [Fact]
    public void MeasurementStart_WarnsAboutChannelsWithoutMasterMode()
    {
        using (Harness h = new Harness())
        {
            h.AddRawEntry("16");
            // Master mode is switched off on channel 1 before the start, so starting writes
            // exactly one line, ending in that channel number, to the write window.
            h.Transmitter.SetMasterMode(1, false);
            h.Block.StartMeasurement();

            Assert.Equal("[18] message 5: 1", ((HostWriteWindow)h.App.WriteWindow).Lines.Single());
        }
    }

    [Fact]
    public void EditedBytesAndSignals_KeepChecksumAndSignalsInStep()
    {
        using (Harness h = new Harness())
        {
            StressEntryData light = h.AddRawEntry("33");
            // In the raw view, typing 7 into cell 0,0 sets data byte 0 directly.
            h.SelectView(EntryViews.RawData);
            Harness.Type(h.Find<RawDataGrid>("rawDataGridCtrl"), 0, 0, "7");
            // The checksum follows the edit: 0x61 + 0x07 = 0x68, plus 0xF3 gives 0x15B, whose
            // carry folds back to 0x5C. Each 0xFF added with carry leaves 0x5C, and its inverse is
            // 0xA3.
            Assert.Equal(7, light.Frame.RawSettings.DataBytes[0]);
            // enhanced checksum over PID 0x61 and 07 F3 FF FF (LightLevel starts at 3)
            Assert.Equal(0xA3, light.Frame.RawSettings.CSData.Value);

            h.SelectView(EntryViews.SignalsData);
            DataGridView signals = h.Find<SignalDataGrid>("signalDataGridCtrl");
            // The signal view reads the same frame, so LightCmd shows the 7 typed as a raw byte.
            Assert.Equal(7UL, light.Frame.Signals.Single(s => s.Name == "LightCmd").RawValue);
            DataGridViewRow level = signals.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "LightLevel");
            // Typing 9 as LightLevel's raw value rewrites only its bits of byte 1: 0xF3 (1111
            // 0011) becomes 0xF9 (1111 1001), the upper four bits staying set.
            Harness.Type(signals, (int)ColSignalData.RawValue, level.Index, "9");
            Assert.Equal(0xF9, light.Frame.RawSettings.DataBytes[1]);

            h.SelectView(EntryViews.RawData);
            DataGridView checksum = h.Find<ChecksumDataGrid>("csDataGridCtrl");
            // The type is switched to manual first and then the value 1 is typed, which differs
            // from the computed 0xA3. The checksum therefore counts as stressed and the entry's
            // action becomes SendFrameError.
            Harness.Type(checksum, (int)ColumnsCsData.CsType, 0, "STR_CSTYPE_MANUAL");
            Harness.Type(checksum, (int)ColumnsCsData.CsValue, 0, "1");
            Assert.True(light.Frame.RawSettings.CSData.IsCsValueStressed());
            Assert.Equal(EntryAction.SendFrameError, light.GetCurrentAction());
        }
    }

    [Fact]
    public void HeaderResponseAndBaudrate_AreStressedFromTheirViews()
    {
        using (Harness h = new Harness())
        {
            StressEntryData door = h.AddRawEntry("16");
            h.SelectView(EntryViews.HeaderData);
            DataGridView header = h.Find<HeaderDataGrid>("headerDataGridCtrl");
            // Row 1 of the header grid holds the sync byte; 0x54 differs from the usual 0x55, so
            // the header counts as stressed.
            Harness.Type(header, (int)ColHeaderData.SyncByte, 1, "0x54");
            Assert.Equal(0x54, door.Frame.HeaderSettings.GetHeaderComponent(HeaderComponentType.SyncByte).Value);
            Assert.True(door.Frame.IsHeaderStressed());

            // the baudrate page is taken off the tab control; its controls stay with the view manager
            CheckBox baudOverride = (CheckBox)typeof(StressIGForm).GetField("HdrBaudrateCheckBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(h.Form);
            // Checking the override sets the baud rate mode to Manual and clearing it sets
            // Disabled; Pump runs between each change and the read.
            baudOverride.Checked = true;
            Harness.Pump();
            Assert.Equal(BaudrateMode.Manual, door.Frame.HeaderSettings.Baudrate.Mode);
            baudOverride.Checked = false;
            Harness.Pump();
            Assert.Equal(BaudrateMode.Disabled, door.Frame.HeaderSettings.Baudrate.Mode);

            h.SelectView(EntryViews.ResponseData);
            DataGridView response = h.Find<ResponseDataGrid>("RespDataGridCtrl");
            // The response space typed in row 0 lands in response component 1 and marks the
            // response stressed.
            Harness.Type(response, (int)ColRespData.RespSpace, 0, "40");
            Assert.Equal(40, door.Frame.ResponseSettings.GetComponentValue(1));
            Assert.True(door.Frame.ResponseSettings.IsStressed());
        }
    }

    [Fact]
    public void DiagnosticFrame_FieldsAndNadPickedFromTheDialog()
    {
        using (Harness h = new Harness())
        {
            // 60 is id 0x3C, the LIN master request frame, for which the signal view shows the
            // diagnostic panel.
            StressEntryData request = h.AddRawEntry("60");
            h.SelectView(EntryViews.SignalsData);
            Assert.True(h.Find<Panel>("SigDiagnosticPanel").Visible);

            DataGridView diag = h.Find<DiagnosticDataGrid>("diagnosticDataGridCtrl");
            // The length byte 0x06 and service byte 0xB0 in raw bytes 2 and 3 make the request an
            // AssignNAD command, whose byte 8 the grid then labels as the new NAD.
            Harness.Type(diag, (int)ColDiagData.RawValue, (int)RowDiagData.RawByte2, "0x06");
            Harness.Type(diag, (int)ColDiagData.RawValue, (int)RowDiagData.RawByte3, "0xB0");
            Assert.Equal(ReconfCommandType.AssignNAD, DiagAuxData.GetReconfCommandType(request));
            Assert.Equal("STR_DIAG_NEW_NAD", diag.Rows[(int)RowDiagData.RawByte8].Cells[(int)ColDiagData.Field].Value);

            // The NAD picker is modal, so its handler is queued first: it selects the child of the
            // tree's first node whose text starts with Door and presses OK.
            Harness.OnNextModal(dialog =>
            {
                TreeView tree = dialog.Controls.OfType<TreeView>().Single();
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith("Door"));
                dialog.Controls.OfType<Button>().Single(b => b.Name == "buttonOK").PerformClick();
            });
            Harness.ClickCell(diag, (int)ColDiagData.Select, (int)RowDiagData.RawByte1);

            // Picking Door writes 0x02 into data byte 0 and shows its name as the symbolic value
            // of raw byte 1.
            Assert.Equal(0x02, request.Frame.RawSettings.DataBytes[0]);
            Assert.Equal("Door", diag.Rows[(int)RowDiagData.RawByte1].Cells[(int)ColDiagData.SymbolicValue].Value);
        }
    }

    [Fact]
    public void SaveConfigurationRequest_IsDecodedFromItsBytes()
    {
        using (Harness h = new Harness())
        {
            StressEntryData request = h.AddRawEntry("60");
            // Indexes here are zero based, so bytes 1 and 2 are the grid's raw bytes 2 and 3, and
            // 0xB6 there makes the command SaveConfiguration without opening any view.
            request.Frame.RawSettings.ModifyDatabyteValue(1, 0x01);
            request.Frame.RawSettings.ModifyDatabyteValue(2, 0xB6);
            Assert.Equal(ReconfCommandType.SaveConfiguration, DiagAuxData.GetReconfCommandType(request));
        }
    }

    [Fact]
    public void HexDecDisplayAndHelp_FollowTheHost()
    {
        using (Harness h = new Harness())
        {
            ApplicationData appData = h.Form.Data.AppData;
            // AppData reads the host option each time it formats: 26 prints as "26" and, after the
            // option is set without any change notice, as "0x1A". Parsing in hex mode accepts "1a"
            // in lower case and without a prefix.
            Assert.Equal("26", appData.GetHexDecNumberAsText(26));
            ((HostOptions)h.App.Options).HexadecimalNumberDisplay = true;
            Assert.Equal("0x1A", appData.GetHexDecNumberAsText(26));
            Assert.Equal(26, appData.GetHexDecNumberFromText("1a"));

            // HelpRequested reports the request as handled and passes the block's main help topic
            // id to the host.
            Assert.True(h.Block.HelpRequested());
            Assert.Equal((uint)Strings.HelpTopic.LinStressIG_Main, h.App.LastHelpId);
        }
    }

    [Fact]
    public void WithoutConfigurationEdition_TheTablesAreReadOnly()
    {
        using (Harness h = new Harness(configurationAllowed: false))
        {
            // With configuration editing off, the New drop-down is disabled and the entry table is
            // read only from the start.
            Assert.True(h.Form.Data.AppData.IsNoConfigurationAllowed);
            Assert.False(h.ToolItem("toolStripDropDownButtonNew").Enabled);
            Assert.True(h.Entries.ReadOnly);
        }
    }

    [Fact]
    public void ActionIsDisabledInSimulatedModeAndOutsideMeasurement()
    {
        using (Harness h = new Harness())
        {
            StressEntryData door = h.AddRawEntry("16");
            string tooltip;
            // Outside a measurement the action is disabled; the second check switches to simulated
            // mode before starting, and the tooltip names that reason.
            Assert.False(door.IsActionEnabled(out tooltip));
            ((HostOptions)h.App.Options).IsRealMode = false;
            h.Block.StartMeasurement();
            Assert.False(door.IsActionEnabled(out tooltip));
            Assert.Equal("STR_ACT_TOOLTIP_SIMULATED_MODE", tooltip);
        }
    }

    [Fact]
    public void FrameIdText_IsClampedToTheLinRange()
    {
        using (Harness h = new Harness())
        {
            // 70 is above the 6-bit LIN id range of 0 to 63, so the text is clamped to kMaxFrameId
            // rather than rejected; an allowed id such as 4 is its own next allowed id.
            StressEntryData entry = h.AddRawEntry("70");
            Assert.Equal(FrameData.kMaxFrameId, entry.Frame.Id);
            Assert.Equal(4, FrameData.GetNextAllowedFrameId(4));
        }
    }
}
