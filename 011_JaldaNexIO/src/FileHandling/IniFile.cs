using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using JaldaNex.IO.IOCab;

namespace JaldaNex.IO.FileHandling
{
    /// <summary>
    /// Thin wrapper over the Win32 private-profile API for one INI file, whose path is fixed at
    /// construction.
    /// </summary>
    public class IniFile
    {
        public string path;

        [DllImport("kernel32.dll")]
        static extern uint GetPrivateProfileSection(string lpAppName, IntPtr lpReturnedString, uint nSize, string lpFileName);
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        public IniFile(string INIPath)
        {
            path = INIPath;

            // Fails early so later reads never silently fall back to empty defaults for a missing
            // file.
            if (!File.Exists(path))
                throw new FileNotFoundException("Could not find file \"" + path + "\"");
        }

        /// <summary>
        /// Keeps only the text before the first space or semicolon, so "5000 ; comment" yields
        /// "5000" and " 5" yields "".
        /// </summary>
        private string CleanUpString(string s)
        {
            if (s == "")
                return "";

            string[] splitted = s.Split(' ',';');
            return splitted[0];
        }

        public bool DoesSectionExist(string Section)
        {
            uint MAX_BUFFER = 32767;

            // Allocate memory in unmanaged memory
            IntPtr pReturnedString = Marshal.AllocCoTaskMem((int)MAX_BUFFER * sizeof(char));            

            uint bytesReturned;
            try
            {
                // Only 255 characters are requested although the buffer holds 32767, which is
                // enough because only a nonzero count matters here.
                bytesReturned = GetPrivateProfileSection(Section, pReturnedString, 255, path);
            }
            finally
            {
                Marshal.FreeCoTaskMem(pReturnedString);
            }
            // A count of zero means the section is absent or has no keys, and both are treated as
            // missing.
            if (bytesReturned == 0)
                return false;

            return true;
        }
        /// <summary>
        /// Reads the value of a specified key in a specified section.
        /// </summary>
        /// <param name="key">Key containing the value to read.</param>
        /// <param name="Section">Section containing the key.</param>
        /// <returns>The value of the specified key.</returns>
        public string IniReadValue(string Section, string Key)
        {

            StringBuilder temp = new StringBuilder(255);
            // An absent key yields the empty default, which callers test with != "" to keep their
            // existing value.
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, path);
            string s = temp.ToString();
            s = CleanUpString(s);            
            return s;

        }
        /// <summary>
        /// Writes a value to a specified key in a specified section.
        /// </summary>
        /// <param name="key">Key in which to write the value.</param>
        /// <param name="value">Value to write.</param>
        /// <param name="Section">Section to write in.</param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, path);
        }
    }
}
