// Host stand-in (part 011): the list of I/O devices the host keeps in its configuration.
using System;
using System.Collections;
using System.Collections.Generic;
using JaldaNex.IO;

namespace HostStart.IO011
{
    [Serializable]
    public class IOConfiguration : IIOConfiguration
    {
        private List<IConfig> mConfigs = new List<IConfig>();

        /// <summary>
        /// The devices the hardware stand-in reports (AdaptToHardware); none unless set.
        /// </summary>
        [NonSerialized]
        private IOHardware mHardware;

        public IOConfiguration(IOHardware hardware)
        {
            mHardware = hardware;
        }

        public IOHardware Hardware
        {
            get { return mHardware; }
            set { mHardware = value; }
        }

        public int Count
        {
            get { return mConfigs.Count; }
        }

        public string FileName { get; set; } = "";

        public IConfig this[int index]
        {
            get { return mConfigs[index]; }
        }

        public int LastUsedConfigIndex { get; set; }

        public void ReorderConfig(int fromIndex, int toIndex)
        {
            IConfig config = mConfigs[fromIndex];
            mConfigs.RemoveAt(fromIndex);
            mConfigs.Insert(toIndex < 0 ? mConfigs.Count : Math.Min(toIndex, mConfigs.Count), config);
        }

        public void AddIOCabConfig()
        {
            mConfigs.Add(new IOCabConfig());
        }

        public void AddIOPiggyConfig()
        {
            mConfigs.Add(new IOPiggyConfig());
        }

        public void AddVN1600IOConfig(int variant)
        {
            mConfigs.Add(new VN1630IOConfig(variant));
        }

        public void DeleteIOConfig(uint index)
        {
            mConfigs.RemoveAt((int)index);
        }

        /// <summary>
        /// Replaces the list with the devices the hardware reports, each in standard mode; false when none is found.
        /// </summary>
        public bool AdaptToHardware()
        {
            if (mHardware == null || mHardware.Devices.Count == 0)
            {
                return false;
            }
            mConfigs.Clear();
            foreach (IConfig device in mHardware.Devices)
            {
                mConfigs.Add((IConfig)device.Clone());
            }
            return true;
        }

        public object Clone()
        {
            IOConfiguration copy = (IOConfiguration)MemberwiseClone();
            copy.mConfigs = new List<IConfig>();
            foreach (IConfig config in mConfigs)
            {
                copy.mConfigs.Add((IConfig)config.Clone());
            }
            return copy;
        }

        public IEnumerator<IConfig> GetEnumerator()
        {
            return mConfigs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Takes copies of the given devices in place of the list.
        /// </summary>
        public void Load(IEnumerable<IConfig> devices)
        {
            mConfigs.Clear();
            foreach (IConfig config in devices)
            {
                mConfigs.Add((IConfig)config.Clone());
            }
        }
    }
}
