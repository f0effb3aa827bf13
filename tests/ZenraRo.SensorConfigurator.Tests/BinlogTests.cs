/*
 * Tests how sensor system variables are read from a log file. One test goes through the dialog: it
 * points a PSI5 channel at a log, opens the stimulation-source picker of a sensor page and picks
 * an entry. The other test calls the parser directly and checks that an exception thrown inside an
 * OnVariableFound handler is passed to OperationFailed. Both tests first write a text log into the
 * temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.UI.Forms;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using Xunit;

public class BinlogTests
{
    [Fact]
    public void PicksTheStimulationSourceOfAPsi5SensorFromALogFile()
    {
        // the log stand-in's text form: one object a line, "SV <name>" a system variable
        string log = Path.Combine(Path.GetTempPath(), "032-stimulation.blf");
        // Of these five lines, FrontLeft appears twice (Data and Status), and the CAN, SENT and
        // Yaw lines are mixed in. The expected list below is Airbag::FrontLeft and Chassis::Yaw,
        // so the PSI5 picker lists each sensor once and skips the other lines.
        File.WriteAllLines(log, new[]
        {
            "SV ::SENSOR::PSI5::Airbag::FrontLeft::Data",
            "CAN 1 0x100",
            "SV ::SENSOR::PSI5::Airbag::FrontLeft::Status",
            "SV ::SENSOR::SENT::Throttle::Pedal::Data",
            "SV ::SENSOR::PSI5::Chassis::Yaw::Data",
        });
        using (var h = new Harness())
        {
            h.Click("mToolStripButtonAddPsi5");
            var channel = (Psi5ChannelConfig)h.Controller.Configuration.Psi5Config.Channels[0];
            channel.DataSourceFileName = log;
            Psi5SensorConfig sensor = channel.AddSensor(false);
            h.Controller.RefreshNavigationTree();
            h.Tree.SelectItem(sensor, true);
            Application.DoEvents();
            var page = (SettingsPageBase)Reflect.Get(h.Dialog, "mCurrentPage");

            string[] found = null;
            // The answer is registered before the click handler runs, because that handler shows
            // the list modally and does not return until the list closes. None leaves the closing
            // to the item selection.
            Harness.AnswerModal(DialogResult.None, form =>
            {
                var list = (ListView)Reflect.Get(form, "mLstItems");
                // The list fills asynchronously, so messages are pumped up to 50 times at 50 ms
                // each, about 2.5 s, until both sensors appear.
                for (int i = 0; i < 50 && list.Items.Count < 2; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    Application.DoEvents();
                }
                found = list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                // Selecting the second item, Chassis::Yaw, is what sets the sensor's stimulation
                // source, which is checked at the end.
                Reflect.Call(form, "OnHoverListItemSelected", new object[] { list.Items[1] });
            });
            Reflect.Call(page, "OnBtnChooseStimDataSourceClick", new object[] { page, EventArgs.Empty });

            Assert.Equal(new[] { "Airbag::FrontLeft", "Chassis::Yaw" }, found);
            Assert.Equal("Chassis::Yaw", sensor.StimulationDataSourceSensorName);
        }
    }

    [Fact]
    public void AParseThatThrowsReportsItsError()
    {
        string log = Path.Combine(Path.GetTempPath(), "032-failing.blf");
        File.WriteAllLines(log, new[] { "SV ::SENSOR::SENT::Throttle::Pedal::Data" });
        var parser = new BinlogParser(log);
        // The handler throws with the name it receives, so the reported message is the name the
        // parser took from the SENT line: Throttle::Pedal.
        parser.OnVariableFound += name => { throw new InvalidOperationException(name); };
        var failed = new TaskCompletionSource<Exception>();
        parser.OperationFailed += e => failed.SetResult(e);
        parser.GetSensorSysvarsAsync(SensorTypes.Sent);

        // Wait returns false after 5 s if OperationFailed never fires, so the test fails instead
        // of hanging.
        Assert.True(failed.Task.Wait(5000));
        Assert.Equal("Throttle::Pedal", failed.Task.Result.Message);
    }
}
