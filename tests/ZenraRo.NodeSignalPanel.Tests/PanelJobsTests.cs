/*
 * Builds one panel for node Engine per test and reads its private model by reflection. The tests
 * check the messages and signals loaded for the node, that disabling a message reaches the helper,
 * and that a signal's start value comes back on reset. xUnit makes a new instance for each test,
 * so every test starts from a freshly loaded model and a fresh helper.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using HostStart.NodeSignalPanel031;
using HostStart.Parts;
using Xunit;
using ZenraRo.NodeSignalPanel;

public class PanelJobsTests
{
    private const BindingFlags cAll = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
    private readonly NodeSignalPanelHelper mHelper = new NodeSignalPanelHelper();
    private readonly object mModel;

    public PanelJobsTests()
    {
        string db = Path.Combine(Path.GetDirectoryName(typeof(Part031).Assembly.Location), "Data", "NodeSignalPanel031.txt");
        VMainApplication panel = Part031.Create(db, "Engine", mHelper);
        mModel = typeof(VMainApplication).GetField("mModel", cAll).GetValue(panel);
    }

    private static string[] Names(object list)
    {
        // Names are sorted so the checks do not depend on load order.
        return ((IEnumerable)list).Cast<object>().Select(o => (string)Reflect.Get(o, "Name")).OrderBy(n => n).ToArray();
    }

    private object Message(string name)
    {
        // Single throws when the name is missing or repeated, which fails the test at the lookup.
        return ((IEnumerable)Reflect.Get(mModel, "MessageList")).Cast<object>().Single(m => (string)Reflect.Get(m, "Name") == name);
    }

    [Fact]
    public void NodeLoadsItsTxMessagesWithTheirSignals()
    {
        Assert.Equal(new[] { "EngineData", "EngineStatus" }, Names(Reflect.Get(mModel, "MessageList")));
        Assert.Equal(new[] { "EngineSpeed", "EngineTemp" }, Names(Reflect.Get(Message("EngineData"), "SignalList")));
    }

    [Fact]
    public void DisablingAMessageTellsTheHelper()
    {
        object message = Message("EngineStatus");
        // DoEnable is given the helper and model it reports to, and the helper must then see
        // EngineStatus as disabled.
        Reflect.Call(message, "DoEnable", mHelper, mModel, false);
        Assert.False(mHelper.IsMessageEnabled(1, (Vector.COMdbLib.IFrameOrPDU)Reflect.Get(message, "DatabaseMessage")));
    }

    [Fact]
    public void StartValueIsTheFilesInitialValueAndResetRestoresIt()
    {
        object temp = ((IEnumerable)Reflect.Get(Message("EngineData"), "SignalList")).Cast<object>().Single(s => (string)Reflect.Get(s, "Name") == "EngineTemp");
        PropertyInfo phys = temp.GetType().GetProperty("PhysValue", cAll);
        Assert.Equal("40", Reflect.Get(temp, "RawValueString"));

        // The physical value is set through the non-public property found with cAll, and Reset
        // must then bring the raw text back to the file's 40.
        phys.SetValue(temp, 90.0);
        Assert.Equal(90.0, (double)phys.GetValue(temp));

        Reflect.Call(temp, "Reset");
        Assert.Equal("40", Reflect.Get(temp, "RawValueString"));
    }
}
