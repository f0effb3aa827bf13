// Stand-in for the database library's CAN network (namespace Vector.COMdbLib): a network read from a CAN database
// file; it is also its own message and node collection.
using System.Collections;
using System.Collections.Generic;

namespace Vector.COMdbLib
{
    public class DbcBus : ICANBus, IFrameOrPDUSet, INodeSet
    {
        internal readonly List<DbcFrame> FrameList = new List<DbcFrame>();
        internal readonly List<DbcNode> NodeList = new List<DbcNode>();
        internal readonly Dictionary<string, DbcAttributeDefinition> Definitions = new Dictionary<string, DbcAttributeDefinition>();

        public DbcBus(string name)
        {
            Name = name;
            NetworkAttributes = new DbcAttributes(Definitions, COMdbLibObjectType.aotBusDB);
        }

        public string Name { get; private set; }

        /// <summary>
        /// The application channel the configuration assigns the network to.
        /// </summary>
        public ushort AppChannel { get; set; }

        internal DbcAttributes NetworkAttributes { get; private set; }

        public IDatabaseObject Database
        {
            get { return null; }
        }

        public IFrameSet Frames
        {
            get { return null; }
        }

        public IFrameOrPDUSet FrameOrPDUs
        {
            get { return this; }
        }

        public IAttributeValueSet Attributes
        {
            get { return NetworkAttributes; }
        }

        public INodeSet Nodes
        {
            get { return this; }
        }

        /// <summary>
        /// The messages in file order.
        /// </summary>
        public IList<DbcFrame> AllFrames
        {
            get { return FrameList; }
        }

        /// <summary>
        /// The nodes in file order.
        /// </summary>
        public IList<DbcNode> AllNodes
        {
            get { return NodeList; }
        }

        public IFrameOrPDU GetFrameOrPDUByName(string name)
        {
            return FrameList.Find(f => f.Name == name);
        }

        public INode GetNodeByName(string name)
        {
            return NodeList.Find(n => n.Name == name);
        }

        public IEnumerator GetEnumerator()
        {
            return FrameList.GetEnumerator();
        }

        INodes ICANBus.Nodes
        {
            get { return null; }
        }

        public ICANFrames CANFrames
        {
            get { return null; }
        }

        int IFrameOrPDUSet.Count
        {
            get { return FrameList.Count; }
        }

        int INodeSet.Count
        {
            get { return NodeList.Count; }
        }

        INode INodeSet.this[int index]
        {
            get { return NodeList[index]; }
        }

        public IFrameOrPDU GetFrameOrPDUByID(uint id)
        {
            return FrameList.Find(f => f.ID == id);
        }
    }
}
