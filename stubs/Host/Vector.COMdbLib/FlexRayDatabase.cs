// Stand-in for the database library's file access for FlexRay (namespace Vector.COMdbLib): reads the FlexRay cluster
// of a small database file (XML: <FlexRayDatabase cluster=".." staticSlots=".."> with <Node name/> and
// <Frame name slot base repetition channels service senders> holding <PDU name id startbit/>).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using JaldaNex.Database;

namespace Vector.COMdbLib
{
    /// <summary>
    /// Opens FlexRay database files.
    /// </summary>
    public static class FlexRayDatabase
    {
        private static readonly Dictionary<string, FlexRayClusterData> sOpened = new Dictionary<string, FlexRayClusterData>();

        /// <summary>
        /// The FlexRay cluster of the configuration's database file with the given name, or null.
        /// </summary>
        public static FlexRayClusterData Find(IDatabase database, string name)
        {
            IList<IDatabaseFile> files = database == null ? null : database.GetDatabaseFiles();
            if (files == null)
            {
                return null;
            }
            foreach (IDatabaseFile file in files)
            {
                if (file.Name == name)
                {
                    return Open(file.Path, file.Name);
                }
            }
            return null;
        }

        /// <summary>
        /// The cluster of the file, or null where the file is no FlexRay database (XML); a file is read once.
        /// </summary>
        public static FlexRayClusterData Open(string path, string name)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path) || !path.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            string key = Path.GetFullPath(path) + "|" + name;
            lock (sOpened)
            {
                FlexRayClusterData cluster;
                if (!sOpened.TryGetValue(key, out cluster))
                {
                    XElement root = XDocument.Load(path).Root;
                    cluster = root.Name.LocalName == "FlexRayDatabase" ? Read(root, name) : null;
                    sOpened[key] = cluster;
                }
                return cluster;
            }
        }

        private static FlexRayClusterData Read(XElement root, string name)
        {
            FlexRayClusterData cluster = new FlexRayClusterData(name, (int?)root.Attribute("staticSlots") ?? 0);
            foreach (XElement node in root.Elements("Node"))
            {
                cluster.Nodes.Add(new FlexRayDataItem((string)node.Attribute("name"), 0));
            }
            foreach (XElement frameElement in root.Elements("Frame"))
            {
                FlexRayDataItem frame = new FlexRayDataItem((string)frameElement.Attribute("name"), 0);
                frame.SlotID = (int)frameElement.Attribute("slot");
                frame.BaseCycle = (int?)frameElement.Attribute("base") ?? 0;
                frame.CycleRepetition = (int?)frameElement.Attribute("repetition") ?? 1;
                frame.ChannelMask = (FlexRayChannel)Enum.Parse(typeof(FlexRayChannel), (string)frameElement.Attribute("channels") ?? "A");
                frame.ServiceType = (FlexRayServiceType)((int?)frameElement.Attribute("service") ?? 0);
                foreach (string sender in ((string)frameElement.Attribute("senders") ?? "").Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    frame.Senders.Add(cluster.Nodes.Find(n => n.Name == sender) ?? new FlexRayDataItem(sender, 0));
                }
                cluster.FramesOfCluster.Add(frame);
                foreach (XElement pduElement in frameElement.Elements("PDU"))
                {
                    string pduName = (string)pduElement.Attribute("name");
                    FlexRayDataItem pdu = cluster.PDUs.Find(p => p.Name == pduName);
                    if (pdu == null)
                    {
                        pdu = new FlexRayDataItem(pduName, (uint)pduElement.Attribute("id"));
                        cluster.PDUs.Add(pdu);
                    }
                    pdu.ChannelMask |= frame.ChannelMask;
                    pdu.Senders.AddRange(frame.Senders.FindAll(s => !pdu.Senders.Contains(s)));
                    FlexRayDataItem.Mapping mapping = new FlexRayDataItem.Mapping(pdu, frame, (uint?)pduElement.Attribute("startbit") ?? 0);
                    frame.Mappings.Add(mapping);
                    pdu.Mappings.Add(mapping);
                }
            }
            return cluster;
        }
    }
}
