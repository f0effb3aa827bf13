using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart.Xcp036;
using Xunit;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Views.MainView;

/// <summary>
/// The configurator as the host makes it: application object, callback provider, main control in a form;
/// the A2L file is copied into a folder of its own.
/// </summary>
internal sealed class XcpConfiguratorHarness : IDisposable
{
    public readonly XcpApplication App = new XcpApplication();
    public readonly XcpCallbackProvider Callbacks = new XcpCallbackProvider { FeatureMode = 4 };
    public readonly VXcpConfigurator Configurator;
    public readonly VMainControl Main;
    public readonly Form Window = new Form();
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "xcp036_" + Guid.NewGuid().ToString("N"));
    public readonly string A2L;

    public XcpConfiguratorHarness()
    {
        Directory.CreateDirectory(Folder);
        A2L = Path.Combine(Folder, "Engine.a2l");
        File.Copy(Path.Combine(Path.GetDirectoryName(typeof(XcpConfiguratorHarness).Assembly.Location), "Data", "Engine.a2l"), A2L);
        Configurator = new VXcpConfigurator(App);
        Configurator.XcpCallbackProvider = Callbacks;
        Main = (VMainControl)Configurator.Control;
        Main.Dock = DockStyle.Fill;
        Window.Controls.Add(Main);
        Window.Show();
    }

    public VDataManager Data
    {
        get { return (VDataManager)XcpConfiguratorTests.GetField(Configurator, "mDataManager"); }
    }

    public VDevice AddCanDevice()
    {
        Configurator.COMServices.AddDevice(A2L, XcpType.XcpOnCan);
        return Data.DeviceList.Last();
    }

    public void SelectDevice(VDevice device)
    {
        var tree = (ZenraRo.XCPConfigurator.Views.SelectionView.VTreeControl)XcpConfiguratorTests.GetField(Main, "mTreeControl");
        foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in tree.TreeList.Nodes)
        {
            var item = tree.TreeList.GetDataRecordByNode(node) as ZenraRo.XCPConfigurator.Views.SelectionView.VTreeItemDevice;
            if (item != null && item.Device == device)
            {
                tree.TreeList.FocusedNode = node;
            }
        }
    }

    public void Click(string button)
    {
        ((ToolStripButton)XcpConfiguratorTests.GetField(Main, button)).PerformClick();
    }

    public void Dispose()
    {
        Window.Close();
        Configurator.Dispose();
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}


public class XcpConfiguratorTests
{
    internal static object GetField(object target, string name)
    {
        return Get(target, name);
    }

    private static object Get(object target, string name)
    {
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null)
            {
                return field.GetValue(target);
            }
        }
        throw new MissingFieldException(target.GetType().Name, name);
    }

    private static object Call(object target, string name, params object[] args)
    {
        MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        return method.Invoke(target, args);
    }

    [Fact]
    public void AddDeviceFromA2LReadsTransportSettingsAndSignals()
    {
        using (var h = new XcpConfiguratorHarness())
        {
            VDevice device = h.AddCanDevice();

            Assert.Equal("Engine", device.Name);
            Assert.Equal(0x7E0u, device.NetworkSettings.Can.RequestId);
            Assert.Equal(0x7E1u, device.NetworkSettings.Can.ResponseId);
            Assert.Equal(4, device.DatabaseSignalList.Count);
            Assert.Equal(2, device.DaqEventListA2L.Count);
            Assert.True(device.GetActiveMeasurementGroup() != null);
            Assert.Contains(h.A2L, h.App.XcpUsedFiles.Files);
        }
    }

    [Fact]
    public void RemoveDeviceFromComApiAndAll()
    {
        using (var h = new XcpConfiguratorHarness())
        {
            VDevice first = h.AddCanDevice();
            h.AddCanDevice();
            Assert.Equal(2, h.Data.DeviceList.Count);
            Assert.Equal("Engine_1", h.Data.DeviceList[1].Name);

            h.Configurator.COMServices.RemoveDevice(first.Handle.Value);
            Assert.Single(h.Data.DeviceList);

            h.Configurator.ApplicationServices.RemoveDevices();
            Assert.Empty(h.Data.DeviceList);
        }
    }
}

public class XcpConfiguratorJobTests
{
    private static object Get(object target, string name)
    {
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null)
            {
                return field.GetValue(target);
            }
        }
        throw new MissingFieldException(target.GetType().Name, name);
    }

    private static object Call(object target, string name, params object[] args)
    {
        MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        return method.Invoke(target, args);
    }

    private static XcpConfiguratorHarness Open()
    {
        return new XcpConfiguratorHarness();
    }

    [Fact]
    public void ExportAndImportDeviceConfiguration()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            device.NetworkSettings.Can.RequestId = 0x123;
            device.GetActiveMeasurementGroup().SignalInstanceList.First(s => s.Name == "EngineSpeed").Enabled = true;
            string file = Path.Combine(h.Folder, "Engine.xcpcfg");

            ((VXcpApplicationServices)h.Configurator.ApplicationServices).ExportDevice(file, ZenraRo.XCPConfigurator.Persistency.XcpCANwinVersion.eCurrentVersion);
            h.Configurator.ApplicationServices.RemoveDevices();
            ((VXcpApplicationServices)h.Configurator.ApplicationServices).ImportDevice(file);

            VDevice imported = h.Data.DeviceList.Single();
            Assert.Equal("Engine", imported.Name);
            Assert.Equal(0x123u, imported.NetworkSettings.Can.RequestId);
            Assert.True(imported.GetActiveMeasurementGroup().SignalInstanceList.First(s => s.Name == "EngineSpeed").Enabled);
        }
    }

    [Fact]
    public void MeasurementGroupsFromTheToolbar()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            h.SelectDevice(device);

            h.Click("mBtnAddMeasurementGroup");
            Assert.Equal(2, device.MeasurementGroupList.Count);

            VMeasurementGroup second = device.MeasurementGroupList[1];
            second.Name = "Fast";
            second.Active = true;
            Assert.Same(second, device.GetActiveMeasurementGroup());
            Assert.False(device.MeasurementGroupList[0].Active);

            VMeasurementGroup copy = device.DuplicateMeasurementGroup(second);
            Assert.Equal("Fast_Copy", copy.Name);
            Assert.True(device.RemoveMeasurementGroup(copy));
            Assert.False(device.RemoveMeasurementGroup(second));
            Assert.Equal(2, device.MeasurementGroupList.Count);
        }
    }

    [Theory]
    [InlineData(".cfg")]
    [InlineData(".lab")]
    [InlineData(".vsf")]
    public void ExportAndImportSignalList(string extension)
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            VMeasurementGroup group = device.GetActiveMeasurementGroup();
            VSignalInstance speed = group.SignalInstanceList.First(s => s.Name == "EngineSpeed");
            speed.Enabled = true;
            string file = Path.Combine(h.Folder, "signals" + extension);

            ZenraRo.XCPConfigurator.Persistency.VXcpPeristencyFactory.CreateExportFileWriter(file, device, group, group.SignalInstanceList).ExportMeasurementGroup();
            speed.Enabled = false;
            var notFound = new System.Collections.Generic.List<string>();
            VMeasurementGroup imported = ZenraRo.XCPConfigurator.Persistency.VXcpPeristencyFactory.CreateImportFileReader(file, device).ImportMeasurementGroup(notFound);

            Assert.NotNull(imported);
            Assert.Contains(imported.SignalInstanceList, s => s.Name == "EngineSpeed" && s.Enabled);
        }
    }

    [Fact]
    public void ConnectAndDisconnectDuringMeasurement()
    {
        using (var h = Open())
        {
            VDevice device = h.AddCanDevice();
            h.SelectDevice(device);
            var actions = new System.Collections.Generic.List<XcpSlaveRtActionEventArgs>();
            h.Configurator.ApplicationServices.XcpSlaveRtAction += (sender, e) => actions.Add(e);

            h.App.XcpMeasurement.Begin();
            h.Click("mBtnSlaveRtAction");
            Assert.Equal(VDevice.DeviceState.Connecting, device.State);
            device.SetState(EcuRtStatus.Connected);
            h.Click("mBtnSlaveRtAction");
            h.App.XcpMeasurement.End();

            Assert.Equal(2, actions.Count);
            Assert.Equal(device.Handle.Value, actions[0].EcuHandle);
        }
    }
}
