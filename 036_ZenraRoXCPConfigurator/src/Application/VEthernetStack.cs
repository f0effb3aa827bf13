/*
 * Holds an Ethernet network stack's name, its kind and the application channel numbers it serves,
 * either given directly or read from a NetworkStackConfiguration. Equals treats any two CANwin
 * stacks as the same, whatever their names or channels. Other pairs match only when name, kind and
 * channel set agree, in any order. Clone builds a new channel list, so changing the copy's
 * channels leaves the original alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.IP.NetworkStack;

namespace ZenraRo.XCPConfigurator.Application
{
    internal class VEthernetStack : IDisposable
    {
        public enum StackType
        {
            CANwinNetworkStack,
            NodeNetworkStack
        }

        private string mName;
        private StackType mStackType;
        private List<uint> mAppChannels;

        /// <summary>
        /// Standard c'tor.
        /// </summary>
        public VEthernetStack()
        {
            this.mName = string.Empty;
            this.mStackType = StackType.CANwinNetworkStack;
            this.mAppChannels = new List<uint>();
        }

        /// <summary>
        /// Customized c'tor
        /// </summary>
        public VEthernetStack(string name, StackType type, List<uint> appChannels)
        {
            this.mName = name;
            this.mStackType = type;
            // Copies the caller's list so that its later changes do not reach this stack; a null
            // list throws here.
            this.mAppChannels = new List<uint>(appChannels);
        }

        /// <summary>
        /// Converts a COM Network stack to this class.
        /// </summary>
        public VEthernetStack(NetworkStackConfiguration stack)
        {
            this.mName = stack.Name;
            // Any stack type other than CANwinNetworkStack is mapped to NodeNetworkStack.
            this.mStackType = stack.StackType == JaldaNex.IP.NetworkStack.StackType.CANwinNetworkStack ? StackType.CANwinNetworkStack : StackType.NodeNetworkStack;
            this.mAppChannels = new List<uint>();
            // Channel order follows stack.Channels; for example, channels numbered 2 then 1 give
            // the list [2, 1].
            foreach (NetworkStackChannelConfiguration channel in stack.Channels)
            {
                this.mAppChannels.Add(channel.ApplicationChannel.ChannelNumber);
            }
        }

        #region public XCP Configurator methods

        /// <summary>
        /// Implementation of IDisposable
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// virtual Dispose method
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public string Name
        {
            get { return mName; }
        }

        public StackType Type
        {
            get { return mStackType; }
        }

        /// <summary>
        /// Returns the stored list itself, so changes made through it alter this stack's channels.
        /// </summary>
        public List<uint> AppChannels
        {
            get { return mAppChannels; }
        }

        public int AppChannelCount
        {
            get { return mAppChannels.Count; }
        }

        /// <summary>
        /// The counts must be equal and every entry here must occur in the other list, so order is
        /// ignored: [1, 2] matches [2, 1].
        /// </summary>
        private bool AppChannelsEqual(List<uint> appChannels)
        {
            if(this.mAppChannels.Count != appChannels.Count)
            {
                return false;
            }
            foreach(uint appChannel in this.mAppChannels)
            {
                if(!appChannels.Contains(appChannel))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Overloads rather than overrides Object.Equals, so only calls typed with VEthernetStack
        /// reach it; a null argument gives false.
        /// </summary>
        public bool Equals(VEthernetStack obj)
        {
            if(null == obj)
            {
                return false;
            }
            // If only one side is a CANwin stack, the kinds differ and the full comparison below
            // fails.
            if (obj.Type == StackType.CANwinNetworkStack && this.mStackType == StackType.CANwinNetworkStack)
                return true; // both are CANwinIPStack, so it does not matter they have different names
            else
                return this.mName == obj.Name && this.mStackType == obj.Type && this.AppChannelCount == obj.AppChannelCount && this.AppChannelsEqual(obj.AppChannels);
        }

        /// <summary>
        /// Goes through the customized constructor, which copies AppChannels into a fresh list.
        /// </summary>
        public VEthernetStack Clone()
        {
            return new VEthernetStack(this.Name, this.Type, this.AppChannels);
        }

        #endregion // public XCP Configurator methods

    }
}
