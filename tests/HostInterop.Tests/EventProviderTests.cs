/*
 * These tests check how event providers tie delegate handlers to a connection-point server. The
 * first add looks up the event interface's GUID on the server once. Each added handler is advised
 * as its own sink with its own cookie, and each remove unadvises one sink. Dispose or the
 * finalizer unadvises the sinks that are left. TestConnectionPoints records the GUIDs asked for,
 * the cookies unadvised and the live sinks, and Raise fires an event through the sinks it holds.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using CANoe;
using Xunit;

public class EventProviderTests
{
    /// <summary>
    /// Interface ID of the measurement events. Passing it to TestConnectionPoints makes the server
    /// offer that connection point, and it is the GUID the provider is expected to ask for.
    /// </summary>
    private const string MeasurementEventsId = "CD866FB7-44BF-11D3-8538-00105A3E017B";
    private const string TestUnitReportEventsId = "C36F463D-B9FF-4E16-A2C0-B1964C8421FA";

    [Fact]
    public void MeasurementHandlers_AreAdvisedCalledRemovedAndUnadvisedOnDispose()
    {
        var server = new TestConnectionPoints(MeasurementEventsId);
        var provider = new _IMeasurementEvents_EventProvider(server);
        _IMeasurementEvents_Event events = provider;
        var calls = new List<string>();
        _IMeasurementEvents_OnStartEventHandler onStart = () => calls.Add("start");
        _IMeasurementEvents_OnStopEventHandler onStop = () => calls.Add("stop");

        events.add_OnStart(onStart);
        events.add_OnStop(onStop);
        server.Raise<_IMeasurementEvents>(s => s.OnStart());
        server.Raise<_IMeasurementEvents>(s => s.OnStop());

        // Asked holds a single GUID even though two handlers were added, so the connection point
        // is looked up once and reused.
        Assert.Equal(new[] { new Guid(MeasurementEventsId) }, server.Asked);
        Assert.Equal(new[] { "start", "stop" }, calls);

        events.remove_OnStart(onStart);
        server.Raise<_IMeasurementEvents>(s => s.OnStart());

        // Removing onStart unadvises only its own sink, cookie 100, the first one advised.
        // OnStop's sink stays, and the later OnStart raise reaches no handler.
        Assert.Equal(new[] { 100 }, server.Unadvised);
        Assert.Equal(new[] { "start", "stop" }, calls);

        provider.Dispose();

        // Dispose unadvises the one sink still held, cookie 101, and leaves the server with no
        // sinks.
        Assert.Equal(new[] { 100, 101 }, server.Unadvised);
        Assert.Empty(server.Sinks);
    }

    [Fact]
    public void TestUnitReportHandler_GetsTheGeneratedArguments()
    {
        var server = new TestConnectionPoints(TestUnitReportEventsId);
        var provider = new _ITestUnitReportEvents_EventProvider(server);
        object[] got = null;
        provider.add_OnGenerated((ok, source, report) => got = new object[] { ok, source, report });

        server.Raise<_ITestUnitReportEvents>(s => s.OnGenerated(true, "unit.xml", "unit.html"));
        provider.Dispose();

        // The sink hands the three event arguments to the handler unchanged and in order.
        Assert.Equal(new object[] { true, "unit.xml", "unit.html" }, got);
        Assert.Empty(server.Sinks);
    }

    [Fact]
    public void HandlerAddedTwice_NeedsTwoRemoves()
    {
        var server = new TestConnectionPoints(MeasurementEventsId);
        var provider = new _IMeasurementEvents_EventProvider(server);
        int count = 0;
        _IMeasurementEvents_OnInitEventHandler onInit = () => count++;
        provider.add_OnInit(onInit);
        provider.add_OnInit(onInit);
        provider.add_OnExit(() => { });

        // Adding the same delegate twice made two sinks. One remove unadvises only the first
        // (cookie 100), so the second sink still counts the raise once, and OnExit's sink is left
        // alone.
        provider.remove_OnInit(onInit);
        server.Raise<_IMeasurementEvents>(s => s.OnInit());

        Assert.Equal(1, count);
        Assert.Equal(new[] { 100 }, server.Unadvised);
    }

    [Fact]
    public void FailedLookup_RecordsNothingAndTheNextAddLooksAgain()
    {
        var server = new TestConnectionPoints();
        var provider = new _IMeasurementEvents_EventProvider(server);

        // The server offers no GUID here, so the lookup fails with COMException and no sink is
        // advised.
        Assert.Throws<COMException>(() => provider.add_OnStart(() => { }));
        Assert.Empty(server.Sinks);

        server.Offered.Add(new Guid(MeasurementEventsId));
        provider.add_OnStart(() => { });

        // Two entries in Asked show the failed lookup was not cached: the next add asked again and
        // then advised.
        Assert.Equal(2, server.Asked.Count);
        Assert.Single(server.Sinks);
    }

    [Fact]
    public void ProviderLeftUndisposed_IsUnadvisedByItsFinalizer()
    {
        var server = new TestConnectionPoints(MeasurementEventsId);
        AddAndDrop(server);

        // A finalizer runs only after a collection finds the provider unreachable, which can take
        // more than one pass. The loop stops as soon as the sink is gone.
        for (int i = 0; i < 5 && server.Sinks.Count > 0; i++)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        Assert.Equal(new[] { 100 }, server.Unadvised);
    }

    /// <summary>
    /// NoInlining keeps the provider in a frame that has already returned, so no local of the test
    /// method can keep it alive and its finalizer can run.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AddAndDrop(TestConnectionPoints server)
    {
        new _IMeasurementEvents_EventProvider(server).add_OnStop(() => { });
    }
}
