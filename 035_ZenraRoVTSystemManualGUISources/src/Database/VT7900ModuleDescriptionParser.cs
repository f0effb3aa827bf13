/*
 * Adds module and channel values to a VTModuleInfo by reading the XML module description whose
 * module element carries the same MDID. InitVT7900FromModuleDescription is the entry point: it
 * picks the description file, streams it, and builds a VTValueInfo for each named readValue or
 * writeValue element, with the data type taken from GetDataType. A read value is skipped when the
 * vtcfg file marks it inactive for that module; write values bypass that check. Each helper opens
 * its own XmlTextReader, so the vtcfg file is scanned again from the start for every read value.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ZenraRo.VTSystem.Common;

using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;


namespace ZenraRo.VTSystem.ManualGUI.Sources.Database
{
    public class VT7900ModuleDescriptionParser
    {

        /// <summary>
        /// Returns false only when the module element with this MDID holds a value element whose id
        /// equals valueID as a hex number and whose active attribute is not exactly "true". An
        /// unknown module or an absent id gives true. Because ids are compared as numbers, "1a" and
        /// "001A" match.
        /// </summary>
        private static bool CheckIfValueIsActivatedInVtcfg(string vtcfgFileName, string valueID, string moduleID)
        {
            // Both ids are parsed by Convert.ToInt32, so they must fit in 32 bits or an
            // OverflowException is thrown.
            System.Int64 reqValueID = Convert.ToInt32(valueID, 16);
            XmlReader vtcfg = new XmlTextReader(vtcfgFileName) { XmlResolver = null };
            while (vtcfg.Read())
            {
                if (vtcfg.Name == "module" && vtcfg.NodeType == XmlNodeType.Element)
                {
                    string curMdid = vtcfg.GetAttribute("MDID");
                    if (curMdid == moduleID)
                    {
                        while (vtcfg.Read())
                        {
                            if (vtcfg.Name == "value" && vtcfg.NodeType == XmlNodeType.Element)
                            {
                                System.Int64 curValueID = Convert.ToInt32(vtcfg.GetAttribute("id"), 16);
                                bool curValueActive = vtcfg.GetAttribute("active") == "true";
                                if (curValueID == reqValueID)
                                {
                                    if (curValueActive != true)
                                    {
                                        return (false);
                                    }
                                }
                            }
                            // Any later node named module, either this module's end tag or the
                            // next module, stops the search with true; an active match does not
                            // return early and also ends up here.
                            if (vtcfg.Name == "module") return (true);
                        }
                    }
                }
            }
            return (true);
        }

        /// <summary>
        /// Opens each candidate file in turn and returns the path of the first one containing a
        /// module element whose MDID matches exactly. If nothing matches, including for an empty
        /// list, it returns an empty string, which is what the caller tests for.
        /// </summary>
        private static string FindCorrectModuleDescriptionForMDID(IEnumerable<string> descriptions, string mdid)
        {
            foreach (string curDescription in descriptions)
            {
                XmlReader reader = new XmlTextReader(curDescription) { XmlResolver = null };
                while (reader.Read())
                {
                    if (reader.Name == "module" && reader.NodeType == XmlNodeType.Element)
                    {
                        string curMdid = reader.GetAttribute("MDID");
                        if (curMdid == mdid)
                        {
                            return curDescription;
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Reads forward on the caller's reader to the next dataType element, then steps two nodes
        /// in to reach the first value element and classifies it. A bitLength of 1 gives Boolean;
        /// otherwise floatInput false gives Integer and true gives Double. For example, bitLength
        /// 16 with floatInput true gives Double, and bitLength 8 with floatInput false gives
        /// Integer. Missing attributes, or reaching the end with no dataType, give Double.
        /// </summary>
        private static SVValueType GetDataType(XmlReader reader)
        {
            while (reader.Read())
            {
                if (reader.Name == "dataType" && reader.NodeType == XmlNodeType.Element)
                {
                    // enter the "dataFormat" element
                    reader.Read();

                    // go to first value element
                    reader.Read();
                    string bitLengthStr = reader.GetAttribute("bitLength");
                    string floatInput = reader.GetAttribute("floatInput");
                    string floatInputStr2 = reader.GetAttribute("floatInput"); // VT7882 has a different format
                    if (bitLengthStr == null || (floatInput == null && floatInputStr2 == null)) break;
                    // Int32.Parse and bool.Parse throw on text they cannot read; bool.Parse
                    // accepts "true" or "false" in any letter case.
                    int bitLength = Int32.Parse(bitLengthStr);
                    bool isFloat = false;
                    if (floatInput != null) isFloat = bool.Parse(floatInput);
                    if (floatInputStr2 != null) isFloat = bool.Parse(floatInputStr2);
                    if (bitLength == 1)
                    {
                        return SVValueType.Boolean;
                    }
                    else if (!isFloat)
                    {
                        return SVValueType.Integer;
                    }
                    return SVValueType.Double;
                }
            }
            return SVValueType.Double;
        }

        public static void InitVT7900FromModuleDescription(VTModuleInfo module, List<string> moduleDescriptions, string vtcfgFileName)
        {

            // MDID of the most recent module element in the description file, used for the vtcfg
            // lookups of the values that follow it.
            string curMDID = "";
            string descriptionFileName = FindCorrectModuleDescriptionForMDID(moduleDescriptions, module.MDID);

            // If no description matches this MDID, the module is left unchanged.
            if (string.IsNullOrEmpty(descriptionFileName)) return;

            XmlReader reader = new XmlTextReader(descriptionFileName) { XmlResolver = null };

            while (reader.Read())
            {

                // set module MDID
                if (reader.Name == "module" && reader.NodeType == XmlNodeType.Element)
                {
                    curMDID = reader.GetAttribute("MDID");
                }

                if (reader.Name == "readValue" || reader.Name == "writeValue")
                {
                    // Read in Values

                    if (reader.NodeType == XmlNodeType.Element) // to not treat the closing readValue-tag as another value
                    {
                        bool isReadValue = reader.Name == "readValue";
                        string valueName = reader.GetAttribute("name");
                        string channelNo = reader.GetAttribute("channelNo");
                        string valueID = reader.GetAttribute("id");

                        // Module value
                        if (valueName != null && channelNo == null)
                        {
                            // continue moves on to the next node, so an inactive read value adds
                            // nothing to the module.
                            if (isReadValue && !CheckIfValueIsActivatedInVtcfg(vtcfgFileName, valueID, curMDID)) continue;
                            // GetDataType advances this same reader to the dataType inside the
                            // value, so the outer loop resumes after that point; the attributes
                            // above are therefore read before the call.
                            VTValueInfo moduleValueInfo = new VTValueInfo(module.Name, valueName, GetDataType(reader), isReadValue);
                            module.AddValue(moduleValueInfo);

                        }

                        // Channel value
                        if (valueName != null && channelNo != null)
                        {
                            if (isReadValue && !CheckIfValueIsActivatedInVtcfg(vtcfgFileName, valueID, curMDID)) continue;
                            // channelNo counts from 1 while Channels is indexed from 0, so "3"
                            // maps to Channels[2]. The value must lie between 1 and the channel
                            // count.
                            int ch = Int32.Parse(channelNo) - 1;
                            string channelName = module.Channels[ch].Name;

                            // this expects <module>.<modulename>.ch?.<valuename>
                            VTValueInfo newValueInfo = new VTValueInfo(channelName, valueName, GetDataType(reader), isReadValue); 
                            module.Channels[ch].AddValue(newValueInfo);
                        }
                    }
                }
            }
        }
    }
}
