/*
 * Builds and keeps current the presenter layer of a network configuration editor from the binding
 * wrapper supplied by the configuration provider. It creates tree-list items and presenters for
 * Ethernet segments, IP configs, NEPs and AEPs, and flat presenter lists for AEP proxies and MACs.
 * InitNetworkItemsBindingList fills the collections in a fixed order, because each child finds its
 * parent tree item by name in the dictionary the previous pass built. Later edits go through the
 * wrapper. The model's ModelItemNameChanged and ModelItemDeleted events re-key or remove entries,
 * and presenter change events re-parent tree items. Dispose unsubscribes those handlers and
 * empties every collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
using ZenraRo.BBGUI.SomeIP.Properties;
using ZenraRo.BBGUI.SomeIP.Views.NetworkSettings.Model;
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP
{
    /// <summary>
    /// This class implements the controller of the MVP design pattern.
    /// </summary>
    internal class NetworkSettingsController : IDisposable
    {
        /// <summary>
        /// Gives access to SomeIPBindingWrapper, which is read afresh on every use. Several methods
        /// return early or return null when the wrapper is null. The rename, IP config, NEP, AEP
        /// and MAC creation paths dereference it without that check.
        /// </summary>
        private SomeIPConfigurationProvider mSomeIPConfigurationProvider;
        /// <summary>
        /// Presenters of all AEP proxies. InitAEPProxiesBindingList rebuilds it, CreateAEPProxy and
        /// DeleteAEPProxy keep it in step, and the view binds to it through AEPProxyPresenterList.
        /// </summary>
        private BindingList<AEPProxyPresenter> mAEPProxyPresenterList; 
        /// <summary>
        /// Segment tree items keyed by the tree item's Name. The same name-keyed scheme holds for
        /// the IP config, NEP and AEP dictionaries below. Dictionary.Add throws ArgumentException
        /// on a duplicate key, so two items of one kind can never be stored under the same name.
        /// Child passes and the change handlers find parents through these keys.
        /// </summary>
        private Dictionary<string, EthernetSegmentTreeListItem> mAllEthernetSegmentItems;
        /// <summary>
        /// IP config tree items by name. NEPs with a unicast address look up their parent here.
        /// </summary>
        private Dictionary<string, IPConfigTreeListItem> mAllIPConfigItems;
        /// <summary>
        /// NEP tree items by name. AEPs look up their parent here.
        /// </summary>
        private Dictionary<string, NEPTreeListItem> mAllNEPItems;
        /// <summary>
        /// AEP tree items by name. The AEP delete handler uses this to find the item of a deleted
        /// model AEP.
        /// </summary>
        private Dictionary<string, AEPTreeListItem> mAllAEPItems;
        /// <summary>
        /// One flat list holding tree items of all four kinds. The hierarchy comes only from each
        /// item's ParentItem, which the change handlers rewrite without moving the item in this
        /// list.
        /// </summary>
        private BindingList<TreeListItemPresenter> mTreeItemsBindingList;
        /// <summary>
        /// Maps each segment tree item object to its presenter. Delete methods use it to reach the
        /// model object, and GetEthernetSegmentPresenter uses it for parent presenters.
        /// </summary>
        private Dictionary<EthernetSegmentTreeListItem, EthernetSegmentPresenter> mEthernetSegmentTreeItemToPresenterList;
        /// <summary>
        /// IP config tree item to presenter. Its values also serve the IPv4/IPv6 filters,
        /// FindIPConfig and the SD multicast reference pass.
        /// </summary>
        private Dictionary<IPConfigTreeListItem, IPConfigPresenter> mIPConfigTreeItemToPresenterList;
        /// <summary>
        /// NEP tree item to presenter. Its values supply the address list used to pick unused IP
        /// addresses for new NEPs.
        /// </summary>
        private Dictionary<NEPTreeListItem, NEPPresenter> mNEPTreeItemToPresenterList;
        /// <summary>
        /// AEP tree item to presenter. It is searched linearly by model AEP reference in
        /// GetAEPPresenter(IAEP).
        /// </summary>
        private Dictionary<AEPTreeListItem, AEPPresenter> mAEPTreeItemToPresenterList;
        /// <summary>
        /// MAC presenters, searched linearly by address string when NEP presenters are built.
        /// </summary>
        private List<MACPresenter> mMACPresenterList;
        /// <summary>
        /// Constructor of the NetworkSettingsController.
        /// </summary>
        /// <param name="someIPConfigurationProvider"></param>
        internal NetworkSettingsController(SomeIPConfigurationProvider someIPConfigurationProvider)
        {
            // Only stores the provider and creates empty collections; no model data is read until
            // one of the Init methods runs.
            mSomeIPConfigurationProvider = someIPConfigurationProvider;
            mAEPProxyPresenterList = new BindingList<AEPProxyPresenter>();
            mAllEthernetSegmentItems = new Dictionary<string, EthernetSegmentTreeListItem>();
            mAllIPConfigItems = new Dictionary<string, IPConfigTreeListItem>();
            mAllNEPItems = new Dictionary<string, NEPTreeListItem>();
            mAllAEPItems = new Dictionary<string, AEPTreeListItem>();
            mTreeItemsBindingList = new BindingList<TreeListItemPresenter>();
            mEthernetSegmentTreeItemToPresenterList = new Dictionary<EthernetSegmentTreeListItem, EthernetSegmentPresenter>();
            mIPConfigTreeItemToPresenterList = new Dictionary<IPConfigTreeListItem, IPConfigPresenter>();
            mNEPTreeItemToPresenterList = new Dictionary<NEPTreeListItem, NEPPresenter>();
            mAEPTreeItemToPresenterList = new Dictionary<AEPTreeListItem, AEPPresenter>();
            mMACPresenterList = new List<MACPresenter>();
        }

        /// <summary>
        /// This method initializes the AEP-Proxy BindingList.
        /// </summary>
        internal void InitAEPProxiesBindingList()
        {
            // With no wrapper loaded, the existing proxy list keeps whatever it held before.
            if (mSomeIPConfigurationProvider.SomeIPBindingWrapper == null)
            {
                return;
            }
            // Clearing first makes a repeated call rebuild the list instead of appending
            // duplicates.
            mAEPProxyPresenterList.Clear();

            // Creates one presenter per proxy, in the wrapper's list order.
            foreach (VAEPProxy aepProxy in mSomeIPConfigurationProvider.SomeIPBindingWrapper.AEPProxyList)
            {
                mAEPProxyPresenterList.Add(new AEPProxyPresenter(aepProxy, mSomeIPConfigurationProvider.SomeIPBindingWrapper));
            }
        }

        /// <summary>
        /// This method initializes the TreeItems BindingList.
        /// </summary>
        internal void InitNetworkItemsBindingList()
        {
            // With no wrapper, every collection keeps its previous content, including old event
            // subscriptions.
            if (mSomeIPConfigurationProvider.SomeIPBindingWrapper == null)
            {
                return;
            }
            mTreeItemsBindingList.Clear();

            // The MAC list and the presenter maps are cleared as well, so a second initialization
            // does not keep presenters from the previous one.
            mMACPresenterList.Clear();
            mEthernetSegmentTreeItemToPresenterList.Clear();
            mIPConfigTreeItemToPresenterList.Clear();
            mNEPTreeItemToPresenterList.Clear();
            mAEPTreeItemToPresenterList.Clear();
            MACPresenter macPresenter;
            // MAC presenters are built before the NEP pass, because NEP presenters get their MAC
            // presenter through GetMACPresenter by address.
            foreach (ModelItemBase mac in mSomeIPConfigurationProvider.SomeIPBindingWrapper.MACList)
            {
                macPresenter = new MACPresenter(mac as VMAC, mSomeIPConfigurationProvider.SomeIPBindingWrapper);
                mMACPresenterList.Add(macPresenter);
            }

            // Only the name dictionary is cleared here. The presenter map and the binding list
            // were already cleared above.
            mAllEthernetSegmentItems.Clear();
            // Segments come first, since both IP configs and multicast NEPs look up their parent
            // in mAllEthernetSegmentItems by segment name.
            foreach (ModelItemBase ethernetSegmentItem in mSomeIPConfigurationProvider.SomeIPBindingWrapper.EthernetSegmentList)
            {
                VEthernetSegment vEthernetSegment = ethernetSegmentItem as VEthernetSegment;
                // The rename handler keeps the dictionary key in step with the model name. The
                // delete handler removes the item and presenter when the wrapper deletes this
                // segment.
                vEthernetSegment.ModelItemNameChanged += new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
                vEthernetSegment.ModelItemDeleted += new ModelItemBase.ModelItemDeletedHandler(vEthernetSegment_ModelItemDeleted);

                EthernetSegmentTreeListItem treeListEthernetSegmentItem =
                    new EthernetSegmentTreeListItem(vEthernetSegment);
                // A second segment whose tree item has the same Name makes Add throw here, which
                // ends initialization at this point.
                mAllEthernetSegmentItems.Add(treeListEthernetSegmentItem.Name, treeListEthernetSegmentItem);

                // The presenter is keyed by the tree item object, so later lookups need the exact
                // item instance rather than its name.
                mEthernetSegmentTreeItemToPresenterList.Add(treeListEthernetSegmentItem,
                    new EthernetSegmentPresenter(vEthernetSegment, mSomeIPConfigurationProvider.SomeIPBindingWrapper));

                mTreeItemsBindingList.Add(treeListEthernetSegmentItem);
            }

            mAllIPConfigItems.Clear();
            IPConfigPresenter ipConfigPresenter;
            // IP configs are processed after all segments exist; one without a segment is skipped
            // before any event is subscribed.
            foreach (ModelItemBase ipConfigItem in mSomeIPConfigurationProvider.SomeIPBindingWrapper.IPConfigList)
            {
                VIPConfig ipConfig = ipConfigItem as VIPConfig;

                // cross-check:
                if (ipConfig.EthernetSegment == null)
                {
                    continue;
                }
                ipConfig.ModelItemNameChanged += new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
                ipConfig.ModelItemDeleted += new ModelItemBase.ModelItemDeletedHandler(vIPConfig_ModelItemDeleted);

                EthernetSegmentTreeListItem parentTreeItem = null;
                // An IP config whose segment name has no tree item gets no tree item and no
                // presenter. Its model events are subscribed anyway.
                if (mAllEthernetSegmentItems.TryGetValue(ipConfig.EthernetSegment.Name, out parentTreeItem))
                {
                    IPConfigTreeListItem treeListIPConfigItem = null;
                    // Only VIPv4Config and VIPv6Config yield a tree item. Any other subclass
                    // leaves treeListIPConfigItem null and is skipped by the check below.
                    if (ipConfig is VIPv4Config)
                    {
                        treeListIPConfigItem = new IPConfigTreeListItem(ipConfig, parentTreeItem,
                            TreeListItemPresenter.TreeListItemType.IPv4Config);
                    }
                    else if (ipConfig is VIPv6Config)
                    {
                        treeListIPConfigItem = new IPConfigTreeListItem(ipConfig, parentTreeItem,
                            TreeListItemPresenter.TreeListItemType.IPv6Config);
                    }

                    if (treeListIPConfigItem != null) // cross-check
                    {
                        mAllIPConfigItems.Add(treeListIPConfigItem.Name, treeListIPConfigItem);
                        mTreeItemsBindingList.Add(treeListIPConfigItem);

                        // The parent segment presenter is found through the tree item map.
                        // Subscribing to EthernetSegmentChanged lets the controller move the tree
                        // item when the user picks another segment.
                        ipConfigPresenter = new IPConfigPresenter(ipConfig, GetEthernetSegmentPresenter(parentTreeItem),
                            mSomeIPConfigurationProvider.SomeIPBindingWrapper);
                        ipConfigPresenter.EthernetSegmentChanged += new IPConfigPresenter.EthernetSegmentChangedHandler(ipConfigPresenter_EthernetSegmentChanged);
                        mIPConfigTreeItemToPresenterList.Add(treeListIPConfigItem, ipConfigPresenter);
                    }
                }
            }

            mAllNEPItems.Clear();
            NEPPresenter nepPresenter;
            // NEPs are placed by address. A unicast NEP hangs under its IP config. A NEP whose
            // address IsMulticastIPAddress accepts hangs directly under its Ethernet segment,
            // taken from nep.EthernetSegment.
            foreach (ModelItemBase nepItem in mSomeIPConfigurationProvider.SomeIPBindingWrapper.NEPList)
            {
                VNEP nep = nepItem as VNEP;
                // These subscriptions are made before the checks below, so they are also in place
                // for NEPs that end up with no tree item.
                nep.ModelItemNameChanged += new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
                nep.ModelItemDeleted += new ModelItemBase.ModelItemDeletedHandler(vNEP_ModelItemDeleted);

                TreeListItemPresenter parentTreeItem = null;
                if (!SomeIPUtilities.IsMulticastIPAddress(nep.IPAddress))
                {
                    // cross-check:
                    if (nep.IPConfig == null)
                    {
                        continue;
                    }

                    IPConfigTreeListItem ipConfigTreeItem = null;
                    // If the NEP's IP config was itself skipped above, it is not in
                    // mAllIPConfigItems. parentTreeItem then stays null and the NEP is dropped at
                    // the parent check.
                    if (mAllIPConfigItems.TryGetValue(nep.IPConfig.Name, out ipConfigTreeItem))
                    {
                        parentTreeItem = ipConfigTreeItem;
                    }
                }
                else
                {
                    // cross-check:
                    if (nep.EthernetSegment == null)
                    {
                        continue;
                    }
                    EthernetSegmentTreeListItem ethernetSegmentTreeItem = null;
                    // A multicast NEP whose segment name has no tree item likewise leaves
                    // parentTreeItem null.
                    if (mAllEthernetSegmentItems.TryGetValue(nep.EthernetSegment.Name, out ethernetSegmentTreeItem))
                    {
                        parentTreeItem = ethernetSegmentTreeItem;
                    }
                }

                if (parentTreeItem != null) // cross-check
                {
                    NEPTreeListItem treeListNEPItem = null;
                    // As with IP configs, only VIPv4NEP and VIPv6NEP produce a tree item.
                    if (nep is VIPv4NEP)
                    {
                        treeListNEPItem = new NEPTreeListItem(nep, parentTreeItem,
                            TreeListItemPresenter.TreeListItemType.IPv4NEP);
                    }
                    else if (nep is VIPv6NEP)
                    {
                        treeListNEPItem = new NEPTreeListItem(nep, parentTreeItem,
                            TreeListItemPresenter.TreeListItemType.IPv6NEP);
                    }

                    if (treeListNEPItem != null) // cross-check
                    {
                        mAllNEPItems.Add(treeListNEPItem.Name, treeListNEPItem);
                        mTreeItemsBindingList.Add(treeListNEPItem);

                        // The MAC presenter stays null when the NEP has no MAC or when no MAC
                        // presenter has exactly that address string.
                        MACPresenter nepMacPresenter = null;
                        if (nep.MAC != null)
                        {
                            nepMacPresenter = GetMACPresenter(nep.MAC.Address);
                        }

                        // The same multicast test as above picks which reference the presenter
                        // gets. A unicast NEP gets its IP config presenter and no segment
                        // presenter; a multicast NEP gets the reverse. Only the matching change
                        // event is subscribed.
                        if (!SomeIPUtilities.IsMulticastIPAddress(nep.IPAddress))
                        {
                            // In this branch parentTreeItem came from mAllIPConfigItems, so the
                            // cast yields a non-null item.
                            nepPresenter = new NEPPresenter(nep,
                                GetIPConfigPresenter(parentTreeItem as IPConfigTreeListItem),
                                null,
                                nepMacPresenter,
                                mSomeIPConfigurationProvider.SomeIPBindingWrapper);
                            nepPresenter.IPConfigChanged += new NEPPresenter.IPConfigChangedHandler(nepPresenter_IPConfigChanged);
                        }
                        else
                        {
                            // In this branch parentTreeItem came from mAllEthernetSegmentItems, so
                            // the cast to EthernetSegmentTreeListItem succeeds.
                            nepPresenter = new NEPPresenter(nep,
                                null,
                                GetEthernetSegmentPresenter(parentTreeItem as EthernetSegmentTreeListItem),
                                nepMacPresenter,
                                mSomeIPConfigurationProvider.SomeIPBindingWrapper);
                            nepPresenter.EthernetSegmentChanged += new NEPPresenter.EthernetSegmentChangedHandler(nepPresenter_EthernetSegmentChanged);
                        }
                        mNEPTreeItemToPresenterList.Add(treeListNEPItem, nepPresenter);
                    }

                }

            }

            mAllAEPItems.Clear();
            AEPPresenter aepPresenter;
            // AEPs come last, because their parent is found by NEP name in mAllNEPItems.
            foreach (ModelItemBase aepItem in mSomeIPConfigurationProvider.SomeIPBindingWrapper.AEPList)
            {
                VAEP aep = aepItem as VAEP;
                // Subscribed before the null-NEP check, so an AEP without a NEP still receives
                // rename and delete notifications.
                aep.ModelItemNameChanged += new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
                aep.ModelItemDeleted += new ModelItemBase.ModelItemDeletedHandler(vAEP_ModelItemDeleted);

                // cross-check:
                if (aep.NEP == null)
                {
                    continue;
                }

                // An AEP whose NEP was skipped, for example one under an IP config without a
                // segment, finds no parent and gets no tree item.
                NEPTreeListItem parentNepItem = null;
                if (mAllNEPItems.TryGetValue(aep.NEP.Name, out parentNepItem))
                {
                    AEPTreeListItem treeListAEPItem = new AEPTreeListItem(aep, parentNepItem);
                    mAllAEPItems.Add(treeListAEPItem.Name, treeListAEPItem);
                    mTreeItemsBindingList.Add(treeListAEPItem);

                    // The parent NEP presenter is looked up through the tree item map filled in
                    // the NEP pass.
                    aepPresenter = new AEPPresenter(aep, GetNEPPresenter(parentNepItem), mSomeIPConfigurationProvider.SomeIPBindingWrapper);
                    aepPresenter.NEPChanged += new AEPPresenter.NEPChangedHandler(aepPresenter_NEPChanged);
                    mAEPTreeItemToPresenterList.Add(treeListAEPItem, aepPresenter);
                }
            }

            // Must run after the AEP pass, because it resolves each IP config's model AEP
            // references to the AEP presenters just created.
            SetReferencesOfSDMulticastAEPsInIPConfigs();
        }

        /// <summary>
        /// This method sets the references of the IPConfigPresenters to preset (SD-)MulticastAEPs imported from FibexModul.
        /// Otherwise, the references of the preset (SD-)MulticastAEPs in the IPConfigs are lost.
        /// </summary>
        private void SetReferencesOfSDMulticastAEPsInIPConfigs()
        {
            // For every IP config presenter, looks up the presenters of its model's MulticastAEP
            // and SDMulticastAEP and hands both to SetSDMulticastAEPs.
            foreach (IPConfigPresenter ipConfigPresenter in mIPConfigTreeItemToPresenterList.Values)
            {
                // GetAEPPresenter(IAEP) returns null when the reference is not set or no AEP
                // presenter wraps it, so null can be passed on here.
                AEPPresenter multicastAEPPresenter = GetAEPPresenter(ipConfigPresenter.IPConfig.MulticastAEP);
                AEPPresenter sdMulticastAEPPresenter = GetAEPPresenter(ipConfigPresenter.IPConfig.SDMulticastAEP);
                ipConfigPresenter.SetSDMulticastAEPs(multicastAEPPresenter, sdMulticastAEPPresenter);
            }
        }

        /// <summary>
        /// Provides the BindingList of the NetworkItems
        /// </summary>
        internal BindingList<TreeListItemPresenter> TreeItemsBindingList
        {
            // Returns the live list rather than a copy. Init clears and refills this same
            // instance, so a bound view follows every change.
            get { return mTreeItemsBindingList; }
        }

        /// <summary>
        /// Provides the BindingList of all AEPProxies of the xml configuration
        /// </summary>
        internal BindingList<AEPProxyPresenter> AEPProxyPresenterList
        {
            // Live list; CreateAEPProxy and DeleteAEPProxy add to and remove from the instance the
            // view is bound to.
            get { return mAEPProxyPresenterList; }
        }

        /// <summary>
        /// This method is called when the name of a ModelItem (EthernetSegmnet, IPConfig, NetworkEndPoint or AEndPoint) is changed.
        /// </summary>
        /// <param name="oldName"></param>
        /// <param name="item"></param>
        private void item_ModelItemNameChanged(string oldName, ModelItemBase item)
        {
            // The tree item's Name already returns the new name when this runs, so the entry is
            // moved from the old key to the new one. For example, a segment renamed from "A" to
            // "B" has its "A" entry removed and re-added under "B". Names not found under oldName
            // are ignored.
            if (item is VEthernetSegment)
            {
                EthernetSegmentTreeListItem ethernetSegmentItem = null;
                if (mAllEthernetSegmentItems.TryGetValue(oldName, out ethernetSegmentItem))
                {
                    mAllEthernetSegmentItems.Remove(oldName);
                    // Add throws if another segment item is already stored under the new name.
                    mAllEthernetSegmentItems.Add(ethernetSegmentItem.Name, ethernetSegmentItem);
                }
            }
            else if (item is VIPConfig)
            {
                IPConfigTreeListItem ipConfigItem = null;
                if (mAllIPConfigItems.TryGetValue(oldName, out ipConfigItem))
                {
                    mAllIPConfigItems.Remove(oldName);
                    mAllIPConfigItems.Add(ipConfigItem.Name, ipConfigItem);
                }
            }
            else if (item is VNEP)
            {
                NEPTreeListItem nepItem = null;
                if (mAllNEPItems.TryGetValue(oldName, out nepItem))
                {
                    mAllNEPItems.Remove(oldName);
                    mAllNEPItems.Add(nepItem.Name, nepItem);
                }
            }
            else if (item is VAEP)
            {
                AEPTreeListItem aepItem = null;
                if (mAllAEPItems.TryGetValue(oldName, out aepItem))
                {
                    mAllAEPItems.Remove(oldName);
                    mAllAEPItems.Add(aepItem.Name, aepItem);
                }
            }
        }

        /// <summary>
        /// This method is called when the ethernet segment of an ipconfig has changed.
        /// </summary>
        /// <param name="ipConfigPresenter"></param>
        private void ipConfigPresenter_EthernetSegmentChanged(IPConfigPresenter ipConfigPresenter)
        {
            // Called after the user changes an IP config's segment. The tree item is found by the
            // IP config's current name.
            IPConfigTreeListItem ipConfigItem = null;
            EthernetSegmentTreeListItem ethernetSegmentItem = null;

            if (mAllIPConfigItems.TryGetValue(ipConfigPresenter.IPConfig.Name, out ipConfigItem))
            {
                // A null segment detaches the item from any parent. A segment with no tree item
                // leaves the old parent unchanged.
                if (ipConfigPresenter.EthernetSegment == null)
                {
                    ipConfigItem.ParentItem = null;
                }
                else if (mAllEthernetSegmentItems.TryGetValue(ipConfigPresenter.EthernetSegment.Name, out ethernetSegmentItem))
                {
                    ipConfigItem.ParentItem = ethernetSegmentItem;
                }
            }
        }

        /// <summary>
        /// This method is called when the NEP of an AEP has changed.
        /// </summary>
        /// <param name="aepPresenter"></param>
        private void aepPresenter_NEPChanged(AEPPresenter aepPresenter)
        {

            // Same re-parenting scheme for AEPs: find the AEP item by name, detach it on a null
            // NEP, or attach it to the NEP item with that name.
            AEPTreeListItem aepItem = null;
            NEPTreeListItem nepItem = null;

            if (mAllAEPItems.TryGetValue(aepPresenter.AEP.Name, out aepItem))
            {
                if (aepPresenter.NEP == null)
                {
                    aepItem.ParentItem = null;
                }
                else if (mAllNEPItems.TryGetValue(aepPresenter.NEP.Name, out nepItem))
                {
                        aepItem.ParentItem = nepItem;
                }
            }
        }

        /// <summary>
        /// This method is called when the IPConfig of a NEP has changed.
        /// </summary>
        /// <param name="nepPresenter"></param>
        private void nepPresenter_IPConfigChanged(NEPPresenter nepPresenter)
        {
            // Re-parents a unicast NEP item when its IP config changes. An IP config name that is
            // not in mAllIPConfigItems leaves the parent as it was.
            NEPTreeListItem nepItem = null;
            IPConfigTreeListItem ipConfigItem = null;

            if (mAllNEPItems.TryGetValue(nepPresenter.NEP.Name, out nepItem))
            {
                if (nepPresenter.IPConfig == null)
                {
                    nepItem.ParentItem = null;
                }
                else if (mAllIPConfigItems.TryGetValue(nepPresenter.IPConfig.Name, out ipConfigItem))
                {
                    nepItem.ParentItem = ipConfigItem;
                }
            }
        }

        /// <summary>
        /// This method is called when the EthernetSegment of a NEP has changed.
        /// </summary>
        /// <param name="nepPresenter"></param>
        private void nepPresenter_EthernetSegmentChanged(NEPPresenter nepPresenter)
        {
            // Re-parents a multicast NEP item when its segment changes, with the same null and
            // not-found rules as the IP config variant.
            NEPTreeListItem nepItem = null;
            EthernetSegmentTreeListItem ethernetSegmentItem = null;

            if (mAllNEPItems.TryGetValue(nepPresenter.NEP.Name, out nepItem))
            {
                if (nepPresenter.EthernetSegment == null)
                {
                    nepItem.ParentItem = null;
                }
                else if (mAllEthernetSegmentItems.TryGetValue(nepPresenter.EthernetSegment.Name, out ethernetSegmentItem))
                {
                    nepItem.ParentItem = ethernetSegmentItem;
                }
            }
        }

        /// <summary>
        /// This method creates a new AEP-Proxy.
        /// </summary>
        /// <returns>When successfull returns a reference to the new AEP-Proxy presenter, otherwise returns null.</returns>
        internal AEPProxyPresenter CreateAEPProxy()
        {
            // Returns null and creates nothing when no wrapper is loaded.
            if (mSomeIPConfigurationProvider.SomeIPBindingWrapper == null)
            {
                return null;
            }

            // The proxy is created with an empty name. RenameAEPProxy later gives it a real one.
            VAEPProxy newAEPProxy = mSomeIPConfigurationProvider.SomeIPBindingWrapper.CreateAndAddAEPProxy(String.Empty);
            // The presenter is added to the bound list, so the new proxy shows up in the view
            // immediately.
            AEPProxyPresenter newAEPProxyPresenter = new AEPProxyPresenter(newAEPProxy, mSomeIPConfigurationProvider.SomeIPBindingWrapper);
            mAEPProxyPresenterList.Add(newAEPProxyPresenter);
            return newAEPProxyPresenter;
        }

        /// <summary>
        /// This method deletes an AEP-Proxy.
        /// </summary>
        /// <param name="proxyPresenter">The AEP-Proxy presenter to delete.</param>
        internal void DeleteAEPProxy(AEPProxyPresenter proxyPresenter)
        {
            if (mSomeIPConfigurationProvider.SomeIPBindingWrapper == null)
            {
                return;
            }
            // Deleting a proxy first deletes every client and server FEP config that refers to it,
            // and only then the proxy.
            VAEPProxy aepProxy = proxyPresenter.AEPProxy;

            // Delete all associated client fep configs:
            List<VClientFEPConfig> clientFEPConfigsToDelete = new List<VClientFEPConfig>();
            // Matches are collected into a separate list before any deletion, so the wrapper's
            // list is not modified while it is being enumerated.
            foreach(VClientFEPConfig clientFEP in mSomeIPConfigurationProvider.SomeIPBindingWrapper.ClientFEPConfigList)
            {
                // FEP configs are matched by reference to the proxy's underlying AEPProxy, not by
                // name.
                if (clientFEP.AEPProxy == aepProxy.AEPProxy)
                {
                    clientFEPConfigsToDelete.Add(clientFEP);
                }
            }
            foreach(VClientFEPConfig clientFEPToDelete in clientFEPConfigsToDelete)
            {
                mSomeIPConfigurationProvider.SomeIPBindingWrapper.DeleteClientFEPConfig(clientFEPToDelete);
            }

            // Delete all associated server fep configs:
            List<VServerFEPConfig> serverFEPConfigsToDelete = new List<VServerFEPConfig>();
            // The server FEP configs are handled with the same two-step collect-then-delete
            // pattern.
            foreach(VServerFEPConfig serverFEP in mSomeIPConfigurationProvider.SomeIPBindingWrapper.ServerFEPConfigList)
            {
                if (serverFEP.AEPProxy == aepProxy.AEPProxy)
                {
                    serverFEPConfigsToDelete.Add(serverFEP);
                }
            }
            foreach(VServerFEPConfig serverFEPToDelete in serverFEPConfigsToDelete)
            {
                mSomeIPConfigurationProvider.SomeIPBindingWrapper.DeleteServerFEPConfig(serverFEPToDelete);
            }

            // Finally delete the AEP-Proxy itself:
            mAEPProxyPresenterList.Remove(proxyPresenter);
            mSomeIPConfigurationProvider.SomeIPBindingWrapper.DeleteAEPProxy(aepProxy);
        }

        /// <summary>
        /// This method renames the name of an AEP-Proxy.
        /// </summary>
        /// <param name="aepProxyPresenter">The AEPProxy to rename.</param>
        /// <param name="newAEPProxyName">The new name of the AEPProxy.</param>
        internal void RenameAEPProxy(AEPProxyPresenter aepProxyPresenter, string newAEPProxyName)
        {
            // --- check unique name:
            foreach (VAEPProxy aepProxy in mSomeIPConfigurationProvider.SomeIPBindingWrapper.AEPProxyList)
            {
                // Name comparison is exact and case-sensitive. Because the proxy being renamed is
                // also in the list, renaming "P1" to "P1" returns here with no change, and so does
                // any clash with another proxy, without any result being reported.
                if (aepProxy.Name == newAEPProxyName)
                {
                    return; // => newAEPProxyName is not unique
                }
            }
            // ---

            VAEPProxy oldAEPProxy = aepProxyPresenter.AEPProxy;
            // ---begin transaction
            VAEPProxy newAEPProxy = mSomeIPConfigurationProvider.SomeIPBindingWrapper.CreateAndAddAEPProxy(newAEPProxyName);
            // A rename is done by replacement. A new proxy with the new name is created and gets
            // the same reliable, unreliable and multicast AEPs. Every FEP config is pointed at it,
            // the presenter is repointed, and only then is the old proxy deleted.
            newAEPProxy.ReliableAEP = aepProxyPresenter.AEPProxy.ReliableAEP;
            newAEPProxy.UnreliableAEP = aepProxyPresenter.AEPProxy.UnreliableAEP;
            newAEPProxy.MulticastAEP = aepProxyPresenter.AEPProxy.MulticastAEP;
            // change (also) references of ServerFEPConfigs and ClientFEPConfigs to new aepproxy
            foreach (VServerFEPConfig serverFEPConfig in mSomeIPConfigurationProvider.SomeIPBindingWrapper.ServerFEPConfigList)
            {
                // References are moved before the old proxy is deleted, so no FEP config is left
                // referring to the proxy that DeleteAEPProxy removes.
                if (serverFEPConfig.AEPProxy == oldAEPProxy.AEPProxy)
                {
                    serverFEPConfig.AEPProxy = newAEPProxy.AEPProxy;
                }
            }
            foreach (VClientFEPConfig clientFEPConfig in mSomeIPConfigurationProvider.SomeIPBindingWrapper.ClientFEPConfigList)
            {
                if (clientFEPConfig.AEPProxy == oldAEPProxy.AEPProxy)
                {
                    clientFEPConfig.AEPProxy = newAEPProxy.AEPProxy;
                }
            }
            // change AEPProxy reference of AEPProxyPresenter
            aepProxyPresenter.SetAEPProxyReference(newAEPProxy);

            // delete oldAEPProxy:
            mSomeIPConfigurationProvider.SomeIPBindingWrapper.DeleteAEPProxy(oldAEPProxy);
            // --- end transaction
        }

        /// <summary>
        /// This method creates a new EthernetSegement.
        /// </summary>
        /// <returns>When successfull returns a reference to the new EthernetSegmentTreeListItem, otherwise returns null.</returns>
        internal EthernetSegmentTreeListItem CreateEthernetSegment(bool isUntagged)
        {
            // Returns null without creating anything when no wrapper is loaded.
            if (mSomeIPConfigurationProvider.SomeIPBindingWrapper == null)
            {
                return null;
            }
            // The model is created with the fixed name "newEthernetSegment"; the tree item's Name
            // becomes the dictionary key below.
            VEthernetSegment newEthernetSegment = mSomeIPConfigurationProvider.SomeIPBindingWrapper.CreateAndAddEthernetSegment("newEthernetSegment", isUntagged);
            // Same subscriptions as during initialization, so renames and deletions of the new
            // segment are tracked like those of loaded ones.
            newEthernetSegment.ModelItemNameChanged += new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
            newEthernetSegment.ModelItemDeleted += new ModelItemBase.ModelItemDeletedHandler(vEthernetSegment_ModelItemDeleted);

            EthernetSegmentTreeListItem newEthernetSegmentTreeListItem = new EthernetSegmentTreeListItem(newEthernetSegment);
            // Add throws if a segment item with the same Name is already stored.
            mAllEthernetSegmentItems.Add(newEthernetSegmentTreeListItem.Name, newEthernetSegmentTreeListItem);
            mTreeItemsBindingList.Add(newEthernetSegmentTreeListItem);

            EthernetSegmentPresenter ethernetSegmentPresenter = new EthernetSegmentPresenter(newEthernetSegment, mSomeIPConfigurationProvider.SomeIPBindingWrapper);
            mEthernetSegmentTreeItemToPresenterList.Add(newEthernetSegmentTreeListItem, ethernetSegmentPresenter);

            return newEthernetSegmentTreeListItem;
        }

        /// <summary>
        /// This method creates a new IP-Config.
        /// </summary>
        /// <param name="parentEthernetSegmentItem">The EthernetSegment which the new IP-Config belongs to.</param>
        /// <param name="itemType">The type of the new ip config.</param>
        /// <returns>When successfull returns a reference to the new IPConfigTreeListItem, otherwise returns null.</returns>
        internal IPConfigTreeListItem CreateIPConfig(EthernetSegmentTreeListItem parentEthernetSegmentItem, TreeListItemPresenter.TreeListItemType itemType)
        {
            // No wrapper null check here. An itemType other than IPv4Config or IPv6Config creates
            // nothing and returns null.
            VIPConfig newIPConfig = null;

            if (itemType == TreeListItemPresenter.TreeListItemType.IPv4Config)
            {
                // The name is derived from the parent, for example segment "Seg1" gives
                // "Seg1_newIPv4Config".
                newIPConfig = mSomeIPConfigurationProvider.SomeIPBindingWrapper.CreateAndAddIPv4Config(parentEthernetSegmentItem.Name + "_newIPv4Config");
            }
            else if (itemType == TreeListItemPresenter.TreeListItemType.IPv6Config)
            {
                newIPConfig = mSomeIPConfigurationProvider.SomeIPBindingWrapper.CreateAndAddIPv6Config(parentEthernetSegmentItem.Name + "_newIPv6Config");
            }

            if (newIPConfig == null)
            {
                return null;
            }

            newIPConfig.ModelItemNameChanged += new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
            newIPConfig.ModelItemDeleted += new ModelItemBase.ModelItemDeletedHandler(vIPConfig_ModelItemDeleted);

            // The tree item is parented to the segment passed in, and its ItemType is the
            // requested type; the IPv4/IPv6 presenter filters later rely on that type.
            IPConfigTreeListItem newIPConfigTreeListItem = new IPConfigTreeListItem(newIPConfig, parentEthernetSegmentItem, itemType);
            mAllIPConfigItems.Add(newIPConfigTreeListItem.Name, newIPConfigTreeListItem);
            mTreeItemsBindingList.Add(newIPConfigTreeListItem);

            // The segment presenter comes from the tree item map, so parentEthernetSegmentItem
            // must be a registered item; a null item makes the lookup throw.
            IPConfigPresenter ipConfigPresenter = new IPConfigPresenter(newIPConfig, GetEthernetSegmentPresenter(parentEthernetSegmentItem), mSomeIPConfigurationProvider.SomeIPBindingWrapper);
            ipConfigPresenter.EthernetSegmentChanged += new IPConfigPresenter.EthernetSegmentChangedHandler(ipConfigPresenter_EthernetSegmentChanged);
            mIPConfigTreeItemToPresenterList.Add(newIPConfigTreeListItem, ipConfigPresenter);

            return newIPConfigTreeListItem;
        }

        /// <summary>
        /// This method creates a  new NEP.
        /// </summary>
        /// <param name="parentItem">The IP-Config or the Ethernet-Segment (in case of a multicast NEP).</param>
        /// <param name="itemType">The type of the new NEP (IPv4 or IPv6).</param>
        /// <returns>When successfull returns a reference to the new NEPTreeListItem, otherwise returns null.</returns>
        internal NEPTreeListItem CreateNEP(TreeListItemPresenter parentItem, TreeListItemPresenter.TreeListItemType itemType)
        {
            // Creates a NEP under either an IP config, for a unicast address, or an Ethernet
            // segment. The parent's type decides the initial address and which presenter reference
            // is set.
            VNEP newNEP = null;

            if (itemType == TreeListItemPresenter.TreeListItemType.IPv4NEP)
            {
                // The name is derived from the parent, for example IP config "Cfg1" gives
                // "Cfg1_newIPv4NEP".
                newNEP = mSomeIPConfigurationProvider.SomeIPBindingWrapper.CreateAndAddIPv4NEP(parentItem.Name + "_newIPv4NEP");

                // Under an IP config, an address is computed from the config's prefix and subnet
                // address while avoiding every address held by the current NEP presenters.
                if (parentItem is IPConfigTreeListItem)
                {
                    IPConfigPresenter ipConfigPresenter = GetIPConfigPresenter(parentItem as IPConfigTreeListItem);
                    if(ipConfigPresenter != null)
                    {
                        // get unused IP-Addresses: 
                        string ipv4AddressInSubnet = SomeIPUtilities.CalculateUniqueIPv4Address(
                            ipConfigPresenter.Prefix, ipConfigPresenter.SubNetAddress, 
                            GetAllIPAddresses());
                        // An empty result leaves the address at whatever the wrapper set when it
                        // created the NEP.
                        if (ipv4AddressInSubnet != String.Empty)
                        {
                            newNEP.IPAddress = ipv4AddressInSubnet;
                        }
                    }
                }
                else if (parentItem is EthernetSegmentTreeListItem)
                {
                    // Under a segment, the fixed address lies in the IPv4 multicast block, which
                    // matches the multicast placement used during initialization.
                    newNEP.IPAddress = "224.0.0.0";
                }
            }
            else if (itemType == TreeListItemPresenter.TreeListItemType.IPv6NEP)
            {
                // The IPv6 branch follows the same rules as the IPv4 one, with the IPv6 address
                // calculation and name suffix.
                newNEP = mSomeIPConfigurationProvider.SomeIPBindingWrapper.CreateAndAddIPv6NEP(parentItem.Name + "_newIPv6NEP");

                if (parentItem is IPConfigTreeListItem)
                {
                    IPConfigPresenter ipConfigPresenter = GetIPConfigPresenter(parentItem as IPConfigTreeListItem);
                    if(ipConfigPresenter != null)
                    {
                        // get unused IP-Addresses: 
                        string ipv6AddressInSubnet = SomeIPUtilities.CalculateUniqueIPv6Address(
                            ipConfigPresenter.Prefix, ipConfigPresenter.SubNetAddress, 
                            GetAllIPAddresses());
                        if (ipv6AddressInSubnet != String.Empty)
                        {
                            newNEP.IPAddress = ipv6AddressInSubnet;
                        }
                    }
                }
                else if (parentItem is EthernetSegmentTreeListItem)
                {
                    // A NEP created directly under a segment gets this fixed IPv6 address.
                    newNEP.IPAddress = "FF01:1";
                }
            }

            // newNEP is null only when itemType is neither IPv4NEP nor IPv6NEP.
            if (newNEP == null)
            {
                return null;
            }

            newNEP.ModelItemNameChanged += new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
            newNEP.ModelItemDeleted += new ModelItemBase.ModelItemDeletedHandler(vNEP_ModelItemDeleted);

            // The tree item is parented to whatever parentItem was passed, including an item that
            // is neither an IP config nor a segment.
            NEPTreeListItem newNEPTreeListItem = new NEPTreeListItem(newNEP, parentItem, itemType);
            mAllNEPItems.Add(newNEPTreeListItem.Name, newNEPTreeListItem);
            mTreeItemsBindingList.Add(newNEPTreeListItem);

            NEPPresenter newNEPPresenter = null;
            // A new NEP presenter gets no MAC presenter, unlike loaded NEPs. If parentItem is
            // neither an IP config nor a segment, newNEPPresenter stays null and null is stored as
            // the map value.
            if (parentItem is IPConfigTreeListItem)
            {
                newNEPPresenter = new NEPPresenter(newNEP, GetIPConfigPresenter(parentItem as IPConfigTreeListItem), null, null, mSomeIPConfigurationProvider.SomeIPBindingWrapper);
                newNEPPresenter.IPConfigChanged += new NEPPresenter.IPConfigChangedHandler(nepPresenter_IPConfigChanged);
            }
            else if (parentItem is EthernetSegmentTreeListItem)
            {
                newNEPPresenter = new NEPPresenter(newNEP, null, GetEthernetSegmentPresenter(parentItem as EthernetSegmentTreeListItem), null, mSomeIPConfigurationProvider.SomeIPBindingWrapper);
                newNEPPresenter.EthernetSegmentChanged += new NEPPresenter.EthernetSegmentChangedHandler(nepPresenter_EthernetSegmentChanged);
            }
            // Once stored, the presenter's address joins GetAllIPAddresses, so the next NEP
            // created under an IP config avoids it.
            mNEPTreeItemToPresenterList.Add(newNEPTreeListItem, newNEPPresenter);

            return newNEPTreeListItem;
        }

        /// <summary>
        /// This method creates a new AEP.
        /// </summary>
        /// <param name="parentNEPItem">The parent NEP.</param>
        /// <returns>When successfull returns a reference to the new AEPTreeListItem, otherwise returns null.</returns>
        internal AEPTreeListItem CreateAEP(NEPTreeListItem parentNEPItem)
        {
            // A null parent returns null before anything is created in the model.
            if(parentNEPItem == null)
            {
                return null;
            }

            // The name is derived from the parent NEP, for example "Nep1" gives "Nep1_newAEP".
            VAEP newAEP = mSomeIPConfigurationProvider.SomeIPBindingWrapper.CreateAndAddAEP(parentNEPItem.Name + "_newAEP");
            newAEP.ModelItemNameChanged += new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
            newAEP.ModelItemDeleted += new ModelItemBase.ModelItemDeletedHandler(vAEP_ModelItemDeleted);

            AEPTreeListItem newAEPTreeListItem = new AEPTreeListItem(newAEP, parentNEPItem);
            mAllAEPItems.Add(newAEPTreeListItem.Name, newAEPTreeListItem);
            mTreeItemsBindingList.Add(newAEPTreeListItem);

            // The parent NEP presenter comes from the tree item map. NEPChanged lets the
            // controller move this item when the user picks another NEP.
            AEPPresenter newAEPPresenter = new AEPPresenter(newAEP, GetNEPPresenter(parentNEPItem), mSomeIPConfigurationProvider.SomeIPBindingWrapper);
            newAEPPresenter.NEPChanged += new AEPPresenter.NEPChangedHandler(aepPresenter_NEPChanged);
            mAEPTreeItemToPresenterList.Add(newAEPTreeListItem, newAEPPresenter);

            return newAEPTreeListItem;
        }

        /// <summary>
        /// This method creates a new MAC.
        /// </summary>
        /// <returns>When successfull returns a reference to the new MACPresenter, otherwise returns null.</returns>
        internal MACPresenter CreateMAC()
        {
            // Asks the user for the address in a modal dialog centred over its parent.
            AddMACDialog addMACDialog = new AddMACDialog(mSomeIPConfigurationProvider.SomeIPBindingWrapper);
            addMACDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            // The MAC is created only when the dialog returns OK with a non-empty address. On
            // cancel or an empty address, the model is untouched and null is returned.
            if (addMACDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && addMACDialog.Address != String.Empty)
            {
                // The address is set after creation, because CreateAndAddMAC takes no arguments.
                VMAC newMAC = mSomeIPConfigurationProvider.SomeIPBindingWrapper.CreateAndAddMAC();
                newMAC.Address = addMACDialog.Address;
                MACPresenter macPresenter = new MACPresenter(newMAC, mSomeIPConfigurationProvider.SomeIPBindingWrapper);
                mMACPresenterList.Add(macPresenter);
                return macPresenter;
            }
            return null;
        }

        /// <summary>
        /// This method deletes an AEP.
        /// </summary>
        /// <param name="aepItemToDelete">The AEP item to delete.</param>
        /// <returns>True if successfull, otherwise false.</returns>
        internal bool DeleteAEP(AEPTreeListItem aepItemToDelete)
        {
            AEPPresenter aepPresenterToDelete = null;
            // Only items with a registered presenter are deleted, so an item already removed by
            // the delete handler gives false.
            if (mAEPTreeItemToPresenterList.TryGetValue(aepItemToDelete, out aepPresenterToDelete))
            {
                // hint: presenter, treelistitems and model-event-subscribtions will be deleted in "vAEP_ModelItemDeleted" (see below)
                mSomeIPConfigurationProvider.SomeIPBindingWrapper.DeleteAEP(aepPresenterToDelete.AEP);
                // True means the wrapper call returned. Removal from the controller's collections
                // happens in the delete handler during that call only if the model raises
                // ModelItemDeleted.
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method is called when the AEP Model Item has been deleted.
        /// </summary>
        /// <param name="item">The AEP Model Item</param>
        private void vAEP_ModelItemDeleted(ModelItemBase item)
        {
            // The tree item is found by the AEP's current name. An AEP that never got a tree item,
            // for example one without a NEP, is left alone here.
            VAEP aep = item as VAEP;
            AEPTreeListItem treelistAepItem = null;
            if (mAllAEPItems.TryGetValue(aep.Name, out treelistAepItem))
            {
                // A new delegate instance can remove the earlier one, because C# delegate equality
                // compares target and method.
                aep.ModelItemNameChanged -= new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
                aep.ModelItemDeleted -= new ModelItemBase.ModelItemDeletedHandler(vAEP_ModelItemDeleted);

                AEPPresenter aepPresenter = null;
                if (mAEPTreeItemToPresenterList.TryGetValue(treelistAepItem, out aepPresenter))
                {
                    aepPresenter.NEPChanged -= new AEPPresenter.NEPChangedHandler(aepPresenter_NEPChanged);
                    // The NEPChanged handler is removed before the presenter is torn down, so
                    // teardown cannot call back into aepPresenter_NEPChanged.
                    aepPresenter.DeleteAEPPresenter();
                }

                // Removing the item from the bound list removes its row from the view. Both maps
                // are cleaned afterwards, by name and by item.
                mTreeItemsBindingList.Remove(treelistAepItem);
                mAllAEPItems.Remove(treelistAepItem.Name);
                mAEPTreeItemToPresenterList.Remove(treelistAepItem);

                treelistAepItem = null;
                aepPresenter = null;
            }
        }

        /// <summary>
        /// This method deletes a NEP.
        /// </summary>
        /// <param name="nepItemToDelete">The NEP item which will be deleted.</param>
        /// <returns>True if successfull, otherwise false.</returns>
        internal bool DeleteNEP(NEPTreeListItem nepItemToDelete)
        {
            // Same pattern as DeleteAEP: the wrapper deletes the model NEP, and cleanup runs in
            // vNEP_ModelItemDeleted.
            NEPPresenter nepPresenterToDelete = null;
            if (mNEPTreeItemToPresenterList.TryGetValue(nepItemToDelete, out nepPresenterToDelete))
            {
                // hint: presenters, treelistitems and model-event-subscribtions will be deleted in "vNEP_ModelItemDeleted" (see below)
                mSomeIPConfigurationProvider.SomeIPBindingWrapper.DeleteNEP(nepPresenterToDelete.NEP);

                return true;
            }
            return false;
        }

        /// <summary>
        /// This method is called when the NEP Model Item has been deleted.
        /// </summary>
        /// <param name="item">The NEP Model Item</param>
        private void vNEP_ModelItemDeleted(ModelItemBase item)
        {
            // Handles the model's NEP deletion by name lookup, then unsubscribes, tears down the
            // presenter and removes the item from all three collections.
            VNEP nep = item as VNEP;
            NEPTreeListItem treelistNepItem = null;
            if (mAllNEPItems.TryGetValue(nep.Name, out treelistNepItem))
            {
                nep.ModelItemNameChanged -= new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
                nep.ModelItemDeleted -= new ModelItemBase.ModelItemDeletedHandler(vNEP_ModelItemDeleted);

                NEPPresenter nepPresenter = null;
                if (mNEPTreeItemToPresenterList.TryGetValue(treelistNepItem, out nepPresenter))
                {
                    // Both change handlers are removed, although only one of them was added for a
                    // given NEP. Removing a handler that was never added leaves a standard event
                    // unchanged.
                    nepPresenter.IPConfigChanged -= new NEPPresenter.IPConfigChangedHandler(nepPresenter_IPConfigChanged);
                    nepPresenter.EthernetSegmentChanged -= new NEPPresenter.EthernetSegmentChangedHandler(nepPresenter_EthernetSegmentChanged);
                    nepPresenter.DeleteNEPPresenter();
                }

                // Child AEP tree items are not touched here. They keep their own entries until
                // their own delete event arrives.
                mTreeItemsBindingList.Remove(treelistNepItem);
                mAllNEPItems.Remove(treelistNepItem.Name);
                mNEPTreeItemToPresenterList.Remove(treelistNepItem);

                nepPresenter = null;
                treelistNepItem = null;
            }
        }

        /// <summary>
        /// This method deletes an IPConfig.
        /// </summary>
        /// <param name="ipConfigToDelete">The IPConfig item which will be deleted.</param>
        /// <returns>True if successfull, otherwise false.</returns>
        internal bool DeleteIPConfig(IPConfigTreeListItem ipConfigToDelete)
        {
            // Same pattern for IP configs: only a registered item is deleted, and cleanup happens
            // in vIPConfig_ModelItemDeleted.
            IPConfigPresenter ipConfigPresenterToDelete = null;
            if (mIPConfigTreeItemToPresenterList.TryGetValue(ipConfigToDelete, out ipConfigPresenterToDelete))
            {
                // hint: presenter, treelistitem and model-event-subscribtions will be deleted in "vIPConfig_ModelItemDeleted" (see below)
                mSomeIPConfigurationProvider.SomeIPBindingWrapper.DeleteIPConfig(ipConfigPresenterToDelete.IPConfig);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method is called when the IPConfig Model Item has been deleted.
        /// </summary>
        /// <param name="item">The IPConfig Model Item</param>
        private void vIPConfig_ModelItemDeleted(ModelItemBase item)
        {
            // Finds the IP config item by current name, unsubscribes its model and presenter
            // events, and removes it from the bound list and both maps.
            VIPConfig ipConfig = item as VIPConfig;
            IPConfigTreeListItem treelistIpConfigItem = null;
            if (mAllIPConfigItems.TryGetValue(ipConfig.Name, out treelistIpConfigItem))
            {
                ipConfig.ModelItemNameChanged -= new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
                ipConfig.ModelItemDeleted -= new ModelItemBase.ModelItemDeletedHandler(vIPConfig_ModelItemDeleted);

                IPConfigPresenter ipConfigPresenter = null;
                if (mIPConfigTreeItemToPresenterList.TryGetValue(treelistIpConfigItem, out ipConfigPresenter))
                {
                    ipConfigPresenter.EthernetSegmentChanged -= new IPConfigPresenter.EthernetSegmentChangedHandler(ipConfigPresenter_EthernetSegmentChanged);
                    ipConfigPresenter.DeleteIPConfigPresenter();
                }

                mTreeItemsBindingList.Remove(treelistIpConfigItem);
                mAllIPConfigItems.Remove(treelistIpConfigItem.Name);
                mIPConfigTreeItemToPresenterList.Remove(treelistIpConfigItem);

                ipConfigPresenter = null;
                treelistIpConfigItem = null;
            }
        }

        /// <summary>
        /// This method deletes an EthernetSegment.
        /// </summary>
        /// <param name="ethernetSegmentItemToDelete">The EthernetSegment item which will be deleted.</param>
        /// <returns>True if successfull, otherwise false.</returns>
        internal bool DeleteEthernetSegment(EthernetSegmentTreeListItem ethernetSegmentItemToDelete)
        {
            // Same pattern for segments: the wrapper deletes the model segment, and cleanup runs
            // in vEthernetSegment_ModelItemDeleted.
            EthernetSegmentPresenter ethernetSegmentPresenterToDelete = null;
            if (mEthernetSegmentTreeItemToPresenterList.TryGetValue(ethernetSegmentItemToDelete, out ethernetSegmentPresenterToDelete))
            {
                // hint: presenter, treelistitem and model-event-subscribtions will be deleted in "vEthernetSegment_ModelItemDeleted" (see below)
                mSomeIPConfigurationProvider.SomeIPBindingWrapper.DeleteEthernetSegment(ethernetSegmentPresenterToDelete.EthernetSegment);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method is called when the EthernetSegment Model Item has been deleted.
        /// </summary>
        /// <param name="item">The EthernetSegment Model Item</param>
        private void vEthernetSegment_ModelItemDeleted(ModelItemBase item)
        {
            // Segment cleanup matches the other delete handlers, except that a segment presenter
            // has no change event to unsubscribe.
            VEthernetSegment ethernetSegment = item as VEthernetSegment;
            EthernetSegmentTreeListItem treelistEthernetSegmentItem = null;
            if (mAllEthernetSegmentItems.TryGetValue(ethernetSegment.Name, out treelistEthernetSegmentItem))
            {
                ethernetSegment.ModelItemNameChanged -= new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
                ethernetSegment.ModelItemDeleted -= new ModelItemBase.ModelItemDeletedHandler(vEthernetSegment_ModelItemDeleted);

                EthernetSegmentPresenter ethernetSegmentPresenter = null;
                if (mEthernetSegmentTreeItemToPresenterList.TryGetValue(treelistEthernetSegmentItem, out ethernetSegmentPresenter))
                {
                    // DeleteEthernetSegmentPresenter is the only teardown step for the presenter
                    // before it leaves the map.
                    ethernetSegmentPresenter.DeleteEthernetSegmentPresenter();
                }

                mTreeItemsBindingList.Remove(treelistEthernetSegmentItem);
                mAllEthernetSegmentItems.Remove(treelistEthernetSegmentItem.Name);
                mEthernetSegmentTreeItemToPresenterList.Remove(treelistEthernetSegmentItem);

                treelistEthernetSegmentItem = null;
                ethernetSegmentPresenter = null;
            }
        }

        /// <summary>
        /// This method gets the presenters of all EthernetSegments.
        /// </summary>
        /// <returns>List of all EthernetSegment presenters</returns>
        internal List<EthernetSegmentPresenter> GetAllEthernetSegmentPresenters()
        {
            // ToList returns a copy, so callers can change the returned list without affecting the
            // map.
            return mEthernetSegmentTreeItemToPresenterList.Values.ToList();
        }

        /// <summary>
        /// This method gets the presenters of all multicast AEPs.
        /// </summary>
        /// <returns>List of all multicast AEP presenters</returns>
        internal List<AEPPresenter> GetAllMulticastAEPPresenters()
        {
            // Collects AEP presenters that pass either the IPv4 or the IPv6 multicast test. The
            // else-if adds each presenter at most once.
            List<AEPPresenter> multicastAEPList = new List<AEPPresenter>();
            foreach (AEPPresenter aepPresenter in mAEPTreeItemToPresenterList.Values)
            {
                // The tests read the model's protocol and NEP address each time, so the result
                // reflects the current values, not those at creation.
                if (IsIPv4MulticastAEP(aepPresenter.AEP))
                {
                    multicastAEPList.Add(aepPresenter);
                }
                else if (IsIPv6MulticastAEP(aepPresenter.AEP))
                {
                    multicastAEPList.Add(aepPresenter);
                }
            }
            return multicastAEPList;
        }

        /// <summary>
        /// This method gets the presenters of all IPv4 multicast AEPs.
        /// </summary>
        /// <returns>List of all IPv4 multicast AEP presenters</returns>
        internal List<AEPPresenter> GetAllIPv4MulticastAEPPresenters()
        {
            List<AEPPresenter> multicastAEPList = new List<AEPPresenter>();
            foreach (AEPPresenter aepPresenter in mAEPTreeItemToPresenterList.Values)
            {
                if (IsIPv4MulticastAEP(aepPresenter.AEP))
                {
                    multicastAEPList.Add(aepPresenter);
                }
            }
            return multicastAEPList;
        }

        /// <summary>
        /// IPv6 counterpart of GetAllIPv4MulticastAEPPresenters, using only the IPv6 multicast
        /// test.
        /// </summary>
        internal List<AEPPresenter> GetAllIPv6MulticastAEPPresenters()
        {
            List<AEPPresenter> multicastAEPList = new List<AEPPresenter>();
            foreach (AEPPresenter aepPresenter in mAEPTreeItemToPresenterList.Values)
            {
                if (IsIPv6MulticastAEP(aepPresenter.AEP))
                {
                    multicastAEPList.Add(aepPresenter);
                }
            }
            return multicastAEPList;
        }

        /// <summary>
        /// This method gets the presenters of all NEPs.
        /// </summary>
        /// <returns>List of all NEP presenters</returns>
        internal List<NEPPresenter> GetAllNEPPresenters()
        {
            // Copy of the map's values, like the other list getters.
            return mNEPTreeItemToPresenterList.Values.ToList();
        }

        /// <summary>
        /// This method gets the presenters of all AEPs.
        /// </summary>
        /// <returns>List of all AEP presenters</returns>
        internal List<AEPPresenter> GetAllAEPPresenters()
        {
            return mAEPTreeItemToPresenterList.Values.ToList();
        }

        /// <summary>
        /// This method gets the presenters of all MACs.
        /// </summary>
        /// <returns>List of all MAC presenters</returns>
        internal List<MACPresenter> GetAllMACPresenters()
        {
            // Unlike the other getters, this returns the controller's own list, so changes made by
            // a caller affect later MAC lookups.
            return mMACPresenterList;
        }

        /// <summary>
        /// This method gets all IPv4-Config presenters.
        /// </summary>
        /// <returns>All IPv4-config presenters</returns>
        internal List<IPConfigPresenter> GetAllIPv4ConfigPresenters()
        {
            // Filters on the tree item's ItemType, which was fixed when the item was created. A
            // presenter is therefore classed by how its item was built, not by inspecting the
            // model.
            List<IPConfigPresenter> ipv4ConfigPresenterList = new List<IPConfigPresenter>();
            foreach (KeyValuePair<IPConfigTreeListItem, IPConfigPresenter> item in mIPConfigTreeItemToPresenterList)
            {
                if (item.Key.ItemType == TreeListItemPresenter.TreeListItemType.IPv4Config)
                {
                    ipv4ConfigPresenterList.Add(item.Value);
                }
            }
            return ipv4ConfigPresenterList;
        }

        /// <summary>
        /// This method gets all IPv6-Config presenters.
        /// </summary>
        /// <returns>All IPv6-config presenters</returns>
        internal List<IPConfigPresenter> GetAllIPv6ConfigPresenters()
        {
            List<IPConfigPresenter> ipv6ConfigPresenterList = new List<IPConfigPresenter>();
            foreach (KeyValuePair<IPConfigTreeListItem, IPConfigPresenter> item in mIPConfigTreeItemToPresenterList)
            {
                if (item.Key.ItemType == TreeListItemPresenter.TreeListItemType.IPv6Config)
                {
                    ipv6ConfigPresenterList.Add(item.Value);
                }
            }
            return ipv6ConfigPresenterList;
        }


        /// <summary>
        /// This method returns the presenter in relation to an assigned AEP tree item.
        /// </summary>
        /// <param name="aepItem"></param>
        /// <returns>When successful returns the AEP presenter, otherwise null</returns>
        internal AEPPresenter GetAEPPresenter(AEPTreeListItem aepItem)
        {
            // The null check is needed because Dictionary.TryGetValue throws ArgumentNullException
            // for a null key.
            if (aepItem == null)
            {
                return null;
            }

            AEPPresenter aepPresenter = null;
            if (mAEPTreeItemToPresenterList.TryGetValue(aepItem, out aepPresenter))
            {
                return aepPresenter;
            }
            return null;
        }

        /// <summary>
        /// This method returns the presenter in relation to an assigned AEP.
        /// </summary>
        /// <param name="aep"></param>
        /// <returns>When successful returns the AEP presenter, otherwise null</returns>
        private AEPPresenter GetAEPPresenter(IAEP aep)
        {
            // Linear search over all AEP presenters for the one whose model wraps exactly this
            // IAEP reference.
            if (aep != null)
            {
                try
                {
                    if (mAEPTreeItemToPresenterList.Count > 0)
                    {
                        // First throws InvalidOperationException when nothing matches. The catch
                        // turns that, and any other exception from the search, into null.
                        return mAEPTreeItemToPresenterList.Values.First(aepPresenter => aepPresenter.AEP.AEP == aep);
                    }
                }
                catch(Exception)
                {
                    return null;
                }
            }
            return null;
        }


        /// <summary>
        /// This method returns the presenter in relation to an assigned NEP tree item.
        /// </summary>
        /// <param name="nepItem"></param>
        /// <returns>When successful returns the NEP presenter, otherwise null</returns>
        internal NEPPresenter GetNEPPresenter(NEPTreeListItem nepItem)
        {
            // nepItem must not be null, because Dictionary.TryGetValue throws
            // ArgumentNullException for a null key. An unregistered item yields null.
            NEPPresenter nepPresenter = null;
            mNEPTreeItemToPresenterList.TryGetValue(nepItem, out nepPresenter);
            return nepPresenter;
        }

        /// <summary>
        /// This method returns the presenter in relation to an assigned NEP.
        /// </summary>
        /// <param name="nep"></param>
        /// <returns>When successful returns the NEP presenter, otherwise null</returns>
        internal NEPPresenter GetNEPPresenter(INEP nep)
        {
            // Compares the wrapped model NEP by reference, like the AEP variant, but uses
            // FirstOrDefault instead of catching an exception.
            if (nep != null && mNEPTreeItemToPresenterList.Count > 0)
            {
                // A NEP with no presenter yields null.
                return mNEPTreeItemToPresenterList.Values.FirstOrDefault(nepPresenter => nepPresenter.NEP.NEP == nep);
            }
            return null;
        }

        /// <summary>
        /// This method gets the TreeListItem corresponding to the given NEPPresenter.
        /// </summary>
        /// <param name="presenter">NEP presenter</param>
        /// <returns>When successful returns the NEP item, otherwise null</returns>
        internal NEPTreeListItem GetNEPTreeListItem(NEPPresenter presenter)
        {
            // Relies on the presenter's Name equalling the key of its tree item in mAllNEPItems;
            // the rename handler keeps that key current.
            if (presenter == null)
            {
                return null;
            }

            NEPTreeListItem nepItem = null;
            mAllNEPItems.TryGetValue(presenter.Name, out nepItem);
            return nepItem;
        }

        internal IPConfigPresenter GetIPConfigPresenter(IPConfigTreeListItem ipConfigItem)
        {
            IPConfigPresenter ipConfigPresenter = null;
            // ipConfigItem must not be null, for the same Dictionary reason; an unregistered item
            // yields null.
            if (mIPConfigTreeItemToPresenterList.TryGetValue(ipConfigItem, out ipConfigPresenter))
            {
                return ipConfigPresenter;
            }
            return null;
        }

        internal IPConfigTreeListItem GetIPConfigTreeListItem(IPConfigPresenter presenter)
        {
            if (presenter == null)
            {
                return null;
            }
            IPConfigTreeListItem ipConfigItem = null;
            // Lookup by presenter name, so it finds the item only while the name key is in step
            // with the model.
            mAllIPConfigItems.TryGetValue(presenter.Name, out ipConfigItem);
            return ipConfigItem;
        }

        /// <summary>
        /// This method returns a reference to the ethernet segment presenter corresponding to an ethernet segment tree item.
        /// </summary>
        /// <param name="ethernetSegmentItem">The ethernet segment tree item.</param>
        /// <returns>When successful returns a reference to the ethernet segment presenter, otherwise null.</returns>
        internal EthernetSegmentPresenter GetEthernetSegmentPresenter(EthernetSegmentTreeListItem ethernetSegmentItem)
        {
            // A null item throws from TryGetValue; an unknown item returns null.
            EthernetSegmentPresenter ethernetSegmentPresenter = null;
            mEthernetSegmentTreeItemToPresenterList.TryGetValue(ethernetSegmentItem, out ethernetSegmentPresenter);
            return ethernetSegmentPresenter;
        }

        /// <summary>
        /// Returns the first segment presenter found with the given VLAN ID. If several share an
        /// ID, which one comes first depends on the dictionary's enumeration.
        /// </summary>
        internal EthernetSegmentPresenter GetEthernetSegmentPresenter(uint vlanID)
        {
            foreach (EthernetSegmentPresenter ethernetSegmentPresenter in mEthernetSegmentTreeItemToPresenterList.Values)
            {
                if (ethernetSegmentPresenter.VLANID == vlanID)
                {
                    return ethernetSegmentPresenter;
                }
            }
            return null;
        }

        /// <summary>
        /// Reverse lookup through the name dictionary; null presenter or unknown name gives null.
        /// </summary>
        internal EthernetSegmentTreeListItem GetEthernetSegmentTreeListItem(EthernetSegmentPresenter presenter)
        {
            if (presenter == null)
            {
                return null;
            }
            EthernetSegmentTreeListItem ethernetSegmentItem = null;
            mAllEthernetSegmentItems.TryGetValue(presenter.Name, out ethernetSegmentItem);
            return ethernetSegmentItem;
        }

        /// <summary>
        /// This method returns a reference to the mac presenter corresponding to an mac address.
        /// </summary>
        /// <param name="Address">The mac address.</param>
        /// <returns>When successful returns a reference to the mac presenter, otherwise null.</returns>
        private MACPresenter GetMACPresenter(string Address)
        {
            // Exact, case-sensitive string match on the address; the first matching presenter is
            // returned.
            foreach (MACPresenter macPresenter in mMACPresenterList)
            {
                if (macPresenter.Address == Address)
                {
                    return macPresenter;
                }
            }
            return null;
        }

        /// <summary>
        /// This method checks if an AEP is an IPv4 multicast AEP.
        /// </summary>
        /// <param name="aep">The AEP to check.</param>
        /// <returns>True if it is an IPv4 multicast AEP, otherwise false.</returns>
        private bool IsIPv4MulticastAEP(VAEP aep)
        {
            // All three conditions must hold. Because && short-circuits, the cast to IIPv4NEP only
            // runs when the NEP is one. The protocol is compared by exact string equality with the
            // resource value.
            return aep.Protocol == Resources.StrProtocolUDP && aep.NEP is IIPv4NEP &&
                SomeIPUtilities.IsMulticastIPAddress((aep.NEP as IIPv4NEP).IPv4Address);
        }

        /// <summary>
        /// This method checks if an AEP is an IPv6 multicast AEP.
        /// </summary>
        /// <param name="aep">The AEP to check.</param>
        /// <returns>True if it is an IPv6 multicast AEP, otherwise false.</returns>
        private bool IsIPv6MulticastAEP(VAEP aep)
        {
            // Same test for IPv6: UDP protocol string, an IIPv6NEP, and a multicast IPv6 address.
            return aep.Protocol == Resources.StrProtocolUDP && aep.NEP is IIPv6NEP &&
                SomeIPUtilities.IsMulticastIPAddress((aep.NEP as IIPv6NEP).IPv6Address);
        }

        /// <summary>
        /// This method checks if there is an EthernetSegment with VLAN ID 0 (= untagged).
        /// </summary>
        /// <returns>True if there is a EthernetSegment with VLAN ID 0, otherwise false.</returns>
        internal bool UntaggedEthernetSegmentExists()
        {
            // Scans the segment presenters and stops at the first with VLAN ID 0; false when there
            // are no segments.
            foreach (EthernetSegmentPresenter ethernetSegmentPresenter in mEthernetSegmentTreeItemToPresenterList.Values)
            {
                if (ethernetSegmentPresenter.VLANID == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This method finds NEPs which have the same IP-Address.
        /// </summary>
        /// <param name="ipv4Address">The ip address to search for.</param>
        /// <returns>List of NEPs with the same IP-Address.</returns>
        internal List<NEPPresenter> FindIPNEPs(string ipv4Address)
        {
            // Compares every NEP presenter's address by exact string equality, IPv4 or IPv6, and
            // returns all matches, or an empty list when none match.
            List<NEPPresenter> nepPresenters = new List<NEPPresenter>();
            foreach (NEPPresenter nepPresenter in mNEPTreeItemToPresenterList.Values)
            {
                if (nepPresenter.IPAddress == ipv4Address)
                {
                    nepPresenters.Add(nepPresenter);
                }
            }
            return nepPresenters;
        }

        /// <summary>
        /// This method finds an IPConfig through its subnet address and subnet mask.
        /// </summary>
        /// <param name="subnetAddress">The subnet address.</param>
        /// <param name="subnetMask">The subnet mask.</param>
        /// <returns>When successful returns a IPConfigPresenter, otherwise null.</returns>
        internal IPConfigPresenter FindIPConfig(string subnetAddress, string subnetMask)
        {
            // Both strings must match exactly; the first match is returned.
            foreach (IPConfigPresenter ipConfigPresenter in mIPConfigTreeItemToPresenterList.Values)
            {
                if (ipConfigPresenter.SubNetAddress == subnetAddress && ipConfigPresenter.SubNetMask == subnetMask)
                {
                    return ipConfigPresenter;
                }
            }
            return null;
        }

        /// <summary>
        /// This method returns all IP-Addresses in the configuration.
        /// </summary>
        /// <returns>All IP-Addresses in the configuration.</returns>
        private List<string> GetAllIPAddresses()
        {
            // The list holds one entry per NEP presenter, duplicates included. NEPs that got no
            // presenter during initialization are not in it.
            List<string> ipAddresses = new List<string>();
            foreach (NEPPresenter nepPresenter in mNEPTreeItemToPresenterList.Values)
            {
                ipAddresses.Add(nepPresenter.IPAddress);
            }
            return ipAddresses;
        }

        #region IDisposable Members

        /// <summary>
        /// Public entry point; it always disposes with disposing set to true.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Called with false, nothing is released; all cleanup below touches managed objects
            // only.
            if (!disposing)
            {
                return;
            }

            // Presenter lists are cleared first, then each pair of tree item dictionary and
            // presenter map per level, and the flat bound list last.
            if (mAEPProxyPresenterList.Count > 0)
            {
                mAEPProxyPresenterList.Clear();
            }

            if (mMACPresenterList.Count > 0)
            {
                mMACPresenterList.Clear();
            }

            if (mAllEthernetSegmentItems.Count > 0)
            {
                // Every tree item of a level is disposed before the dictionary is cleared, so no
                // disposed item stays reachable by name.
                foreach (EthernetSegmentTreeListItem item in mAllEthernetSegmentItems.Values)
                {
                    item.Dispose();
                }
                mAllEthernetSegmentItems.Clear();
            }

            if (mEthernetSegmentTreeItemToPresenterList.Count > 0)
            {
                foreach (var item in mEthernetSegmentTreeItemToPresenterList.Values)
                {
                    // For segments, only the model's name-change subscription is removed, reached
                    // through each presenter's EthernetSegment.
                    item.EthernetSegment.ModelItemNameChanged -= new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
                }

                mEthernetSegmentTreeItemToPresenterList.Clear();
            }

            if (mIPConfigTreeItemToPresenterList.Count > 0)
            {
                foreach (var item in mIPConfigTreeItemToPresenterList.Values)
                {
                    // For IP configs, both the presenter's change event and the model's rename and
                    // delete events are unsubscribed.
                    item.EthernetSegmentChanged -= new IPConfigPresenter.EthernetSegmentChangedHandler(ipConfigPresenter_EthernetSegmentChanged);
                    item.IPConfig.ModelItemNameChanged -= new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
                    item.IPConfig.ModelItemDeleted -= new ModelItemBase.ModelItemDeletedHandler(vIPConfig_ModelItemDeleted);
                }

                mIPConfigTreeItemToPresenterList.Clear();
            }

            if (mAllIPConfigItems.Count > 0)
            {
                foreach (IPConfigTreeListItem item in mAllIPConfigItems.Values)
                {
                    item.Dispose();
                }
                mAllIPConfigItems.Clear();
            }

           if (mNEPTreeItemToPresenterList.Count > 0)
           {
               foreach (var item in mNEPTreeItemToPresenterList.Values)
               {
                   // Both NEP change handlers are removed, whichever one was subscribed, along
                   // with the model's rename and delete handlers.
                   item.IPConfigChanged -= new NEPPresenter.IPConfigChangedHandler(nepPresenter_IPConfigChanged);
                   item.EthernetSegmentChanged -= new NEPPresenter.EthernetSegmentChangedHandler(nepPresenter_EthernetSegmentChanged);
                   item.NEP.ModelItemNameChanged -= new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
                   item.NEP.ModelItemDeleted -= new ModelItemBase.ModelItemDeletedHandler(vNEP_ModelItemDeleted);
               }
               mNEPTreeItemToPresenterList.Clear();
           }

           if (mAllNEPItems.Count > 0)
           {
               foreach (NEPTreeListItem item in mAllNEPItems.Values)
               {
                   item.Dispose();
               }
               mAllNEPItems.Clear();
           }

           if (mAEPTreeItemToPresenterList.Count > 0)
           {
               foreach (var item in mAEPTreeItemToPresenterList.Values)
               {
                   // For AEPs, the presenter's NEPChanged and the model's rename and delete
                   // handlers are removed before the map is cleared.
                   item.NEPChanged -= new AEPPresenter.NEPChangedHandler(aepPresenter_NEPChanged);
                   item.AEP.ModelItemNameChanged -= new ModelItemBase.ModelItemNameChangedHandler(item_ModelItemNameChanged);
                   item.AEP.ModelItemDeleted -= new ModelItemBase.ModelItemDeletedHandler(vAEP_ModelItemDeleted);
               }
               mAEPTreeItemToPresenterList.Clear();
           }

           if (mAllAEPItems.Count > 0)
           {
               foreach (AEPTreeListItem item in mAllAEPItems.Values)
               {
                   item.Dispose();
               }
               mAllAEPItems.Clear();
           }

           // The bound list is cleared last, after all tree items it holds have been disposed
           // through their dictionaries.
           if (mTreeItemsBindingList.Count > 0)
           {
               mTreeItemsBindingList.Clear();
           }
        }
        #endregion
    }
}
