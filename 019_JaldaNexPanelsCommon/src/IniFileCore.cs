/*
 * Reads integer and string values from INI files through the Win32 profile functions, falling back
 * to the caller's default whenever the native call throws.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Get current IniFile Package Core
    /// </summary>
    public class IniFileCore
    {
        #region Win32 Api

        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileInt(string lpAppName, string lpKeyName,
            int nDefault, string lpFileName);

        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName,
            string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        #endregion

        #region Public Static Methods

        public static int GetSafePrivateProfileInt(string sectionName, string keyName, int defaultValue, string fileName)
        {
            int result = defaultValue;

            try
            {
                // The Win32 call itself returns nDefault when the section or key is missing, and
                // its unsigned result is cast to int.
                result = (int)GetPrivateProfileInt(sectionName, keyName, defaultValue, fileName);
            }
            catch (Exception)
            {
            }

            return result;
        }

        public static string GetSafePrivateProfileString(string sectionName, string keyName, string defaultValue, string fileName)
        {
            string result = defaultValue;

            try
            {
                // The buffer holds 500 characters, so the Win32 function truncates longer values
                // to 499 characters plus the terminator.
                StringBuilder returnedValue = new StringBuilder(500);
                // The returned character count is ignored, and the builder's text becomes the
                // result.
                GetPrivateProfileString(sectionName, keyName, defaultValue, returnedValue, (uint)returnedValue.Capacity, fileName);
                result = returnedValue.ToString();
            }
            catch (Exception)
            {
            }

            return result;
        }

        #endregion
    }
}
