// Host stand-in for part 013: what every J1587/J1708 configured event keeps (name, database, channel, the source node
// by name and address); the host filters on it.
using System;
using JaldaNex;

namespace HostStart.J1587Filter013
{
    [Serializable]
    public abstract class J1587ConfiguredEvent : IConfiguredEvent
    {
        private string mSrcDisp = "*";

        public string Name { get; set; } = "";

        public string DatabaseName { get; set; } = "";

        public int Channel { get; set; } = 1;

        /// <summary>The source node's address; -1 for any node.</summary>
        public int SrcAddr { get; set; } = -1;

        /// <summary>The source node's name; "*" for any node. Setting a known node's name sets its address.</summary>
        public string SrcDisp
        {
            get { return mSrcDisp; }
            set
            {
                mSrcDisp = value;
                if (value == "*")
                {
                    SrcAddr = -1;
                }
                else if (J1587Application.Current != null && J1587Application.Current.GetNodeAddress(value) >= 0)
                {
                    SrcAddr = J1587Application.Current.GetNodeAddress(value);
                }
            }
        }

        public bool Disposed { get; private set; }

        public bool IsSrcDispValid(string srcDisp)
        {
            return srcDisp == "*" || (J1587Application.Current != null && J1587Application.Current.GetNodeAddress(srcDisp) >= 0);
        }

        public SymbolSelectionItem GetSymbolicData()
        {
            if (string.IsNullOrEmpty(DatabaseName))
            {
                return null;
            }
            return new SymbolSelectionItem { Name = Name, DatabaseName = DatabaseName, FullName = DatabaseName + "::" + Name, BusType = BusType.J1587, ItemType = SymbolItemType.None };
        }

        public void Dispose()
        {
            Disposed = true;
        }
    }
}
