/*
 * Tests the settings pages the dialog shows for configuration items. Every item must open its
 * page. Values edited on a page must reach the model. Long pages must scroll to their last row,
 * and stored values beyond a control's designed range must be shown as stored. Further tests cover
 * SENT validation, the SPI hardware list, and the vector drawings of the PSI5 ECU, time-slot and
 * UART pages. FillConfiguration builds one channel per protocol with items below them. Show
 * selects an item in the navigation tree and returns the dialog's current page. Paint and Orange
 * count orange pixels so that a redraw can be detected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using ZenraRo.SensorConfigurator.Source.UI.Forms;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.Validation;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common;
using Xunit;

public class PageTests
{
    /// <summary>A configuration with a channel of every protocol and the items below them.</summary>
    internal static void FillConfiguration(Harness h)
    {
        // Seven toolbar buttons, one channel per protocol. Nested items follow: a PSI5 sensor,
        // slot and signal; a SENT signal; an SPI slave, frame and MISO signal; an I2C slave, frame
        // and write signal.
        foreach (string button in new[] { "mToolStripButtonAddPsi5", "mToolStripButtonAddSent", "mToolStripButtonAddI2c", "mToolStripButtonAddSpi",
                                           "mToolStripButtonAddUart", "mToolStripButtonAddLvds", "mToolStripButtonAddRs485" })
        {
            h.Click(button);
        }
        var config = h.Controller.Configuration;
        ((Psi5ChannelConfig)config.Psi5Config.Channels[0]).AddSensor(false).AddTimeSlot().AddSignal();
        ((SentChannelConfig)config.SentConfig.Channels[0]).Sensor.AddSignal();
        SpiFrameConfig spiFrame = ((SpiChannelConfig)config.SpiConfig.Channels[0]).AddSlave(false).AddFrame();
        spiFrame.MisoFrameMembers.AddSignal();
        I2CFrameConfig i2cFrame = ((I2CChannelConfig)config.I2CConfig.Channels[0]).AddSlave(false).AddFrame(1, 1);
        i2cFrame.WriteFrameMembers.AddSignal();
        // The items were added on the model directly, so the tree is refreshed to get nodes that
        // Show can select.
        h.Controller.RefreshNavigationTree();
    }

    private static SettingsPageBase Show(Harness h, ConfigItem item)
    {
        // Messages are pumped after selecting so that the page switch finishes before mCurrentPage
        // is read.
        h.Tree.SelectItem(item, true);
        Application.DoEvents();
        return (SettingsPageBase)Reflect.Get(h.Dialog, "mCurrentPage");
    }

    [Fact]
    public void EveryItemOpensItsSettingsPageWhereItIsEdited()
    {
        using (var h = new Harness())
        {
            FillConfiguration(h);
            var failures = new List<string>();
            var pages = new HashSet<string>();
            // Failures are collected with the item type and base exception instead of stopping at
            // the first one, so one run reports every page that fails.
            foreach (ConfigItem item in h.Controller.Configuration.AllConfigItems.ToList())
            {
                try
                {
                    SettingsPageBase page = Show(h, item);
                    pages.Add(page.GetType().Name);
                }
                catch (Exception ex)
                {
                    failures.Add(item.GetType().Name + ": " + ex.GetBaseException());
                }
            }
            Assert.Empty(failures);
            // At least 25 distinct page types must have been shown. The message lists the ones
            // reached.
            Assert.True(pages.Count >= 25, string.Join(", ", pages));

            // edit the PSI5 ECU's supply voltage on its page
            var ecu = ((Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0]).Ecu;
            // Setting 7.5 on the ECU page's control must write 7.5 into the ECU's SupplyVoltageV
            // at once.
            SettingsPageBase ecuPage = Show(h, ecu);
            ((NumericUpDown)Reflect.Get(ecuPage, "mNumSupplyVoltage")).Value = 7.5m;
            Assert.Equal(7.5, ecu.SupplyVoltageV);
        }
    }

    [Fact]
    public void LongPagesScrollToTheirLastRowTheEcuRowsStartBelowTheTitleAndTheStatusGridIsAboveTheButtons()
    {
        using (var h = new Harness())
        {
            FillConfiguration(h);
            var psi5 = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            Psi5TimeSlotConfig slot = psi5.Sensors.Last().TimeSlots.Last();
            var lastRows = new Dictionary<ConfigItem, string>
            {
                { psi5, "mPathStimFile" }, { slot, "mBtnEditInitData" },
                { ((SentChannelConfig)h.Controller.Configuration.SentConfig.Channels[0]).Sensor, "mNumSupplyTriggerLevel" },
            };
            foreach (var lastRow in lastRows)
            {
                SettingsPageBase page = Show(h, lastRow.Key);
                var control = (Control)Reflect.Get(page, lastRow.Value);
                // Scrolling to the full display height goes as far down as the page allows. The
                // named last control must then lie wholly inside the visible client area.
                page.AutoScrollPosition = new System.Drawing.Point(0, page.DisplayRectangle.Height);
                Application.DoEvents();
                Assert.True(page.ClientRectangle.Contains(page.RectangleToClient(control.RectangleToScreen(control.ClientRectangle))), lastRow.Value);
            }

            SettingsPageBase ecuPage = Show(h, psi5.Ecu);
            var group = (Vector.Common.Forms.TitledGroup)Reflect.Get(ecuPage, "mTitledGroupSimulationSettings");
            var first = (Control)Reflect.Get(ecuPage, "mNumSupplyVoltage");
            // The first ECU row's top, in the titled group's coordinates, must not be above the
            // bottom of the group's title area.
            Assert.True(group.PointToClient(first.PointToScreen(System.Drawing.Point.Empty)).Y >= group.Group.Bottom);

            SettingsPageBase slotPage = Show(h, slot);
            System.Drawing.Rectangle grid = System.Drawing.Rectangle.Empty, ok = System.Drawing.Rectangle.Empty;
            // The rectangles are recorded while the status editor is open, and Cancel then closes
            // it. The grid must be taller than 300 pixels and end above the OK button.
            Harness.AnswerModal(DialogResult.Cancel, form =>
            {
                var control = (Control)Reflect.Get(form, "mGrid");
                grid = form.RectangleToClient(control.RectangleToScreen(control.ClientRectangle));
                ok = ((Control)Reflect.Get(form, "mBtnOk")).Bounds;
            });
            Reflect.Call(slotPage, "OnBtnEditStatusValuesClick", new object[] { slotPage, EventArgs.Empty });
            Assert.True(grid.Height > 300 && grid.Bottom < ok.Top, grid + " " + ok);
        }
    }

    [Fact]
    public void SentSignalPageShowsAStoredInitialValueBeyondTheDesignersRange()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddSent");
            SentSignalConfig signal = ((SentChannelConfig)h.Controller.Configuration.SentConfig.Channels[0]).Sensor.AddSignal();
            signal.Length = 16;
            signal.Scaling.Factor = 10;
            // With length 16 and factor 10, the value 300000 is stored directly on the model. The
            // page must show it unchanged instead of clamping it to the control's range.
            signal.InitialValue = 300000;
            h.Controller.RefreshNavigationTree();
            Assert.Equal(300000m, ((NumericUpDown)Reflect.Get(Show(h, signal), "mNumInitValue")).Value);
        }
    }

    [Fact]
    public void SentSignalPutInTheStatusRegionOnItsPageIsCheckedAgainstTheStatusNibble()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddSent");
            SentSignalConfig signal = ((SentChannelConfig)h.Controller.Configuration.SentConfig.Channels[0]).Sensor.AddSignal();
            h.Controller.RefreshNavigationTree();
            ((ComboBox)Reflect.Get(Show(h, signal), "mCbxDataRegion")).SelectedIndex = 1;
            signal.Offset = 3;   // the page limits the length to the status nibble's 4 bits
            // The offset is changed on the model, so the page's limit does not apply. Validation
            // must then report that the signal exceeds the status nibble for this signal.
            Assert.Contains(ConfigValidator.Instance.Validate(h.Controller.Configuration), i => i.AffectedItem == signal
                && i.Description == LocalizedStrings.ErrorSignalExceedsStatusNibble);
        }
    }

    [Fact]
    public void SentSensorPageShowsAStoredAdaptiveFrameLengthBeyondTheConstantPauseRange()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddSent");
            SentSensorConfig sensor = ((SentChannelConfig)h.Controller.Configuration.SentConfig.Channels[0]).Sensor;
            sensor.PauseMode = SentPauseModes.AdaptivePauseSymbolLength;
            sensor.NumDataNibbles = 6;
            // With adaptive pause, 6 data nibbles and 900 ticks, opening the page must neither
            // clamp the control nor write a clamped value back. The two asserts check both.
            sensor.NumPauseTicks = 900;
            h.Controller.RefreshNavigationTree();
            Assert.Equal(900m, ((NumericUpDown)Reflect.Get(Show(h, sensor), "mNumPauseTicks")).Value);
            Assert.Equal(900u, sensor.NumPauseTicks);
        }
    }

    [Fact]
    public void Psi5SignalPageShowsAStoredInitialValueBeyondTheDesignersRange()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            Psi5SignalConfig signal = ((Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0]).AddSensor(false).AddTimeSlot().AddSignal();
            signal.Scaling.Factor = 1000;
            // The same range check as for SENT, here with a PSI5 signal scaled by 1000.
            signal.InitialValue = 300000;
            h.Controller.RefreshNavigationTree();
            Assert.Equal(300000m, ((NumericUpDown)Reflect.Get(Show(h, signal), "mNumInitValue")).Value);
        }
    }

    /// <summary>The canvas as it is painted on the screen.</summary>
    private static System.Drawing.Bitmap Paint(VectorCanvas canvas)
    {
        var bitmap = new System.Drawing.Bitmap(canvas.Width, canvas.Height);
        canvas.DrawToBitmap(bitmap, new System.Drawing.Rectangle(System.Drawing.Point.Empty, bitmap.Size));
        return bitmap;
    }

    private static int Orange(System.Drawing.Bitmap bitmap)
    {
        int count = 0;
        for (int x = 0; x < bitmap.Width; x++)
        {
            for (int y = 0; y < bitmap.Height; y++)
            {
                System.Drawing.Color c = bitmap.GetPixel(x, y);
                // A pixel counts as orange when red is above 200, green is 81 to 179 and blue is
                // below 80. For example, (255, 165, 0) counts and (255, 200, 0) does not.
                count += c.R > 200 && c.G > 80 && c.G < 180 && c.B < 80 ? 1 : 0;
            }
        }
        return count;
    }

    [Fact]
    public void SpiChannelPageListsTheSpiHardwareChannelsAndKeepsTheAssignedOne()
    {
        using (var h = new Harness())
        {
            var hardware = h.Controller.Configuration.Hardware;
            // The hardware list is cleared and given one SPI channel (id 5) and one PSI channel
            // (id 7). The new SPI channel must pick 5.
            hardware.ResetChannels();
            hardware.AddChannel(5, "SPI 1", HardwareInterfaceTypes.VN, new[] { SensorTypes.Spi });
            hardware.AddChannel(7, "PSI 1", HardwareInterfaceTypes.VN, new[] { SensorTypes.ClassicPsi });
            h.Click("mToolStripButtonAddSpi");
            var channel = (SpiChannelConfig)h.Controller.Configuration.SpiConfig.Channels[0];
            Assert.Equal(5, channel.HardwareChannelId);

            var channels = (ComboBox)Reflect.Get(Show(h, channel), "mCbxChannels");
            // The combo lists the -1 entry and the SPI channel only, not the PSI one. Opening the
            // page must leave the assignment at 5.
            Assert.Equal(new[] { hardware.GetChannelById(-1).FullDisplayName, hardware.GetChannelById(5).FullDisplayName }, channels.Items.Cast<string>());
            Assert.Equal(5, channel.HardwareChannelId);
        }
    }

    [Fact]
    public void EcuPsi5PageDrawsTheSyncPulseAndRedrawsItWhenADurationChanges()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            var channel = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            ((ComboBox)Reflect.Get(Show(h, channel), "mCbxMode")).SelectedIndex = 1;   // synchronous
            // With synchronous mode chosen on the channel page, the ECU page draws a sync pulse of
            // more than 100 orange pixels.
            SettingsPageBase page = Show(h, channel.Ecu);
            var canvas = (VectorCanvas)Reflect.Get(page, "mVectorCanvas");
            System.Drawing.Bitmap before = Paint(canvas);
            Assert.True(Orange(before) > 100);

            ((NumericUpDown)Reflect.Get(page, "mNumRiseTime")).Value = 20;
            // A rise time of 20 is stored as 20 µs, and the repainted canvas must show a different
            // orange count.
            Assert.Equal(20u, channel.Ecu.SyncRiseTimeUs);
            System.Drawing.Bitmap after = Paint(canvas);
            Assert.NotEqual(Orange(before), Orange(after));
        }
    }

    [Fact]
    public void TimeSlotPageDrawsTheCycleAndOpensTheInitAndStatusEditors()
    {
        using (var h = new Harness())
        {
            FillConfiguration(h);
            var channel = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            Psi5TimeSlotConfig slot = channel.Sensors.Last().TimeSlots.Last();
            SettingsPageBase page = Show(h, slot);
            var canvas = (VectorCanvas)Reflect.Get(page, "mVectorCanvas");
            Assert.NotEmpty(canvas.DrawingDataSource.VectorObjects);

            // The editor's TempConfig is changed before OK. After OK, the slot's InitData must
            // hold 5.
            Harness.AnswerModal(DialogResult.OK, form => ((InitDataEditor)form).TempConfig.ContentSensorType = 5);
            Reflect.Call(page, "OnBtnEditInitDataClick", new object[] { page, EventArgs.Empty });
            Assert.Equal(5u, slot.InitData.ContentSensorType);

            StatusDataEditor editor = null;
            Harness.AnswerModal(DialogResult.OK, form => editor = (StatusDataEditor)form);
            Reflect.Call(page, "OnBtnEditStatusValuesClick", new object[] { page, EventArgs.Empty });
            // The editor is captured in the timer callback. After OK, its descriptions must be
            // non-empty and equal the slot's status value descriptions.
            Assert.NotEmpty(editor.Descriptions);
            Assert.Equal(editor.Descriptions, slot.StatusValueDescriptions);

            // the UART frame drawing
            SettingsPageBase uartPage = Show(h, h.Controller.Configuration.UartConfig.Channels[0]);
            // The UART channel page's canvas must hold drawn objects as well.
            Assert.NotEmpty(((VectorCanvas)Reflect.Get(uartPage, "mVectorCanvas")).DrawingDataSource.VectorObjects);
        }
    }
}
