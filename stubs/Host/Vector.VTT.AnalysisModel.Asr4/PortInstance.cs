// Stands in for the maker's SW-component analysis model (Vector.VTT.AnalysisModel.Asr4): a port of a SW-component instance.
using System.Collections.Generic;
using GenTool_CsDataServerDomAsr4.Iface;
using PortProvision = Vector.VTT.AnalysisModel.PortProvision;

namespace Vector.VTT.AnalysisModel.Asr4
{
    public class PortInstance
    {
        private readonly List<PortElementInstance> mElements = new List<PortElementInstance>();

        public string AsrShortName { get; internal set; }
        public SwcInstance Parent { get; internal set; }
        public PortProvision PortProvision { get; internal set; }
        public IPortPrototype WeakDsPortPrototype { get; internal set; }
        public PortInterfaceInstance Interface { get; internal set; }
        internal IPortInterface DsPortInterface { get; set; }
        internal string PrototypePath { get; set; }

        public List<PortElementInstance> Elements
        {
            get { return mElements; }
        }

        /// <summary>The instance path: the SW-component instance path and the port name.</summary>
        public string Path
        {
            get { return GetPath("/"); }
        }

        public string GetPath(string delimiter)
        {
            return Parent != null ? Parent.GetPath(delimiter) + delimiter + AsrShortName : AsrShortName;
        }

        /// <summary>Whether the other port belongs to the same SW-component instance.</summary>
        public bool IsSamePart(PortInstance other)
        {
            return other != null && ReferenceEquals(Parent, other.Parent);
        }

        public IPortInterface DsInterface()
        {
            return DsPortInterface;
        }
    }
}
