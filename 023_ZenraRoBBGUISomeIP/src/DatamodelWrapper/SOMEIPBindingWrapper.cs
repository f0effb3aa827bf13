/*
 * Wraps one ISOMEIPBinding model in editor-side wrapper objects and keeps the two in step. The
 * constructor reads the binding's MACs, Ethernet segments, IP configs, NEPs, AEPs, AEP proxies and
 * client and server FEP configs into wrapper lists. It then makes sure the binding's default
 * settings exist and hold an SD server, SD client and serialization config whenever the binding
 * has one of that kind to offer. Afterwards, each CreateAndAdd method adds a new tag to the
 * binding first and then adds its wrapper to the matching list, while each Delete method removes
 * the wrapper from its list before asking it to delete its model object. Items of the five
 * ModelList-based lists are indexed by name through list and rename events, which CheckNameExists
 * queries, and Dispose unhooks those events and empties every collection.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ZenraRo.FunctionBus.Editing;
using ZenraRo.BBGUI.SomeIP.Utilities.General;
using ZenraRo.BBGUI.SomeIP.Properties;

namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    public class SOMEIPBindingWrapper : IDisposable
    {
        #region Lists
        /// <summary>
        /// These five lists are the ones hooked to the name index in the constructor. The plain
        /// List fields below are not hooked, so the names of AEP proxies and FEP configs never
        /// reach CheckNameExists.
        /// </summary>
        private MACList mMACList;
        private EthernetSegmentList mEthernetSegmentList;
        private IPConfigList mIPConfigList;
        private NEPList mNEPList;
        private AEPList mAEPList;
        #endregion

        #region Privates
        /// <summary>
        /// The model being wrapped; every wrapper built in this class receives this same binding
        /// reference.
        /// </summary>
        private ISOMEIPBinding mSomeIPBinding = null;
        private List<VAEPProxy> mAEPProxyList = null;
        private List<VClientFEPConfig> mClientFEPConfigList = null;
        private List<VServerFEPConfig> mServerFEPConfigList = null;
        private VSDServerConfig mSDServerConfig = null;
        private VSDClientConfig mSDClientConfig = null;
        private VSerializationConfig mSerializationConfig = null;
        /// <summary>
        /// Name-to-item index over the items of the five ModelList fields, shared across all five.
        /// Keys use the default case-sensitive string comparer. A second item arriving under a name
        /// already present makes Dictionary.Add throw ArgumentException, even when the two items
        /// sit in different lists.
        /// </summary>
        private Dictionary<string, ModelItemBase> mNameToModelItemDictionary = null;
        /// <summary>
        /// Starts true in the constructor. InitLists then overwrites it with the kind of each IPv4
        /// or IPv6 config and NEP it meets, so the last one seen decides. A binding with none of
        /// these stays IPv4.
        /// </summary>
        private bool mUseIPv4 = false;
        #endregion

        /// <summary>
        /// Allocates every collection before subscribing, and subscribes before InitLists so that
        /// items loaded from the binding reach the name index through the same added handler as
        /// later additions. InitGlobalSettings runs last and may write new default settings into
        /// the binding.
        /// </summary>
        public SOMEIPBindingWrapper(ISOMEIPBinding someIPBinding)
        {
            mSomeIPBinding = someIPBinding;
            mUseIPv4 = true;
            mMACList = new MACList();
            mEthernetSegmentList = new EthernetSegmentList();
            mIPConfigList = new IPConfigList();
            mNEPList = new NEPList();
            mAEPList = new AEPList();
            mAEPProxyList = new List<VAEPProxy>();
            mClientFEPConfigList = new List<VClientFEPConfig>();
            mServerFEPConfigList = new List<VServerFEPConfig>();
            mNameToModelItemDictionary = new Dictionary<string, ModelItemBase>();
            
            // One pair of handlers serves all five lists and ignores the sender, so the index does
            // not record which list an item came from.
            mMACList.ModelItemAdded += new ModelList.ModelItemAddedHandler(modelList_ModelItemAdded);
            mMACList.ModelItemRemoved += new ModelList.ModelItemRemovedHandler(modelList_ModelItemRemoved);
            mEthernetSegmentList.ModelItemAdded += new ModelList.ModelItemAddedHandler(modelList_ModelItemAdded);
            mEthernetSegmentList.ModelItemRemoved += new ModelList.ModelItemRemovedHandler(modelList_ModelItemRemoved);
            mIPConfigList.ModelItemAdded += new ModelList.ModelItemAddedHandler(modelList_ModelItemAdded);
            mIPConfigList.ModelItemRemoved += new ModelList.ModelItemRemovedHandler(modelList_ModelItemRemoved);
            mNEPList.ModelItemAdded += new ModelList.ModelItemAddedHandler(modelList_ModelItemAdded);
            mNEPList.ModelItemRemoved += new ModelList.ModelItemRemovedHandler(modelList_ModelItemRemoved);
            mAEPList.ModelItemAdded += new ModelList.ModelItemAddedHandler(modelList_ModelItemAdded);
            mAEPList.ModelItemRemoved += new ModelList.ModelItemRemovedHandler(modelList_ModelItemRemoved);
            
            // Must complete before any CreateAndAdd call, because the name generators count and
            // scan these lists.
            InitLists();
            InitGlobalSettings();
        }

        #region Init the some ip binding wrapper Lists ...
        /// <summary>
        /// Copies the binding's contents into wrappers, one kind per loop, and leaves out elements
        /// that fail the loop's is or as test. The loops run in a fixed order with IP configs
        /// before NEPs, and this order decides mUseIPv4. Example: a binding with one IPv6 config
        /// and one IPv4 NEP ends with mUseIPv4 true, because the NEP loop runs later.
        /// </summary>
        private void InitLists()
        {
            VMAC newMACItem = null;
            foreach (var item in mSomeIPBinding.MACs)
            {
                var macAddr = item as IMAC;
                if (macAddr != null)
                {
                    newMACItem = new VMAC(macAddr, this.mSomeIPBinding);
                    mMACList.Add(newMACItem);
                }
            }

            VEthernetSegment newEthernetSegmentItem = null;
            foreach (var item in mSomeIPBinding.EthernetSegments)
            {
                var ethSgmt = item as IEthernetSegment;
                if (ethSgmt != null)
                {
                    newEthernetSegmentItem = new VEthernetSegment(ethSgmt, mSomeIPBinding);
                    mEthernetSegmentList.Add(newEthernetSegmentItem);
                }
            }
            
            VIPv4Config newIPConfigv4Item = null;
            VIPv6Config newIPConfigv6Item = null;
            // IPv4 and IPv6 configs share mIPConfigList. An element that is neither kind is
            // ignored and leaves mUseIPv4 unchanged.
            foreach (var item in mSomeIPBinding.IPConfigs)
            {
                if (item is IIPv4Config)
                {
                    mUseIPv4 = true;
                    var ipConfd = item as IIPv4Config;
                    if (ipConfd != null)
                    {
                        newIPConfigv4Item = new VIPv4Config(ipConfd, this.mSomeIPBinding);
                        mIPConfigList.Add(newIPConfigv4Item);
                    }
                }
                else if (item is IIPv6Config)
                {
                    mUseIPv4 = false;
                    var ipConfd = item as IIPv6Config;
                    if (ipConfd != null)
                    {
                        newIPConfigv6Item = new VIPv6Config(ipConfd, this.mSomeIPBinding);
                        mIPConfigList.Add(newIPConfigv6Item);
                    }
                }
            }
            
            VIPv4NEP newNEPv4Item = null;
            VIPv6NEP newNEPv6Item = null;
            // Same split for NEPs, which share mNEPList. Because this loop follows the IP config
            // loop, its last IPv4 or IPv6 NEP overrides whatever the configs set.
            foreach (var item in mSomeIPBinding.NEPs)
            {
                if (item is IIPv4NEP)
                {
                    mUseIPv4 = true;
                    var ipNep = item as IIPv4NEP;
                    if (ipNep != null)
                    {
                        newNEPv4Item = new VIPv4NEP(ipNep, this.mSomeIPBinding);
                        mNEPList.Add(newNEPv4Item);
                    }
                }
                else if (item is IIPv6NEP)
                {
                    mUseIPv4 = false;
                    var ipNep = item as IIPv6NEP;
                    if (ipNep != null)
                    {
                        newNEPv6Item = new VIPv6NEP(ipNep, this.mSomeIPBinding);
                        mNEPList.Add(newNEPv6Item);
                    }
                }
            }

            VAEP newAEPItem = null;
            foreach (var item in mSomeIPBinding.AEPs)
            {
                var aep = item as IAEP;
                if (aep != null)
                {
                    newAEPItem = new VAEP(aep, this.mSomeIPBinding);
                    mAEPList.Add(newAEPItem);
                }
            }

            // AEP proxies and both kinds of FEP config go into plain lists, which are not
            // name-indexed.
            VAEPProxy newAEPProxyItem = null;
            foreach (var item in mSomeIPBinding.AEPProxies)
            {
                var aepProx = item as IAEPProxy;
                if (aepProx != null)
                {
                    newAEPProxyItem = new VAEPProxy(aepProx, mSomeIPBinding);
                    mAEPProxyList.Add(newAEPProxyItem);
                }
            }

            VClientFEPConfig newClnFepConfigItem = null;
            foreach (var item in mSomeIPBinding.ClientFEPConfigs)
            {
                var clnFepConfig = item as IClientFEPConfig;
                if (clnFepConfig != null)
                {
                    newClnFepConfigItem = new VClientFEPConfig(clnFepConfig, mSomeIPBinding);
                    mClientFEPConfigList.Add(newClnFepConfigItem);
                }
            }

            VServerFEPConfig newSrvFepConfigItem = null;
            foreach (IServerFEPConfig item in mSomeIPBinding.ServerFEPConfigs)
            {
                var srvFepConfig = item as IServerFEPConfig;
                if (srvFepConfig != null)
                {
                    newSrvFepConfigItem = new VServerFEPConfig(srvFepConfig, mSomeIPBinding);
                    mServerFEPConfigList.Add(newSrvFepConfigItem);
                }
            }
        }

        /// <summary>
        /// Ensures the binding has a DefaultSettings object. For each of the three global configs,
        /// it adopts the binding's first config of that kind when the default has none, then wraps
        /// the result. When the binding has no config of a kind, the matching wrapper field stays
        /// null and its property returns null.
        /// </summary>
        private void InitGlobalSettings()
        {
            IDefaultSettings newDefaultSetting;
            // A missing default settings object is created and installed in the model, so merely
            // constructing the wrapper can modify the binding.
            if(mSomeIPBinding.DefaultSettings == null)
            {
                newDefaultSetting = SOMEIPBindingTagModelFactory.CreateDefaultSettings();
                mSomeIPBinding.ChangeDefaultSettings(newDefaultSetting);
            }
            // Re-read from the binding, so the following steps work on whatever object the binding
            // now holds, whether it already existed or was just installed.
            newDefaultSetting = mSomeIPBinding.DefaultSettings;

            // The Count() check guards First(), which throws InvalidOperationException on an empty
            // sequence. A default that is already set is never replaced here.
            if (newDefaultSetting.SDServerConfig == null 
                && mSomeIPBinding.SDServerConfigs.Count() > 0)
            {
                var newServerConfig = mSomeIPBinding.SDServerConfigs.First();
                if (newServerConfig != null)
                {
                    newDefaultSetting.ChangeSDServerConfig(newServerConfig);
                }
            }
            // Checked again because the default is still empty when the binding offers no SD
            // server config.
            if (newDefaultSetting.SDServerConfig != null)
            {
                mSDServerConfig = new VSDServerConfig(mSomeIPBinding.DefaultSettings.SDServerConfig, mSomeIPBinding);
            }

            // Same adopt-first-then-wrap sequence for the SD client config.
            if (newDefaultSetting.SDClientConfig == null
                && mSomeIPBinding.SDClientConfigs.Count() > 0)
            {
                var newClientConfig = mSomeIPBinding.SDClientConfigs.First();
                if (newClientConfig != null)
                {
                    newDefaultSetting.ChangeSDClientConfig(newClientConfig);
                }
            }
            if (newDefaultSetting.SDClientConfig != null)
            {
                mSDClientConfig = new VSDClientConfig(mSomeIPBinding.DefaultSettings.SDClientConfig, mSomeIPBinding);

            }

            // And the same sequence for the serialization config.
            if (newDefaultSetting.SerializationConfig == null 
                && mSomeIPBinding.SerializationConfigs.Count() > 0)
            {
                var newserializationConfig = mSomeIPBinding.SerializationConfigs.First();
                if (newserializationConfig != null)
                {
                    newDefaultSetting.ChangeSerializationConfig(newserializationConfig);
                }
            }
            if (newDefaultSetting.SerializationConfig != null)
            {
                mSerializationConfig = new VSerializationConfig(mSomeIPBinding.DefaultSettings.SerializationConfig, mSomeIPBinding);
            }
        }
        #endregion

        #region ModelList Events...
        /// <summary>
        /// Unhooks rename tracking and drops the index entry under the item's current name.
        /// Dictionary.Remove returns false, rather than throwing, when that name is absent.
        /// </summary>
        private void modelList_ModelItemRemoved(object sender, ModelItemBase item)
        {
            item.ModelItemNameChanged -= item_ModelItemNameChanged;
            mNameToModelItemDictionary.Remove(item.Name);
        }

        /// <summary>
        /// Hooks rename tracking and indexes the item under its current name. If another indexed
        /// item already holds that name, Dictionary.Add throws ArgumentException here.
        /// </summary>
        private void modelList_ModelItemAdded(object sender, ModelItemBase item)
        {
            item.ModelItemNameChanged += item_ModelItemNameChanged;
            mNameToModelItemDictionary.Add(item.Name, item);
        }

        /// <summary>
        /// Re-keys the index when an indexed item is renamed. The entry moves only when the old
        /// name maps to this very item, so a stale name owned by a different item is left alone.
        /// Example: item A renamed from AEP_1 to AEP_9 finds itself under AEP_1, removes that key
        /// and adds AEP_9. If AEP_9 is held by another item, Add throws after the old key is
        /// already gone.
        /// </summary>
        private void item_ModelItemNameChanged(string oldName, ModelItemBase item)
        {
            ModelItemBase foundItem = null;
            if (this.mNameToModelItemDictionary.TryGetValue(oldName, out foundItem))
            {
                if (foundItem == item)
                {
                    this.mNameToModelItemDictionary.Remove(oldName);
                    this.mNameToModelItemDictionary.Add(item.Name, item);
                }
            }
        }
        #endregion
        
        #region Property...
        /// <summary>
        /// The ModelList properties return the wrapper's own list instances. CreateAndAdd and
        /// Delete are the paths that update the binding together with these lists.
        /// </summary>
        internal MACList MACList
        {
            get { return mMACList; }
        }

        internal EthernetSegmentList EthernetSegmentList
        {
            get { return mEthernetSegmentList; }
        }

        internal IPConfigList IPConfigList
        {
            get { return mIPConfigList; }
        }

        internal NEPList NEPList
        {
            get { return mNEPList; }
        }

        internal AEPList AEPList
        {
            get { return mAEPList; }
        }

        /// <summary>
        /// Returns the live list, not a copy. Adding or removing entries here does not touch the
        /// binding, unlike CreateAndAddAEPProxy and DeleteAEPProxy.
        /// </summary>
        public List<VAEPProxy> AEPProxyList
        {
            get { return mAEPProxyList; }
        }

        public List<VClientFEPConfig> ClientFEPConfigList
        {
            get { return mClientFEPConfigList; }
        }

        public List<VServerFEPConfig> ServerFEPConfigList
        {
            get { return mServerFEPConfigList; }
        }

        /// <summary>
        /// Null when the binding offered no SD server config at construction and none has been set
        /// through AddSDServerConfig since.
        /// </summary>
        public VSDServerConfig SDServerConfig
        {
            get { return mSDServerConfig; }
        }

        public VSDClientConfig SDClientConfig
        {
            get { return mSDClientConfig; }
        }

        public VSerializationConfig SerializationConfig
        {
            get { return mSerializationConfig; }
        }

        /// <summary>
        /// Answers only for items of the five ModelList-based lists, since only those are indexed,
        /// using an exact case-sensitive match. A null name makes TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        internal bool CheckNameExists(string name)
        {
            ModelItemBase foundItem = null;
            if (this.mNameToModelItemDictionary.TryGetValue(name, out foundItem))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Assigned only in the constructor and InitLists, so creating or deleting IP configs or
        /// NEPs later does not change it.
        /// </summary>
        internal bool UseIPv4
        {
            get
            {
                return mUseIPv4;
            }
        }
        #endregion

        #region Create And add new items...
        /// <summary>
        /// Names the new MAC New_MACAddr_ followed by a number that starts at the current list size
        /// and climbs past taken names via FindNewName; Path gets the same string. The tag joins
        /// the binding before its wrapper joins mMACList. Example: with MACs New_MACAddr_0,
        /// New_MACAddr_1 and New_MACAddr_3, count is 3, New_MACAddr_3 is taken, so the result is
        /// New_MACAddr_4.
        /// </summary>
        internal VMAC CreateAndAddMAC()
        {
            var newMACtag = SOMEIPBindingTagModelFactory.CreateMAC();
            var count = this.mMACList.Count();
            string name = "New_MACAddr_";
            string newName = name + count.ToString();

            // Uniqueness is checked against this list's names only, not against the full index
            // behind CheckNameExists.
            var namesList = new List<string>();
            foreach (var modelItem in mMACList)
            {
                namesList.Add(modelItem.Name);
            }
            newName = FindNewName(namesList, newName, count, name);
            newMACtag.Name = newName;
            newMACtag.Path = newName;

            this.mSomeIPBinding.AddMAC(newMACtag);

            var returnitem = new VMAC(newMACtag, this.mSomeIPBinding);
            this.mMACList.Add(returnitem);
            return returnitem;
        }

        /// <summary>
        /// Uses the caller's name unless it is empty, in which case it generates new_AEPProxy_ plus
        /// a number in the same way as CreateAndAddMAC. Only Name is set on the tag, and the proxy
        /// list is not name-indexed, so keeping a caller-supplied name unique is up to the caller.
        /// </summary>
        internal VAEPProxy CreateAndAddAEPProxy(string name)
        {
            var newAepProxyTag = SOMEIPBindingTagModelFactory.CreateAEPProxy();
            if (name == string.Empty)
            {
                var count = mAEPProxyList.Count();
                string tmpName = "new_AEPProxy_";
                string newName = tmpName + count.ToString();

                var namesList = new List<string>();
                foreach (var modelItem in mAEPProxyList)
                {
                    namesList.Add(modelItem.Name);
                }
                name = FindNewName(namesList, newName, count, tmpName);
            }
            newAepProxyTag.Name = name;
            
            this.mSomeIPBinding.AddAEPProxie(newAepProxyTag);

            var returnitem = new VAEPProxy(newAepProxyTag, this.mSomeIPBinding);
            this.mAEPProxyList.Add(returnitem);
            return returnitem;
        }
        
        /// <summary>
        /// Here name is a prefix, not the final name. The result is the prefix plus a number
        /// starting at the AEP count. Example: prefix AEP_ with existing AEP_0 and AEP_1 gives
        /// count 2 and yields AEP_2. New AEPs start with the TCP protocol string from the
        /// resources.
        /// </summary>
        internal VAEP CreateAndAddAEP(string name)
        {
            var newAepTag = SOMEIPBindingTagModelFactory.CreateAEP();
            
            var count = this.mAEPList.Count();
            var tmpname = name+count.ToString();
            
            var namesList = new List<string>();
            foreach (var modelItem in mAEPList)
            {
                namesList.Add(modelItem.Name);
            }
            name = FindNewName(namesList, tmpname, count, name);
            newAepTag.Name = name;
            newAepTag.Path = name;
            newAepTag.Protocol = Resources.StrProtocolTCP;
            
            this.mSomeIPBinding.AddAEP(newAepTag);

            var returnitem = new VAEP(newAepTag, this.mSomeIPBinding);
            this.mAEPList.Add(returnitem);
            return returnitem;
        }

        /// <summary>
        /// IPv4 and IPv6 NEPs share mNEPList, so the numeric suffix counts both kinds. Example:
        /// with one IPv6 NEP present, the first IPv4 NEP with prefix NEP_ becomes NEP_1 unless that
        /// name is taken. The new NEP gets a fixed starting address.
        /// </summary>
        internal VIPv4NEP CreateAndAddIPv4NEP(string name)
        {
            var newNEPv4tag = SOMEIPBindingTagModelFactory.CreateIPv4NEP();
            
            var count = this.mNEPList.Count();
            var tmpname = name + count.ToString();
            
            var namesList = new List<string>();
            foreach (var modelItem in mNEPList)
            {
                namesList.Add(modelItem.Name);
            }
            name = FindNewName(namesList, tmpname, count, name);
            newNEPv4tag.Name = name;
            newNEPv4tag.Path = name;
            newNEPv4tag.IPv4Address = "192.168.1.1";

            this.mSomeIPBinding.AddNEP(newNEPv4tag);

            var returnitem = new VIPv4NEP(newNEPv4tag, this.mSomeIPBinding);
            this.mNEPList.Add(returnitem);
            return returnitem;
        }

        /// <summary>
        /// Mirror of CreateAndAddIPv4NEP for IPv6, using the same shared list and numbering.
        /// </summary>
        internal VIPv6NEP CreateAndAddIPv6NEP(string name)
        {
            var newNEPv6tag = SOMEIPBindingTagModelFactory.CreateIPv6NEP();
            
            var count = this.mNEPList.Count();
            var tmpname = name + count.ToString();
            
            var namesList = new List<string>();
            foreach (var modelItem in mNEPList)
            {
                namesList.Add(modelItem.Name);
            }
            name = FindNewName(namesList, tmpname, count, name);
            newNEPv6tag.Name = name;
            newNEPv6tag.Path = name;
            newNEPv6tag.IPv6Address = "fc00::ffff:c0a8:101";

            this.mSomeIPBinding.AddNEP(newNEPv6tag);

            var returnitem = new VIPv6NEP(newNEPv6tag, this.mSomeIPBinding);
            this.mNEPList.Add(returnitem);
            return returnitem;
        }

        /// <summary>
        /// IP configs use the same prefix-plus-count naming over mIPConfigList, which holds both
        /// IPv4 and IPv6 entries. The new config starts with fixed subnet address and mask values.
        /// </summary>
        internal VIPv4Config CreateAndAddIPv4Config(string name)
        {
            var newIPConfigv4tag = SOMEIPBindingTagModelFactory.CreateIPv4Config();
            
            var count = this.mIPConfigList.Count();
            var tmpname = name+count.ToString();
            
            var namesList = new List<string>();
            foreach (var modelItem in mIPConfigList)
            {
                namesList.Add(modelItem.Name);
            }
            name = FindNewName(namesList, tmpname, count, name);
            newIPConfigv4tag.Name = name;
            newIPConfigv4tag.Path = name;
            newIPConfigv4tag.SubNetAddress = "192.168.1.0";
            newIPConfigv4tag.SubNetMask = "255.255.255.00";

            this.mSomeIPBinding.AddIPConfig(newIPConfigv4tag);

            var returnitem = new VIPv4Config(newIPConfigv4tag, this.mSomeIPBinding);
            this.mIPConfigList.Add(returnitem);
            return returnitem;
        }

        /// <summary>
        /// IPv6 counterpart of CreateAndAddIPv4Config; a prefix length takes the place of the
        /// subnet mask.
        /// </summary>
        internal VIPv6Config CreateAndAddIPv6Config(string name)
        {
            var newIPConfigv6tag = SOMEIPBindingTagModelFactory.CreateIPv6Config();
            
            var count = this.mIPConfigList.Count();
            var tmpname = name + count.ToString();
            
            var namesList = new List<string>();
            foreach (var modelItem in mIPConfigList)
            {
                namesList.Add(modelItem.Name);
            }
            name = FindNewName(namesList, tmpname, count, name);
            newIPConfigv6tag.Name = name;
            newIPConfigv6tag.Path = name;
            newIPConfigv6tag.SubNetAddress = "fc00::ffff:c0a8:100";
            newIPConfigv6tag.Prefix = 120;

            this.mSomeIPBinding.AddIPConfig(newIPConfigv6tag);

            var returnitem = new VIPv6Config(newIPConfigv6tag, this.mSomeIPBinding);
            this.mIPConfigList.Add(returnitem);
            return returnitem;
        }
        
        /// <summary>
        /// Naming follows the prefix-plus-count scheme. Untagged segments get VLAN id 0. Tagged
        /// ones get the lowest id from 1 upward that no existing segment uses, computed before the
        /// new segment is added to the list.
        /// </summary>
        internal VEthernetSegment CreateAndAddEthernetSegment(string name, bool isUntagged)
        {
            var newEthernetSegmenttag = SOMEIPBindingTagModelFactory.CreateEthernetSegment();
            
            var count = this.mEthernetSegmentList.Count();
            var tmpname = name+count.ToString();
            
            var namesList = new List<string>();
            foreach (var modelItem in mEthernetSegmentList)
            {
                namesList.Add(modelItem.Name);
            }
            name = FindNewName(namesList, tmpname, count, name);
            newEthernetSegmenttag.Name = name;
            newEthernetSegmenttag.Path = name;
            if (isUntagged)
            {
                newEthernetSegmenttag.VLANId = 0;
            }
            else
            {
                newEthernetSegmenttag.VLANId = FindNextFreeVLANId();
            }
            
            this.mSomeIPBinding.AddEthernetSegment(newEthernetSegmenttag);

            var returnitem = new VEthernetSegment(newEthernetSegmenttag, this.mSomeIPBinding);
            this.mEthernetSegmentList.Add(returnitem);
            return returnitem;
        }

        /// <summary>
        /// Pairs a service FEP with an AEP proxy in a new server config whose instance id is 0. No
        /// name is generated. Nothing here compares against existing server configs, so the same
        /// pair can be added twice.
        /// </summary>
        internal VServerFEPConfig CreateAndAddServerFEPConfig(IServiceFEP fep, IAEPProxy aepProxy)
        {
            var newSevFepConfigTag = SOMEIPBindingTagModelFactory.CreateServerFEPConfig();
            
            newSevFepConfigTag.FEP = fep;
            newSevFepConfigTag.AEPProxy = aepProxy;
            newSevFepConfigTag.InstanceId = 0;

            this.mSomeIPBinding.AddServerFEPConfig(newSevFepConfigTag);

            VServerFEPConfig returnitem = new VServerFEPConfig(newSevFepConfigTag, mSomeIPBinding);
            mServerFEPConfigList.Add(returnitem);
            return returnitem;
        }

        /// <summary>
        /// Client counterpart of CreateAndAddServerFEPConfig. No instance id is assigned here, so
        /// the tag keeps whatever the factory gave it.
        /// </summary>
        internal VClientFEPConfig CreateAndAddClientFEPConfig(IServiceFEP fep, IAEPProxy aepProxy)
        {
            var newClnFepConfigTag = SOMEIPBindingTagModelFactory.CreateClientFEPConfig();
            
            newClnFepConfigTag.FEP = fep;
            newClnFepConfigTag.AEPProxy = aepProxy;

            this.mSomeIPBinding.AddClientFEPConfig(newClnFepConfigTag);

            var returnitem = new VClientFEPConfig(newClnFepConfigTag, mSomeIPBinding);
            this.mClientFEPConfigList.Add(returnitem);
            return returnitem;
        }
        #endregion

        #region Create a copy of SD/Serialization configs...
        /// <summary>
        /// Builds a new tag carrying the same name and timing values as the given wrapper. The copy
        /// is neither added to the binding nor made the default here; AddSDServerConfig can do the
        /// latter. Because the name is copied unchanged, the copy and the original share a name.
        /// </summary>
        internal VSDServerConfig CreateCopyOfSDServerConfig(VSDServerConfig sdServerConfigToCopy)
        {
            var newSDServerConfigTag = SOMEIPBindingTagModelFactory.CreateSDServerConfig();
            
            newSDServerConfigTag.Name = sdServerConfigToCopy.Name;
            newSDServerConfigTag.TTL = sdServerConfigToCopy.TTL;
            newSDServerConfigTag.ResponseDelayMin = sdServerConfigToCopy.ResponseDelayMin;
            newSDServerConfigTag.ResponseDelayMax = sdServerConfigToCopy.ResponseDelayMax;
            newSDServerConfigTag.OfferCycleTime = sdServerConfigToCopy.OfferCycleTime;
            newSDServerConfigTag.InitialDelayMin = sdServerConfigToCopy.InitialDelayMin;
            newSDServerConfigTag.InitialDelayMax = sdServerConfigToCopy.InitialDelayMax;
            newSDServerConfigTag.InitialRepetitionsBaseDelay = sdServerConfigToCopy.InitialRepetitionsBaseDelay;
            newSDServerConfigTag.InitialRepetitionsMax = sdServerConfigToCopy.InitialRepetitionsMax;

            return new VSDServerConfig(newSDServerConfigTag, this.mSomeIPBinding);
        }

        /// <summary>
        /// Same copy-without-registering behaviour for an SD client config.
        /// </summary>
        internal VSDClientConfig CreateCopyOfSDClientConfig(VSDClientConfig sdClientConfigToCopy)
        {
            var newSDClientConfigTag = SOMEIPBindingTagModelFactory.CreateSDClientConfig();
            
            newSDClientConfigTag.Name = sdClientConfigToCopy.Name;
            newSDClientConfigTag.TTL = sdClientConfigToCopy.TTL;
            newSDClientConfigTag.ResponseDelayMin = sdClientConfigToCopy.ResponseDelayMin;
            newSDClientConfigTag.ResponseDelayMax = sdClientConfigToCopy.ResponseDelayMax;
            newSDClientConfigTag.InitialDelayMin = sdClientConfigToCopy.InitialDelayMin;
            newSDClientConfigTag.InitialDelayMax = sdClientConfigToCopy.InitialDelayMax;
            newSDClientConfigTag.InitialRepetitionsBaseDelay = sdClientConfigToCopy.InitialRepetitionsBaseDelay;
            newSDClientConfigTag.InitialRepetitionsMax = sdClientConfigToCopy.InitialRepetitionsMax;

            return new VSDClientConfig(newSDClientConfigTag, this.mSomeIPBinding);
        }

        /// <summary>
        /// Copies name, alignment, byte order and length field bit length into a new serialization
        /// config, again without registering it.
        /// </summary>
        internal VSerializationConfig CreateCopyOfSerializationConfig(VSerializationConfig serializationConfigToCopy)
        {
            var newSerializationConfigTag = SOMEIPBindingTagModelFactory.CreateSerializationConfig();
            
            newSerializationConfigTag.Name = serializationConfigToCopy.Name;
            newSerializationConfigTag.Alignment = serializationConfigToCopy.Alignment;
            newSerializationConfigTag.ByteOrder = serializationConfigToCopy.ByteOrder;
            newSerializationConfigTag.LengthFieldBitLength = serializationConfigToCopy.LengthFieldBitLength;

            return new VSerializationConfig(newSerializationConfigTag, this.mSomeIPBinding);
        }

        /// <summary>
        /// Builds a fresh SD server config with a fixed name and fixed starting timing values. Like
        /// the copies, it is returned unregistered.
        /// </summary>
        internal VSDServerConfig CreateDefaultSDServerConfig()
        {
            var newSDServerConfigTag = SOMEIPBindingTagModelFactory.CreateSDServerConfig();
            
            newSDServerConfigTag.Name = "SDServerTiming_1";
            newSDServerConfigTag.TTL = 10;
            newSDServerConfigTag.ResponseDelayMin = 0;
            newSDServerConfigTag.ResponseDelayMax = 0;
            newSDServerConfigTag.OfferCycleTime = 3;
            newSDServerConfigTag.InitialDelayMin = 0;
            newSDServerConfigTag.InitialDelayMax = 0;
            newSDServerConfigTag.InitialRepetitionsBaseDelay = 0.15;
            newSDServerConfigTag.InitialRepetitionsMax = 2;

            return new VSDServerConfig(newSDServerConfigTag, mSomeIPBinding);
        }

        /// <summary>
        /// Fresh SD client config with fixed starting values, returned unregistered.
        /// </summary>
        internal VSDClientConfig CreateDefaultSDClientConfig()
        {
            var newSDClientConfigTag = SOMEIPBindingTagModelFactory.CreateSDClientConfig();
            
            newSDClientConfigTag.Name = "SDClientTiming_1";
            newSDClientConfigTag.TTL = 10;
            newSDClientConfigTag.ResponseDelayMin = 0;
            newSDClientConfigTag.ResponseDelayMax = 0;
            newSDClientConfigTag.InitialDelayMin = 0;
            newSDClientConfigTag.InitialDelayMax = 0;
            newSDClientConfigTag.InitialRepetitionsBaseDelay = 0.2;
            newSDClientConfigTag.InitialRepetitionsMax = 5;

            return new VSDClientConfig(newSDClientConfigTag, mSomeIPBinding);
        }

        /// <summary>
        /// Fresh serialization config with fixed starting values, returned unregistered.
        /// </summary>
        internal VSerializationConfig CreateDefaultSerializationConfig()
        {
            var newSerializationConfigTag = SOMEIPBindingTagModelFactory.CreateSerializationConfig();
            
            newSerializationConfigTag.Name = "SerializationConfig_1";
            newSerializationConfigTag.LengthFieldBitLength = 0;
            newSerializationConfigTag.Alignment = 8;
            newSerializationConfigTag.ByteOrder = ByteOrderType.MostSignificantFirst;

            return new VSerializationConfig(newSerializationConfigTag, mSomeIPBinding);
        }
        #endregion

        #region Add new GlobalSettings (SD/Serialization)
        /// <summary>
        /// Makes the given config the binding's default and caches its wrapper, so the
        /// SDServerConfig property matches the model. It relies on DefaultSettings being non-null,
        /// which InitGlobalSettings ensured during construction. A null argument throws
        /// NullReferenceException when its SDServerConfig is read.
        /// </summary>
        internal void AddSDServerConfig(VSDServerConfig serverConfig)
        {
            this.mSomeIPBinding.DefaultSettings.ChangeSDServerConfig(serverConfig.SDServerConfig);
            this.mSDServerConfig = serverConfig;
        }

        /// <summary>
        /// Same two-sided update for the SD client default.
        /// </summary>
        internal void AddSDClientConfig(VSDClientConfig clientConfig)
        {
            this.mSomeIPBinding.DefaultSettings.ChangeSDClientConfig(clientConfig.SDClientConfig);
            this.mSDClientConfig = clientConfig;
        }

        /// <summary>
        /// Same two-sided update for the serialization default.
        /// </summary>
        internal void AddSerializationConfig(VSerializationConfig serializationConfig)
        {
            this.mSomeIPBinding.DefaultSettings.ChangeSerializationConfig(serializationConfig.SerializationConfig);
            this.mSerializationConfig = serializationConfig;
        }
        #endregion

        #region Finding ...
        /// <summary>
        /// Returns newName if namesList lacks it. Otherwise it increments count and retries with
        /// namePrefix plus the new count, recursing until a free name appears. Numbers below the
        /// starting count are never revisited. Example: with names X0 and X2 and count 2, it tries
        /// X2, then returns X3, leaving X1 unused. Recursion depth grows by one for each
        /// consecutive taken name.
        /// </summary>
        private String FindNewName(List<string> namesList, String newName, int count, string namePrefix)
        {
            if (namesList.Contains(newName))
            {
                count++;
                newName = namePrefix + count.ToString();
                newName = FindNewName(namesList, newName, count, namePrefix);
            }
            return newName;
        }

        /// <summary>
        /// Collects the VLAN ids of the current segments and scans up from 1 for the first gap.
        /// Example: ids 0, 1, 2 and 4 give 3. Zero is never returned, leaving it for untagged
        /// segments.
        /// </summary>
        private uint FindNextFreeVLANId()
        {
            List<uint> vlansInList = new List<uint>();

            foreach (var item in this.mEthernetSegmentList)
            {
                vlansInList.Add((item as VEthernetSegment).VLANID);
            }
            uint vlanID = 1;
            while (vlansInList.Contains(vlanID))
            {
                vlanID++;
            }
            return vlanID;
        }
        #endregion

        #region Delete Items
        /// <summary>
        /// Removes the wrapper from the list first, then asks it to delete its model object. A
        /// wrapper that is not in the list makes the call do nothing, so repeated calls are
        /// ignored.
        /// </summary>
        internal void DeleteAEPProxy(VAEPProxy aepProxyToDelete)
        {
            if (mAEPProxyList.Contains(aepProxyToDelete))
            {
                mAEPProxyList.Remove(aepProxyToDelete);
                aepProxyToDelete.DeleteAEPProxy();
                aepProxyToDelete = null;
            }
        }

        /// <summary>
        /// Before deleting, clears each proxy's reliable, unreliable and multicast reference that
        /// points at this AEP's model object, so no proxy keeps referring to a deleted AEP. A proxy
        /// that uses the AEP in more than one role has every such role cleared.
        /// </summary>
        internal void DeleteAEP(VAEP aepToDelete)
        {
            if (this.mAEPList.Contains(aepToDelete))
            {
                foreach (var item in this.AEPProxyList)
                {
                    if (item.ReliableAEP == aepToDelete.AEP)
                    {
                        item.ReliableAEP = null;
                    }
                    if (item.UnreliableAEP == aepToDelete.AEP)
                    {
                        item.UnreliableAEP = null;
                    }
                    if (item.MulticastAEP == aepToDelete.AEP)
                    {
                        item.MulticastAEP = null;
                    }
                }

                this.mAEPList.Remove(aepToDelete);
                aepToDelete.DeleteAEP();
                aepToDelete = null;
            }
        }

        /// <summary>
        /// Same remove-then-delete order as DeleteAEPProxy, with no proxy clean-up step.
        /// </summary>
        internal void DeleteNEP(VNEP nepToDelete)
        {
            if (this.mNEPList.Contains(nepToDelete))
            {
                this.mNEPList.Remove(nepToDelete);
                nepToDelete.DeleteNEP();
                nepToDelete = null;
            }
        }

        /// <summary>
        /// Accepts both IPv4 and IPv6 configs through the shared base type and the shared list.
        /// </summary>
        internal void DeleteIPConfig(VIPConfig ipConfigToDelete)
        {
            if (this.mIPConfigList.Contains(ipConfigToDelete))
            {
                this.mIPConfigList.Remove(ipConfigToDelete);
                ipConfigToDelete.DeleteIPConfig();
                ipConfigToDelete = null;
            }
        }

        /// <summary>
        /// Deleting a segment frees its VLAN id for the next FindNextFreeVLANId call.
        /// </summary>
        internal void DeleteEthernetSegment(VEthernetSegment ethernetSegmentToDelete)
        {
            if (this.mEthernetSegmentList.Contains(ethernetSegmentToDelete))
            {
                this.mEthernetSegmentList.Remove(ethernetSegmentToDelete);
                ethernetSegmentToDelete.DeleteEthernetSegment();
                ethernetSegmentToDelete = null;
            }
        }

        internal void DeleteMAC(VMAC macToDelete)
        {
            if (this.mMACList.Contains(macToDelete))
            {
                this.mMACList.Remove(macToDelete);
                macToDelete.DeleteMAC();
                macToDelete = null;
            }
        }

        /// <summary>
        /// FEP config lists are plain lists, so removal here does not touch the name index.
        /// </summary>
        internal void DeleteClientFEPConfig(VClientFEPConfig clientFEPConfigToDelete)
        {
            if (this.mClientFEPConfigList.Contains(clientFEPConfigToDelete))
            {
                this.mClientFEPConfigList.Remove(clientFEPConfigToDelete);
                clientFEPConfigToDelete.DeleteClientFEPConfig();
                clientFEPConfigToDelete = null;
            }
        }

        internal void DeleteServerFEPConfig(VServerFEPConfig serverFEPConfigToDelete)
        {
            if (this.mServerFEPConfigList.Contains(serverFEPConfigToDelete))
            {
                this.mServerFEPConfigList.Remove(serverFEPConfigToDelete);
                serverFEPConfigToDelete.DeleteServerFEPConfig();
                serverFEPConfigToDelete = null;
            }
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Public entry point that runs the full clean-up path.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Detaches the wrapper's handlers from the lists and from the indexed items, empties all
        /// collections and drops the cached global config wrappers. The binding and its model
        /// objects are left untouched; only wrapper-side state is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            if (this.mMACList.Count > 0)
            {
                this.mMACList.ModelItemAdded -= modelList_ModelItemAdded;
                this.mMACList.ModelItemRemoved -= modelList_ModelItemRemoved;
                this.mMACList.Clear();
            }
            if (this.mEthernetSegmentList.Count > 0)
            {
                this.mEthernetSegmentList.ModelItemAdded -= modelList_ModelItemAdded;
                this.mEthernetSegmentList.ModelItemRemoved -= modelList_ModelItemRemoved;
                this.mEthernetSegmentList.Clear();
            }
            if (this.mIPConfigList.Count > 0)
            {
                this.mIPConfigList.ModelItemAdded -= modelList_ModelItemAdded;
                this.mIPConfigList.ModelItemRemoved -= modelList_ModelItemRemoved;
                this.mIPConfigList.Clear();
            }
            if (this.mNEPList.Count > 0)
            {
                this.mNEPList.ModelItemAdded -= modelList_ModelItemAdded;
                this.mNEPList.ModelItemRemoved -= modelList_ModelItemRemoved;
                this.mNEPList.Clear();
            }
            if (this.mAEPList.Count > 0)
            {
                this.mAEPList.ModelItemAdded -= modelList_ModelItemAdded;
                this.mAEPList.ModelItemRemoved -= modelList_ModelItemRemoved;
                this.mAEPList.Clear();
            }
            if (this.mAEPProxyList.Count > 0)
            {
                this.mAEPProxyList.Clear();
            }
            if (this.mClientFEPConfigList.Count > 0)
            {
                this.mClientFEPConfigList.Clear();
            }
            if (this.mServerFEPConfigList.Count > 0)
            {
                this.mServerFEPConfigList.Clear();
            }
            // The rename handlers are detached from the dictionary's values before the dictionary
            // is cleared, since the items could no longer be reached afterwards.
            if (this.mNameToModelItemDictionary.Count > 0)
            {
                foreach (var item in this.mNameToModelItemDictionary.Values)
                {
                    item.ModelItemNameChanged -= item_ModelItemNameChanged;
                }
                this.mNameToModelItemDictionary.Clear();
            }
            // Only the wrapper references are dropped; the binding keeps its default settings.
            if (this.mSDServerConfig != null)
            {
                this.mSDServerConfig = null;
            }
            if (this.mSDClientConfig != null)
            {
                this.mSDClientConfig = null;
            }
            if (this.mSerializationConfig != null)
            {
                this.mSerializationConfig = null;
            }
        }
        #endregion
    }
}
