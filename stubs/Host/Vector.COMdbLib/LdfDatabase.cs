// Stand-in for the database library's file access (namespace Vector.COMdbLib): reads the LIN networks of
// LIN description files (LDF): protocol version, speed, nodes, signals with their encodings, frames,
// event-triggered and diagnostic frames, and the slaves' node attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Vector.COMdbLib
{
    /// <summary>
    /// Opens LIN description files.
    /// </summary>
    public static class LdfDatabase
    {
        private static readonly Dictionary<string, LdfBus> sOpened = new Dictionary<string, LdfBus>();

        /// <summary>
        /// The network of the file; a file is read once and then served from memory.
        /// </summary>
        public static ILINBus Open(string path, string name)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            string key = Path.GetFullPath(path) + "|" + name;
            lock (sOpened)
            {
                LdfBus bus;
                if (!sOpened.TryGetValue(key, out bus))
                {
                    bus = Read(File.ReadAllText(path), name);
                    bus.DatabaseFile = Path.GetFullPath(path);
                    sOpened[key] = bus;
                }
                return bus;
            }
        }

        /// <summary>
        /// Reads a network from the text of a LIN description file.
        /// </summary>
        public static LdfBus Read(string text, string name)
        {
            List<string> tokens = Tokenize(text);
            int pos = 0;
            List<LdfItem> items = ParseBlock(tokens, ref pos);
            LdfBus bus = new LdfBus(name);
            Dictionary<string, LdfMappedSignal> signals = new Dictionary<string, LdfMappedSignal>();
            foreach (LdfItem item in items)
            {
                string key = item.Head.Count > 0 ? item.Head[0] : "";
                if (key == "LIN_protocol_version" && item.Head.Count > 2)
                {
                    bus.ProtocolVersion = item.Head[2];
                }
                else if (key == "LIN_speed" && item.Head.Count > 2)
                {
                    bus.Speed = (int)Math.Round(ParseDouble(item.Head[2]) * 1000.0);
                }
            }
            foreach (LdfItem item in Children(items, "Signals"))
            {
                // Name: size, init, publisher, subscribers
                List<string> v = Values(item.Head);
                if (v.Count >= 2)
                {
                    signals[v[0]] = new LdfMappedSignal(v[0], (int)ParseNumber(v[1]), v.Count > 2 ? (ulong)ParseNumber(v[2]) : 0);
                }
            }
            foreach (LdfItem enc in Children(items, "Signal_encoding_types"))
            {
                foreach (LdfItem rep in Children(items, "Signal_representation"))
                {
                    List<string> v = Values(rep.Head);
                    if (v.Count == 0 || v[0] != enc.Head[0])
                    {
                        continue;
                    }
                    foreach (LdfItem value in enc.Children)
                    {
                        List<string> p = Values(value.Head);
                        if (p.Count >= 5 && p[0] == "physical_value")
                        {
                            for (int i = 1; i < v.Count; i++)
                            {
                                LdfMappedSignal sig;
                                if (signals.TryGetValue(v[i], out sig))
                                {
                                    sig.Factor = ParseDouble(p[3]);
                                    sig.Offset = ParseDouble(p[4]);
                                }
                            }
                        }
                    }
                }
            }
            bool classic = bus.ProtocolVersion.StartsWith("1.", StringComparison.Ordinal);
            foreach (LdfItem item in Children(items, "Frames"))
            {
                // Name: id, publisher, size { signal, offset; }
                List<string> v = Values(item.Head);
                if (v.Count < 4)
                {
                    continue;
                }
                LdfFrame frame = new LdfFrame(v[0], (uint)ParseNumber(v[1]), (uint)ParseNumber(v[3]), LINFrameType.LINFrameType_Unconditional,
                                              classic ? LinChecksumModel.LinChecksum_Classic : LinChecksumModel.LinChecksum_Enhanced) { Publisher = v[2] };
                foreach (LdfItem sigItem in item.Children)
                {
                    List<string> s = Values(sigItem.Head);
                    LdfMappedSignal sig;
                    if (s.Count >= 2 && signals.TryGetValue(s[0], out sig))
                    {
                        frame.Add(sig.MapAt((int)ParseNumber(s[1])));
                    }
                }
                bus.AddFrame(frame);
            }
            foreach (LdfItem item in Children(items, "Event_triggered_frames"))
            {
                // Name: [collision table,] id, frames
                List<string> v = Values(item.Head);
                for (int i = 1; i < v.Count; i++)
                {
                    if (char.IsDigit(v[i][0]))
                    {
                        ILINFrame first = i + 1 < v.Count ? bus.GetLINFrameByName(v[i + 1]) : null;
                        bus.AddFrame(new LdfFrame(v[0], (uint)ParseNumber(v[i]), first != null ? first.Size : 8, LINFrameType.LINFrameType_ETF,
                                                  classic ? LinChecksumModel.LinChecksum_Classic : LinChecksumModel.LinChecksum_Enhanced));
                        break;
                    }
                }
            }
            foreach (LdfItem item in Children(items, "Diagnostic_frames"))
            {
                List<string> v = Values(item.Head);
                if (v.Count >= 2)
                {
                    LdfFrame frame = new LdfFrame(v[0], (uint)ParseNumber(v[1]), 8, LINFrameType.LINFrameType_Diagnostic, LinChecksumModel.LinChecksum_Classic);
                    foreach (LdfItem sigItem in item.Children)
                    {
                        List<string> s = Values(sigItem.Head);
                        if (s.Count >= 2)
                        {
                            frame.Add(new LdfMappedSignal(s[0], 8, 0).MapAt((int)ParseNumber(s[1])));
                        }
                    }
                    bus.AddFrame(frame);
                }
            }
            foreach (LdfItem node in Children(items, "Node_attributes"))
            {
                LdfSlaveNode slave = new LdfSlaveNode(node.Head[0]);
                foreach (LdfItem attr in node.Children)
                {
                    List<string> v = Values(attr.Head);
                    if (v.Count == 0)
                    {
                        continue;
                    }
                    switch (v[0])
                    {
                        case "LIN_protocol":
                            slave.ProtocolVersion = v.Count > 1 ? v[1] : "";
                            break;
                        case "configured_NAD":
                            slave.ConfiguredNAD = (uint)ParseNumber(v[1]);
                            break;
                        case "initial_NAD":
                            slave.InitialNAD = (uint)ParseNumber(v[1]);
                            break;
                        case "product_id":
                            slave.SupplierID = (uint)ParseNumber(v[1]);
                            slave.FunctionID = v.Count > 2 ? (uint)ParseNumber(v[2]) : 0xFFFF;
                            slave.Variant = v.Count > 3 ? (uint)ParseNumber(v[3]) : 0xFF;
                            break;
                        case "configurable_frames":
                            foreach (LdfItem cfg in attr.Children)
                            {
                                List<string> c = Values(cfg.Head);
                                ILINFrame frame = c.Count > 0 ? bus.GetLINFrameByName(c[0]) : null;
                                if (frame != null)
                                {
                                    slave.AddConfigurableFrame(new LdfConfigurableFrame(frame, (uint)slave.FrameCount,
                                                                                        c.Count > 1 ? (uint?)ParseNumber(c[1]) : null));
                                }
                            }
                            break;
                    }
                }
                bus.AddSlave(slave);
            }
            ReadMasterAndScheduleTables(items, bus);
            return bus;
        }

        private static IEnumerable<LdfItem> Children(List<LdfItem> items, string section)
        {
            foreach (LdfItem item in items)
            {
                if (item.Head.Count > 0 && item.Head[0] == section)
                {
                    return item.Children;
                }
            }
            return new List<LdfItem>();
        }

        // The head's tokens without the separators ':', ',' and '='.
        private static List<string> Values(List<string> head)
        {
            List<string> values = new List<string>();
            foreach (string t in head)
            {
                if (t != ":" && t != "," && t != "=")
                {
                    values.Add(t);
                }
            }
            return values;
        }

        private static long ParseNumber(string text)
        {
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return long.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return (long)ParseDouble(text);
        }

        private static double ParseDouble(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0.0;
        }

        private static List<string> Tokenize(string text)
        {
            List<string> tokens = new List<string>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '/' && i + 1 < text.Length && text[i + 1] == '/')
                {
                    while (i < text.Length && text[i] != '\n') i++;
                }
                else if (c == '/' && i + 1 < text.Length && text[i + 1] == '*')
                {
                    int end = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? text.Length : end + 2;
                }
                else if (c == '"')
                {
                    int end = text.IndexOf('"', i + 1);
                    if (end < 0) end = text.Length;
                    tokens.Add(text.Substring(i + 1, end - i - 1));
                    i = end + 1;
                }
                else if ("{}:;,=".IndexOf(c) >= 0)
                {
                    tokens.Add(c.ToString());
                    i++;
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    while (i < text.Length && !char.IsWhiteSpace(text[i]) && "{}:;,=\"".IndexOf(text[i]) < 0)
                    {
                        sb.Append(text[i++]);
                    }
                    tokens.Add(sb.ToString());
                }
            }
            return tokens;
        }

        // Statements end with ';' or with a '{ ... }' block.
        private static List<LdfItem> ParseBlock(List<string> tokens, ref int pos)
        {
            List<LdfItem> items = new List<LdfItem>();
            LdfItem current = new LdfItem();
            while (pos < tokens.Count)
            {
                string t = tokens[pos++];
                if (t == "}")
                {
                    break;
                }
                if (t == ";")
                {
                    if (current.Head.Count > 0) items.Add(current);
                    current = new LdfItem();
                }
                else if (t == "{")
                {
                    current.Children = ParseBlock(tokens, ref pos);
                    items.Add(current);
                    current = new LdfItem();
                }
                else
                {
                    current.Head.Add(t);
                }
            }
            if (current.Head.Count > 0) items.Add(current);
            return items;
        }

        // The master node with the frames it publishes, and the schedule tables: "Frame delay 10 ms;" is a frame slot,
        // "AssignNAD { node } delay 10 ms;" a command slot (the command's block, then its delay).
        private static void ReadMasterAndScheduleTables(List<LdfItem> items, LdfBus bus)
        {
            foreach (LdfItem item in Children(items, "Nodes"))
            {
                List<string> v = Values(item.Head);
                if (v.Count >= 2 && v[0] == "Master")
                {
                    bus.LINMasterNode = new LdfMasterNode(v[1]);
                }
            }
            if (bus.LINMasterNode != null)
            {
                foreach (LdfItem item in Children(items, "Frames"))
                {
                    List<string> v = Values(item.Head);
                    ILINFrame frame = v.Count >= 3 && v[2] == bus.LINMasterNode.Name ? bus.GetLINFrameByName(v[0]) : null;
                    if (frame != null)
                    {
                        ((LdfMasterNode)bus.LINMasterNode).AddTxFrame(frame);
                    }
                }
            }
            foreach (LdfItem tableItem in Children(items, "Schedule_tables"))
            {
                LdfScheduleTable table = new LdfScheduleTable(tableItem.Head[0]);
                LdfItem command = null;
                foreach (LdfItem entry in tableItem.Children)
                {
                    List<string> v = Values(entry.Head);
                    if (entry.Children.Count > 0)
                    {
                        command = entry;
                        continue;
                    }
                    int delayAt = v.IndexOf("delay");
                    double delay = delayAt >= 0 && delayAt + 1 < v.Count ? ParseDouble(v[delayAt + 1]) : 0.0;
                    if (command != null && delayAt == 0)
                    {
                        List<byte> data = new List<byte>();
                        foreach (LdfItem dataItem in command.Children)
                        {
                            foreach (string t in Values(dataItem.Head))
                            {
                                if (t.Length > 0 && char.IsDigit(t[0]))
                                {
                                    data.Add((byte)ParseNumber(t));
                                }
                            }
                        }
                        table.Add(new LdfScheduleTableSlot(CommandSlotType(command.Head[0]), delay, null, data.ToArray()));
                        command = null;
                    }
                    else if (v.Count > 0)
                    {
                        LdfFrame frame = bus.GetLINFrameByName(v[0]) as LdfFrame;
                        LINSlotType type = frame == null ? LINSlotType.SporadicFrameSlot
                            : frame.FrameType == LINFrameType.LINFrameType_ETF ? LINSlotType.EventTriggeredFrameSlot
                            : frame.FrameType == LINFrameType.LINFrameType_Diagnostic ? LINSlotType.DiagnosticFrameSlot
                            : LINSlotType.UnconditionalFrameSlot;
                        table.Add(new LdfScheduleTableSlot(type, delay, frame, new byte[0]));
                    }
                }
                bus.AddScheduleTable(table);
            }
        }

        private static LINSlotType CommandSlotType(string command)
        {
            switch (command)
            {
                case "AssignNAD": return LINSlotType.AssignNADSlot;
                case "ConditionalChangeNAD": return LINSlotType.ConditionalChangeNADSlot;
                case "DataDump": return LINSlotType.DataDumpSlot;
                case "SaveConfiguration": return LINSlotType.SaveConfigurationSlot;
                case "AssignFrameIdRange": return LINSlotType.AssignFrameIdRangeSlot;
                case "AssignFrameId": return LINSlotType.AssignFrameIdSlot;
                case "UnassignFrameId": return LINSlotType.UnassignFrameIdSlot;
                default: return LINSlotType.FreeFormatSlot;
            }
        }

        private class LdfItem
        {
            public List<string> Head = new List<string>();
            public List<LdfItem> Children = new List<LdfItem>();
        }
    }
}
