/*
 * xUnit tests that build a sensor configuration through the configurator's toolbar buttons and
 * model calls, then check what the validator reports and what survives an export and re-import.
 * Each test creates its own Harness in a using block and adds channels by clicking named toolbar
 * items. It then edits the channel, sensor or time-slot objects directly or through the tree's
 * editors, and runs ConfigValidator.Instance.Validate on the whole configuration. Issues are
 * matched by affected item, severity and localized description, so expected descriptions must be
 * built from the same format string and names the validator uses. The export tests write a
 * fixed-name file in the temp folder and read it back in a second, fresh Harness.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using ZenraRo.SensorConfigurator.Source.UI.Forms;
using ZenraRo.SensorConfigurator.Source.UI.UserControls;
using ZenraRo.SensorConfigurator.Source.Validation;
using Xunit;

public class ValidationTests
{
    [Fact]
    public void ValidateListsTheIssuesAndJumpsToTheChosenItem()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            h.Click("mToolStripButtonAddSent");
            var psi5 = h.Controller.Configuration.Psi5Config.Channels[0];
            var sent = h.Controller.Configuration.SentConfig.Channels[0];
            sent.HardwareChannelId = psi5.HardwareChannelId;   // two channels on one hardware channel
            // Both channels now share one hardware channel id, so the validator is expected to
            // raise an Error on each of them, not only on the later one.
            var issues = ConfigValidator.Instance.Validate(h.Controller.Configuration);
            Assert.Contains(issues, i => i.AffectedItem == psi5 && i.Severity == ValidationSeverity.Error);
            Assert.Contains(issues, i => i.AffectedItem == sent && i.Severity == ValidationSeverity.Error);

            // the menu's Validate opens the issue list; clicking the first issue's link jumps to its item
            h.Tree.SelectItem(h.Controller.Configuration, true);
            ValidationIssueDialog shown = null;
            // The answer callback has to be registered before the Validate menu click, because
            // that click opens the issue dialog modally and the test only gets control inside the
            // callback; Cancel then closes the dialog.
            Harness.AnswerModal(DialogResult.Cancel, form =>
            {
                shown = (ValidationIssueDialog)form;
                // The issue list, its grid, view and Name column are fetched by field name through
                // Reflect, so renaming any of those fields breaks this test.
                var list = (IssueList)Reflect.Get(form, "mIssueList");
                var grid = (GridControl)Reflect.Get(list, "mGridControl");
                var view = (GridView)Reflect.Get(list, "mGridView");
                var name = (GridColumn)Reflect.Get(list, "colName");
                int column = grid.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == name).Index;
                var cell = grid.GetCellDisplayRectangle(column, 0, false);
                // The point handed to the mouse-up handler lies 2 pixels right of and below the
                // top-left corner of row 0's Name cell. For example, a cell at (120, 24) gives a
                // click at (122, 26), on the first issue's link.
                Reflect.Call(list, "OnMGridViewMouseUp", new object[] { view, new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0) });
            });
            h.Click("mToolStripMenuItemValidate");
            // After the dialog closes, the item chosen in the issue list must be the one the tree
            // now reports as selected, and it must belong to the first issue that Validate
            // returned.
            Assert.Equal(shown.SelectedIssue.AffectedItem, h.Dialog.GetSelectedConfigItem());
            Assert.Equal(issues[0].AffectedItem, shown.SelectedIssue.AffectedItem);
        }
    }

    [Fact]
    public void SentSensorAndEcuBothSimulatedAreReportedAndFreshChannelsAreNot()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            h.Click("mToolStripButtonAddSent");
            ((Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0]).AddSensor(false);
            var sent = (SentChannelConfig)h.Controller.Configuration.SentConfig.Channels[0];
            // A freshly added SENT channel already has a non-negative hardware channel id, and
            // with default modes the sensor-and-ECU-simulated error must not appear.
            Assert.True(sent.HardwareChannelId >= 0);
            Assert.DoesNotContain(ConfigValidator.Instance.Validate(h.Controller.Configuration), i => i.Description == LocalizedStrings.ErrorSensorAndEcuSimulated);

            // Simulated picked from the mode cell's list for the sensor and the ECU
            foreach (ConfigItem item in new ConfigItem[] { sent.Sensor, sent.Ecu })
            {
                h.Tree.SelectItem(item, true);
                // The mode column is fetched by field name from the dialog and focused, so
                // ShowEditor opens a combo box for the selected item.
                h.Tree.FocusedColumn = (TreeListColumn)Reflect.Get(h.Dialog, "colMode");
                h.Tree.ShowEditor();
                var editor = (ComboBoxEdit)h.Tree.ActiveEditor;
                editor.ShowPopup();
                // Simulated is chosen by clicking that entry in the editor's popup menu, as a user
                // would. Single fails if the entry is missing or listed twice. CloseEditor then
                // commits the choice to the item.
                Reflect.Get<ContextMenuStrip>(editor, "mPopupList").Items.Cast<ToolStripItem>().Single(i => i.Text == "Simulated").PerformClick();
                h.Tree.CloseEditor();
            }
            // Once both are Simulated, the error is reported against the sensor rather than the
            // ECU.
            Assert.Contains(ConfigValidator.Instance.Validate(h.Controller.Configuration), i => i.AffectedItem == sent.Sensor && i.Description == LocalizedStrings.ErrorSensorAndEcuSimulated);
        }
    }

    [Fact]
    public void APsi5SlotThatContainsAnotherIsReportedAsOverlapping()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            var channel = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            // The channel is switched to PWM mode before its sensor and time slots are added.
            channel.ChannelMode = Psi5ChannelModes.PWM;
            Psi5SensorConfig sensor = channel.AddSensor(false);
            Psi5TimeSlotConfig outer = sensor.AddTimeSlot();
            Psi5TimeSlotConfig inner = sensor.AddTimeSlot();
            // The second slot starts 10 µs after the first and runs 20 µs; with a first start of
            // 100 it spans 110 to 130. The issue is expected on the first slot, with the second
            // slot's name formatted into the message.
            inner.StartTimeUs = outer.StartTimeUs + 10;
            inner.SlotLengthUs = 20;
            Assert.Contains(ConfigValidator.Instance.Validate(h.Controller.Configuration), i => i.AffectedItem == outer
                && i.Description == string.Format(LocalizedStrings.TimeSlotsOverlap, inner.Name));
        }
    }

    [Fact]
    public void ExportsOneItemWithTheChannelAboveIt()
    {
        // The export file has a fixed name in the temp folder and is overwritten on each run.
        string file = Path.Combine(Path.GetTempPath(), "032-item.sensor");
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            h.Click("mToolStripButtonAddSent");
            var first = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            // 8.5 is set on the PSI5 channel's ECU as a marker value that the re-import must bring
            // back.
            first.Ecu.SupplyVoltageV = 8.5;
            // Only the ECU is exported, yet the re-import yields exactly one PSI5 channel holding
            // it and no SENT channel. The export therefore carries the enclosing channel but not
            // its sibling channels.
            h.Controller.ExportConfigItemToXml(first.Ecu, file);
        }
        // A second Harness starts from an empty configuration, so everything found after the
        // import came from the file.
        using (var h = new Harness())
        {
            h.Controller.ImportConfigFromFile(file);
            var channel = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels.Single();
            Assert.Equal(8.5, channel.Ecu.SupplyVoltageV);
            Assert.Empty(h.Controller.Configuration.SentConfig.Channels);
        }
    }

    [Fact]
    public void ExportsASentEcuWithASentChannelAboveIt()
    {
        string file = Path.Combine(Path.GetTempPath(), "032-sent-ecu.sensor");
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddSent");
            var sent = (SentChannelConfig)h.Controller.Configuration.SentConfig.Channels[0];
            sent.Ecu.SupplyVoltageV = 9.5;
            bool error = false;
            // Any modal dialog during the export, such as an error box, sets the flag and is
            // answered OK; the test requires that none appears for a SENT ECU.
            Harness.AnswerModal(DialogResult.OK, form => error = true);
            h.Controller.ExportConfigItemToXml(sent.Ecu, file);
            Assert.False(error);
        }
        using (var h = new Harness())
        {
            h.Controller.ImportConfigFromFile(file);
            var channel = (SentChannelConfig)h.Controller.Configuration.SentConfig.Channels.Single();
            Assert.Equal(9.5, channel.Ecu.SupplyVoltageV);
            Assert.Empty(h.Controller.Configuration.Psi5Config.Channels);
        }
    }

    [Fact]
    public void SpiFramesWhoseLsb0ConstantsDifferInTheLowestBitAreDistinguishable()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddSpi");
            SpiSlaveConfig slave = ((SpiChannelConfig)h.Controller.Configuration.SpiConfig.Channels[0]).AddSlave(false);
            // Two frames are added, each with a single Lsb0 constant: 1 in the first and 0 in the
            // second, so the frames differ only in their lowest bit.
            foreach (int value in new[] { 1, 0 })
            {
                SpiSignalConfig constant = slave.AddFrame().MosiFrameMembers.AddSignal();
                constant.IsConstant = true;
                constant.BitOrder = BitOrders.Lsb0;
                constant.InitialValue = value;
            }
            // The warning text is rebuilt from the format string and both frame names, so an equal
            // description would mean the validator flagged exactly this pair.
            string same = string.Format(LocalizedStrings.SpiWarningFramesIndistinguishable, slave.Frames[0].Name, slave.Frames[1].Name);
            Assert.DoesNotContain(ConfigValidator.Instance.Validate(h.Controller.Configuration), i => i.Description == same);
        }
    }

    [Fact]
    public void I2CFramesWhoseLsb0ConstantsDifferInTheLowestBitAreDistinguishable()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddI2c");
            I2CSlaveConfig slave = ((I2CChannelConfig)h.Controller.Configuration.I2CConfig.Channels[0]).AddSlave(false);
            foreach (int value in new[] { 1, 0 })
            {
                // Both frames are created by AddFrame with the same arguments, and each gets one
                // write constant, 1 and then 0.
                I2CSignalConfig constant = slave.AddFrame(1, 0).WriteFrameMembers.AddSignal();
                constant.IsConstant = true;
                constant.BitOrder = BitOrders.Lsb0;
                constant.InitialValue = value;
            }
            // For I2C no warning of any kind may point at the first frame.
            Assert.DoesNotContain(ConfigValidator.Instance.Validate(h.Controller.Configuration), i => i.Severity == ValidationSeverity.Warning && i.AffectedItem == slave.Frames[0]);
        }
    }
}
