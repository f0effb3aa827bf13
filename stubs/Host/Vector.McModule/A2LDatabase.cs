// Stand-in for the maker's A2L (ASAP2) reader library: reads the subset of an A2L file the configurator needs
// (MEASUREMENT, CHARACTERISTIC with RECORD_LAYOUT, COMPU_METHOD/COMPU_VTAB, GROUP, IF_DATA XCP and ASAP1B_CCP)
// (namespace Vector.McModule).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Vector.McModule
{
    internal class A2LDatabase : IDatabase
    {
        private readonly A2LBlock mModule;
        private readonly Dictionary<string, A2LSignal> mSignals = new Dictionary<string, A2LSignal>();
        private readonly List<A2LSignal> mSignalOrder = new List<A2LSignal>();
        private readonly List<A2LDeviceInfo> mDeviceInfos = new List<A2LDeviceInfo>();
        private readonly List<string> mIncludes = new List<string>();
        private A2LSignalGroup mRootGroup;

        public A2LDatabase(string absoluteFileName, ReaderSettings settings)
        {
            string text = File.ReadAllText(absoluteFileName, settings != null && settings.DefaultEncoding != null ? settings.DefaultEncoding : System.Text.Encoding.UTF8);
            A2LBlock root = A2LBlock.Parse(text);
            mModule = root.Descendants("MODULE").FirstOrDefault();
            if (mModule == null)
            {
                throw new InvalidDataException("No MODULE in " + absoluteFileName);
            }
            ReadSignals();
            ReadGroups();
            ReadDeviceInfos();
        }

        private void ReadSignals()
        {
            Dictionary<string, A2LBlock> methods = mModule.Children.Where(b => b.Keyword == "COMPU_METHOD").ToDictionary(b => b.Text(0));
            Dictionary<string, A2LBlock> tables = mModule.Children.Where(b => b.Keyword == "COMPU_VTAB").ToDictionary(b => b.Text(0));
            Dictionary<string, A2LBlock> layouts = mModule.Children.Where(b => b.Keyword == "RECORD_LAYOUT").ToDictionary(b => b.Text(0));
            uint id = 0;
            foreach (A2LBlock block in mModule.Children)
            {
                A2LSignal signal = null;
                string conversion = null;
                if (block.Keyword == "MEASUREMENT")
                {
                    signal = new A2LSignal { Name = block.Text(0), Comment = block.Text(1), ValueType = ToValueType(block.Text(2)) };
                    conversion = block.Text(3);
                    signal.Min = A2LBlock.Number(block.Text(6));
                    signal.Max = A2LBlock.Number(block.Text(7));
                    signal.ReadOnly = !block.Tokens.Contains("READ_WRITE");
                    string size = block.After("ARRAY_SIZE") ?? block.After("MATRIX_DIM");
                    if (size != null)
                    {
                        signal.Dimension = (uint)A2LBlock.Number(size);
                    }
                }
                else if (block.Keyword == "CHARACTERISTIC")
                {
                    signal = new A2LSignal { Name = block.Text(0), Comment = block.Text(1) };
                    signal.Address = (uint)A2LBlock.Number(block.Text(3));
                    A2LBlock layout;
                    string fnc = layouts.TryGetValue(block.Text(4), out layout) ? layout.After("FNC_VALUES", 2) : null;
                    signal.ValueType = ToValueType(fnc ?? "UBYTE");
                    conversion = block.Text(6);
                    signal.Min = A2LBlock.Number(block.Text(7));
                    signal.Max = A2LBlock.Number(block.Text(8));
                    signal.ReadOnly = block.Tokens.Contains("READ_ONLY");
                    string size = block.After("NUMBER") ?? block.After("MATRIX_DIM");
                    if (size != null)
                    {
                        signal.Dimension = (uint)A2LBlock.Number(size);
                    }
                    if (block.Text(2) == "ASCII")
                    {
                        signal.SignalType = EnumSignalType.ST_STRING;
                    }
                }
                if (signal == null)
                {
                    continue;
                }
                string address = block.After("ECU_ADDRESS");
                if (address != null)
                {
                    signal.Address = (uint)A2LBlock.Number(address);
                }
                if (signal.SignalType != EnumSignalType.ST_STRING)
                {
                    bool signed = signal.ValueType == EnumValueType.ValTypeSByte || signal.ValueType == EnumValueType.ValTypeSWord ||
                                  signal.ValueType == EnumValueType.ValTypeSLong || signal.ValueType == EnumValueType.ValTypeSLongLong;
                    signal.SignalType = signed ? EnumSignalType.SINT : EnumSignalType.UINT;
                }
                A2LBlock method;
                if (!string.IsNullOrEmpty(conversion) && conversion != "NO_COMPU_METHOD" && methods.TryGetValue(conversion, out method))
                {
                    signal.HasConversion = true;
                    A2LBlock table;
                    string tableName = method.After("COMPU_TAB_REF");
                    if (tableName != null && tables.TryGetValue(tableName, out table))
                    {
                        signal.ValueTable = new Dictionary<long, string>();
                        int count = (int)A2LBlock.Number(table.Text(3));
                        for (int i = 0; i < count; i++)
                        {
                            signal.ValueTable[(long)A2LBlock.Number(table.Text(4 + 2 * i))] = table.Text(5 + 2 * i);
                        }
                    }
                }
                signal.UniqueId = ++id;
                mSignals[signal.Name] = signal;
                mSignalOrder.Add(signal);
            }
        }

        private static EnumValueType ToValueType(string dataType)
        {
            switch (dataType)
            {
                case "SBYTE": return EnumValueType.ValTypeSByte;
                case "UWORD": return EnumValueType.ValTypeUWord;
                case "SWORD": return EnumValueType.ValTypeSWord;
                case "ULONG": return EnumValueType.ValTypeULong;
                case "SLONG": return EnumValueType.ValTypeSLong;
                case "A_UINT64": return EnumValueType.ValTypeULongLong;
                case "A_INT64": return EnumValueType.ValTypeSLongLong;
                case "FLOAT32_IEEE": return EnumValueType.ValTypeFloat;
                case "FLOAT64_IEEE": return EnumValueType.ValTypeDouble;
                default: return EnumValueType.ValTypeUByte;
            }
        }

        /// <summary>
        /// One root group: the signals of no group, and the A2L's top groups below it.
        /// </summary>
        private void ReadGroups()
        {
            Dictionary<string, A2LBlock> blocks = mModule.Children.Where(b => b.Keyword == "GROUP").ToDictionary(b => b.Text(0));
            HashSet<string> subGroups = new HashSet<string>(blocks.Values.SelectMany(b => b.Children.Where(c => c.Keyword == "SUB_GROUP")).SelectMany(c => c.Tokens));
            HashSet<string> grouped = new HashSet<string>();
            Dictionary<string, A2LSignalGroup> groups = new Dictionary<string, A2LSignalGroup>();
            foreach (A2LBlock block in blocks.Values)
            {
                A2LSignalGroup group = new A2LSignalGroup { Name = block.Text(0) };
                foreach (A2LBlock refs in block.Children.Where(c => c.Keyword == "REF_MEASUREMENT" || c.Keyword == "REF_CHARACTERISTIC"))
                {
                    foreach (string name in refs.Tokens)
                    {
                        A2LSignal signal;
                        if (mSignals.TryGetValue(name, out signal))
                        {
                            group.Signals.Add(signal);
                            grouped.Add(name);
                        }
                    }
                }
                groups[group.Name] = group;
            }
            foreach (A2LBlock block in blocks.Values)
            {
                foreach (string name in block.Children.Where(c => c.Keyword == "SUB_GROUP").SelectMany(c => c.Tokens))
                {
                    A2LSignalGroup sub;
                    if (groups.TryGetValue(name, out sub))
                    {
                        groups[block.Text(0)].Groups.Add(sub);
                    }
                }
            }
            mRootGroup = new A2LSignalGroup { Name = string.Empty };
            mRootGroup.Signals.AddRange(mSignalOrder.Where(s => !grouped.Contains(s.Name)));
            mRootGroup.Groups.AddRange(groups.Values.Where(g => !subGroups.Contains(g.Name)));
        }

        private void ReadDeviceInfos()
        {
            foreach (A2LBlock ifData in mModule.Descendants("IF_DATA"))
            {
                string kind = ifData.Text(0);
                if (kind == "ASAP1B_CCP")
                {
                    mDeviceInfos.Add(new A2LDeviceInfo { ProtocolType = EnumProtocolType.CCP, TransportType = EnumXcpTransportType.CAN, Block = ifData });
                }
                else if (kind == "XCP" || kind == "XCPplus")
                {
                    foreach (A2LBlock layer in ifData.Children)
                    {
                        EnumXcpTransportType type;
                        switch (layer.Keyword)
                        {
                            case "XCP_ON_CAN": type = EnumXcpTransportType.CAN; break;
                            case "XCP_ON_TCP_IP": type = EnumXcpTransportType.TCP_IP; break;
                            case "XCP_ON_UDP_IP": type = EnumXcpTransportType.UDP_IP; break;
                            case "XCP_ON_FLX": type = EnumXcpTransportType.FLX; break;
                            case "XCP_ON_LIN": type = EnumXcpTransportType.LIN; break;
                            default: continue;
                        }
                        mDeviceInfos.Add(new A2LDeviceInfo
                        {
                            ProtocolType = EnumProtocolType.XCP,
                            TransportType = type,
                            TransportLayerInstanceName = layer.After("TRANSPORT_LAYER_INSTANCE") ?? string.Empty,
                            Block = ifData
                        });
                    }
                }
            }
        }

        public IDeviceInfo CreateEmptyDeviceInfo()
        {
            return new A2LDeviceInfo();
        }

        public IList<IDeviceInfo> CreateDeviceInfoList()
        {
            return mDeviceInfos.Cast<IDeviceInfo>().ToList();
        }

        /// <summary>
        /// The settings of the first transport layer of the file that matches the protocol, transport and instance.
        /// </summary>
        public Result CreateDeviceConfig(ref IDeviceConfig deviceConfig, IDeviceInfo deviceInfo)
        {
            A2LDeviceInfo match = mDeviceInfos.FirstOrDefault(info => info.ProtocolType == deviceInfo.ProtocolType &&
                (info.ProtocolType == EnumProtocolType.CCP || info.TransportType == deviceInfo.TransportType) &&
                (string.IsNullOrEmpty(deviceInfo.TransportLayerInstanceName) || info.TransportLayerInstanceName == deviceInfo.TransportLayerInstanceName));
            if (match == null)
            {
                deviceConfig = new A2LDeviceConfig(deviceInfo.ProtocolType, deviceInfo.TransportType, null, string.Empty);
                return Result.Ok;
            }
            deviceInfo.TransportLayerInstanceName = match.TransportLayerInstanceName;
            deviceConfig = new A2LDeviceConfig(match.ProtocolType, match.TransportType, match.Block, match.TransportLayerInstanceName);
            return Result.Ok;
        }

        public IList<ISignalGroup> CreateSignalGroupList()
        {
            return new List<ISignalGroup> { mRootGroup };
        }

        public ISignal GetSignal(uint uniqueId)
        {
            return mSignalOrder.FirstOrDefault(signal => signal.UniqueId == uniqueId);
        }

        public IList<string> GetIncludeList()
        {
            return mIncludes;
        }

        public Result CreateSignalDatabaseConfig(ref ISignalDatabaseConfig signalDatabaseConfig)
        {
            signalDatabaseConfig = new A2LSignalDatabaseConfig();
            return Result.Ok;
        }
    }
}
