// Stands in for the maker's SW-component analysis model (Vector.VTT.AnalysisModel.Asr4): an instance of a SW-component prototype
// in the system's composition tree, with the ECUs it is mapped to.
using System.Collections.Generic;
using System.Linq;
using GenTool_CsDataServerDomAsr4.Iface;

namespace Vector.VTT.AnalysisModel.Asr4
{
    public class SwcInstance
    {
        private readonly List<PortInstance> mPorts = new List<PortInstance>();
        private readonly List<string> mEcuInstances = new List<string>();
        internal readonly List<SwcInstance> mChildren = new List<SwcInstance>();

        public string Name { get; internal set; }
        public SwcInstance Parent { get; internal set; }
        public ISwComponentType WeakDsSwComponentType { get; internal set; }
        public bool IsAtomic { get; internal set; }
        internal string PrototypePath { get; set; }

        public List<PortInstance> Ports
        {
            get { return mPorts; }
        }

        /// <summary>Names of the ECUs the instance is mapped to (a composition: those of its parts).</summary>
        public List<string> EcuInstances
        {
            get
            {
                return IsAtomic ? mEcuInstances : mChildren.SelectMany(c => c.EcuInstances).Distinct().ToList();
            }
        }

        internal List<string> MappedEcus
        {
            get { return mEcuInstances; }
        }

        public int Depth
        {
            get { return Parent == null ? 0 : Parent.Depth + 1; }
        }

        public string GetPath(string delimiter)
        {
            return Parent != null ? Parent.GetPath(delimiter) + delimiter + Name : Name;
        }
    }
}
