// Stand-in for the database library's LIN slave node collection (namespace Vector.COMdbLib).
using System.Collections;
using System.Collections.Generic;

namespace Vector.COMdbLib
{
    /// <summary>
    /// The slave nodes of a network read from a LIN description file.
    /// </summary>
    public class LdfSlaveNodeSet : ILINSlaveNodeSet
    {
        private readonly List<ILINSlaveNode> mSlaves = new List<ILINSlaveNode>();

        public void Add(ILINSlaveNode slave)
        {
            mSlaves.Add(slave);
        }

        public ILINSlaveNode GetLINSlaveNodeByName(string name)
        {
            return mSlaves.Find(s => s.Name == name);
        }

        public IEnumerator GetEnumerator()
        {
            return mSlaves.GetEnumerator();
        }
    }
}
