// Stand-in for the database library's LIN slave node (namespace Vector.COMdbLib): a slave with the node attributes
// of a LIN description file.
using System.Collections;
using System.Collections.Generic;

namespace Vector.COMdbLib
{
    /// <summary>
    /// A slave node with its node attributes.
    /// </summary>
    public class LdfSlaveNode : ILINSlaveNode
    {
        private readonly List<IConfigurableFrame> mFrames = new List<IConfigurableFrame>();

        public LdfSlaveNode(string name)
        {
            Name = name;
            ProtocolVersion = "";
            InitialNAD = 0xFF;
            SupplierID = 0xFFFF;
            FunctionID = 0xFFFF;
            Variant = 0xFF;
        }

        public string Name { get; private set; }

        public uint ConfiguredNAD { get; set; }

        public uint InitialNAD { get; set; }

        public uint SupplierID { get; set; }

        public uint FunctionID { get; set; }

        public uint Variant { get; set; }

        public string ProtocolVersion { get; set; }

        public int FrameCount
        {
            get { return mFrames.Count; }
        }

        public IEnumerable ConfigurableFrames
        {
            get { return mFrames; }
        }

        public void AddConfigurableFrame(IConfigurableFrame frame)
        {
            mFrames.Add(frame);
        }

        public void GetInitialNAD(ref uint initialNad)
        {
            initialNad = InitialNAD;
        }

        public void GetSupplierID(ref uint supplierId)
        {
            supplierId = SupplierID;
        }

        public void GetFunctionID(ref uint functionId)
        {
            functionId = FunctionID;
        }

        public void GetVariant(ref uint variant)
        {
            variant = Variant;
        }
    }
}
