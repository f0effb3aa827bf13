/*
 * Tests the part's supporting jobs. Each test runs after the constructor has registered the
 * application and panel services through Part019.RegisterServices, and xUnit builds a new class
 * instance for every test, so the service objects are fresh each time. The tests cover round trips
 * of symbol configurations and control properties through strings, capability rules taken from
 * attributes and the host edition, the bound view model of the symbol assignment pane, and
 * value-range parsing and editing in ArrayEditorDialog. They also cover opening help, relative
 * paths, INI reading and transparency painting. Private fields of dialogs and grids are reached
 * through Reflect.Get and Reflect.Call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HostStart;
using HostStart.Panels019;
using JaldaNex.Panels.Common;
using Xunit;

namespace JaldaNex.Panels.Common.Tests
{
    /// <summary>
    /// A switch of the kind the host's control library brings: it drives signals and variables.
    /// </summary>
    [SupportedSymbolTypes(SymbolTypes.Signal | SymbolTypes.EnvironmentVariable | SymbolTypes.SystemVariable)]
    [SupportedSymbolDataTypes(SymbolDataTypes.Long)]
    [UsingType(ControlUsingKind.Operating)]
    public class TestSwitch : SingleSymbolPanelControl
    {
    }

    /// <summary>
    /// A see-through control: it records the paints it is asked for.
    /// </summary>
    public class TestLayer : Control, ITransparencyControl
    {
        /// <summary>
        /// Holds each origin passed to TransparencyPaint, in call order.
        /// </summary>
        public List<Point> Paints { get; } = new List<Point>();

        public void TransparencyPaint(Graphics graphics, Point origin)
        {
            Paints.Add(origin);
        }
    }

    /// <summary>
    /// The part's other jobs: properties to strings, capability rules, the symbol assignment pane,
    /// the array/value range editor, help, relative paths and INI files.
    /// </summary>
    public class PartJobsTests
    {
        /// <summary>
        /// Each test gets its own application and panel services, registered by the constructor
        /// below.
        /// </summary>
        private readonly ApplicationService019 mApplication = new ApplicationService019();
        private readonly PanelServices019 mServices = new PanelServices019();

        public PartJobsTests()
        {
            Part019.RegisterServices(mApplication, mServices);
        }

        [Fact]
        public void SymbolConfigurationsAndPropertiesGoToStringsAndBack()
        {
            // There is one configuration per symbol kind (signal, system variable, environment
            // variable), so each kind makes its own round trip.
            SymbolConfiguration[] configurations =
            {
                new SignalConfiguration("EngineSpeed", "EngineData", "Motor", "Powertrain", "CAN", "CAN1", SymbolDataTypes.Double, ""),
                new SystemVariableConfiguration("Speed", "Panel019", SymbolDataTypes.Double, -1, ""),
                new EnvironmentVariableConfiguration("EnvGear", "Powertrain", SymbolDataTypes.Long, ""),
            };
            foreach (SymbolConfiguration configuration in configurations)
            {
                string text;
                SymbolConfiguration back;
                Assert.True(SerializationComponent.Serialize(configuration, out text));
                Assert.True(SerializationComponent.Deserialize(text, out back));
                // The qualified name is compared as well, so the check does not rest on the type's
                // Equals alone.
                Assert.Equal(configuration, back);
                Assert.Equal(configuration.QualifiedName, back.QualifiedName);
            }

            // A version 5 string needs 13 fields.
            SymbolConfiguration broken;
            // The string has only seven fields, so parsing must report failure.
            Assert.False(SerializationComponent.Deserialize("5;16;Panel019;;;Speed;2", out broken));

            // A control writes its changed properties and reads them back.
            ValueBox019 box = new ValueBox019 { DisplayOnly = true, ControlBackColor = Color.Red, SymbolConfiguration = configurations[1] };
            // The box writes into this component, and a fresh box reads the same component back.
            SerializationComponent component = new SerializationComponent(new Version(1, 0));
            Assert.True(box.Serialize(component));
            ValueBox019 copy = new ValueBox019();
            Assert.True(copy.Deserialize(component));
            Assert.True(copy.DisplayOnly);
            Assert.Equal(Color.Red, copy.ControlBackColor);
            Assert.Equal(configurations[1], copy.SymbolConfiguration);
        }

        [Fact]
        public void CapabilityRulesFollowTheAttributesAndTheHostEdition()
        {
            TestSwitch control = new TestSwitch();
            Assert.True(Utility.SupportsSymbols(control));

            // The edition is set on the application service before each group of checks, because
            // the rules depend on it.
            mApplication.HostApplication = HostApplications.CANoePro;
            Assert.True(Utility.SupportsSymbolType(control, SymbolTypes.Signal));
            Assert.True(Utility.SupportsSymbolType(control, SymbolTypes.EnvironmentVariable));
            // With the extra argument true, SystemVariable is refused under this edition even
            // though the attribute lists it.
            Assert.False(Utility.SupportsSymbolType(control, SymbolTypes.SystemVariable, true));
            // Label is not listed in SupportedSymbolTypes, so it is refused.
            Assert.False(Utility.SupportsSymbolType(control, SymbolTypes.Label));

            // An edition that only shows signals does not let an operating control drive them.
            mApplication.HostApplication = HostApplications.CANalyzerFun;
            Assert.False(Utility.SupportsSymbolType(control, SymbolTypes.Signal));
            Assert.False(Utility.SupportsSymbolType(control, SymbolTypes.EnvironmentVariable));

            // Long is the only data type the attribute lists; String is refused.
            Assert.True(Utility.SupportsSymbolDataType(control, SymbolDataTypes.Long, ""));
            Assert.False(Utility.SupportsSymbolDataType(control, SymbolDataTypes.String, ""));
        }

        [Fact]
        public void SymbolAssignmentPaneFollowsTheControl()
        {
            ValueBox019 box = new ValueBox019 { Name = "SpeedBox", SymbolConfiguration = new SystemVariableConfiguration("Speed", "Panel019", SymbolDataTypes.Double, -1, "") };
            PanelViewModel panelViewModel = new PanelViewModel(new MainViewModel());

            // Creating the bound view model also adds it to the panel view model's symbol
            // assignment list.
            ControlViewModel viewModel = Control2ViewModelManager.CreateBoundViewModel(box, panelViewModel);

            Assert.Contains(viewModel, panelViewModel.SymbolAssignmentViewModels);
            Assert.Equal("SpeedBox", viewModel.Name);
            Assert.Same(box.SymbolConfiguration, viewModel.SymbolConfiguration);
            // The details list the name, then the namespace, in the order given to the
            // SystemVariableConfiguration constructor.
            Assert.Equal(new[] { "Speed", "Panel019" }, viewModel.DetailsViewModels.Select(d => d.Value).ToArray());

            // The name is bound both ways.
            viewModel.Name = "Speed1";
            // Setting the view model's Name changes the box's ControlName, and the next lines
            // check the reverse direction.
            Assert.Equal("Speed1", box.ControlName);
            box.ControlName = "Speed2";
            Assert.Equal("Speed2", viewModel.Name);
        }

        [Fact]
        public void ArrayEditorReadsValueRangesAndFlagsTxOutsideRx()
        {
            ValueRangeCollection ranges;
            // The semicolon separates two entries, each an Rx range followed by "/" and its Tx
            // value: [0..10] with 5 and (10..20] with 15.
            Assert.True(ArrayEditHelper.TryParseRangeArray("[0..10]/5;(10..20]/15", out ranges));
            Assert.Equal(2, ranges.Count);
            // Converting back gives the exact input text, so the bracket kinds survive the round
            // trip.
            Assert.Equal("[0..10]/5;(10..20]/15", ArrayEditHelper.ConvertToString(ranges, false));

            using (ArrayEditorDialog dialog = new ArrayEditorDialog())
            {
                dialog.ValueRangeData = ranges;
                ArrayEditorControl editor = Reflect.Get<ArrayEditorControl>(dialog, "mArrayEditorControl");
                Assert.False(editor.HasErrors());
                Assert.Equal(2, dialog.ValueRangeData.Count);

                // Tx 25 lies outside its Rx range (10..20].
                Reflect.Get<System.ComponentModel.BindingList<ArrayElement>>(editor, "mList")[1].TxValue = "25";
                // ValidateInput reports failure, and afterwards HasErrors is set.
                Assert.False(editor.ValidateInput());
                Assert.True(editor.HasErrors());
            }
        }

        [Fact]
        public void ValueRangeDialogOpensShowingAllItsRowsWithTheFocusOnTheFirstRxValue()
        {
            ValueRangeCollection ranges;
            ArrayEditHelper.TryParseRangeArray("[0..10]/5;(10..20]/15;[20..30]/25", out ranges);
            using (ArrayEditorDialog dialog = new ArrayEditorDialog())
            {
                dialog.ValueRangeData = ranges;
                // Showing the dialog and pumping messages creates the window and lays out the grid
                // before it is queried.
                dialog.Show();
                Application.DoEvents();

                ArrayEditorControl editor = Reflect.Get<ArrayEditorControl>(dialog, "mArrayEditorControl");
                // Three ranges give three rows, all visible at once.
                Assert.Equal(3, Reflect.Get<DevExpress.XtraGrid.GridControl>(editor, "mGridControl").DisplayedRowCount(false));
                // the Index column cannot take the focus, so a range typed goes into the first row's Rx value
                Assert.Same(Reflect.Get<DevExpress.XtraGrid.Columns.GridColumn>(editor, "mGridColumnRxValue"), Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(editor, "mGridView").FocusedColumn);
            }
        }

        [Fact]
        public void EscapeWithNoCellEditorOpenLeavesTheValueRangeDialogOpen()
        {
            ValueRangeCollection ranges;
            ArrayEditHelper.TryParseRangeArray("[0..10]/5;(10..20]/15", out ranges);
            using (ArrayEditorDialog dialog = new ArrayEditorDialog())
            {
                dialog.ValueRangeData = ranges;
                dialog.Show();
                Application.DoEvents();
                ArrayEditorControl editor = Reflect.Get<ArrayEditorControl>(dialog, "mArrayEditorControl");
                DevExpress.XtraGrid.Views.Grid.GridView view = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(editor, "mGridView");
                // Focuses the second row's Tx cell, opens its editor, types 17 and commits it with
                // Enter; ProcessDialogKey is protected and is called through Reflect.Call.
                view.FocusedRowHandle = 1;
                view.FocusedColumn = Reflect.Get<DevExpress.XtraGrid.Columns.GridColumn>(editor, "mGridColumnTxValue");
                view.ShowEditor();
                view.ActiveEditor.Text = "17";
                Reflect.Call(view.GridControl, "ProcessDialogKey", Keys.Enter);

                // the key as the grid hands it on to its parents, the dialog last
                Reflect.Call(view.GridControl, "ProcessDialogKey", Keys.Escape);
                // Escape with no cell editor open must leave DialogResult unset, so the dialog is
                // still open.
                Assert.Equal(DialogResult.None, dialog.DialogResult);
                Reflect.Get<DevExpress.XtraEditors.SimpleButton>(dialog, "mBtnOK").PerformClick();
                // Only the second range's Tx value changed from 15 to 17.
                Assert.Equal("[0..10]/5;(10..20]/17", ArrayEditHelper.ConvertToString(dialog.ValueRangeData, false));
            }
        }

        /// <summary>
        /// HtmlHelpStandInLastKeyword returns a pointer to an ANSI string, read as the keyword last
        /// passed to help.
        /// </summary>
        [DllImport("hhctrl.ocx")]
        private static extern IntPtr HtmlHelpStandInLastKeyword();

        [Fact]
        public void HelpIsOpenedForAKeyword()
        {
            using (Form form = new Form())
            {
                // CreateControl and reading Handle make sure the form has a window before ShowHelp
                // uses it as the owner.
                form.CreateControl();
                IntPtr handle = form.Handle;
                // The keyword is passed with surrounding spaces, and the check below expects it
                // trimmed to "Panel".
                HtmlHelpAccess.Instance().ShowHelp(form, "/tmp/Panel019/help.chm", " Panel ");
                Application.DoEvents();
            }
            Assert.Equal("Panel", Marshal.PtrToStringAnsi(HtmlHelpStandInLastKeyword()));

            // Without the file there is no table of contents or index to name.
            ChmFileReader reader = new ChmFileReader("/tmp/Panel019/missing.chm");
            // The ?? "" lets both null and an empty name pass.
            Assert.Equal("", reader.TocFileName ?? "");
            Assert.Equal("", reader.IndexFileName ?? "");
        }

        [Fact]
        public void PathsAreKeptRelativeToThePanelFileAndIniFilesAreRead()
        {
            // A GUID in "N" format (32 hex digits, no hyphens) gives each run its own folder.
            string folder = Path.Combine(Path.GetTempPath(), "Panel019Tests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                JaldaNex.Panels.Runtime.Panel panel = new JaldaNex.Panels.Runtime.Panel();
                IList<GeneralError> errors = new List<GeneralError>();
                // Initialize gives the panel its file path, and RelativePath then resolves paths
                // against that file's folder.
                panel.Initialize(Path.Combine(folder, "Panel.xvp"), ref errors);
                RelativePath path = new RelativePath(panel);
                string errorMessage;
                Assert.True(path.SetAbsolutePath(Path.Combine(folder, "Images", "Back.png"), out errorMessage));
                // For example, folder/Images/Back.png is stored as Images/Back.png, and
                // GetAbsolutePath joins it back onto the folder.
                Assert.Equal(Path.Combine("Images", "Back.png"), path.GetPath());
                Assert.Equal(Path.Combine(folder, "Images", "Back.png"), path.GetAbsolutePath());

                string ini = Path.Combine(folder, "Panel.ini");
                File.WriteAllText(ini, "[Display]\nRows=12\nTitle=Engine\n");
                // Rows=12 is read as the integer 12; the default 0 applies only when the key is
                // absent.
                Assert.Equal(12, IniFileCore.GetSafePrivateProfileInt("Display", "Rows", 0, ini));
                Assert.Equal("Engine", IniFileCore.GetSafePrivateProfileString("Display", "Title", "", ini));
                // A key missing from the section yields the given default "none".
                Assert.Equal("none", IniFileCore.GetSafePrivateProfileString("Display", "Missing", "none", ini));
                panel.Deinitialize();
            }
            finally
            {
                // Recursive delete removes the folder and its files even when an assertion above
                // fails.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TransparentControlsPaintTheSiblingsBelowThem()
        {
            JaldaNex.Panels.Runtime.Panel panel = new JaldaNex.Panels.Runtime.Panel();
            // The bounds are: below spans (0,0) to (50,50), above spans (30,30) to (80,80) and
            // overlaps it from 30 to 50, and apart at (200,200) touches neither.
            TestLayer below = new TestLayer { Bounds = new Rectangle(0, 0, 50, 50) };
            TestLayer above = new TestLayer { Bounds = new Rectangle(30, 30, 50, 50) };
            TestLayer apart = new TestLayer { Bounds = new Rectangle(200, 200, 20, 20) };
            // In Windows Forms the control at index 0 is topmost, so adding below last puts it
            // beneath above.
            panel.Controls.Add(apart);
            panel.Controls.Add(above);
            panel.Controls.Add(below);
            ITransparencyService transparency = ServiceContainer.Instance().TransparencyService;
            // The panel is registered before Update and unregistered in finally, so the service
            // does not keep it after the test.
            transparency.RegisterPanel(panel);
            try
            {
                using (Bitmap bitmap = new Bitmap(50, 50))
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // Asks the service to paint what lies under the upper control into a 50x50
                    // bitmap.
                    transparency.Update(above, graphics);
                }
                // The overlapped sibling paints into the upper control at its origin; the one apart does not.
                Assert.Equal(new[] { new Point(30, 30) }, below.Paints);
                Assert.Empty(apart.Paints);
            }
            finally
            {
                transparency.UnregisterPanel(panel);
            }
        }
    }
}
