// Host stand-in: a LIN bus of the simulation setup.
using System;
using JaldaNex;
using ZenraRo.Simulation;

namespace HostStart.Lin
{
    /// <summary>
    /// A LIN bus on one channel.
    /// </summary>
    public class HostBus : IBus
    {
        private string mName;

        public HostBus(string name, ushort channel)
        {
            mName = name;
            Channel = channel;
            Active = true;
        }

        public event EventHandler ChannelAttachmentChanged;

        public event EventHandler NameChanged;

        public BusType BusType
        {
            get { return BusType.LIN; }
        }

        public ushort Channel { get; private set; }

        public bool Active { get; set; }

        public string Name
        {
            get { return mName; }
            set
            {
                mName = value;
                if (NameChanged != null)
                    NameChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Attaches the bus to another channel.
        /// </summary>
        public void AttachTo(ushort channel)
        {
            Channel = channel;
            if (ChannelAttachmentChanged != null)
                ChannelAttachmentChanged(this, EventArgs.Empty);
        }
    }
}
