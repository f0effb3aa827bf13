/*
 * Runs the sensor configuration dialog end to end through Harness. Covered are apply and cancel
 * against the host service, adding channels by toolbar and preset, preset-page and issue-list
 * layout, the hardware dialog and help, and XML export and import of whole configurations and
 * single items. Private fields and handlers are reached with Reflect. A modal window is answered
 * by a timer that Harness.AnswerModal sets up before the call that opens it, because that call
 * blocks until the window closes. Layout checks use Shown and ShownApart, which clip screen
 * rectangles by every parent's client area.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.PresetManagement;
using ZenraRo.SensorConfigurator.Source.UI.Forms;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Presets;
using Xunit;

public class DialogTests
{
    [Fact]
    public void ApplyWritesChangesBackOnceAndCancelKeepsTheHostConfiguration()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            // Apply copies the dialog's configuration into the service's native configuration, and
            // WriteBackCount counts those copies. So a second Apply without changes must leave the
            // count at 1.
            h.Click("mBtnApply");
            Assert.Single(h.Service.NativeConfig.Psi5Config.Channels);
            Assert.Equal(1, h.Service.WriteBackCount);

            // unchanged: not written again
            h.Click("mBtnApply");
            Assert.Equal(1, h.Service.WriteBackCount);

            h.Click("mToolStripButtonAddSent");
            // Cancel after adding a SENT channel must keep that channel out of the host
            // configuration and close the dialog. The check accepts the dialog either disposed or
            // just hidden.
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
            // One toolbar button per protocol, seven in all, so exactly seven channels are
            // expected.
            foreach (string button in new[] { "mToolStripButtonAddPsi5", "mToolStripButtonAddSent", "mToolStripButtonAddI2c", "mToolStripButtonAddSpi",
                                               "mToolStripButtonAddUart", "mToolStripButtonAddLvds", "mToolStripButtonAddRs485" })
            {
                h.Click(button);
            }
            var config = h.Controller.Configuration;
            Assert.Equal(7, config.AllChannels.Count);
            // Every new channel must get a hardware channel id of zero or more.
            Assert.All(config.AllChannels, channel => Assert.True(channel.HardwareChannelId >= 0));

            // Single() fails if the resource path matches no file or several files.
            ResourceFile file = ResourceHelper.GetResourceFiles("Resources.Presets.SENT.A2").Single();
            // Adding from the preset appends a second SENT channel after the toolbar one and makes
            // it the selected item in the dialog.
            h.Controller.AddChannelFromPreset(new Preset { PresetResourceFile = file, UseCase = UseCases.EcuTesting });
            Assert.Equal(2, config.SentConfig.Channels.Count);
            Assert.Same(config.SentConfig.Channels[1], h.Dialog.GetSelectedConfigItem());

            // With false as first argument the call empties the configuration. With true, below,
            // it opens the template selector that the timer answers.
            h.Controller.RequestNewConfiguration(false, true);
            Assert.False(config.HasChannels());

            // new from template: the preset selector on its SENT page, OK
            Harness.AnswerModal(DialogResult.OK, form =>
            {
                Reflect.Call(form, "HandleProtocolSelected", new object[] { SensorTypes.Sent });
                Application.DoEvents();
                Reflect.Call(form, "OnBtnOkClick", new object[] { form, System.EventArgs.Empty });
            });
            // The template selector was answered with the SENT page and OK, so the new
            // configuration holds exactly one channel, a SENT one.
            h.Controller.RequestNewConfiguration(true, true);
            Assert.Single(config.SentConfig.Channels);
            Assert.Single(config.AllChannels);
        }
    }

    [Fact]
    public void SentPresetPageShowsTheDescriptionOfTheSelectedPreset()
    {
        using (var form = new Form())
        {
            // The page is hosted in a shown form so its handlers and data binding run. Choosing
            // application index 1 must select the A2 preset and fill in its description.
            var page = new PresetPageSent();
            form.Controls.Add(page);
            form.Show();
            Application.DoEvents();
            ((ComboBox)Reflect.Get(page, "mCbxApplication")).SelectedIndex = 1;
            Assert.Equal("A2 Sensor", ((ComboBox)Reflect.Get(page, "mCbxPreset")).SelectedItem);
            Assert.Equal("Sent Class A2", ((TextBox)Reflect.Get(page, "mTxtDescription")).Text);
        }
    }

    /// <summary>The part of the control its parents do not cut off, on the screen.</summary>
    private static Rectangle Shown(Control control)
    {
        // The control's client area in screen coordinates is intersected with each ancestor's
        // client area up to the top. For example, a control at screen y 100 to 300 inside a parent
        // whose client area ends at 250 gives 100 to 250. A control clipped away entirely gives an
        // empty rectangle.
        Rectangle shown = control.RectangleToScreen(control.ClientRectangle);
        for (Control parent = control.Parent; parent != null; parent = parent.Parent)
        {
            shown.Intersect(parent.RectangleToScreen(parent.ClientRectangle));
        }
        return shown;
    }

    /// <summary>True where the control is shown whole and apart from each of the buttons.</summary>
    private static bool ShownApart(Control control, Form form, params string[] buttons)
    {
        // Messages are pumped first so that pending layout is applied before any rectangles are
        // measured.
        Application.DoEvents();
        Rectangle shown = Shown(control);
        // Three conditions must hold: nothing of the control is clipped (the visible part equals
        // its full rectangle), it is more than 50 pixels tall, and it overlaps the visible part of
        // none of the named buttons.
        return shown == control.RectangleToScreen(control.ClientRectangle) && shown.Height > 50
            && buttons.All(button => !shown.IntersectsWith(Shown((Control)Reflect.Get(form, button))));
    }

    [Fact]
    public void EachPresetPageIsChosenAndTheIssueListIsShownApartFromTheButtons()
    {
        using (var h = new Harness())
        {
            var shown = new System.Collections.Generic.List<bool>();
            // Three passes, one per navigation-list entry of the preset selector.
            for (int index = 0; index < 3; index++)
            {
                // The loop variable is copied so that each timer callback keeps its own index.
                int item = index;
                Harness.AnswerModal(DialogResult.None, form =>
                {
                    var list = (ListView)Reflect.Get(form, "mNavList");
                    list.Items[item].Selected = true;
                    Control page = ((Control)Reflect.Get(form, "mPnlSettings")).Controls[0];
                    // One bool per pass covers both the navigation list and the page shown in the
                    // settings panel.
                    shown.Add(ShownApart(list, form, "mBtnOk", "mBtnCancel", "mBtnhelp") && ShownApart(page, form, "mBtnOk", "mBtnCancel", "mBtnhelp"));
                    ((Button)Reflect.Get(form, "mBtnOk")).PerformClick();
                });
                // The counts below show that entries 0, 1 and 2 yield one PSI5, one SENT and one
                // SPI channel.
                h.Controller.AddChannelFromPresetRequested();
            }
            var config = h.Controller.Configuration;
            Assert.Equal(new[] { 1, 1, 1 }, new[] { config.Psi5Config.Channels.Count, config.SentConfig.Channels.Count, config.SpiConfig.Channels.Count });

            // Two channels now share one hardware channel id, so validation has an issue to show.
            // That makes the issue window appear, and the timer measures it and cancels it.
            config.SentConfig.Channels[0].HardwareChannelId = config.Psi5Config.Channels[0].HardwareChannelId;
            Harness.AnswerModal(DialogResult.Cancel, form =>
                shown.Add(ShownApart((Control)Reflect.Get(form, "mIssueList"), form, "mBtnContinue", "mBtnClose", "mChxWarnings")));
            h.Click("mToolStripMenuItemValidate");

            // Four results are expected: one for each of the three preset pages and one for the
            // issue list.
            Assert.Equal(new[] { true, true, true, true }, shown);
        }
    }

    [Fact]
    public void HardwareButtonOpensTheHostDialogAndF1ShowsHelp()
    {
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonHw");
            // The hardware button must open exactly one host hardware dialog, of type VT.
            Assert.Equal(HardwareInterfaceTypes.VT, Assert.Single(h.Service.HardwareDialogs));
            // the "no hardware channel" entry and two per protocol
            Assert.Equal(15, h.Controller.Configuration.Hardware.Channels.Count);

            // F1 must make the welcome page the last help topic passed to the host application.
            Reflect.Call(h.Dialog, "OnKeyDown", new object[] { h.Dialog, new KeyEventArgs(Keys.F1) });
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
            // Passing null exports the whole configuration. The single-item test further down
            // passes a channel instead.
            h.Controller.ExportConfigItemToXml(null, file);
        }
        using (var h = new Harness())
        {
            // Into an empty configuration the import asks nothing and gives 2 channels. Once
            // channels exist, a question comes up: No merges (2 + 2 = 4) and Yes replaces (back to
            // 2).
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

            // dropping the file on the dialog imports it too (merged here); other files are ignored
            Harness.AnswerModal(DialogResult.No);
            var data = new DataObject(DataFormats.FileDrop, new[] { "notes.txt", file });
            // The drop carries two paths, and only the exported file is imported. Merged onto 2
            // channels, that gives 4.
            Reflect.Call(h.Dialog, "OnDragDrop", new object[] { h.Dialog, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
            Assert.Equal(4, config.AllChannels.Count);
        }
    }

    [Fact]
    public void AnExportedConfigurationImportsAgainAfterNewAndMerged()
    {
        string file = Path.Combine(Path.GetTempPath(), "032-new.sensor");
        // A repeating timer is used instead of AnswerModal because it has to answer every modal
        // across several calls. Forms whose DialogResult is already set are skipped, since they
        // are answered but not yet closed.
        using (var h = new Harness())
        using (var answer = new Timer { Interval = 100 })
        {
            // the replace-or-merge question is answered Merge; an error box is kept and closed
            var errors = new System.Collections.Generic.List<string>();
            answer.Tick += delegate
            {
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None);
                if (modal is CustomMessageBox)
                    modal.DialogResult = DialogResult.No;
                else if (modal != null)
                {
                    // Any modal other than the question counts as an error, recorded by its title.
                    errors.Add(modal.Text);
                    modal.DialogResult = DialogResult.OK;
                }
            };
            answer.Start();
            h.Click("mToolStripButtonAddPsi5");
            h.Controller.ExportConfigItemToXml(null, file);

            // After New, the first import goes in without a question. The second import is merged,
            // so 1 + 1 = 2 channels, with no error boxes.
            h.Controller.RequestNewConfiguration(false, true);
            h.Controller.ImportConfigFromFile(file);
            h.Controller.ImportConfigFromFile(file);

            Assert.Empty(errors);
            Assert.Equal(2, h.Controller.Configuration.AllChannels.Count);
        }
    }

    [Fact]
    public void DefaultNamesComeBackUnchangedFromAnExportedConfiguration()
    {
        string file = Path.Combine(Path.GetTempPath(), "032-names.sensor");
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            h.Click("mToolStripButtonAddSent");
            var psi5 = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            psi5.AddSensor(false);
            psi5.AddSensor(false);
            var sent = (SentChannelConfig)h.Controller.Configuration.SentConfig.Channels[0];
            // Recorded before export: the PSI5 ECU name, both PSI5 sensor names joined by commas,
            // and the SENT ECU and sensor names.
            string[] names = { psi5.Ecu.Name, string.Join(",", psi5.Sensors.Select(s => s.Name)), sent.Ecu.Name, sent.Sensor.Name };
            h.Controller.ExportConfigItemToXml(null, file);

            h.Controller.RequestNewConfiguration(false, true);
            h.Controller.ImportConfigFromFile(file);
            psi5 = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            sent = (SentChannelConfig)h.Controller.Configuration.SentConfig.Channels[0];
            Assert.Equal(names, new[] { psi5.Ecu.Name, string.Join(",", psi5.Sensors.Select(s => s.Name)), sent.Ecu.Name, sent.Sensor.Name });

            // an ECU name the part refuses is replaced by a numbered ECU name it accepts
            File.WriteAllText(file, File.ReadAllText(file).Replace("<Psi5Ecu name=\"Slave\"", "<Psi5Ecu name=\"1\""));
            h.Controller.RequestNewConfiguration(false, true);
            h.Controller.ImportConfigFromFile(file);
            // The exported name Slave was rewritten to 1, and the import must come back with
            // Slave1.
            Assert.Equal("Slave1", ((Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0]).Ecu.Name);
        }
    }

    [Fact]
    public void ImportsOneItemFromAnXmlFileChosenInTheFileDialog()
    {
        string file = Path.Combine(Path.GetTempPath(), "032-item.xml");
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            var psi5 = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            psi5.AddSensor(false).AddTimeSlot().AddSignal();
            // Exports only the PSI5 channel item, with its sensor, time slot and signal below it.
            h.Controller.ExportConfigItemToXml(psi5, file);
        }
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            var psi5 = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            // The Mono file dialog opens on the desktop folder and stops with a message when it is missing.
            Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory));
            Harness.AnswerModal(DialogResult.None, form =>
            {
                // The visible modal is the file dialog's form. Its private owner field leads to
                // the dialog object, which holds the name box and the open button.
                object dialog = Reflect.Get(form, "owner");
                ((ComboBox)Reflect.Get(dialog, "fileNameComboBox")).Text = file;
                ((Button)Reflect.Get(dialog, "openSaveButton")).PerformClick();
            });
            // Imports into the PSI5 channel of the new harness. The single signal under its first
            // sensor and slot shows that the exported subtree arrived.
            h.Controller.HandleXmlItemImportRequest(psi5);

            Assert.Single(psi5.Sensors[0].TimeSlots[0].Signals);
        }
    }
}
