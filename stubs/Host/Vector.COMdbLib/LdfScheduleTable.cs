// Stand-in for the database library's LIN schedule table (namespace Vector.COMdbLib): a table of a LIN description file.
using System.Collections.Generic;

namespace Vector.COMdbLib
{
    /// <summary>
    /// A schedule table; it is also its own slot collection.
    /// </summary>
    public class LdfScheduleTable : ILINScheduleTable, ILINScheduleTableSlotSet
    {
        private readonly List<ILINScheduleTableSlot> mSlots = new List<ILINScheduleTableSlot>();

        public LdfScheduleTable(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public ILINScheduleTableSlotSet Slots
        {
            get { return this; }
        }

        public int Count
        {
            get { return mSlots.Count; }
        }

        public ILINScheduleTableSlot this[uint index]
        {
            get { return index < mSlots.Count ? mSlots[(int)index] : null; }
        }

        public void Add(ILINScheduleTableSlot slot)
        {
            mSlots.Add(slot);
        }
    }
}
