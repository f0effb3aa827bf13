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

public class XcpConfiguratorTests
{
    /// <summary>
    /// The configurator as the host makes it: application object, callback provider, main control in a form;
    /// the A2L file is copied into a folder of its own.
    /// </summary>
    private sealed class Harness : IDisposable
    {
        public readonly XcpApplication App = new XcpApplication();
        public readonly XcpCallbackProvider Callbacks = new XcpCallbackProvider { FeatureMode = 4 };
        public readonly VXcpConfigurator Configurator;
        public readonly VMainControl Main;
        public readonly Form Window = new Form();
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "xcp036_" + Guid.NewGuid().ToString("N"));
        public readonly string A2L;

        public Harness()
        {
            Directory.CreateDirectory(Folder);
            A2L = Path.Combine(Folder, "Engine.a2l");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(XcpConfiguratorTests).Assembly.Location), "Data", "Engine.a2l"), A2L);
            Configurator = new VXcpConfigurator(App);
            Configurator.XcpCallbackProvider = Callbacks;
            Main = (VMainControl)Configurator.Control;
            Main.Dock = DockStyle.Fill;
            Window.Controls.Add(Main);
            Window.Show();
        }

        public VDataManager Data
        {
            get { return (VDataManager)Get(Configurator, "mDataManager"); }
        }

        public VDevice AddCanDevice()
        {
            Configurator.COMServices.AddDevice(A2L, XcpType.XcpOnCan);
            return Data.DeviceList.Last();
        }

        public void Click(string button)
        {
            ((ToolStripButton)Get(Main, button)).PerformClick();
        }

        public void Dispose()
        {
            Window.Close();
            Configurator.Dispose();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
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
        using (Harness h = new Harness())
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
        using (Harness h = new Harness())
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
