/*
 * Turns raw start-state field names into the labels, units and enum value names shown in the PDF.
 * It also decides which start-state properties are hidden for a given channel type and channel
 * index. Three static tables are parsed from embedded resource text the first time LazyInit runs,
 * and every public method calls LazyInit before reading them, so callers need no setup step. After
 * that, all calls share the same tables for the rest of the process. StartStatePageGenerator
 * combines GetMetaDataType with the enum, unit and alternate-name lookups to format each table
 * cell.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources;

namespace ZenraRo.VTSystem.ManualGUI.Sources.DocGen.PDF
{
    class PDFMetaDataProvider
    {

        #region StartStateETCSelect
        /// <summary>
        /// Maps a real field name to its (alternate name, unit) pair; it stays null until LazyInit
        /// fills it.
        /// </summary>
        static Dictionary<string, Tuple<string, string>> _altNameAndUnitsDict = null;
        /// <summary>
        /// Maps a field name, or a field name with a channel type's text appended, to its enum
        /// value names, indexed by the raw integer value.
        /// </summary>
        static Dictionary<string, string[]> _enumsDict = null;

        #region exceptions
        /// <summary>
        /// One hiding rule: the listed properties are hidden for channels of ChType whose
        /// zero-based index lies in MinChannel..MaxChannel inclusive.
        /// </summary>
        struct HidingInfo
        {
            public string ChType;
            public int MinChannel;
            public int MaxChannel;
            public string[] HiddenProps;
        }
        static List<HidingInfo> _hidingInfo = null;
        #endregion
        
        /// <summary>
        /// Falls back to the field name itself when no alternate name is registered.
        /// </summary>
        public static string GetAltNameForField(string fieldName)
        {
            LazyInit();

            if (_altNameAndUnitsDict.ContainsKey(fieldName))
            {
                return _altNameAndUnitsDict[fieldName].Item1;
            }

            return fieldName;
        }

        public static string GetEnumValueName(string fieldName, int enumIndex, ChannelType type)
        {
            LazyInit();

            // Any negative index is reported as unset before the tables are consulted.
            if (enumIndex < 0)
            {
                return "Not set";
            }

            string[] enumVals = null;
            // An entry under the plain field name wins over a type-specific one; the type-specific
            // key is the field name followed by the ToString text of type.
            if (_enumsDict.ContainsKey(fieldName))
            {
                enumVals = _enumsDict[fieldName];
            }
            else if (_enumsDict.ContainsKey(fieldName + type))
            {
                enumVals = _enumsDict[fieldName + type];
            }

            // Falls back to the number in invariant digits when the index is past the end of the
            // list or the field has no list, e.g. index 7 with three names gives "7".
            if (enumVals != null && enumIndex < enumVals.Length)
            {
                return enumVals[enumIndex];
            }

            return enumIndex.ToString(CultureInfo.InvariantCulture);
        }

        public static PDFMetaDataType GetMetaDataType(string fieldName, ChannelType type)
        {
            LazyInit();

            // A field listed in both tables is classed as Simple, because the alternate-name table
            // is checked first.
            if (_altNameAndUnitsDict.ContainsKey(fieldName))
            {
                return PDFMetaDataType.Simple;
            }

            if (_enumsDict.ContainsKey(fieldName) || _enumsDict.ContainsKey(fieldName + type))
            {
                return PDFMetaDataType.Enum;
            }

            return PDFMetaDataType.Unknown;
        }

        public static string GetUnitForField(string fieldName)
        {
            LazyInit();

            // Unknown fields get an empty unit.
            if (!_altNameAndUnitsDict.ContainsKey(fieldName))
            {
                return "";
            }

            return _altNameAndUnitsDict[fieldName].Item2;
        }

        static void LazyInit()
        {
            if (_altNameAndUnitsDict == null)
            {
                _altNameAndUnitsDict = new Dictionary<string, Tuple<string, string>>();
                var str = Properties.Resources.PDFStartStateInfo;

                // After tabs and carriage returns are removed, each line has the form
                // key=RealName;key=AltName;key=Unit, and only the text after '=' in the first
                // three parts is kept, so "F=Speed;A=Vel;U=mm" maps Speed to (Vel, mm). A repeated
                // real name makes Dictionary.Add throw.
                var lines = str.Split('\n');
                foreach (var line in lines)
                {
                    var l = line.Replace("\t", "");
                    l = l.Replace("\r", "");

                    var keyVal = l.Split(';');

                    var realName = keyVal[0].Split('=')[1];
                    var altName = keyVal[1].Split('=')[1];
                    var unit = keyVal[2].Split('=')[1];
          
                    _altNameAndUnitsDict.Add(realName, new Tuple<string, string>(altName, unit));
                }
            }

            if (_enumsDict == null)
            {
                _enumsDict = new Dictionary<string, string[]>();
                var str = Properties.Resources.PDFEnumInfo;
                var lines = str.Split('\n');
                foreach (var line in lines)
                {
                    // The key is everything before the first '='. The values are the
                    // comma-separated text between the first '{' and the following '}', so
                    // "Mode={Off,On}" gives Mode → [Off, On]; the trailing carriage return falls
                    // outside the braces and is dropped, while spaces are not trimmed.
                    var key = line.Split('=')[0];
                    var valueStr = line.Substring(line.IndexOf('{')+1);
                    valueStr = valueStr.Substring(0, valueStr.IndexOf('}'));
                    var val = valueStr.Split(',');

                    _enumsDict.Add(key, val);
                }
            }

            if (_hidingInfo == null)
            {
                _hidingInfo = new List<HidingInfo>();
                var str = Properties.Resources.PDFHiddenProperties;
                var lines = str.Split('\n');
                foreach (var line in lines)
                {
                    // Lines of the form ChType[Min-Max]=Prop1,Prop2 become hiding rules; lines
                    // that don't match, such as empty ones, are skipped.
                    var match = Regex.Match(line, @"(?<ChType>.*)\[(?<Min>.*)-(?<Max>.*)\]=(?<Props>.*)");
                    if (!match.Success)
                    {
                        continue;
                    }

                    var chType = match.Groups["ChType"].ToString();
                    var minCh = match.Groups["Min"].ToString();
                    var maxCh = match.Groups["Max"].ToString();
                    var props = match.Groups["Props"].ToString().Replace("\r", "");
                    
                    // Channel numbers in the resource are one-based and stored zero-based, so
                    // [1-4] covers indices 0 to 3.
                    _hidingInfo.Add(new HidingInfo
                    {
                        ChType = chType,
                        MinChannel = Convert.ToInt32(minCh)-1,
                        MaxChannel = Convert.ToInt32(maxCh)-1,
                        HiddenProps = props.Split(',')
                    });
                }
            }
        }

        /// <summary>
        /// Returns false as soon as one rule matches the type name, contains the index and lists
        /// the property; when no rule matches, the property is shown.
        /// </summary>
        public static bool ShouldPropertyBeShownInStartState(string propName, ChannelType chType, int chIndex)
        {
            LazyInit();
            foreach (var entry in _hidingInfo)
            {
                if (entry.ChType == chType.ToString() && chIndex >= entry.MinChannel && chIndex <= entry.MaxChannel && entry.HiddenProps.Contains(propName))
                {
                    return false;                    
                }
            }
            
            return true;
        }
        #endregion
    }
}
