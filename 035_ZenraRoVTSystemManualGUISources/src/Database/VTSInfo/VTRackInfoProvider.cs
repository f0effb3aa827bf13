/*
 * Keeps the assignment of VT System modules to racks. Modules are split into real modules, which
 * are recognized from the config, and custom ones. Each combined index (real modules first, then
 * custom) maps to a rack index and a slot. InitFromRealData fills the real module list, and
 * InitFromSerializedDataAndRealData then adds the rack sizes, custom modules and mapping parsed
 * from the string that Serialize produces. IsValid checks the mapping for consistency, MakeValid
 * rebuilds it sequentially, and GetRackInfoByIndex turns one rack's mapping into a
 * VTSingleRackInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo
{
    public class VTRackInfoProvider
    {
        /// <summary>
        /// This list contains all the modules in the VTS config that are not recognized as real modules.
        /// The user might want to introduce some information about them.
        /// </summary>
        private readonly List<string> mCustomModules; 

        /// <summary>
        /// Contains for n each pair (a, b) with a: "module id" (position of the module in either RealModules or CustomModules) 
        /// and b:"rack id, module pos in rack" how to map a given module to a rack
        /// </summary>
        private readonly Dictionary<int, Tuple<int, int>> mMapping; 

        /// <summary>
        /// This list contains the sizes of all the racks of modules.
        /// in simple configs, there will be only one rack, in complex ones more.
        /// </summary>
        private readonly List<int> mRackSizes; 

        /// <summary>
        /// This list contains all the modules in the VTS config that are recognized as real modules.
        /// </summary>
        private readonly List<string> mRealModules; 

        /// <summary>
        /// Resolves a combined module index: indices below the real module count address
        /// mRealModules, and the next mCustomModules.Count indices address custom modules. With 3
        /// real and 2 custom modules, index 4 gives mCustomModules[1]. Out-of-range indices give an
        /// empty name with isCustomModule false.
        /// </summary>
        private string GetModuleName(int index, out bool isCustomModule)
        {
            if (index < mRealModules.Count)
            {
                isCustomModule = false;
                return mRealModules[index];
            }
            if (index - mRealModules.Count < mCustomModules.Count)
            {
                isCustomModule = true;
                return mCustomModules[index - mRealModules.Count];
            }
            isCustomModule = false;
            return "";
        }

        public VTRackInfoProvider()
        {
            mRackSizes = new List<int>();
            mCustomModules = new List<string>();
            mMapping = new Dictionary<int, Tuple<int, int>>();
            mRealModules = new List<string>();
        }

        /// <summary>
        /// Keeps references to the given collections, so later Init or MakeValid calls clear and
        /// modify the caller's lists and dictionary.
        /// </summary>
        public VTRackInfoProvider(List<int> rackSizes, List<string> customModules, List<string> realModules, Dictionary<int, Tuple<int, int>> mapping)
        {
            mRackSizes = rackSizes;
            mCustomModules = customModules;
            mMapping = mapping;
            mRealModules = realModules;
        }


        public int GetNumberOfRacks()
        {
            return mRackSizes.Count;
        }

        /// <summary>
        /// Finds the module's combined index (real list first, then custom list offset by
        /// mRealModules.Count) and returns the rack index stored for it in mMapping. A name found
        /// in neither list yields rack 0.
        /// </summary>
        public int GetRackIndexOfModule(string moduleName)
        {
            int moduleIndex = -1;
            if (mRealModules.Contains(moduleName))
            {
                moduleIndex = mRealModules.IndexOf(moduleName);
            }
            else
            {
                int i = 0;
                foreach (string s in mCustomModules)
                {
                    if (s == moduleName)
                    {
                        moduleIndex = mRealModules.Count + i;
                        break;
                    }
                    i++;
                }
            }
            if (moduleIndex == -1)
            {
                return 0;
            }
            return mMapping[moduleIndex].Item1;
        }

        /// <summary>
        /// Scans every mapping entry whose rack index matches; slots with no mapped module stay
        /// null in the array. Real modules are looked up by name in the database, and custom ones
        /// get a placeholder of type Custom. Returns null for an index outside the known racks.
        /// </summary>
        public VTSingleRackInfo GetRackInfoByIndex(int index)
        {
            if (index < 0 || index >= mRackSizes.Count)
            {
                return null;
            }
            int rackSize = mRackSizes[index];
            var moduleInfos = new VTModuleInfo[rackSize];

            foreach (var pair in mMapping)
            {
                if (pair.Value.Item1 == index)
                {
                    int pos = pair.Key;
                    int posInRack = pair.Value.Item2;
                    bool hasCustomModule;
                    string moduleName = GetModuleName(pos, out hasCustomModule);
                    if (!hasCustomModule)
                    {
                        // The as-cast leaves the slot null if the database returns an object that
                        // is not a VTModuleInfo.
                        moduleInfos[posInRack] = CANoeBasedDatabase.Instance.GetInfoObjectByName(moduleName) as VTModuleInfo;
                    }
                    else
                    {
                        moduleInfos[posInRack] = new VTModuleInfo(moduleName, ModuleType.Custom, null, null, "", false, false);
                    }
                }
            }
            return new VTSingleRackInfo(index, mRackSizes[index], moduleInfos);
        }

        /// <summary>
        /// Expects the form produced by VTSingleRackInfo.Name, whose second word is the one-based
        /// rack number, so "Rack 2" resolves to index 1. Names that do not split into exactly two
        /// words return null.
        /// </summary>
        public VTSingleRackInfo GetRackInfoByName(string rackName)
        {
            string[] splitStrings = rackName.Split(' ');
            if (splitStrings.Length == 2)
            {
                string index = splitStrings[1];
                int indexValue = int.Parse(index) - 1;
                return GetRackInfoByIndex(indexValue);
            }
            return null;
        }

        /// <summary>
        /// Indices at or beyond the rack count return 0.
        /// </summary>
        public int GetRackSize(int index)
        {
            if (index >= mRackSizes.Count)
            {
                return 0;
            }
            return mRackSizes[index];
        }

        /// <summary>
        /// Resets all four collections, so previously parsed racks, custom modules and mapping are
        /// dropped. Only modules whose description maps to a known ModuleType are kept, in config
        /// order, which fixes their combined indices.
        /// </summary>
        public void InitFromRealData(IVTSConfig vtsConfig)
        {
            mRackSizes.Clear();
            mCustomModules.Clear();
            mMapping.Clear();
            mRealModules.Clear();

            for (uint i = 0; i < vtsConfig.ModuleConfig.ModuleList.Count; i++)
            {
                ModuleType type = DBUtilities.GetModuleTypeFromDescription(vtsConfig.ModuleConfig.ModuleList[i].CommonChannel.Description);
                if (type != ModuleType.Unknown)
                {
                    mRealModules.Add(vtsConfig.ModuleConfig.ModuleList[i].CommonChannel.Name);
                }
            }
        }

        /// <summary>
        /// Real modules are loaded first because serialized mapping keys count from after them. A
        /// parse failure is swallowed, but entries parsed before the failure remain, and IsValid
        /// can detect the resulting inconsistent state.
        /// </summary>
        public void InitFromSerializedDataAndRealData(string serializedData, IVTSConfig vtsConfig)
        {
            InitFromRealData(vtsConfig);
            try
            {
                ParseData(serializedData);
            }
            catch (Exception)
            {
                // nop, just not use the stored serialized info
            }
        }

        /// <summary>
        /// Valid means one mapping entry per real and custom module, no two entries on the same
        /// rack slot, no rack holding more entries than its size, and real modules placed in
        /// increasing rack and slot order.
        /// </summary>
        public bool IsValid()
        {
            if (mMapping.Count != (mRealModules.Count + mCustomModules.Count))
            {
                return false;
            }
            var checkNoDoubleEntries = new List<string>();
            foreach (var pair in mMapping)
            {
                // Rack and slot are joined as text for duplicate detection; rack 1 slot 3 gives
                // "1_3".
                string s = pair.Value.Item1 + "_" + pair.Value.Item2;
                if (checkNoDoubleEntries.Contains(s))
                {
                    return false;
                }
                checkNoDoubleEntries.Add(s);
            }

            for (int i = 0; i < mRackSizes.Count; i++)
            {
                int moduleCount = mMapping.Where((n) => n.Value.Item1 == i).Count();
                if (moduleCount > mRackSizes[i])
                {
                    return false;
                }
            }

            // heuristically check for false ordering, eg 2 3 0 6 8 ...
            if (mRealModules.Count > 2)
            {
                // Each real module i must sit after module i-1, either on a later rack or on the
                // same rack at a higher slot; (0,3) followed by (0,2) fails. This check only runs
                // with more than two real modules.
                for (int i = 1; i < mRealModules.Count; i++)
                {
                    if ((mMapping[i].Item1 < mMapping[i - 1].Item1) ||
                        ((mMapping[i].Item1 == mMapping[i - 1].Item1) && (mMapping[i].Item2 <= mMapping[i - 1].Item2)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Discards the existing mapping and assigns all modules, real then custom, to consecutive
        /// slots, filling racks in order.
        /// </summary>
        public void MakeValid()
        {
            mMapping.Clear();
            int totalSize = mRealModules.Count + mCustomModules.Count;
            int backup;
            // Adds 12-slot racks until total capacity covers all modules. For 30 modules and an
            // existing rack of 8, 22 are missing, so two racks are added (22, then 10, then -2
            // stops).
            for (backup = totalSize - mRackSizes.Sum(); backup > 0; backup -= 12)
            {
                mRackSizes.Add(12);
            }

            int count = 0;
            int rackIndex = 0;
            int rackPos = 0;
            for (int i = 0; i < totalSize; i++)
            {
                mMapping.Add(count, new Tuple<int, int>(rackIndex, rackPos));
                count++;
                rackPos++;
                // Once the current rack's size is reached, placement continues at slot 0 of the
                // next rack.
                if (rackPos >= mRackSizes[rackIndex])
                {
                    rackPos = 0;
                    rackIndex++;
                }
            }
        }

        /// <summary>
        /// Splits on ';' and dispatches each piece by its prefix; unrecognized and empty pieces,
        /// such as the one after the trailing ';', are skipped. Entries are appended to the
        /// existing collections, so a repeated mapping key throws from Dictionary.Add, and the
        /// caller catches that.
        /// </summary>
        private void ParseData(string serializedData)
        {
            string[] strings = serializedData.Split(';');

            // sort all the entries in datastructures we can use directly in the class
            foreach (var s in strings)
            {
                if (s.StartsWith("rack"))
                {
                    int size = ParseRackSize(s);
                    mRackSizes.Add(size);

                }
                else if (s.StartsWith("module"))
                {
                    string name;
                    ParseModuleInfos(s, out name);
                    mCustomModules.Add(name);
                }
                else if (s.StartsWith("mapping"))
                {
                    int key, val1, val2;
                    ParseMappingInfos(s, out key, out val1, out val2);
                    mMapping.Add(key, new Tuple<int, int>(val1, val2));
                }
            }
        }

        /// <summary>
        /// Reads three comma-separated integers between the first '[' and the following ']';
        /// "mapping[5,1,2]" yields key 5, rack 1, slot 2.
        /// </summary>
        private static void ParseMappingInfos(string s, out int key, out int val1, out int val2)
        {
            s = s.Substring(s.IndexOf('[') + 1);
            s = s.Substring(0, s.IndexOf(']'));
            string[] vals = s.Split(',');
            key = int.Parse(vals[0]);
            val1 = int.Parse(vals[1]);
            val2 = int.Parse(vals[2]);
        }

        /// <summary>
        /// The name is the text between the first '[' and the first ']' after it.
        /// </summary>
        private static void ParseModuleInfos(string s, out string name)
        {
            s = s.Substring(s.IndexOf('[') + 1);
            s = s.Substring(0, s.IndexOf(']'));
            name = s;
        }

        private static int ParseRackSize(string s)
        {
            s = s.Substring(s.IndexOf('[') + 1);
            s = s.Substring(0, s.IndexOf(']'));
            int size = int.Parse(s);
            return size;
        }

        /// <summary>
        /// Writes racks, then custom modules, then mapping entries, each ending in ';', as in
        /// "rack[12];module[X];mapping[0,0,0];". Real modules are not written, because they are
        /// rebuilt from the config on load.
        /// </summary>
        public string Serialize()
        {
            string s = "";
            foreach (int i in mRackSizes)
            {
                s += string.Format("rack[{0}];", i);
            }
            foreach (var n in mCustomModules)
            {
                s += string.Format("module[{0}];", n);
            }
            foreach (var pair in mMapping)
            {
                s += string.Format("mapping[{0},{1},{2}];", pair.Key, pair.Value.Item1, pair.Value.Item2);
            }
            return s;
        }
    }
}
