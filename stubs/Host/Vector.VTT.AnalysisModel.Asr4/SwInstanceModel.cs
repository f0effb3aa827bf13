// Stands in for the maker's SW-component analysis model (Vector.VTT.AnalysisModel.Asr4): the SW-component instances of the
// systems of an ARXML model (the root composition unfolded, with ports, ECU mapping and signal mapping) and the nets that
// the assembly and delegation connectors make of their ports.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GenTool_CsDataServerDomAsr4;
using GenTool_CsDataServerDomAsr4.Iface;
using PortProvision = Vector.VTT.AnalysisModel.PortProvision;

namespace Vector.VTT.AnalysisModel.Asr4
{
    public class SwInstanceModel
    {
        private readonly List<SwcInstance> mSwcs = new List<SwcInstance>();
        private readonly List<KeyValuePair<SwcInstance, XElement>> mCompositions = new List<KeyValuePair<SwcInstance, XElement>>();
        private readonly Dictionary<PortInstance, List<PortInstance>> mNets = new Dictionary<PortInstance, List<PortInstance>>();
        private ISystem mSystem;
        private Dictionary<string, List<string>> mEcuMapping;
        private List<XElement> mDataMappings;

        public IEnumerable<SwcInstance> Swcs
        {
            get { return mSwcs; }
        }

        public void AddSystem(ISystem system, IEcuInstance ecuInstance, IEcucValueCollection ecucValues)
        {
            XElement systemElement = ArxmlAccess.ElementOf(system);
            if (systemElement == null)
            {
                return;
            }
            mSystem = system;
            mEcuMapping = new Dictionary<string, List<string>>();
            foreach (XElement mapping in systemElement.Descendants("SWC-TO-ECU-MAPPING"))
            {
                string ecu = LastName((string)mapping.Element("ECU-INSTANCE-REF"));
                foreach (XElement component in mapping.Descendants("TARGET-COMPONENT-REF"))
                {
                    string path = component.Value.Trim();
                    if (!mEcuMapping.ContainsKey(path))
                    {
                        mEcuMapping[path] = new List<string>();
                    }
                    mEcuMapping[path].Add(ecu);
                }
            }
            mDataMappings = systemElement.Descendants().Where(e => e.Name.LocalName.EndsWith("-TO-SIGNAL-MAPPING") || e.Name.LocalName.EndsWith("-TO-SIGNAL-GROUP-MAPPING")).ToList();
            foreach (XElement root in systemElement.Descendants("ROOT-SW-COMPOSITION-PROTOTYPE"))
            {
                AddInstance(root, Resolve((string)root.Element("SOFTWARE-COMPOSITION-TREF")), null);
            }
        }

        public void ComputeNets()
        {
            foreach (var composition in mCompositions)
            {
                XElement connectors = composition.Value.Element("CONNECTORS");
                if (connectors == null)
                {
                    continue;
                }
                foreach (XElement connector in connectors.Elements())
                {
                    var ends = connector.Elements().Where(e => e.Name.LocalName.EndsWith("-IREF") || e.Name.LocalName == "OUTER-PORT-REF")
                        .Select(e => FindPort(composition.Key, e)).Where(p => p != null).ToList();
                    if (ends.Count == 2)
                    {
                        Join(ends[0], ends[1]);
                    }
                }
            }
        }

        /// <summary>The ports connected with the given one, itself included.</summary>
        public IEnumerable<PortInstance> LookupNet(PortInstance port)
        {
            List<PortInstance> net;
            return mNets.TryGetValue(port, out net) ? net : new List<PortInstance> { port };
        }

        private void AddInstance(XElement prototype, XElement type, SwcInstance parent)
        {
            if (type == null)
            {
                return;
            }
            string prototypePath = ArxmlDomain.PathOf(prototype);
            var instance = new SwcInstance
            {
                Name = (string)prototype.Element("SHORT-NAME"),
                Parent = parent,
                PrototypePath = prototypePath,
                IsAtomic = type.Name.LocalName != "COMPOSITION-SW-COMPONENT-TYPE",
                WeakDsSwComponentType = (ISwComponentType)ArxmlAccess.ObjectOf(mSystem, type, typeof(ISwComponentType)),
            };
            List<string> ecus;
            if (mEcuMapping.TryGetValue(prototypePath, out ecus))
            {
                instance.MappedEcus.AddRange(ecus.Distinct());
            }
            if (parent != null)
            {
                parent.mChildren.Add(instance);
            }
            mSwcs.Add(instance);
            XElement ports = type.Element("PORTS");
            if (ports != null)
            {
                foreach (XElement port in ports.Elements())
                {
                    instance.Ports.Add(CreatePort(instance, port));
                }
            }
            XElement components = type.Element("COMPONENTS");
            if (components != null)
            {
                foreach (XElement component in components.Elements("SW-COMPONENT-PROTOTYPE"))
                {
                    AddInstance(component, Resolve((string)component.Element("TYPE-TREF")), instance);
                }
                mCompositions.Add(new KeyValuePair<SwcInstance, XElement>(instance, type));
            }
        }

        private PortInstance CreatePort(SwcInstance owner, XElement port)
        {
            string kind = port.Name.LocalName;
            XElement interfaceRef = port.Elements().FirstOrDefault(e => e.Name.LocalName.EndsWith("INTERFACE-TREF"));
            XElement portInterface = interfaceRef != null ? Resolve(interfaceRef.Value) : null;
            var instance = new PortInstance
            {
                AsrShortName = (string)port.Element("SHORT-NAME"),
                Parent = owner,
                PrototypePath = ArxmlDomain.PathOf(port),
                PortProvision = kind == "P-PORT-PROTOTYPE" ? PortProvision.Provide : kind == "R-PORT-PROTOTYPE" ? PortProvision.Require : PortProvision.Both,
                WeakDsPortPrototype = (IPortPrototype)ArxmlAccess.ObjectOf(mSystem, port, typeof(IPortPrototype)),
            };
            if (portInterface != null)
            {
                instance.DsPortInterface = (IPortInterface)ArxmlAccess.ObjectOf(mSystem, portInterface, typeof(IPortInterface));
                instance.Interface = new PortInterfaceInstance
                {
                    Name = (string)portInterface.Element("SHORT-NAME"),
                    IsService = ((string)portInterface.Element("IS-SERVICE") ?? string.Empty).Trim() == "true",
                    InterfaceType = portInterface.Name.LocalName == "SENDER-RECEIVER-INTERFACE" ? EPortInterfaceType.SENDER_RECEIVER :
                                    portInterface.Name.LocalName == "CLIENT-SERVER-INTERFACE" ? EPortInterfaceType.CLIENT_SERVER : EPortInterfaceType.UNKNOWN,
                };
                foreach (XElement element in portInterface.Descendants().Where(e => e.Name.LocalName == "VARIABLE-DATA-PROTOTYPE" || e.Name.LocalName == "CLIENT-SERVER-OPERATION"))
                {
                    instance.Elements.Add(CreateElement(instance, element));
                }
            }
            return instance;
        }

        private PortElementInstance CreateElement(PortInstance port, XElement element)
        {
            string elementPath = ArxmlDomain.PathOf(element);
            XElement mapping = mDataMappings.FirstOrDefault(m =>
                m.Descendants().Any(r => r.Name.LocalName == "CONTEXT-PORT-REF" && r.Value.Trim() == port.PrototypePath) &&
                m.Descendants().Any(r => (r.Name.LocalName == "TARGET-DATA-PROTOTYPE-REF" || r.Name.LocalName == "TARGET-OPERATION-REF") && r.Value.Trim() == elementPath));
            XElement signal = mapping != null ? Resolve((string)(mapping.Element("SYSTEM-SIGNAL-REF") ?? mapping.Element("CALL-SIGNAL-REF"))) : null;
            XElement group = mapping != null ? Resolve((string)mapping.Element("SIGNAL-GROUP-REF")) : null;
            PortElementInstance result;
            if (element.Name.LocalName == "CLIENT-SERVER-OPERATION")
            {
                result = new OperationInstance();
            }
            else
            {
                result = new DataInstance { MappedSignalGroup = group != null ? (ISystemSignalGroup)ArxmlAccess.ObjectOf(mSystem, group, typeof(ISystemSignalGroup)) : null };
            }
            result.Name = (string)element.Element("SHORT-NAME");
            result.AsrPathOfPrototypeElement = elementPath;
            result.MappedSignal = signal != null ? (ISystemSignal)ArxmlAccess.ObjectOf(mSystem, signal, typeof(ISystemSignal)) : null;
            return result;
        }

        /// <summary>The port a connector end names: a port of a part of the composition, or one of its own (OUTER-PORT-REF).</summary>
        private PortInstance FindPort(SwcInstance composition, XElement end)
        {
            if (end.Name.LocalName == "OUTER-PORT-REF")
            {
                return composition.Ports.FirstOrDefault(p => p.PrototypePath == end.Value.Trim());
            }
            XElement context = end.Descendants("CONTEXT-COMPONENT-REF").FirstOrDefault();
            XElement target = end.Descendants().FirstOrDefault(e => e.Name.LocalName.StartsWith("TARGET-") && e.Name.LocalName.EndsWith("PORT-REF"));
            if (context == null || target == null)
            {
                return null;
            }
            SwcInstance part = composition.mChildren.FirstOrDefault(c => c.PrototypePath == context.Value.Trim());
            return part != null ? part.Ports.FirstOrDefault(p => p.PrototypePath == target.Value.Trim()) : null;
        }

        private void Join(PortInstance first, PortInstance second)
        {
            List<PortInstance> net = LookupNet(first).Union(LookupNet(second)).ToList();
            foreach (PortInstance port in net)
            {
                mNets[port] = net;
            }
        }

        private XElement Resolve(string path)
        {
            return path == null ? null : ArxmlAccess.Resolve(mSystem, path.Trim());
        }

        private static string LastName(string path)
        {
            return path == null ? null : path.Trim().Split('/').Last();
        }
    }
}
