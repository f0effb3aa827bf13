// Host stand-in for part 013: a configured J1708 node (from the database or a raw address); its name and address are
// the event's source node.
using System;
using JaldaNex;

namespace HostStart.J1587Filter013
{
    [Serializable]
    public class J1708ConfiguredNode : J1587ConfiguredEvent, IConfiguredJ1708Node
    {
        public string Disp
        {
            get { return SrcDisp; }
            set { SrcDisp = value; }
        }

        public int Addr
        {
            get { return SrcAddr; }
            set { SrcAddr = value; }
        }

        public bool IsDispValid(string disp)
        {
            return IsSrcDispValid(disp);
        }
    }
}
