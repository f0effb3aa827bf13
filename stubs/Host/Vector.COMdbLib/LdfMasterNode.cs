// Stand-in for the database library's LIN master node (namespace Vector.COMdbLib): the master of a LIN description file.
using System.Collections.Generic;

namespace Vector.COMdbLib
{
    /// <summary>
    /// The master node with the frames it publishes.
    /// </summary>
    public class LdfMasterNode : ILINMasterNode
    {
        private readonly List<ILINFrame> mTxFrames = new List<ILINFrame>();

        public LdfMasterNode(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public IEnumerable<ILINFrame> TxFrames
        {
            get { return mTxFrames; }
        }

        public void AddTxFrame(ILINFrame frame)
        {
            mTxFrames.Add(frame);
        }
    }
}
