/*
 * Reads and writes INI values through the Windows kernel32 private-profile functions. Integer and
 * boolean writes turn the value into text and pass it to WriteString, and boolean reads parse the
 * string that ReadString returns. GetSections and GetKeys read the file line by line as plain text
 * instead. GetSections returns the section names that parse as unsigned integers. GetKeys returns
 * the key names inside one section that start with a given prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace JaldaNex.MOST.SystemViewer.IniFile
{
    internal class IniFileUtils
    {
        // Declare all Dll external functions
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern int WritePrivateProfileString(string section, string key, string val,string filePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key,string def,
                                                            StringBuilder retVal,int size,string filePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileInt")]
        private static extern int GetPrivateProfileInt(string section, string key, int value, string filePath);

        public static bool WriteString(string section, string key, string value, string pathFileName)
        {
            // WritePrivateProfileString returns nonzero on success, so the result is turned into a
            // bool.
            return WritePrivateProfileString(section, key, value, pathFileName) != 0;
        }

        public static bool WriteInteger(string section, string key, long value, string pathFileName)
        {
            return WriteString(section, key, value.ToString(), pathFileName);
        }

        public static bool WriteBoolean(string section, string key, bool value, string pathFileName)
        {
            // bool.ToString writes "True" or "False", which ReadBoolean's Convert.ToBoolean parses
            // back.
            return WriteString(section, key, value.ToString(), pathFileName);
        }

        public static string ReadString(string section, string key, string def, string pathFileName)
        {
            // The value is read into a 255-character buffer, so longer values come back truncated.
            StringBuilder strBuilder = new StringBuilder(255);
            // The return count is ignored. When the key is missing, the buffer holds def instead.
            GetPrivateProfileString(section, key, def, strBuilder, 255, pathFileName);
            return strBuilder.ToString();
        }

        public static int ReadInteger(string section, string key, int value, string PathFileName)
        {
            // GetPrivateProfileInt returns value when the key is missing.
            return GetPrivateProfileInt(section, key, value, PathFileName);
        }

        public static bool ReadBoolean(string section, string key, bool def, string pathFileName)
        {
            // Convert.ToBoolean accepts only "true" or "false", in any case. Any other stored text
            // throws a FormatException to the caller.
            return Convert.ToBoolean(ReadString(section, key, def.ToString(), pathFileName));
        }

        public static List<string> GetSections(string pathFileName)
        {
            List<string> sections = new List<string>();
            using (StreamReader reader = new StreamReader(pathFileName))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // A line counts as a header only when it begins with '[' and ends with ']'.
                    // Headers with leading spaces or trailing text are skipped.
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        string section = line.Substring(1, line.Length - 2);
                        try
                        {
                            // The conversion is used only as a test. Non-numeric, empty or
                            // out-of-range names throw, and the empty catch drops them. For
                            // example, "[12]" is kept and "[General]" is not.
                            Convert.ToUInt32(section);
                            sections.Add(line.Substring(1, line.IndexOf("]") - 1));
                        }
                        catch
                        { }
                    }
                }
            }
            return sections;
        }

        public static List<string> GetKeys(string section, string key, string pathFileName)
        {
            List<string> keys = new List<string>();
            using (StreamReader reader = new StreamReader(pathFileName))
            {
                string line;
                // found is true while the lines being read lie inside the requested section. A
                // repeated header for the same section turns collection back on.
                bool found = false;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line == "[" + section + "]")
                    {
                        found = true;
                    }

                    // A later header of any other section ends the section.
                    if (line.StartsWith("[") && line.EndsWith("]") && (line != "[" + section + "]"))
                    {
                        found = false;
                    }

                    // The key is matched as a prefix. For example, key "FBlock" matches both
                    // "FBlock1=..." and "FBlock2=...".
                    if (found && line.StartsWith(key))
                    {
                        // Only the text before the first '=' is returned.
                        keys.Add(line.Substring(0, line.IndexOf("=")));
                    }
                }
            }
            return keys;
        }
    }

}
