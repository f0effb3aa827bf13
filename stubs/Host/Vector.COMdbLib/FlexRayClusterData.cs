// Stand-in for the database library's FlexRay cluster (namespace Vector.COMdbLib): the frames, PDUs and nodes read
// from a FlexRay database file.
namespace Vector.COMdbLib
{
    public class FlexRayClusterData : IFlexRayCluster
    {
        public FlexRayClusterData(string name, int staticSlots)
        {
            Name = name;
            StaticSlots = staticSlots;
        }

        public string Name { get; private set; }

        /// <summary>
        /// The number of static slots of the cluster.
        /// </summary>
        public int StaticSlots { get; private set; }

        public FlexRayItemSet Nodes { get; } = new FlexRayItemSet();

        public FlexRayItemSet FramesOfCluster { get; } = new FlexRayItemSet();

        public FlexRayItemSet PDUs { get; } = new FlexRayItemSet();

        public IFlexRayFrameSet FlexRayFrames
        {
            get { return FramesOfCluster; }
        }

        public IFlexRayPDUSet FlexRayPDUs
        {
            get { return PDUs; }
        }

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
            get { return null; }
        }

        public IAttributeValueSet Attributes
        {
            get { return null; }
        }

        INodeSet IDBNetwork.Nodes
        {
            get { return null; }
        }
    }
}
