// Stand-in for the database library's FlexRay object lists (namespace Vector.COMdbLib): frames, PDUs or nodes of a
// cluster, found by timing or by name.
using System.Collections.Generic;

namespace Vector.COMdbLib
{
    public class FlexRayItemSet : List<FlexRayDataItem>, IFlexRayFrameSet, IFlexRayPDUSet, IFlexRayNodeSet
    {
        public IFlexRayFrame GetFlexRayFrameByTiming(int slotID, int baseCycle, int cycleRepetition, FlexRayChannel channel)
        {
            return Find(f => f.SlotID == slotID && f.BaseCycle == baseCycle && f.CycleRepetition == cycleRepetition && f.ChannelMask == channel);
        }

        public IFlexRayPDU GetFlexRayPDUByName(string name)
        {
            return Find(p => p.Name == name);
        }

        IFlexRayNode IFlexRayNodeSet.this[uint index]
        {
            get { return this[(int)index]; }
        }

        IEnumerator<IFlexRayFrame> IEnumerable<IFlexRayFrame>.GetEnumerator()
        {
            foreach (FlexRayDataItem item in this)
            {
                yield return item;
            }
        }

        IEnumerator<IFlexRayPDU> IEnumerable<IFlexRayPDU>.GetEnumerator()
        {
            foreach (FlexRayDataItem item in this)
            {
                yield return item;
            }
        }

        IEnumerator<IFlexRayNode> IEnumerable<IFlexRayNode>.GetEnumerator()
        {
            foreach (FlexRayDataItem item in this)
            {
                yield return item;
            }
        }
    }
}
