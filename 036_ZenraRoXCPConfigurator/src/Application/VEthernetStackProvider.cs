/*
 * Keeps one shared, lazily created list of Ethernet network stacks, rebuilt from the network stack
 * configurations that the callback provider returns. Initialize stores the provider and loads the
 * list. Opening a configuration or changing a stack setting reloads it, and every load raises
 * EthernetStackListLoaded so listeners read StackList again. Dispose releases the list and clears
 * the shared instance, so the next Instance access creates a fresh provider that has no callback
 * provider until Initialize is called.
 */
using System;
using JaldaNex;
using JaldaNex.IP.NetworkStack;

namespace ZenraRo.XCPConfigurator.Application
{
    /// <summary>
    /// The Ethernet network stacks of the host's configuration that XCP on Ethernet devices can use.
    /// </summary>
    internal class VEthernetStackProvider : IDisposable
    {
        public delegate void EthernetStackListLoadedHandler();

        /// <summary>
        /// Raised after every load, even when no stacks were found, so subscribers should read
        /// StackList again rather than keep the old reference.
        /// </summary>
        public event EthernetStackListLoadedHandler EthernetStackListLoaded;

        private static VEthernetStackProvider sInstance;
        private IXcpCallbackProvider mCallbackProvider;
        private VEthernetStackList mStackList = new VEthernetStackList();

        public static VEthernetStackProvider Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new VEthernetStackProvider();
                }
                return sInstance;
            }
        }

        public VEthernetStackList StackList
        {
            get { return mStackList; }
        }

        public void Initialize(IXcpCallbackProvider callbackProvider, JaldaNex.IApplication application)
        {
            mCallbackProvider = callbackProvider;
            LoadStackList();
        }

        public void NotifyConfigurationOpened()
        {
            LoadStackList();
        }

        public void NotifyStackSettingChanged()
        {
            LoadStackList();
        }

        private void LoadStackList()
        {
            // The old list is replaced rather than cleared, so a reference taken earlier from
            // StackList keeps the previous stacks.
            mStackList = new VEthernetStackList();
            NetworkStackConfiguration[] stacks = mCallbackProvider != null ? mCallbackProvider.GetNetworkStackConfigurations() : null;
            if (stacks != null)
            {
                foreach (NetworkStackConfiguration stack in stacks)
                {
                    mStackList.Add(new VEthernetStack(stack));
                }
            }
            if (EthernetStackListLoaded != null)
            {
                EthernetStackListLoaded();
            }
        }

        public void Dispose()
        {
            mStackList.Dispose();
            sInstance = null;
        }
    }
}
