/*
 * Opens the SOME/IP configuration editor through NetworkSettingsTests.Open and checks the
 * COFEPBindingView on its first tab: the selection yields one client binding row for Dashboard and
 * one server row for SeatService. A second test shows that closing the shown editor disposes it,
 * while the plugin is disposed on its own afterwards.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZenraRo.BBGUI.SomeIP.Tests
{
    public class COFEPBindingTests
    {
        [Fact]
        public void ServiceFEPsOfTheSelectionGetBindingRows()
        {
            Form editor;
            SomeIPConfigurationProvider plugin = NetworkSettingsTests.Open(out editor);
            // The view is reached by position: the form's first control, its first tab page, and
            // the first control on that page.
            var view = (COFEPBindingView)((TabControl)editor.Controls[0]).TabPages[0].Controls[0];

            var clients = Reflect.Get<BindingList<ClientFEPBindingPresenter>>(view, "mClientFEPBindingPresenterList");
            var servers = Reflect.Get<BindingList<ServerFEPBindingPresenter>>(view, "mServerFEPBindingPresenterList");

            Assert.Equal("Dashboard", clients.Single().FEPName);
            Assert.Equal("SeatService", servers.Single().COName);
            editor.Dispose();
        }

        [Fact]
        public void ClosingTheEditorLeavesTheViewsToThePlugin()
        {
            Form editor;
            SomeIPConfigurationProvider plugin = NetworkSettingsTests.Open(out editor);
            editor.Show();
            editor.Close();

            Assert.True(editor.IsDisposed);
            plugin.Dispose();
        }
    }
}
