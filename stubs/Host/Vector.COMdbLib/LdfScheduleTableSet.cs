// Stand-in for the database library's LIN schedule tables (namespace Vector.COMdbLib): the tables of a LIN description file.
using System.Collections.Generic;

namespace Vector.COMdbLib
{
    /// <summary>
    /// The schedule tables of a network in file order.
    /// </summary>
    public class LdfScheduleTableSet : ILINScheduleTableSet
    {
        private readonly List<ILINScheduleTable> mTables = new List<ILINScheduleTable>();

        public int Count
        {
            get { return mTables.Count; }
        }

        public ILINScheduleTable this[uint index]
        {
            get { return index < mTables.Count ? mTables[(int)index] : null; }
        }

        public void Add(ILINScheduleTable table)
        {
            mTables.Add(table);
        }

        public ILINScheduleTable GetLINScheduleTableByName(string name)
        {
            return mTables.Find(t => t.Name == name);
        }

        public IEnumerator<ILINScheduleTable> GetEnumerator()
        {
            return mTables.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
