/*
 * Holds the XCP-on-Ethernet transport settings and keeps them in step with two shared singletons:
 * the Ethernet stack provider and the callback provider, which acquires and releases runtime
 * ports. Construction subscribes to the provider's list-loaded event, and Dispose removes that
 * subscription. On each load, the selected stack is resolved again against the new list, a clone
 * of the list is kept for the next comparison, and then this object's listeners are told. Changing
 * Port or IpType releases the old port registration before storing the new value and acquires the
 * new one afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Model
{
    /// <summary>
    /// network settings for transport layer XCP-on-Ethernet
    /// </summary>
    internal class VNetworkSettingsIP : IDisposable
    {
        //---------------------------------------------------------------------
        // Delegates
        //---------------------------------------------------------------------
        #region Type 'TransportLayerSettingsChangedHandler'

        public delegate void TransportLayerSettingsChangedHandler();
        
        #endregion

        #region Type 'EthernetStackListLoadedHandler'

        /// <summary>
        /// Signature for EthernetStackListLoaded, which is raised after this object has chosen its
        /// stack for a newly loaded provider list.
        /// </summary>
        public delegate void EthernetStackListLoadedHandler();
        
        #endregion

        #region Type 'StackChangedHandler'

        public delegate void StackChangedHandler(VEthernetStack stack);
        #endregion


        //---------------------------------------------------------------------
        // Events
        //---------------------------------------------------------------------
        #region Event 'TransportLayerSettingsChanged'

        public event TransportLayerSettingsChangedHandler TransportLayerSettingsChanged;
        
        #endregion

        #region Event 'EthernetStackListLoaded'

        public event EthernetStackListLoadedHandler EthernetStackListLoaded;
        
        #endregion

        #region Event 'StackChanged'

        public event StackChangedHandler StackChanged;
        #endregion
    
        //---------------------------------------------------------------------
        // Fields
        //---------------------------------------------------------------------
        #region Field 'mHost'

        private string mHost;

        #endregion

        #region Field 'mDefaultHost'

        /// <summary>
        /// Stored independently; the constructor copies the initial empty host into it, and nothing
        /// later links the two.
        /// </summary>
        private string mDefaultHost;

        #endregion

        #region Field 'mPort'

        private ushort mPort;

        #endregion

        #region Field 'mDefaultPort'

        private ushort mDefaultPort;

        #endregion

        #region Field 'mIpType'

        private IPType mIpType;

        #endregion

        #region Field 'mDefaultIpType'

        private IPType mDefaultIpType;

        #endregion
    

        #region Field 'mEthernetStack'

        /// <summary>
        /// Selected stack; starts as a fresh instance and is replaced by an entry of the provider
        /// list once that list loads.
        /// </summary>
        private VEthernetStack mEthernetStack;

        #endregion

        #region Field 'mOldEthernetStackList'

        /// <summary>
        /// Snapshot of the list from the previous load; it is null until the first load, and
        /// InitializeStack uses it to find which stack changed.
        /// </summary>
        private VEthernetStackList mOldEthernetStackList;

        #endregion
        
        
        //---------------------------------------------------------------------
        // Constructors
        //---------------------------------------------------------------------

        #region Constructor 'VNetworkSettingsIP'

        public VNetworkSettingsIP()
        {
            mHost = string.Empty;
            mDefaultHost = mHost;
            mPort = 0;
            mDefaultPort = mPort;
            mIpType = IPType.UDP;
            mDefaultIpType = mIpType;
            mEthernetStack = new VEthernetStack();       
            mOldEthernetStackList = null;
            // Subscribing to a process-wide singleton keeps this object referenced by the provider
            // until Dispose removes the handler.
            VEthernetStackProvider.Instance.EthernetStackListLoaded += new Application.VEthernetStackProvider.EthernetStackListLoadedHandler(Provider_EthernetStackListLoaded);
        }

        #endregion

        #region Method 'IDisposable.Dispose'

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }
            // A new delegate built from the same method and target compares equal to the one added
            // in the constructor, so this removes that subscription.
            VEthernetStackProvider.Instance.EthernetStackListLoaded -= new Application.VEthernetStackProvider.EthernetStackListLoadedHandler(Provider_EthernetStackListLoaded);
        }

        #endregion

        #region Method 'Provider_EthernetStackListLoaded'

        private void Provider_EthernetStackListLoaded()
        {
            // Must run before the snapshot is replaced below, because InitializeStack compares the
            // new list against the previous snapshot.
            InitializeStack();
            // Stores a clone of the just-loaded list as the baseline for the next load's
            // comparison.
            mOldEthernetStackList = VEthernetStackProvider.Instance.StackList.Clone();
            if (EthernetStackListLoaded != null)
            {
                // Raised only after the stack has been chosen, so handlers see the updated Stack.
                EthernetStackListLoaded();
            }
        }
        #endregion

        #region Method 'InitializeStack'

        /// <summary>
        /// Picks the stack for a newly loaded list, preferring in turn the entry matching the
        /// current stack, then the entry GetChangedStack returns when the old and new lists have
        /// equal counts, then the first entry; mEthernetStack ends null if none applies and the
        /// list is empty.
        /// </summary>
        private void InitializeStack()
        {
            // Without Ethernet channels the search is skipped and the first list entry is taken
            // directly.
            if(!VCallbackProvider.Instance.HasEthernetChannels())
            {
                mEthernetStack = VEthernetStackProvider.Instance.StackList[0];
                return;
            }
            
            // Keeps the previous stack to search for, because the next line overwrites
            // mEthernetStack with the Find result.
            VEthernetStack determinedStack = mEthernetStack;
            mEthernetStack = VEthernetStackProvider.Instance.StackList.Find(determinedStack);

            if (mEthernetStack == null)
            {
                // GetChangedStack is tried only when a snapshot exists and both lists have the
                // same length; for example, a 3-entry list replaced by a 4-entry list goes
                // straight to the first-entry fallback.
                if (mOldEthernetStackList != null && mOldEthernetStackList.Count == VEthernetStackProvider.Instance.StackList.Count)
                {
                    mEthernetStack = VEthernetStackProvider.Instance.StackList.GetChangedStack(mOldEthernetStackList);
                }
                if (mEthernetStack == null && VEthernetStackProvider.Instance.StackList.Count > 0)
                {
                    mEthernetStack = VEthernetStackProvider.Instance.StackList[0];
                }
            }

        }
        #endregion

        #region Method 'Release'

        /// <summary>
        /// Releases the runtime port registered under the fixed name for the current port and
        /// protocol; the Port and IpType setters call this before changing either value.
        /// </summary>
        public void Release()
        {
            VCallbackProvider.Instance.ReleaseRTPort("XCP on Ethernet", mPort, mIpType);
        }

        #endregion

        #region Method 'Initialize'

        /// <summary>
        /// Acquires the runtime port for the current port and protocol; the constructor does not
        /// call it, so acquisition happens only through this method or a Port or IpType change.
        /// </summary>
        public void Initialize()
        {
            VCallbackProvider.Instance.AcquireRTPort("XCP on Ethernet", mPort, mIpType);
        }

        #endregion

        //---------------------------------------------------------------------
        // Properties
        //---------------------------------------------------------------------
        #region Property 'Host'

        public string Host
        {
            get
            {
                return this.mHost;
            }
            set
            {
                if (mHost == value)
                {
                    return;
                }
                mHost = value;
                if (TransportLayerSettingsChanged != null)
                {
                    TransportLayerSettingsChanged();
                }
            }
        }

        #endregion

        #region Property 'DefaultHost'

        public string DefaultHost
        {
            get
            {
                return mDefaultHost;
            }
            set
            {
                mDefaultHost = value;
            }
        }

        #endregion

        #region Property 'Port'

        public ushort Port
        {
            get
            {
                return this.mPort;
            }
            set
            {
                if (mPort == value)
                {
                    return;
                }
                
                // Runs before the field changes because Release reads mPort; for example, moving
                // from 5555 to 5556 releases 5555 and then acquires 5556.
                Release();

                mPort = value;
                
                Initialize();
                
                if (TransportLayerSettingsChanged != null)
                {
                    TransportLayerSettingsChanged();
                }
            }
        }

        #endregion

        #region Property 'DefaultPort'

        public ushort DefaultPort
        {
            get
            {
                return mDefaultPort;
            }
            set
            {
                mDefaultPort = value;
            }
        }

        #endregion

        #region Property 'IpType'

        public IPType IpType
        {
            get
            {
                return this.mIpType;
            }
            set
            {
                if (mIpType == value)
                {
                    return;
                }

                // Same release, store, acquire order as Port, so the registration under the old
                // protocol is the one released.
                Release();

                mIpType = value;
                
                Initialize();
                
                if (TransportLayerSettingsChanged != null)
                {
                    TransportLayerSettingsChanged();
                }
            }
        }

        #endregion

        #region Property 'DefaultIpType'

        public IPType DefaultIpType
        {
            get
            {
                return mDefaultIpType;
            }
            set
            {
                mDefaultIpType = value;
            }
        }

        #endregion

        #region Property 'Stack'

        public VEthernetStack Stack 
        {
            get 
            {
                return this.mEthernetStack; 
            }
            set 
            {
                // A stack equal to the current one raises no StackChanged, although its reference
                // still replaces the stored one.
                if (object.Equals(mEthernetStack, value)) 
                {
                    // keeps the reference used by the stack list up to date
                    mEthernetStack = value;
                    return; 
                }
                mEthernetStack = value;
                if (StackChanged != null)
                {
                    StackChanged(mEthernetStack);
                }
            }
        }

        #endregion
    }
}
