/*
 * Opens the panel for node Engine from the text database in a Data folder beside the test
 * assembly, and checks that its title names the node and that it has a control.
 */
using System.IO;
using HostStart.NodeSignalPanel031;
using HostStart.Parts;
using Xunit;
using ZenraRo.NodeSignalPanel;

public class LoadTests
{
    [Fact]
    public void LoadsTxNodeFromDatabaseAndOpensPanel()
    {
        string db = Path.Combine(Path.GetDirectoryName(typeof(Part031).Assembly.Location), "Data", "NodeSignalPanel031.txt");
        NodeSignalPanelHelper helper = new NodeSignalPanelHelper();
        VMainApplication panel = Part031.Create(db, "Engine", helper);

        Assert.Contains("Engine", panel.DefaultWindowTitle);
        Assert.NotNull(panel.Control);
    }
}
