// Stand-in for the database library's file access (namespace Vector.COMdbLib): reads the networks of CAN database
// files (DBC): nodes (BU_), messages (BO_), attribute definitions (BA_DEF_, BA_DEF_DEF_) and values (BA_) of the
// network, its nodes and messages.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Vector.COMdbLib
{
    /// <summary>
    /// Opens CAN database files.
    /// </summary>
    public static class DbcDatabase
    {
        private static readonly Regex sNodes = new Regex(@"^BU_\s*:(.*)$");
        private static readonly Regex sMessage = new Regex(@"^BO_\s+(\d+)\s+(\w+)\s*:\s*(\d+)\s*(\w*)");
        private static readonly Regex sDefinition = new Regex(@"^BA_DEF_\s+(BU_|BO_|SG_|EV_)?\s*""([^""]+)""\s+(\w+)");
        private static readonly Regex sDefault = new Regex(@"^BA_DEF_DEF_\s+""([^""]+)""\s+(.+?)\s*;");
        private static readonly Regex sValue = new Regex(@"^BA_\s+""([^""]+)""\s+(?:(BU_)\s+(\w+)\s+|(BO_)\s+(\d+)\s+)?(.+?)\s*;");

        /// <summary>
        /// The network of the file, or null when the file is missing.
        /// </summary>
        public static DbcBus Open(string path, string name)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            return Read(File.ReadAllText(path), name);
        }

        /// <summary>
        /// Reads a network from the text of a CAN database file.
        /// </summary>
        public static DbcBus Read(string text, string name)
        {
            DbcBus bus = new DbcBus(name);
            Dictionary<string, DbcAttributeDefinition> definitions = bus.Definitions;
            foreach (string rawLine in text.Split('\n'))
            {
                string line = rawLine.Trim();
                Match m;
                if ((m = sNodes.Match(line)).Success)
                {
                    foreach (string node in m.Groups[1].Value.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        bus.NodeList.Add(new DbcNode(node, new DbcAttributes(definitions, COMdbLibObjectType.aotNode)));
                    }
                }
                else if ((m = sMessage.Match(line)).Success)
                {
                    DbcFrame frame = new DbcFrame(m.Groups[2].Value, uint.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture),
                        new DbcAttributes(definitions, COMdbLibObjectType.aotMessage));
                    if (m.Groups[4].Value.Length > 0)
                    {
                        frame.TxNodes.Add(m.Groups[4].Value);
                    }
                    bus.FrameList.Add(frame);
                }
                else if ((m = sDefinition.Match(line)).Success)
                {
                    COMdbLibObjectType type = m.Groups[1].Value == "BU_" ? COMdbLibObjectType.aotNode
                        : m.Groups[1].Value == "BO_" ? COMdbLibObjectType.aotMessage : COMdbLibObjectType.aotBusDB;
                    definitions[m.Groups[2].Value] = new DbcAttributeDefinition(m.Groups[2].Value, type);
                }
                else if ((m = sDefault.Match(line)).Success)
                {
                    DbcAttributeDefinition definition;
                    if (definitions.TryGetValue(m.Groups[1].Value, out definition))
                    {
                        definition.Default = Unquote(m.Groups[2].Value);
                    }
                }
                else if ((m = sValue.Match(line)).Success)
                {
                    DbcAttributes target = bus.NetworkAttributes;
                    if (m.Groups[2].Success)
                    {
                        DbcNode node = bus.NodeList.Find(n => n.Name == m.Groups[3].Value);
                        target = node == null ? null : (DbcAttributes)node.Attributes;
                    }
                    else if (m.Groups[4].Success)
                    {
                        DbcFrame frame = bus.FrameList.Find(f => f.ID == uint.Parse(m.Groups[5].Value, CultureInfo.InvariantCulture));
                        target = frame == null ? null : (DbcAttributes)frame.Attributes;
                    }
                    if (target != null)
                    {
                        target.Values[m.Groups[1].Value] = Unquote(m.Groups[6].Value);
                    }
                }
            }
            return bus;
        }

        private static string Unquote(string value)
        {
            value = value.Trim();
            return value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"' ? value.Substring(1, value.Length - 2) : value;
        }
    }
}
