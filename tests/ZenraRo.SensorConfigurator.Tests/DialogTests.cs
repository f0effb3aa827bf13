using System.IO;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.PresetManagement;
using Xunit;

public class DialogTests
{
    [Fact]
    public void ApplyWritesChangesBackOnceAndCancelKeepsTheHostConfiguration()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            h.Click("mBtnApply");
            Assert.Single(h.Service.NativeConfig.Psi5Config.Channels);
            Assert.Equal(1, h.Service.WriteBackCount);

            // unchanged: not written again
            h.Click("mBtnApply");
            Assert.Equal(1, h.Service.WriteBackCount);

            h.Click("mToolStripButtonAddSent");
            h.Click("mBtnCancel");
            Assert.Empty(h.Service.NativeConfig.SentConfig.Channels);
            Assert.True(h.Dialog.IsDisposed || !h.Dialog.Visible);
        }
    }

    [Fact]
    public void AddsAChannelPerProtocolAndFromAPresetAndStartsNew()
    {
        using (var h = new Harness())
        {
            foreach (string button in new[] { "mToolStripButtonAddPsi5", "mToolStripButtonAddSent", "mToolStripButtonAddI2c", "mToolStripButtonAddSpi",
                                               "mToolStripButtonAddUart", "mToolStripButtonAddLvds", "mToolStripButtonAddRs485" })
            {
                h.Click(button);
            }
            var config = h.Controller.Configuration;
            Assert.Equal(7, config.AllChannels.Count);
            Assert.All(config.AllChannels, channel => Assert.True(channel.HardwareChannelId >= 0));

            ResourceFile file = ResourceHelper.GetResourceFiles("Resources.Presets.SENT.A2").Single();
            h.Controller.AddChannelFromPreset(new Preset { PresetResourceFile = file, UseCase = UseCases.EcuTesting });
            Assert.Equal(2, config.SentConfig.Channels.Count);
            Assert.Same(config.SentConfig.Channels[1], h.Dialog.GetSelectedConfigItem());

            h.Controller.RequestNewConfiguration(false, true);
            Assert.False(config.HasChannels());
        }
    }

    [Fact]
    public void HardwareButtonOpensTheHostDialogAndF1ShowsHelp()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonHw");
            Assert.Equal(HardwareInterfaceTypes.VT, Assert.Single(h.Service.HardwareDialogs));
            // the "no hardware channel" entry and two per protocol
            Assert.Equal(15, h.Controller.Configuration.Hardware.Channels.Count);

            Harness.Call(h.Dialog, "OnKeyDown", new object[] { h.Dialog, new KeyEventArgs(Keys.F1) });
            Assert.Equal((uint)HelpPages.Welcome, h.App.HelpTopics.Last());
        }
    }

    [Fact]
    public void ExportsAndImportsTheWholeConfigurationReplacingOrMerging()
    {
        string file = Path.Combine(Path.GetTempPath(), "032-export.sensor");
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            h.Click("mToolStripButtonAddSpi");
            var psi5 = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            psi5.AddSensor(false).AddTimeSlot().AddSignal();
            h.Controller.ExportConfigItemToXml(null, file);
        }
        using (var h = new Harness())
        {
            h.Controller.ImportConfigFromFile(file);
            var config = h.Controller.Configuration;
            Assert.Equal(2, config.AllChannels.Count);
            var psi5 = (Psi5ChannelConfig)config.Psi5Config.Channels[0];
            Assert.Single(psi5.Sensors[0].TimeSlots[0].Signals);

            Harness.AnswerModal(DialogResult.No);   // Merge
            h.Controller.ImportConfigFromFile(file);
            Assert.Equal(4, config.AllChannels.Count);

            Harness.AnswerModal(DialogResult.Yes);  // Replace
            h.Controller.ImportConfigFromFile(file);
            Assert.Equal(2, config.AllChannels.Count);
        }
    }
}
