using System;
using System.IO;
using System.Linq;
using HostStart;
using JaldaNex.StartValuesService;
using Xunit;

namespace JaldaNex.StartValues.Tests
{
    public class StartValuesTests
    {
        private static Harness WithSymbols(params string[] fullNames)
        {
            var h = new Harness();
            h.Select(h.Tree.Nodes[0]);
            h.InsertSymbols(fullNames);
            h.Idle();
            return h;
        }

        private static void Dump(Harness h)
        {
            Console.WriteLine(string.Join("|", h.Rows()) + "  //  " + string.Join("|", h.Rows("PhysValue")) + "  //  " + string.Join("|", h.Rows("RawValue")));
        }

        [Fact]
        public void Tree_ShowsDefaultGroupAndColumns()
        {
            using (var h = new Harness())
            {
                Assert.Equal(new[] { "General1", "  " }, h.Rows());
                Assert.Contains(h.Tree.Columns, c => c.FieldName == "PhysValue" && c.Visible);
            }
        }

        [Fact]
        public void Insert_VariableSignalAndGroup()
        {
            using (var h = WithSymbols("Test::Gear", "Engine::EngineData::EngineSpeed"))
            {
                h.Click("addEmptyGroupToolStripMenuItem_Click");
                Dump(h);
                Assert.Contains("  Test::Gear", h.Rows());
                Assert.Contains("  Engine::EngineData::EngineSpeed", h.Rows());
                Assert.Equal(2, h.Rows().Count(r => r.StartsWith("General")));
            }
        }

        [Fact]
        public void DeleteAndUndo()
        {
            using (var h = WithSymbols("Test::Gear"))
            {
                h.Select(h.Node("Test::Gear"));
                h.Click("deleteToolStripMenuItem_Click");
                Assert.Null(h.Node("Test::Gear"));
                h.Click("undoToolStripMenuItem_Click");
                Dump(h);
                Assert.NotNull(h.Node("Test::Gear"));
            }
        }

        [Fact]
        public void CopyAndPaste()
        {
            using (var h = WithSymbols("Test::Gear"))
            {
                h.Select(h.Node("Test::Gear"));
                h.Click("copyToolStripMenuItem_Click");
                h.Select(h.Tree.Nodes[0]);
                h.Click("pasteToolStripMenuItem_Click");
                Dump(h);
                Assert.Equal(2, h.Rows().Count(r => r.Trim() == "Test::Gear"));
            }
        }

        [Fact]
        public void StartValues_FromCurrentValues_WrittenAtMeasurementStart()
        {
            using (var h = WithSymbols("Test::Gear", "Engine::EngineData::EngineSpeed"))
            {
                h.App.SystemVariables.GetSystemVariable("Test::Gear").Value = 4L;
                h.Click("mSetAllSVToCurrentValues_Click");
                Dump(h);
                h.App.SystemVariables.GetSystemVariable("Test::Gear").Value = 2L;
                h.App.StartValuesManager.MeasurementStart();
                Assert.Equal(4L, h.App.SystemVariables.GetSystemVariable("Test::Gear").Value);
                Assert.Equal(0u, h.App.SignalValues["Engine::EngineData::EngineSpeed"]);
            }
        }

        [Fact]
        public void ExportAndImport()
        {
            string file = Path.Combine(Path.GetTempPath(), "sv020-" + Guid.NewGuid().ToString("N") + ".csv");
            using (var h = WithSymbols("Test::Gear", "Engine::EngineData::EngineSpeed"))
            {
                string error = null;
                Assert.True(h.Controller.ExportStartValueList(file, ref error), error);
                Console.WriteLine(File.ReadAllText(file));
                Assert.True(h.Controller.DeleteStartValueList(ref error), error);
                Assert.Null(h.Node("Test::Gear"));
                Assert.True(h.Controller.ImportStartValueList(file, ref error), error);
                h.Call("RefreshData");
                Dump(h);
                Assert.NotNull(h.Node("Test::Gear"));
            }
        }

        [Fact]
        public void SaveAndLoad()
        {
            var stream = new MemoryStream();
            using (var h = WithSymbols("Test::Gear"))
            {
                ((HostStart.Afdx006.AfdxConfiguration)h.App.Configuration).Commit();
                ConfigurationSerializer.Save(h.Controller, stream);
            }
            stream.Position = 0;
            var loaded = (StartValuesController)ConfigurationSerializer.Load(stream);
            using (var h = new Harness(loaded))
            {
                Dump(h);
                Assert.NotNull(h.Node("Test::Gear"));
            }
        }

        [Fact]
        public void Help_And_Options()
        {
            using (var h = new Harness())
            {
                Assert.True(h.Controller.HelpRequested());
                Assert.Equal(207u, h.App.LastHelpId);
                h.Click("mGlobalOptionDlgLink_Click");
                Assert.True(h.App.StartValuesManager.OptionsDialogOpened);
            }
        }
    }
}
