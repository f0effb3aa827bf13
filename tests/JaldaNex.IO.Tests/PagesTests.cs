/*
 * Checks the pages shown for the selected device: connector drawings, the pin grid, and the IOcab
 * and IOpiggy settings pages. Each test selects a page by its tab caption through Page and sets
 * the page's private controls by reflection. It then presses Apply or OK and reads the device back
 * from the service, so each test checks both the page's handling and the write-back into the
 * stored configuration. Values entered in display units are expected to be stored scaled, as the
 * asserts show with their numbers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using JaldaNex.IO;
using JaldaNex.IO.IOCab;
using JaldaNex.IO.IOPiggy;
using JaldaNex.IO.View.VectorGraphics.Common;
using ZenraRo.SensorConfigurator.Source.VectorGraphics.Common.Primitives;
using Xunit;

public class PagesTests
{
    [Fact]
    public void ConnectorViews_LabelEachPinWithItsNameAndFunction()
    {
        using (var h = new Harness())
        {
            // The starting IOcab labels each pin as "name (function)".
            Assert.Contains("DIO4 (Input)", ConnectorTexts(h));
            Assert.Contains("PWM (PWM)", ConnectorTexts(h));

            h.Dialog.AddVN1600Config(new VN1600Variant("VN5640 I/O", VariantId.VN5600));
            string[] texts = ConnectorTexts(h);
            Assert.Contains("AIN (Input)", texts);
            // The new device's pin labels are cut at the first space and sorted: four digital
            // inputs and one output.
            Assert.Equal(new[] { "DIN0", "DIN1", "DIN2", "DIN3", "DOUT" }, texts.Where(t => t.StartsWith("DIN") || t.StartsWith("DOUT")).Select(t => t.Split(' ')[0]).OrderBy(t => t).ToArray());
        }
    }

    [Fact]
    public void PinGrid_ChecksNamesAndWritesThemBackOnApply()
    {
        using (var h = new Harness())
        {
            h.Dialog.ChangeDeviceMode(h.Dialog, ConfigType.Custom);
            // After Custom, the selected tab is Pin usage, and its first control is the grid.
            Control grid = h.Tabs.SelectedTab.Controls[0];
            var rows = (System.Collections.IList)grid.GetType().GetField("mRows", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);
            object first = rows[0];

            // A name starting with a digit is a critical error.
            Assert.Equal(ErrorType.Critical, NameError(first, "9abc").ErrorType);
            // DIO1 is expected to clash with another pin's name.
            Assert.Equal(JaldaNex.IO.Properties.LocalStrings.SysVarNameAlreadyDefined, NameError(first, "DIO1").ErrorText);
            Assert.Equal(JaldaNex.IO.Properties.LocalStrings.ProtectedName, NameError(first, "Config").ErrorText);
            // The last name set stays in the row; Apply writes it to digital pin 0, which the
            // first row stands for.
            Assert.Equal(ErrorType.None, NameError(first, "Speed").ErrorType);

            h.Click("mButApply");
            Assert.Equal("Speed", ((IIOCabConfig)h.Service.IOConfiguration[0]).DigiIOPins[0].Name);
        }
    }

    [Fact]
    public void PinGrid_PairedPinsShareTheMergedOutputFunction()
    {
        using (var h = new Harness())
        {
            h.Dialog.ChangeDeviceMode(h.Dialog, ConfigType.Custom);
            var cab = (IIOCabConfig)h.Working[0];
            Control grid = h.Tabs.SelectedTab.Controls[0];
            var rows = (System.Collections.IList)grid.GetType().GetField("mRows", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(grid);

            var gridControl = grid.Controls.OfType<DevExpress.XtraGrid.GridControl>().First();
            // Choosing Function1 in row 2 is expected to set pin 3 as well, since the two pins
            // share the merged output function.
            ClickCell(gridControl, 2, "colFunction1");
            Assert.Equal(IOMode.Function1, cab.DigiIOPins[2].Mode);
            Assert.Equal(IOMode.Function1, cab.DigiIOPins[3].Mode);

            // Clicking on the partner row 3 with Function3 moves both pins again.
            ClickCell(gridControl, 3, "colFunction3");
            Assert.Equal(IOMode.Function3, cab.DigiIOPins[2].Mode);
            Assert.Equal(IOMode.Function3, cab.DigiIOPins[3].Mode);
        }
    }

    [Fact]
    public void StandardMode_SetsTheHostsNamesAndFunctions()
    {
        using (var h = new Harness())
        {
            h.Dialog.AddIOCabConfig();
            // The added IOcab is at index 1 and becomes the selected device, so the later mode
            // change applies to it.
            var cab = (IIOCabConfig)h.Working[1];
            Assert.Equal("DOUT0", cab.DigiIOPins[0].Name);
            Assert.Equal(IOMode.Function3, cab.DigiIOPins[0].Mode);
            // Standard mode fills in names from the host, e.g. analog pin 3 becomes "AOUT1".
            Assert.Equal("AOUT1", cab.AnalogPins[3].Name);

            h.Dialog.ChangeDeviceMode(h.Dialog, ConfigType.Disabled);
            // Disabled sets every digital pin of the same device object to Disabled.
            Assert.All(cab.DigiIOPins, p => Assert.Equal(IOMode.Disabled, p.Mode));
        }
    }

    [Fact]
    public void IOCabPages_WriteAcquisitionPwmAndRangeIntoTheDevice()
    {
        using (var h = new Harness())
        {
            h.Dialog.ChangeDeviceMode(h.Dialog, ConfigType.Custom);
            var cab = (IIOCabConfig)h.Working[0];

            Control acquisition = Page(h, "Acquisition");
            // Checking the analog trigger radio button is expected to turn cyclic sampling off.
            Reflect.Get<RadioButton>(acquisition, "mRadEnableAnalog").Checked = true;
            // The page takes volts and the device stores 3.5 as 3500.
            Reflect.Get<NumericUpDown>(acquisition, "mNumTriggerLevel").Value = 3.5m;
            // The combo index is expected to match the VTriggerType value.
            Reflect.Get<ComboBox>(acquisition, "mCbxTriggerType").SelectedIndex = (int)VTriggerType.FallingEdge;

            Control pwm = Page(h, "PWM");
            Reflect.Get<ComboBox>(pwm, "mCbxPWMRange").SelectedIndex = 0;
            Reflect.Get<NumericUpDown>(pwm, "mNumFrequency").Value = 400;
            // A duty cycle of 25 is stored as 2500, i.e. times 100.
            Reflect.Get<NumericUpDown>(pwm, "mNumDutyCycle").Value = 25;

            Control ranges = Page(h, "Analog voltages");
            // Index 1 on the first range box is expected to select the high range on pin 0.
            Reflect.Get<ComboBox>(ranges, "mCbxRange1").SelectedIndex = 1;

            h.Click("mButOk");
            var saved = (IIOCabConfig)h.Service.IOConfiguration[0];
            Assert.True(saved.AnalogTriggerSettings.Active);
            Assert.False(saved.CyclicSettings.Active);
            Assert.Equal(3500u, saved.AnalogTriggerSettings.TriggerLevel);
            Assert.Equal(VTriggerType.FallingEdge, saved.AnalogTriggerSettings.TriggerType);
            Assert.Equal(400u, saved.PWMSettings.Frequency);
            Assert.Equal(2500u, saved.PWMSettings.DutyCycle);
            Assert.True(saved.RangeSettings.HighRangeOnPin0);
        }
    }

    [Fact]
    public void IOCabPwmPage_StoresAOneDecimalDutyCycleExactly()
    {
        using (var h = new Harness())
        {
            h.Dialog.ChangeDeviceMode(h.Dialog, ConfigType.Custom);
            // As a double, 2.3 × 100 is slightly under 230, so a truncating conversion would give
            // 229; 230 is expected.
            Reflect.Get<NumericUpDown>(Page(h, "PWM"), "mNumDutyCycle").Value = 2.3m;

            h.Click("mButOk");
            Assert.Equal(230u, ((IIOCabConfig)h.Service.IOConfiguration[0]).PWMSettings.DutyCycle);
        }
    }

    [Fact]
    public void IOPiggyLevelsPage_WritesThresholdAndHoldTimes()
    {
        using (var h = new Harness())
        {
            h.Dialog.AddIOPiggyConfig();
            var piggy = (IIOPiggyConfig)h.Working[1];
            Control levels = Page(h, "Digital Ports levels");

            Reflect.Get<NumericUpDown>(levels, "mDigiThreshold").Value = 4.2m;
            Reflect.Get<NumericUpDown>(levels, "mHighHoldTime").Value = 500;
            // The second threshold label is expected to read 5.2 when the threshold is 4.2.
            Assert.Equal("5.2", Reflect.Get<Label>(levels, "lblThreshold2").Text);

            h.Click("mButApply");
            var saved = (IIOPiggyConfig)h.Service.IOConfiguration[1];
            // 4.2 is stored unchanged and compared to 6 decimals.
            Assert.Equal(4.2, saved.DigiSettings.InputThreshold, 6);
            // A hold time of 500 on the page is stored as 0.0005, compared to 9 decimals.
            Assert.Equal(0.0005, saved.DigiSettings.HighHoldTime, 9);
        }
    }

    /// <summary>
    /// A click on the cell of that row and column, as the mouse gives it.
    /// </summary>
    private static void ClickCell(DevExpress.XtraGrid.GridControl grid, int row, string columnName)
    {
        // Finds the column whose Tag is a GridColumn with that name and takes its display index.
        int column = grid.Columns.Cast<DataGridViewColumn>().First(c => ((DevExpress.XtraGrid.Columns.GridColumn)c.Tag).Name == columnName).Index;
        System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
        var e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
        // Calls the protected OnMouseUp at the cell's centre, which is where the grid handles a
        // cell click.
        typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { e });
        Harness.Pump();
    }

    private static ErrorInfo NameError(object row, string name)
    {
        // Name is set by reflection because the row type is private to the grid.
        row.GetType().GetProperty("Name").SetValue(row, name);
        // A fresh ErrorInfo for each call, so earlier results do not carry over.
        var info = new ErrorInfo();
        ((IDXDataErrorInfo)row).GetPropertyError("Name", info);
        return info;
    }

    private static Control Page(Harness h, string title)
    {
        TabPage tab = h.Tabs.TabPages.Cast<TabPage>().First(p => p.Text == title);
        // Selecting the tab and pumping lets the page build; First throws if no tab has that
        // caption.
        h.Tabs.SelectedTab = tab;
        Harness.Pump();
        return tab.Controls[0];
    }

    private static string[] ConnectorTexts(Harness h)
    {
        Control page = Page(h, "Connector view");
        VectorCanvas canvas = page.Controls.OfType<VectorCanvas>().First();
        // Only the canvas's text objects are taken, and those without text are skipped.
        return canvas.DrawingDataSource.VectorObjects.OfType<VectorText>().Select(t => t.Text).Where(t => t != null).ToArray();
    }
}
