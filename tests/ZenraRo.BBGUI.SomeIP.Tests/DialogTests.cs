/*
 * Drives the SOME/IP dialogs without user input. Each test opens the editor through
 * NetworkSettingsTests.Open and builds a dialog on the plugin's binding wrapper. It fills the
 * fields through properties or through controls reached by field name, and calls the OK handler
 * directly. It then reads the dialog's parsed properties or the presenter's model. Layout is
 * checked on a shown dialog, and every test disposes the editor at its end.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
using ZenraRo.BBGUI.SomeIP.Views;

namespace ZenraRo.BBGUI.SomeIP.Tests
{
    public class DialogTests
    {
        [Fact]
        public void AddMACDialogTakesNewWellFormedAddressesOnly()
        {
            Form editor;
            SomeIPConfigurationProvider plugin = NetworkSettingsTests.Open(out editor);
            SOMEIPBindingWrapper binding = plugin.SomeIPBindingWrapper;
            // This address already exists in the binding, so the dialog must treat it as a
            // duplicate.
            binding.CreateAndAddMAC().Address = "00:11:22:33:44:55";
            var dialog = new AddMACDialog(binding);

            dialog.Address = "00:11:22:33:44:56";
            // The OK handler is called directly, with null for the sender and the arguments.
            dialog.mBtnOk_Click(null, null);

            Assert.Equal("00:11:22:33:44:56", dialog.Address);
            var duplicate = new AddMACDialog(binding) { Address = "00:11:22:33:44:55" };
            // Setting a duplicate address leaves Address empty.
            Assert.Equal(string.Empty, duplicate.Address);
            editor.Dispose();
        }

        [Fact]
        public void AddIPAEPProxyDialogReadsItsInputs()
        {
            Form editor;
            SomeIPConfigurationProvider plugin = NetworkSettingsTests.Open(out editor);
            var dialog = new AddIPAEPProxyDialog(plugin.SomeIPBindingWrapper);
            Reflect.Get<TextEdit>(dialog, "mIPAddressControl").Text = "10.0.0.5";
            Reflect.Get<TextEdit>(dialog, "mTextEditPrefix").Text = "8";
            Reflect.Get<ComboBoxEdit>(dialog, "mComboBoxEditVLANId").Text = "3";
            Reflect.Get<TextEdit>(dialog, "mTextEditUDPPort").Text = "30490";
            Reflect.Get<TextEdit>(dialog, "mTextEditTCPPort").Text = "30491";

            // mBtnOk_Click is private in this dialog, so it is found by reflection and invoked
            // with a null sender and null arguments.
            typeof(AddIPAEPProxyDialog).GetMethod("mBtnOk_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(dialog, new object[] { null, null });

            Assert.Equal("10.0.0.5", dialog.IPAddress);
            // The prefix, VLAN ID and port come back parsed from their text as unsigned numbers.
            Assert.Equal(8u, dialog.Prefix);
            Assert.Equal(3u, dialog.VLANID);
            Assert.Equal(30491u, dialog.TCPPort);
            editor.Dispose();
        }

        [Fact]
        public void AddIPAEPProxyDialogShowsItsPortFieldsAboveTheButtons()
        {
            Form editor;
            SomeIPConfigurationProvider plugin = NetworkSettingsTests.Open(out editor);
            var dialog = new AddIPAEPProxyDialog(plugin.SomeIPBindingWrapper);
            // The dialog is shown first so that its controls have their displayed bounds.
            dialog.Show();
            Control fields = Reflect.Get<Control>(dialog, "mPanelControl");

            Assert.True(fields.ClientRectangle.Contains(Reflect.Get<Control>(dialog, "mTextEditUDPPort").Bounds));
            Assert.True(fields.ClientRectangle.Contains(Reflect.Get<Control>(dialog, "mTextEditTCPPort").Bounds));
            // The OK/Cancel panel must start at or below the bottom of the field panel, so the
            // fields cannot overlap the buttons.
            Assert.True(Reflect.Get<Control>(dialog, "mPanelOkCancel").Top >= fields.Bottom);
            dialog.Dispose();
            editor.Dispose();
        }

        [Fact]
        public void GlobalParametersTakeNumbersAndByteOrder()
        {
            Form editor;
            SomeIPConfigurationProvider plugin = NetworkSettingsTests.Open(out editor);
            var dialog = new GlobalParametersDialog(plugin.SomeIPBindingWrapper);
            PropertyGridPresenterGlobalParameters presenter = Reflect.Get<PropertyGridPresenterGlobalParameters>(dialog.GlobalParametersView, "mPresenter");

            // 0,5 is read with a comma as the decimal separator, giving 0.5; the following x is
            // rejected and the value stays 0.5.
            presenter.SDServerResponseDelayMin = "0,5";
            presenter.SDServerResponseDelayMin = "x";
            // Selects the first item of the byte order combo box; if the editor is not a combo
            // box, null is selected.
            presenter.SerializationByteOrder.SelectedItem = presenter.SerializationByteOrder.Editor is DevExpress.XtraEditors.Repository.RepositoryItemComboBox combo ? (Utilities.General.IComboBoxPresenterItem)combo.Items[0] : null;

            Assert.Equal(0.5, presenter.SDServerConfig.ResponseDelayMin);
            Assert.Equal(ZenraRo.FunctionBus.Editing.ByteOrderType.MostSignificantLast, presenter.SerializationConfig.ByteOrder);
            editor.Dispose();
        }
    }
}
