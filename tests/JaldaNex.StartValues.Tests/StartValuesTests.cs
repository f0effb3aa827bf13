using System;
using System.Linq;
using Xunit;

namespace JaldaNex.StartValues.Tests
{
    public class StartValuesTests
    {
        [Fact]
        public void Tree_ShowsDefaultGroup()
        {
            using (var h = new Harness())
            {
                Console.WriteLine(string.Join("|", h.Rows()));
                Assert.NotEmpty(h.Rows());
            }
        }

        [Fact]
        public void Insert_VariableAndSignal()
        {
            using (var h = new Harness())
            {
                h.Select(h.Tree.Nodes[0]);
                h.InsertSymbols("Test::Gear", "Engine::EngineData::EngineSpeed");
                Console.WriteLine(string.Join("|", h.Rows()));
                Console.WriteLine(string.Join("|", h.Rows("PhysValueString")));
                Assert.Contains(h.Rows(), r => r.Contains("Test::Gear"));
            }
        }
    }
}
