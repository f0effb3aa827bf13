/*
 * Exercises the SOME/IP network settings page through its controller and its view. Open builds an
 * editor over the Seat.xml library and returns the provider, whose BindingView holds the private
 * controller and tree list that the tests reach by reflection. Elements are created as segment,
 * then IP config, then NEP, then AEP, either through the controller or through the view's
 * context-menu handlers, each one under the one before. The tests then check tree sorting, the
 * property panel, deletion, reparenting, value validation, proxies and saved tree state. Every
 * test opens its own editor and disposes it at its end.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using HostStart;
using Xunit;
using ZenraRo.BBGUI.SomeIP.Utilities;
using ZenraRo.BBGUI.SomeIP.Views.NetworkSettings.Model;

namespace ZenraRo.BBGUI.SomeIP.Tests
{
    /// <summary>
    /// The page as the host stand-in opens it on tests/.../Libraries/Seat.xml: the editor's selection creates the
    /// binding, the network view edits it.
    /// </summary>
    public class NetworkSettingsTests
    {
        /// <summary>
        /// Returns the provider and hands out the editor form, because the form has to be disposed
        /// when the test ends while the provider is what the tests query.
        /// </summary>
        internal static SomeIPConfigurationProvider Open(out Form editor)
        {
            var plugin = new SomeIPConfigurationProvider();
            // The library path is relative, so Seat.xml is looked up under Libraries in the
            // current directory.
            editor = Part023.CreateEditor(plugin, Part023.LoadLibrary(new[] { Path.Combine("Libraries", "Seat.xml") }));
            // Forces the form and its child controls to be created before the tests reach into the
            // binding view and its tree.
            editor.CreateControl();
            return plugin;
        }

        private static NetworkSettingsController Controller(SomeIPConfigurationProvider plugin)
        {
            // The view keeps its controller in the private field mController, so the tests read it
            // by reflection rather than through a public member.
            return Reflect.Get<NetworkSettingsController>(plugin.BindingView, "mController");
        }

        [Fact]
        public void TreeShowsSegmentIPConfigNEPAndAEPNaturallySorted()
        {
            Form editor;
            SomeIPConfigurationProvider plugin = Open(out editor);
            NetworkSettingsController controller = Controller(plugin);
            // The first segment gets the whole segment, IP config, NEP and AEP chain and is later
            // named Seg10. The second segment stays empty and is named Seg2.
            EthernetSegmentTreeListItem segment = controller.CreateEthernetSegment(false);
            IPConfigTreeListItem ipConfig = controller.CreateIPConfig(segment, TreeListItemPresenter.TreeListItemType.IPv4Config);
            NEPTreeListItem nep = controller.CreateNEP(ipConfig, TreeListItemPresenter.TreeListItemType.IPv4NEP);
            controller.CreateAEP(nep);
            controller.GetEthernetSegmentPresenter(segment).Name = "Seg10";
            controller.GetEthernetSegmentPresenter(controller.CreateEthernetSegment(false)).Name = "Seg2";

            OptimizedTreeList tree = Reflect.Get<OptimizedTreeList>(plugin.BindingView, "mTreeListElements");
            // With ascending sort on the first column, Seg2 must come before Seg10. A plain
            // character-by-character comparison would put Seg10 first, because '1' sorts before
            // '2'.
            tree.Columns[0].SortOrder = SortOrder.Ascending;
            tree.RefreshDataSource();

            // The top-level nodes are read back through their data records, so the check is on the
            // presenters' display names and not on the cell text.
            Assert.Equal(new[] { "Seg2", "Seg10" }, tree.Nodes.Select(n => ((TreeListItemPresenter)tree.GetDataRecordByNode(n)).DisplayName));
            // After sorting, Seg10 is Nodes[1], and its AEP sits four levels down: segment, IP
            // config, NEP, AEP.
            TreeListNode aepNode = tree.Nodes[1].Nodes[0].Nodes[0].Nodes[0];
            Assert.Equal(TreeListItemPresenter.TreeListItemType.AEP, ((TreeListItemPresenter)tree.GetDataRecordByNode(aepNode)).ItemType);
            editor.Dispose();
        }

        [Fact]
        public void ContextMenuCreatesAndShowsTheSelectedElement()
        {
            Form editor;
            SomeIPConfigurationProvider plugin = Open(out editor);
            var view = (NetworkSettingsView)plugin.BindingView;
            OptimizedTreeList tree = Reflect.Get<OptimizedTreeList>(view, "mTreeListElements");
            var split = Reflect.Get<DevExpress.XtraEditors.SplitContainerControl>(view, "mSplitContainerNetworkElements");

            // The handlers are private event handlers, so Invoke calls them the way a menu click
            // would. The first segment is created with nothing focused.
            Invoke(view, "mTreeListElements_ContextMenu_CreateEthernetSegment");
            // Each later creation nests under the focused node, so the focus is moved to the
            // element just created before the next handler runs.
            tree.FocusedNode = tree.Nodes[0];
            Invoke(view, "mTreeListElements_ContextMenu_CreateIPv4Config");

            // Creating an element also selects it, so the right panel of the split container now
            // shows the IP config's property view.
            Assert.IsType<IPConfigPropertyView>(split.Panel2.Controls[0]);
            tree.FocusedNode = tree.Nodes[0].Nodes[0];
            Invoke(view, "mTreeListElements_ContextMenu_CreateIPv4NEP");
            Assert.IsType<NEPPropertyView>(split.Panel2.Controls[0]);
            tree.FocusedNode = tree.Nodes[0].Nodes[0].Nodes[0];
            Invoke(view, "mTreeListElements_ContextMenu_CreateAEP");

            // The AEP made from the menu ends up four levels deep under the first segment, at the
            // same depth as in the controller-driven test.
            Assert.Equal(TreeListItemPresenter.TreeListItemType.AEP, ((TreeListItemPresenter)tree.GetDataRecordByNode(tree.Nodes[0].Nodes[0].Nodes[0].Nodes[0])).ItemType);
            Assert.IsType<AEPPropertyView>(split.Panel2.Controls[0]);
            editor.Dispose();
        }

        private static void Invoke(object owner, string handler)
        {
            // GetMethod returns null when no non-public instance method has that name, so a
            // renamed handler fails here with a NullReferenceException. The handler receives a
            // null sender and EventArgs.Empty.
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, System.EventArgs.Empty });
        }

        [Fact]
        public void CreatedElementsAreDeletedChildrenFirst()
        {
            Form editor;
            NetworkSettingsController controller = Controller(Open(out editor));
            EthernetSegmentTreeListItem segment = controller.CreateEthernetSegment(false);
            IPConfigTreeListItem ipConfig = controller.CreateIPConfig(segment, TreeListItemPresenter.TreeListItemType.IPv6Config);
            NEPTreeListItem nep = controller.CreateNEP(ipConfig, TreeListItemPresenter.TreeListItemType.IPv6NEP);
            // The chain runs from segment to AEP, here using the IPv6 config and NEP types.
            AEPTreeListItem aep = controller.CreateAEP(nep);

            // Deletion goes leaf first, AEP then NEP then IP config then segment, and each delete
            // is expected to report true.
            Assert.True(controller.DeleteAEP(aep));
            Assert.True(controller.DeleteNEP(nep));
            Assert.True(controller.DeleteIPConfig(ipConfig));
            Assert.True(controller.DeleteEthernetSegment(segment));
            // After the last delete, neither the presenter list nor the tree's binding list may
            // keep any leftover item.
            Assert.Empty(controller.GetAllEthernetSegmentPresenters());
            Assert.Empty(controller.TreeItemsBindingList);
            editor.Dispose();
        }

        [Fact]
        public void ElementsMovedToAnotherParentOutliveTheOldParent()
        {
            Form editor;
            NetworkSettingsController controller = Controller(Open(out editor));
            EthernetSegmentTreeListItem oldSegment = controller.CreateEthernetSegment(false);
            IPConfigTreeListItem oldConfig = controller.CreateIPConfig(oldSegment, TreeListItemPresenter.TreeListItemType.IPv4Config);
            // Each level gets two siblings under the same parent: one that is deleted later
            // (old...) and one that the child is moved to.
            IPConfigTreeListItem config = controller.CreateIPConfig(oldSegment, TreeListItemPresenter.TreeListItemType.IPv4Config);
            NEPTreeListItem oldNep = controller.CreateNEP(oldConfig, TreeListItemPresenter.TreeListItemType.IPv4NEP);
            NEPTreeListItem nep = controller.CreateNEP(oldConfig, TreeListItemPresenter.TreeListItemType.IPv4NEP);
            AEPTreeListItem aep = controller.CreateAEP(oldNep);

            // Each child is moved to its sibling parent before the old parent is deleted. The AEP
            // moves to nep, nep moves to config, and config moves to a new segment.
            controller.GetAEPPresenter(aep).NEP = controller.GetNEPPresenter(nep);
            controller.DeleteNEP(oldNep);
            controller.GetNEPPresenter(nep).IPConfig = controller.GetIPConfigPresenter(config);
            controller.DeleteIPConfig(oldConfig);
            controller.GetIPConfigPresenter(config).EthernetSegment = controller.GetEthernetSegmentPresenter(controller.CreateEthernetSegment(false));
            controller.DeleteEthernetSegment(oldSegment);

            // If deleting an old parent also removed elements that had already moved away from it,
            // these lookups would return null.
            Assert.NotNull(controller.GetAEPPresenter(aep));
            Assert.NotNull(controller.GetNEPPresenter(nep));
            Assert.NotNull(controller.GetIPConfigPresenter(config));
            editor.Dispose();
        }

        [Fact]
        public void AnIPConfigWithoutASegmentCanBeDeleted()
        {
            Form editor;
            NetworkSettingsController controller = Controller(Open(out editor));
            IPConfigTreeListItem config = controller.CreateIPConfig(controller.CreateEthernetSegment(false), TreeListItemPresenter.TreeListItemType.IPv4Config);
            // Clearing the segment leaves the IP config with no parent, which is the case under
            // test.
            controller.GetIPConfigPresenter(config).EthernetSegment = null;

            Assert.True(controller.DeleteIPConfig(config));
            // Once it is deleted, the controller no longer knows the item and its presenter lookup
            // returns null.
            Assert.Null(controller.GetIPConfigPresenter(config));
            editor.Dispose();
        }

        [Fact]
        public void DeletionOfASegmentNoLongerTheirsKeepsIPConfigAndMulticastNEP()
        {
            Form editor;
            NetworkSettingsController controller = Controller(Open(out editor));
            EthernetSegmentTreeListItem oldSegment = controller.CreateEthernetSegment(false);
            EthernetSegmentPresenter segment = controller.GetEthernetSegmentPresenter(controller.CreateEthernetSegment(false));
            IPConfigTreeListItem config = controller.CreateIPConfig(oldSegment, TreeListItemPresenter.TreeListItemType.IPv4Config);
            // This NEP is created directly under the segment rather than under an IP config.
            NEPTreeListItem nep = controller.CreateNEP(oldSegment, TreeListItemPresenter.TreeListItemType.IPv4NEP);
            IPConfigPresenter configPresenter = controller.GetIPConfigPresenter(config);
            NEPPresenter nepPresenter = controller.GetNEPPresenter(nep);
            // Both presenters are moved to the second segment first, so that the deletion notice
            // below concerns a segment they no longer belong to.
            configPresenter.EthernetSegment = segment;
            nepPresenter.EthernetSegment = segment;

            // Calls the presenters' private deletion handler directly, passing the old segment's
            // presenter, as the segment's deleted event would.
            Reflect.Call(configPresenter, "mEthernetSemgnetPresenter_EthernetSegmentDeleted", controller.GetEthernetSegmentPresenter(oldSegment));
            Reflect.Call(nepPresenter, "mEthernetSemgnetPresenter_EthernetSegmentDeleted", controller.GetEthernetSegmentPresenter(oldSegment));

            // The presenters must remain the same objects and must keep the new segment.
            Assert.Same(configPresenter, controller.GetIPConfigPresenter(config));
            Assert.Same(segment, configPresenter.EthernetSegment);
            Assert.Same(nepPresenter, controller.GetNEPPresenter(nep));
            Assert.Same(segment, nepPresenter.EthernetSegment);
            editor.Dispose();
        }

        [Fact]
        public void PropertyEditsKeepOnlyValidValues()
        {
            Form editor;
            NetworkSettingsController controller = Controller(Open(out editor));
            IPConfigTreeListItem ipConfigItem = controller.CreateIPConfig(controller.CreateEthernetSegment(false), TreeListItemPresenter.TreeListItemType.IPv4Config);
            IPConfigPresenter ipConfig = controller.GetIPConfigPresenter(ipConfigItem);
            // Prefix 24 means 24 leading one bits, so the mask derived from it is 255.255.255.0.
            ipConfig.SubNetAddress = "192.168.7.0";
            ipConfig.Prefix = 24;
            ipConfig.SubNetMask = "255.0.255.0";

            Assert.Equal("255.255.255.0", ipConfig.SubNetMask);
            NEPPresenter nep = controller.GetNEPPresenter(controller.CreateNEP(ipConfigItem, TreeListItemPresenter.TreeListItemType.IPv4NEP));
            Assert.Equal("192.168.7.1", nep.IPAddress);
            // An octet of 300 is above 255, so the address is refused and the previous value
            // stays.
            nep.IPAddress = "192.168.7.300";
            Assert.Equal("192.168.7.1", nep.IPAddress);
            editor.Dispose();
        }

        [Fact]
        public void AEPProxiesAreCreatedRenamedAndDeleted()
        {
            Form editor;
            NetworkSettingsController controller = Controller(Open(out editor));
            AEPProxyPresenter proxy = controller.CreateAEPProxy();
            // The rename goes through the controller, and the proxy is then found again by its new
            // name in AEPProxyPresenterList.
            controller.RenameAEPProxy(proxy, "SeatProxy");

            Assert.Contains(controller.AEPProxyPresenterList, p => p.AEPProxyName == "SeatProxy");
            // Single also proves that exactly one proxy carries the new name before it is deleted.
            controller.DeleteAEPProxy(controller.AEPProxyPresenterList.Single(p => p.AEPProxyName == "SeatProxy"));
            Assert.DoesNotContain(controller.AEPProxyPresenterList, p => p.AEPProxyName == "SeatProxy");
            editor.Dispose();
        }

        [Fact]
        public void TreeStateKeepsExpansionOverReload()
        {
            Form editor;
            SomeIPConfigurationProvider plugin = Open(out editor);
            NetworkSettingsController controller = Controller(plugin);
            EthernetSegmentTreeListItem segment = controller.CreateEthernetSegment(false);
            // The segment needs a child node, otherwise there is nothing to expand.
            controller.CreateIPConfig(segment, TreeListItemPresenter.TreeListItemType.IPv4Config);
            OptimizedTreeList tree = Reflect.Get<OptimizedTreeList>(plugin.BindingView, "mTreeListElements");
            tree.Nodes[0].Expanded = true;

            // SaveState records the expanded flag. It is then cleared, so LoadState must set it
            // again for the assertion to pass.
            tree.SaveState(false);
            tree.Nodes[0].Expanded = false;
            tree.LoadState();

            Assert.True(tree.Nodes[0].Expanded);
            editor.Dispose();
        }
    }
}
