/*
 * Drives the network stack settings dialog the way a user would, against the two-channel
 * configuration from TestApplication. Each test opens a fresh dialog non-modally. It reaches the
 * tree, pages and controls by field name through Reflect, calls handlers directly, and then checks
 * what was written into the configuration object. Pages store their values at set moments: when
 * another tree node is chosen, when OK is clicked, or when a control validates. So each test
 * performs the committing step before it asserts. Nested modal dialogs are answered by timers or
 * by the Dialogs helper, which act while the modal loop runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using JaldaNex.IP;
using JaldaNex.IP.NetworkStack;
using JaldaNex.IP.source.NetworkStack;
using Xunit;

public class NetworkStackDialogTests
{
    /// <summary>
    /// Show is non-modal, so the test keeps control. DoEvents then lets the load handling build the
    /// tree before the test reads it.
    /// </summary>
    private static NetworkStackDialog Open(NetworkStackConfiguration configuration, TestApplication application)
    {
        var dialog = new NetworkStackDialog(new[] { configuration }, application, false);
        dialog.Show();
        Application.DoEvents();
        return dialog;
    }

    private static TreeView Tree(NetworkStackDialog dialog)
    {
        return Reflect.Get<TreeView>(dialog, "mNode_tree");
    }

    /// <summary>
    /// The panel holds only the page of the selected node, so its first control is the page on
    /// show.
    /// </summary>
    private static Control Page(NetworkStackDialog dialog)
    {
        return Reflect.Get<Panel>(dialog, "mConfig_Panel").Controls[0];
    }

    [Fact]
    public void Tree_ShowsStackParametersVlansChannels_AndSelectingANodeShowsItsPage()
    {
        var configuration = TestApplication.CreateConfiguration();
        // The VLAN gets its parent and id by hand, because it is built outside the add dialog.
        var vlan = configuration.Channels[0].CreateVlanConfigration();
        vlan.ParentChannel = configuration.Channels[0];
        vlan.Identifier = 10;
        var dialog = Open(configuration, new TestApplication());

        TreeNode root = Tree(dialog).Nodes[0];
        // No node is selected yet, so the stack selection page is on show.
        Assert.IsType<NetworkStackSelectPage>(Page(dialog));
        Assert.Equal(new[] { "Parameters", "VLANs", "Eth 1", "Eth 2" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
        // The VLAN node sits under its channel "Eth 1". Its text joins the channel number and the
        // VLAN id: channel 1 with id 10 gives "VLAN 1.10".
        Assert.Equal("VLAN 1.10", root.Nodes[2].Nodes[0].Text);

        Tree(dialog).SelectedNode = root.Nodes[2].Nodes[0];
        Assert.IsType<StackSettingsPage>(Page(dialog));
        dialog.Hide();
    }

    [Fact]
    public void ChoosingTheOsStack_StoresTheSelection()
    {
        var configuration = TestApplication.CreateConfiguration();
        var dialog = Open(configuration, new TestApplication());

        // Checking the radio button writes the choice at once, with no OK click needed.
        Reflect.Get<RadioButton>(Page(dialog), "mCANoeStackSelectOS_btn").Checked = true;

        Assert.Equal(StackSelection.WindowsNetworkStack, configuration.StackSelection);
        dialog.Hide();
    }

    [Fact]
    public void StackParameters_AreStoredWhenThePageIsLeft()
    {
        var configuration = TestApplication.CreateConfiguration();
        var dialog = Open(configuration, new TestApplication());
        TreeNode root = Tree(dialog).Nodes[0];

        Tree(dialog).SelectedNode = root.Nodes[0];
        // The check boxes store nothing yet; their values are committed when the next line leaves
        // the page.
        Reflect.Get<CheckBox>(Page(dialog), "mTcpDelayedAck").Checked = false;
        Reflect.Get<CheckBox>(Page(dialog), "mRoutingCheckBox").Checked = true;
        Tree(dialog).SelectedNode = root.Nodes[1];

        Assert.False(configuration.TcpDelayedAckEnabled);
        Assert.True(configuration.RoutingEnabled);
        dialog.Hide();
    }

    [Fact]
    public void ChannelSettings_ManualMacAndMtu_AreStoredOnOk()
    {
        var configuration = TestApplication.CreateConfiguration();
        var dialog = Open(configuration, new TestApplication());
        Tree(dialog).SelectedNode = Tree(dialog).Nodes[0].Nodes[2];
        Control page = Page(dialog);

        Reflect.Get<RadioButton>(page, "mUseManualMacAddressButton").Checked = true;
        Reflect.Get<MaskedTextBox>(page, "mMacAddressTextBox").Text = "02:00:00:00:00:AA";
        Reflect.Get<TextBox>(page, "mMtuText").Text = "1400";
        // The OK handler is called directly and commits the manual MAC choice, the address text
        // and the MTU into channel 0.
        Reflect.Call(dialog, "mOK_btn_Click", dialog, EventArgs.Empty);

        var channel = configuration.Channels[0];
        Assert.False(channel.UseHardwareMacAddress);
        Assert.Equal("02:00:00:00:00:AA", channel.MacAddress.ToString());
        Assert.Equal(1400u, channel.Mtu.Value);
        dialog.Hide();
    }

    [Fact]
    public void ChannelSettings_AnMtuAbove1500_KeepsThePageOpen()
    {
        var configuration = TestApplication.CreateConfiguration();
        var dialog = Open(configuration, new TestApplication());
        Tree(dialog).SelectedNode = Tree(dialog).Nodes[0].Nodes[2];
        Control page = Page(dialog);

        Reflect.Get<TextBox>(page, "mMtuText").Text = "1501";
        var e = new CancelEventArgs();
        // Validation is run by hand on the MTU box. 1501 is over the 1500 limit, so the handler
        // cancels and the stored MTU keeps its earlier 1500.
        Reflect.Call(page, "ControlValidating", Reflect.Get<TextBox>(page, "mMtuText"), e);

        Assert.True(e.Cancel);
        Assert.Equal(1500u, configuration.Channels[0].Mtu.Value);
        dialog.Hide();
    }

    [Fact]
    public void IPv4AddressDialog_TakesTheAddressAndItsClassMask()
    {
        var configuration = TestApplication.CreateConfiguration();
        var dialog = Open(configuration, new TestApplication());
        var addressDialog = new V4AddressDialog(configuration, configuration.Channels[0]);

        Reflect.Get<TextBox>(addressDialog, "mIPv4Address_txt").Text = "10.1.2.3";
        var e = new CancelEventArgs();
        Reflect.Call(addressDialog, "mIPv4Address_txt_Validating", addressDialog, e);

        Assert.False(e.Cancel);
        Assert.Equal("10.1.2.3", addressDialog.IPv4Address.AddressText);
        Assert.Equal("255.0.0.0", Reflect.Get<TextBox>(addressDialog, "mIPv4Netmask_txt").Text);
        dialog.Hide();
    }

    [Fact]
    public void RemoveAfterAddingAnIPv4Address_RemovesOnlyTheNewAddress()
    {
        var configuration = TestApplication.CreateConfiguration();
        var dialog = Open(configuration, new TestApplication());
        Tree(dialog).SelectedNode = Tree(dialog).Nodes[0].Nodes[2];
        Control page = Page(dialog);

        // The answer is armed first, because OnAddIPv4Address waits in the modal address dialog
        // until it closes.
        Dialogs.OnDialog<V4AddressDialog>(d =>
        {
            Reflect.Get<TextBox>(d, "mIPv4Address_txt").Text = "10.1.2.3";
            Reflect.Call(d, "mIPv4Address_txt_Validating", d, new CancelEventArgs());
            Reflect.Get<Button>(d, "mOkButton").PerformClick();
        });
        Reflect.Call(page, "OnAddIPv4Address", page, EventArgs.Empty);
        Reflect.Call(page, "OnRemoveIPv4Address", page, EventArgs.Empty);

        Assert.Equal(new[] { "192.168.1.1" }, configuration.Channels[0].IPv4Addresses.Select(a => a.Address.ToString()).ToArray());
        dialog.Hide();
    }

    [Fact]
    public void IPv6AddressDialog_TakesTheAddressWithPrefix64()
    {
        var configuration = TestApplication.CreateConfiguration();
        var dialog = Open(configuration, new TestApplication());
        var addressDialog = new V6AddressDialog(configuration, configuration.Channels[0]);

        Reflect.Get<TextBox>(addressDialog, "mIPv6Address_text").Text = "fd00:0:0:1::5";
        // Validation stores the address with the default prefix of 64.
        Reflect.Call(addressDialog, "mIPv6Address_text_Validating", addressDialog, new CancelEventArgs());

        Assert.Equal("fd00:0:0:1::5", addressDialog.Address.Address6Text);
        Assert.Equal("64", addressDialog.Address.Prefix);
        dialog.Hide();
    }

    [Fact]
    public void Vlans_AddedThroughTheAddDialogAndRemoved_FollowInTheTree()
    {
        var configuration = TestApplication.CreateConfiguration();
        var dialog = Open(configuration, new TestApplication());
        TreeNode root = Tree(dialog).Nodes[0];
        Tree(dialog).SelectedNode = root.Nodes[1];
        Control page = Page(dialog);

        // A forms timer ticks on the UI thread even inside the modal loop that OnAddVlan waits in,
        // so it can find the add dialog and click OK. It stops itself so that it acts only once.
        var accept = new Timer { Interval = 200 };
        accept.Tick += delegate
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form is AddVlanDialog)
                {
                    accept.Stop();
                    Reflect.Get<Button>(form, "mOK_Btn").PerformClick();
                    return;
                }
            }
        };
        accept.Start();
        Reflect.Call(page, "OnAddVlan", page, EventArgs.Empty);

        VlanConfiguration vlan = configuration.Channels[0].Vlans.Single();
        // With the dialog's defaults accepted, the new VLAN lands on channel 1 with id 1 and is
        // shown as "VLAN 1.1".
        Assert.Equal(1, vlan.Identifier);
        Assert.Equal("VLAN 1.1", root.Nodes[2].Nodes[0].Text);

        // RemoveVlan must also drop the tree node, leaving the channel node with no children.
        dialog.RemoveVlan(configuration, vlan);
        Assert.Equal(0, root.Nodes[2].Nodes.Count);
        dialog.Hide();
    }

    [Fact]
    public void RemoveOnAVlanRow_AfterAddingOutOfChannelOrder_RemovesThatRowsVlan()
    {
        var configuration = TestApplication.CreateConfiguration();
        var dialog = Open(configuration, new TestApplication());
        Tree(dialog).SelectedNode = Tree(dialog).Nodes[0].Nodes[1];
        Control page = Page(dialog);

        // Each tuple gives the channel combo index and the id text. The entry for channel 2 comes
        // between two for channel 1, so grid rows need not follow channel order. Each iteration's
        // timer captures its own added.
        foreach (var added in new[] { Tuple.Create(0, "10"), Tuple.Create(1, "20"), Tuple.Create(0, "11") })
        {
            var accept = new Timer { Interval = 200 };
            accept.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form is AddVlanDialog)
                    {
                        accept.Stop();
                        Reflect.Get<ComboBox>(form, "mChannel_txt").SelectedIndex = added.Item1;
                        Reflect.Get<TextBox>(form, "mVlanId_txt").Text = added.Item2;
                        Reflect.Get<Button>(form, "mOK_Btn").PerformClick();
                        return;
                    }
                }
            };
            accept.Start();
            Reflect.Call(page, "OnAddVlan", page, EventArgs.Empty);
        }

        var view = Reflect.Get<DevExpress.XtraGrid.Views.Grid.GridView>(page, "mVlanGridView");
        VlanConfiguration vlan20 = configuration.Channels[1].Vlans.Single();
        // The row is found by its bound object rather than by position, since its handle need not
        // match the order of adding.
        view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(row => view.GetRow(row) == vlan20);
        Reflect.Get<Button>(page, "mRemoveVlanButton").PerformClick();
        // OK must remove only id 20 from channel 2, keeping 10 and 11 on channel 1.
        Reflect.Get<Button>(dialog, "mOK_btn").PerformClick();

        Assert.Equal(DialogResult.OK, dialog.DialogResult);
        Assert.Equal(new[] { 10, 11 }, configuration.Channels[0].Vlans.Select(v => v.Identifier).ToArray());
        Assert.Empty(configuration.Channels[1].Vlans);
        dialog.Hide();
    }

    [Fact]
    public void AddressChecks_InUseSubnetMulticastAndVlanId()
    {
        var configuration = TestApplication.CreateConfiguration();
        var dialog = Open(configuration, new TestApplication());
        var errors = new ErrorProvider();
        var box = new TextBox();

        Assert.True(NetworkStackDialog.CheckAndShowAddressUsage(new IPv4Address(192, 168, 2, 1, 24), errors, box));
        Assert.Equal("AddressAlreadyInUse", errors.GetError(box));
        Assert.True(NetworkStackDialog.CheckAndShowAddressUsage(new IPv4Address(224, 0, 0, 5, 0), errors, box));
        Assert.Equal("MulticastAddressNoAllowed", errors.GetError(box));
        Assert.False(NetworkStackDialog.CheckAndShowAddressUsage(new IPv4Address(192, 168, 9, 1, 24), errors, box));

        Address colliding = null;
        string name = null;
        Assert.True(configuration.SubnetAlreadyInUse(new IPv4Address(192, 168, 2, 77, 24), configuration.Channels[0], ref colliding, ref name));
        Assert.Equal("192.168.2.1", colliding.ToString());
        Assert.Equal("Eth 2", name);

        var first = configuration.Channels[0].CreateVlanConfigration();
        var second = configuration.Channels[0].CreateVlanConfigration();
        first.ParentChannel = second.ParentChannel = configuration.Channels[0];
        first.Identifier = second.Identifier = 5;
        // Two VLANs on one channel with id 5 make the second one not unique.
        Assert.False(second.IsVlanIdUnique());
        dialog.Hide();
    }

    [Fact]
    public void OkCancelHelp_HelpGoesToTheHostAndTheButtonsCloseWithTheirResult()
    {
        var application = new TestApplication();
        var dialog = Open(TestApplication.CreateConfiguration(), application);

        // The help handler passes its topic to the application, where TestApplication records it.
        Reflect.Call(dialog, "mHelp_Click", dialog, EventArgs.Empty);
        Assert.Equal(new List<uint> { 259u }, application.HelpTopics);

        // DialogResult follows the last button clicked, first Cancel and then OK.
        Reflect.Get<Button>(dialog, "mCancel_btn").PerformClick();
        Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
        Reflect.Get<Button>(dialog, "mOK_btn").PerformClick();
        Assert.Equal(DialogResult.OK, dialog.DialogResult);
        dialog.Hide();
    }
}
