/*
 * Drives the interactive generator's block window the way the host does. Each test builds a
 * Harness, which creates an application over a loaded network, makes a block, and docks the
 * block's window in a shown form; disposing the Harness closes both. The tests call the window's
 * private event handlers and the grid's overrides by member name through Reflect. They then check
 * the packet and signal rows, the block configuration, and what the runtime lists as sent. Packets
 * are always added before a row is selected, and every test that checks a send starts the
 * measurement first. File dialogs are answered from an Application.Idle handler, which fills in
 * the path once the dialog has been up for a second.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using HostStart.AfdxIG007;
using HostStart.Parts;
using JaldaNex.AFDX;
using JaldaNex.AFDX.IG;
using JaldaNex.AFDX.IG.Bindings;
using Xunit;
using Application = System.Windows.Forms.Application;

namespace JaldaNex.AFDX.IG.Tests
{
    /// <summary>
    /// The jobs of the AFDX interactive generator's window, started as the host starts it.
    /// </summary>
    public class WindowJobsTests
    {
        /// <summary>
        /// Owns the application, block and host form for one test. Dispose closes the form before
        /// it disposes the block.
        /// </summary>
        private sealed class Harness : IDisposable
        {
            /// <summary>
            /// Every harness loads the same network through Part007.LoadNetwork, and the tests
            /// expect it to hold EngineData, CabinData and StatusData.
            /// </summary>
            public readonly AfdxIGApplication App = new AfdxIGApplication(2, Part007.LoadNetwork());
            public readonly AFDXIGBlock Block;
            public readonly AFDXIGBlockWnd Window;
            private readonly Form mHost = new Form();

            public Harness()
            {
                Block = new AFDXIGBlock(App, App.IGRuntime);
                // The block creates its own control, and the cast throws if that control is not an
                // AFDXIGBlockWnd.
                Window = (AFDXIGBlockWnd)Block.Control;
                Window.Dock = DockStyle.Fill;
                mHost.Controls.Add(Window);
                // The form is shown so the grids get a real layout, which the cell-rectangle
                // clicks in the tests rely on.
                mHost.Show();
            }

            public AFDXIGRuntime Runtime
            {
                get { return App.IGRuntime; }
            }

            public GridView Packets
            {
                // The view is read from the window's private field on every access and is not
                // cached.
                get { return (GridView)Reflect.Get(Window, "gridViewPackets"); }
            }

            public List<AFDXPacketGridRow> PacketRows
            {
                // ToList copies the rows as they are at that moment, so a row taken before an
                // action keeps pointing at the old object.
                get { return ((IEnumerable<AFDXPacketGridRow>)Reflect.Get(Window, "mPacketGridRows")).ToList(); }
            }

            /// <summary>Adds packets from the database by their names, as the user picks them.</summary>
            public void AddPackets(params string[] names)
            {
                // SymbolPicks is cleared first so that names from an earlier call are not picked
                // again with the new ones.
                App.SymbolPicks.Clear();
                App.SymbolPicks.AddRange(names);
                Reflect.Call(Window, "ToolStripTopBtnAddFrames_Click", null, EventArgs.Empty);
            }

            public void Select(int row)
            {
                // Any multi-row selection is cleared before focusing, so exactly the one row ends
                // up focused and selected.
                Packets.ClearSelection();
                Packets.FocusedRowHandle = row;
                Packets.SelectRow(row);
            }

            public void Dispose()
            {
                mHost.Close();
                Block.Dispose();
            }
        }

        [Fact]
        public void PacketsFromTheDatabase_AreListed()
        {
            using (Harness h = new Harness())
            {
                h.AddPackets("EngineData", "CabinData");

                // Rows keep the order the names were picked in. Each pick adds one configured
                // packet and marks the block modified.
                Assert.Equal(new[] { "EngineData", "CabinData" }, h.PacketRows.Select(r => r.PacketName).ToArray());
                Assert.Equal(2, h.Block.BlockConfiguration.ADFXPackets.Count);
                Assert.True(h.Block.Modified);
            }
        }

        [Fact]
        public void PacketsViaSignals_AddEachPacketOnce()
        {
            using (Harness h = new Harness())
            {
                // EngineSpeed and EngineTemp are expected to belong to EngineData and DoorOpen to
                // CabinData, so these three picks give only two packet rows.
                h.App.SymbolPicks.AddRange(new[] { "EngineSpeed", "EngineTemp", "DoorOpen" });
                Reflect.Call(h.Window, "ToolStripTopBtnAddPacketsViaSignals_Click", null, EventArgs.Empty);

                Assert.Equal(new[] { "EngineData", "CabinData" }, h.PacketRows.Select(r => r.PacketName).ToArray());
            }
        }

        [Fact]
        public void PacketClickedAboveTheSelectedOne_ShowsItsSignalsOnly()
        {
            using (Harness h = new Harness())
            {
                h.AddPackets("EngineData", "CabinData", "StatusData");
                h.Select(2);
                // DoEvents lets the selection and layout settle before any cell rectangle is read.
                Application.DoEvents();
                DataGridView grid = h.Packets.GridControl;
                // GetCellDisplayRectangle takes the column first and then the row. This is column
                // 1 of row 1, the packet just above the selected row 2, and the click lands in its
                // centre.
                System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(1, 1, false);
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                // Down and up go to the grid's own overrides, so the click passes through the
                // grid's normal mouse handling.
                Reflect.Call(grid, "OnMouseDown", click);
                Reflect.Call(grid, "OnMouseUp", click);

                IEnumerable<AFDXSignalGridRow> signals = (IEnumerable<AFDXSignalGridRow>)Reflect.Get(h.Window, "mSignalGridRows");
                // Every signal row must carry the clicked packet's key, so the distinct keys
                // reduce to that one key.
                Assert.Equal(new[] { h.PacketRows[1].KeyUID }, signals.Select(signal => signal.KeyUID).Distinct());
            }
        }

        [Fact]
        public void CtrlAInThePackets_SelectsEveryPacketAndShowsTheirSignals_DownThenTheNextOneAlone()
        {
            using (Harness h = new Harness())
            {
                h.AddPackets("EngineData", "CabinData", "StatusData");
                h.Select(1);
                // Ctrl+A is sent with row 1 focused, and all three rows are expected to become
                // selected.
                Reflect.Call(h.Packets.GridControl, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.A));

                Assert.Equal(new[] { 0, 1, 2 }, h.Packets.GetSelectedRows());
                IEnumerable<AFDXSignalGridRow> signals = (IEnumerable<AFDXSignalGridRow>)Reflect.Get(h.Window, "mSignalGridRows");
                // The distinct signal keys must match the packet keys in order, so the signals of
                // all three packets are listed, packet by packet.
                Assert.Equal(h.PacketRows.Select(r => r.KeyUID), signals.Select(signal => signal.KeyUID).Distinct());

                // Down from the multi-row selection selects the next packet alone
                Reflect.Call(h.Packets.GridControl, "OnKeyDown", new KeyEventArgs(Keys.Down));
                // Focus stays on row 1 after Ctrl+A, so Down moves it to row 2, and that row alone
                // is selected.
                Assert.Equal(new[] { 2 }, h.Packets.GetSelectedRows());
            }
        }

        [Fact]
        public void SignalUpdateCheckOfAnUnfocusedPacket_TogglesOnOneClick()
        {
            using (Harness h = new Harness())
            {
                h.AddPackets("EngineData", "CabinData");
                h.Select(1);
                Application.DoEvents();
                DataGridView grid = h.Packets.GridControl;
                // The column's Tag is compared with == on object, which compares references. This
                // finds the one grid column whose Tag is the window's colSignalUpdate object, and
                // Single throws if none or several match.
                DataGridViewColumn column = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == Reflect.Get(h.Window, "colSignalUpdate"));
                // Row 1 is focused, so row 0 is unfocused. One click on its check cell must flip
                // the value, whatever that value was.
                bool before = h.PacketRows[0].SignalUpdate;
                System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column.Index, 0, false);
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
                Reflect.Call(grid, "OnMouseDown", click);
                Reflect.Call(grid, "OnMouseUp", click);

                Assert.NotEqual(before, h.PacketRows[0].SignalUpdate);
            }
        }

        [Fact]
        public void StartButtonOfAnUnfocusedPacket_SendsItOnOneClick()
        {
            using (Harness h = new Harness())
            {
                h.AddPackets("EngineData", "CabinData");
                // The measurement is started before the click, so that the start button's send
                // reaches the runtime's Sent list.
                h.Block.StartMeasurement();
                h.Select(1);
                Application.DoEvents();
                DataGridView grid = h.Packets.GridControl;
                DataGridViewColumn column = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Tag == Reflect.Get(h.Window, "colTransmit"));
                System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column.Index, 0, false);
                // the start button is the cell's rightmost
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.Right - 5, cell.Y + cell.Height / 2, 0);
                Reflect.Call(grid, "OnMouseDown", click);
                Reflect.Call(grid, "OnMouseUp", click);

                // One click on row 0's button must both mark the row as transmitting and send
                // EngineData, the packet in row 0.
                Assert.True(h.PacketRows[0].Transmit);
                Assert.Equal("EngineData", h.Runtime.Sent.Last().Name);
            }
        }

        [Fact]
        public void SendSelectedPacket_HandsItToTheRuntime()
        {
            using (Harness h = new Harness())
            {
                h.AddPackets("EngineData");
                h.Block.StartMeasurement();
                h.Select(0);
                Reflect.Call(h.Window, "ToolStripTopBtnSendSelectedPackets_Click", null, EventArgs.Empty);

                // Sending the selected packet hands the runtime its name, its VLID and a cyclic-on
                // command.
                AFDXIGRuntime.SentPacket sent = h.Runtime.Sent.Last();
                Assert.Equal("EngineData", sent.Name);
                Assert.Equal(100u, sent.VLID);
                Assert.Equal((int)eCycleCmd.eCycleCmd_On, sent.CycleCmd);

                // Stopping the same selection sends cyclic-off and clears the row's Transmit flag.
                Reflect.Call(h.Window, "toolStripTopBtnStopSelectedPacketsClick", null, EventArgs.Empty);
                Assert.Equal((int)eCycleCmd.eCycleCmd_Off, h.Runtime.Sent.Last().CycleCmd);
                Assert.False(h.PacketRows[0].Transmit);
            }
        }

        [Fact]
        public void DefaultSourceIP_IsUsedForAllMessages()
        {
            using (Harness h = new Harness())
            {
                h.AddPackets("EngineData");
                ToolStripTextBox edit = (ToolStripTextBox)Reflect.Get(h.Window, "toolStripTopEditSrcIP");
                edit.Text = "127.0.0.9";
                // The typed address is only taken when the edit box is left, and the override menu
                // item then turns OverrideSourceIP on.
                Reflect.Call(h.Window, "toolStripTopEditSrcIP_Leave", null, EventArgs.Empty);
                Reflect.Call(h.Window, "toolStripTopMenuUseSrcIPOverrideAll_Click", null, EventArgs.Empty);
                Assert.Equal(0x7F000009u, h.Block.BlockConfiguration.DefaultSourceIP);
                Assert.True(h.Block.BlockConfiguration.OverrideSourceIP);

                h.Block.StartMeasurement();
                h.Select(0);
                Reflect.Call(h.Window, "ToolStripTopBtnSendSelectedPackets_Click", null, EventArgs.Empty);
                // With the override on, the sent packet carries the default source IP.
                Assert.Equal(0x7F000009u, h.Runtime.Sent.Last().SourceIP);
            }
        }

        [Fact]
        public void MistypedSourceIP_IsMarkedInvalid()
        {
            using (Harness h = new Harness())
            {
                ((ToolStripTextBox)Reflect.Get(h.Window, "toolStripTopEditSrcIP")).Text = "10.20.300.1";
                // 300 is outside the 0 to 255 range of an IPv4 octet, so the default source IP
                // must stay 0.
                Reflect.Call(h.Window, "toolStripTopEditSrcIP_Leave", null, EventArgs.Empty);

                Assert.Equal(0u, h.Block.BlockConfiguration.DefaultSourceIP);
                DevExpress.Utils.ToolTipController tips = (DevExpress.Utils.ToolTipController)Reflect.Get(h.Window, "toolTipController");
                // The hint shown must equal the resource string, which is read by its property
                // name from the Resources type in the block's assembly.
                Assert.Equal(Reflect.Get(typeof(AFDXIGBlock).Assembly.GetType("JaldaNex.AFDX.IG.Properties.Resources"), "RID_STR_INVALIDDEFAULT_SRCIP_SYNTAX"), tips.ActiveHint.ToolTip);
            }
        }

        [Fact]
        public void PacketMenu_DuplicatesAndRemoves()
        {
            using (Harness h = new Harness())
            {
                h.AddPackets("EngineData");
                h.Select(0);
                // Duplicate acts on the selected row 0 and adds a second EngineData row. Removing
                // the selected copy at row 1 then leaves one row.
                Reflect.Call(h.Window, "MenuItemPacketDuplicate_Click", null, EventArgs.Empty);
                Assert.Equal(2, h.PacketRows.Count(r => r.PacketName == "EngineData"));

                h.Select(1);
                Reflect.Call(h.Window, "MenuItemPacketRemove_Click", null, EventArgs.Empty);
                Assert.Single(h.PacketRows);
            }
        }

        [Fact]
        public void KeyTypedOnASignalsFSValue_ChangesNothing()
        {
            using (Harness h = new Harness())
            {
                h.AddPackets("EngineData");
                h.Select(0);
                GridView signals = (GridView)Reflect.Get(h.Window, "gridViewSignals");
                AFDXSignalGridRow row = (AFDXSignalGridRow)signals.GetRow(0);
                var before = row.FSValue;
                signals.FocusedRowHandle = 0;
                // Signal row 0 and the FS value column are focused, so the key press goes to that
                // cell.
                signals.FocusedColumn = (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(h.Window, "colSigFSValue");
                // the list's values are picked, not typed: a typed letter opens the editor and is not taken
                Reflect.Call(signals.GridControl, "OnKeyPress", new KeyPressEventArgs('N'));
                Assert.Equal(before, row.FSValue);
            }
        }

        [Fact]
        public void SignalMenuOpenedWithAnEmptyClipboard_OffersNoPaste()
        {
            using (Harness h = new Harness())
            {
                h.AddPackets("EngineData");
                h.Select(0);
                GridView signals = (GridView)Reflect.Get(h.Window, "gridViewSignals");
                signals.ClearSelection();
                signals.SelectRow(0);
                // The clipboard is emptied so there is nothing to paste. Showing the menu raises
                // its opening events, and the items' Enabled states are checked after it closes.
                Clipboard.Clear();

                Control grid = (Control)Reflect.Get(h.Window, "mSignalGrid");
                ContextMenuStrip menu = grid.ContextMenuStrip;
                menu.Show(grid, System.Drawing.Point.Empty);
                menu.Close();
                // Reset must stay enabled because a signal row is selected, while Paste must be
                // off.
                Assert.True(((ToolStripMenuItem)Reflect.Get(h.Window, "menuItemSignalsReset")).Enabled);
                Assert.False(((ToolStripMenuItem)Reflect.Get(h.Window, "menuItemSignalsPasteValue")).Enabled);
            }
        }

        [Fact]
        public void SignalValueAndStatus_GoIntoTheSentPayload()
        {
            using (Harness h = new Harness())
            {
                h.AddPackets("EngineData");
                h.Block.StartMeasurement();
                h.Select(0);
                GridView signals = (GridView)Reflect.Get(h.Window, "gridViewSignals");
                List<AFDXSignalGridRow> rows = ((IEnumerable<AFDXSignalGridRow>)Reflect.Get(h.Window, "mSignalGridRows")).ToList();
                // The row index is looked up by signal name, because the order of the signal rows
                // is not fixed by the test.
                int speed = rows.FindIndex(r => r.SignalName == "EngineSpeed");
                signals.FocusedRowHandle = speed;
                signals.FocusedColumn = (DevExpress.XtraGrid.Columns.GridColumn)Reflect.Get(h.Window, "colSignalValue");
                // Validation is called directly with the text 1234, as if that were typed into the
                // focused value cell of EngineSpeed.
                Reflect.Call(h.Window, "GridViewSignals_ValidatingEditor", null, new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs("1234"));

                signals.ClearSelection();
                signals.SelectRow(speed);
                // Status NO is applied to the selected EngineSpeed row only.
                Reflect.Call(h.Window, "MenuItemSignalsStatusNO_Click", null, EventArgs.Empty);

                Reflect.Call(h.Window, "ToolStripTopBtnSendSelectedPackets_Click", null, EventArgs.Empty);
                byte[] payload = h.Runtime.Sent.Last().Payload;
                // Byte 0 is expected to be 3 once the status is set. Bytes 4 to 7 hold 1234, which
                // is 0x000004D2, written as 00 00 04 D2.
                Assert.Equal((byte)3, payload[0]);
                // Big-endian, the byte order a pasted trace payload is read in.
                Assert.Equal(new byte[] { 0x00, 0x00, 0x04, 0xD2 }, payload.Skip(4).Take(4).ToArray());
            }
        }

        [Fact]
        public void MeasurementStart_RetriggersTheRunningCyclicPackets()
        {
            using (Harness h = new Harness())
            {
                h.AddPackets("EngineData");
                h.Block.StartMeasurement();
                h.Select(0);
                Reflect.Call(h.Window, "ToolStripTopBtnSendSelectedPackets_Click", null, EventArgs.Empty);
                h.Block.StopMeasurement();
                // The count is taken after the stop, so only sends made by the restart are
                // counted.
                int sent = h.Runtime.Sent.Count;

                h.Block.StartMeasurement();
                Assert.True(h.Runtime.Sent.Count > sent);
                // The restart must send the packet that was running again, with cycle on.
                Assert.Equal((int)eCycleCmd.eCycleCmd_On, h.Runtime.Sent.Last().CycleCmd);
            }
        }

        [Fact]
        public void SavedWithTheConfiguration_KeepsItsPackets()
        {
            using (Harness h = new Harness())
            {
                h.AddPackets("EngineData", "CabinData");
                // SaveAndLoad returns a second block, which is disposed here by hand, because the
                // harness disposes only its own block.
                AFDXIGBlock loaded = Part007.SaveAndLoad(h.Block);

                Assert.Equal(2, loaded.BlockConfiguration.ADFXPackets.Count);
                AFDXIGBlockWnd window = (AFDXIGBlockWnd)loaded.Control;
                // The loaded window must also rebuild its grid rows from the configuration, not
                // only hold the packets.
                Assert.Equal(2, ((IEnumerable<AFDXPacketGridRow>)Reflect.Get(window, "mPacketGridRows")).Count());
                loaded.Dispose();
            }
        }

        [Fact]
        public void F1_AsksTheHostForTheWindowsHelp()
        {
            using (Harness h = new Harness())
            {
                Reflect.Call(h.Window, "AFDXIGBlockWnd_HelpRequested", h.Window, new HelpEventArgs(System.Drawing.Point.Empty));
                // The application records each help topic it is asked for, and the last one must
                // be this window's topic.
                Assert.Equal(3100u, h.App.HelpTopics.Last());
            }
        }

        [Fact]
        public void PacketWithoutSourceIP_IsMarkedUntilADefaultIsGiven()
        {
            using (Harness h = new Harness())
            {
                h.AddPackets("StatusData");
                AFDXPacketGridRow row = h.PacketRows.Single();
                // mInvalidMessages is keyed by the row's KeyIdx. A StatusData packet is listed
                // there with an error text while no default source IP is set.
                System.Collections.IDictionary invalid = (System.Collections.IDictionary)Reflect.Get(h.Window, "mInvalidMessages");
                Assert.True(invalid.Contains(row.KeyIdx));
                Assert.False(string.IsNullOrEmpty(row.ErrorDescription));

                ((ToolStripTextBox)Reflect.Get(h.Window, "toolStripTopEditSrcIP")).Text = "127.0.0.9";
                Reflect.Call(h.Window, "toolStripTopEditSrcIP_Leave", null, EventArgs.Empty);
                // Entering a default and leaving the box must take the packet out of the invalid
                // list.
                Assert.False(invalid.Contains(row.KeyIdx));
            }
        }

        [Fact]
        public void PastedTracePacket_IsAddedWithItsPayload()
        {
            using (Harness h = new Harness())
            {
                // The payload is 20 bytes, with 3 in byte 0 and 0x2A, which is 42, in byte 7. Read
                // high byte first, bytes 4 to 7 give 42, the value expected at offset 32.
                byte[] payload = new byte[20];
                payload[0] = 3;
                payload[7] = 0x2A;
                JaldaNex.DataExchange.Clipboard.CopySymbolicData(new JaldaNex.SymbolSelectionItem
                {
                    ItemType = JaldaNex.SymbolItemType.Message, BusType = JaldaNex.BusType.BusType_AFDX,
                    DatabaseName = "AFDX", MessageName = "EngineData", ID = 1
                }, new JaldaNex.DataExchange.FrameData { Payload = payload }, "EngineData");

                // Paste takes the symbolic data just copied to the clipboard and adds EngineData
                // with values drawn from its payload.
                Reflect.Call(h.Window, "MenuItemPacketPaste_Click", null, EventArgs.Empty);

                Assert.Equal("EngineData", h.PacketRows.Single().PacketName);
                var values = h.Block.BlockConfiguration.ADFXPackets[0].FDSs.SelectMany(f => f.FSs).SelectMany(fs => fs.Signals).ToList();
                Assert.Equal("42", values.Single(v => v.Offset == 32).Value);
                Assert.Equal("3", values.First(v => v.ValueType == eAfdxSigtype.UnsignedInteger && v.Offset == 0).Value);
            }
        }

        [Fact]
        public void DatabaseChange_LooksThePacketsUpAgain()
        {
            using (Harness h = new Harness())
            {
                h.AddPackets("EngineData", "CabinData");
                AFDXPacketGridRow before = h.PacketRows[0];

                ((HostStart.Lin.HostDatabase)h.App.Database).RaiseDatabaseChanged();

                // After the database-changed event, the rows keep their names and order but are
                // new objects, and the selection returns to row 0 alone.
                Assert.Equal(new[] { "EngineData", "CabinData" }, h.PacketRows.Select(r => r.PacketName).ToArray());
                Assert.NotSame(before, h.PacketRows[0]);
                Assert.Equal(new[] { 0 }, h.Packets.GetSelectedRows());
            }
        }

        [Fact]
        public void ConfigurationFile_SavedOpenedAndAppended()
        {
            // A fresh folder holds both files. The recursive Directory.Delete in finally removes
            // them even when an assert fails.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string path = Path.Combine(folder, "packets.axc");
            Directory.CreateDirectory(folder);
            try
            {
                using (Harness h = new Harness())
                {
                    ((FileDialog)Reflect.Get(h.Window, "saveFileDialogAXC")).InitialDirectory = folder;
                    ((FileDialog)Reflect.Get(h.Window, "openFileDialogAXC")).InitialDirectory = folder;
                    h.AddPackets("EngineData");
                    // A dialog answer must be set up before each call that opens a dialog, because
                    // the idle handler unhooks itself after answering once.
                    AnswerFileDialog(path);
                    Reflect.Call(h.Window, "ToolStripTopBtnConfigSaveAs_Click", null, EventArgs.Empty);
                    Assert.True(File.Exists(path));

                    // New empties the list. Open then loads the one saved packet, and Append adds
                    // it again, which gives two EngineData rows.
                    Reflect.Call(h.Window, "ToolStripTopBtnConfigNew_Click", null, EventArgs.Empty);
                    Assert.Empty(h.PacketRows);

                    AnswerFileDialog(path);
                    Reflect.Call(h.Window, "ToolStripTopBtnConfigOpen_Click", null, EventArgs.Empty);
                    AnswerFileDialog(path);
                    Reflect.Call(h.Window, "ToolStripTopBtnConfigAppend_Click", null, EventArgs.Empty);
                    Assert.Equal(new[] { "EngineData", "EngineData" }, h.PacketRows.Select(r => r.PacketName).ToArray());
                    Assert.Equal(2, h.Block.BlockConfiguration.ADFXPackets.Count);

                    string broken = Path.Combine(folder, "broken.axc");
                    // A file that holds no configuration must leave the two loaded packets
                    // untouched when it is opened.
                    File.WriteAllText(broken, "no configuration");
                    AnswerFileDialog(broken);
                    Reflect.Call(h.Window, "ToolStripTopBtnConfigOpen_Click", null, EventArgs.Empty);
                    Assert.Equal(2, h.Block.BlockConfiguration.ADFXPackets.Count);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Answers the next file dialog with the given file, as a user types it and presses the button.</summary>
        private static void AnswerFileDialog(string path)
        {
            // idle is declared as null first so that the anonymous method can refer to itself when
            // it unhooks.
            EventHandler idle = null;
            System.Diagnostics.Stopwatch shown = null;
            idle = delegate
            {
                // The last visible modal form is taken as the dialog. Until one appears, each idle
                // pass only sleeps.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (form != null && shown == null)
                {
                    // The stopwatch starts the first time a dialog is seen and is never restarted,
                    // so shown is never null once form is non-null.
                    shown = System.Diagnostics.Stopwatch.StartNew();
                }
                // The dialog lists its folder on a worker thread first; it is answered once that is done.
                System.Threading.Thread.Sleep(10);
                if (form != null && shown.ElapsedMilliseconds > 1000)
                {
                    // The handler is unhooked before answering, so it serves only this one dialog.
                    Application.Idle -= idle;
                    // The last ComboBox of exactly that type, not a subclass, is used as the file
                    // name box. The button is found by its Save or Open caption, so only those
                    // captions match.
                    form.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = path;
                    form.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                }
            };
            Application.Idle += idle;
        }
    }
}

