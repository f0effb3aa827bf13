/*
 * Works out which language folder holds the help files. GetCountryCode reads the code once,
 * following vcustom.ini to a settings folder and then reading vector.ini there, and caches the
 * result. GetHelpPath appends that code to a Help folder under the parent of the application
 * directory and falls back to code "01".
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Numeric help identifiers, 0–10 and 1000–1002. The private constructor prevents instances.
    /// </summary>
    public class HelpIDs
    {
        private HelpIDs()
		{
		}

        public static int DIALOG_CONTROL_SETTINGS = 0;
        public static int DIALOG_DEFAULT_CONTROL_SETTINGS = 1;
        public static int DIALOG_GRID_SETTINGS = 2;
        public static int PROPERTY_GRID = 3;
        public static int TOOLBOX = 4;
        public static int OUTPUT_WINDOW = 5;
        public static int SYMBOL_EXPLORER = 6;
        public static int DIALOG_MULTISYMBOL_SELECTION = 7;
        public static int DIALOG_PANEL_SETTINGS = 8;
        public static int SYMBOLSELECTION_DIALOG = 9;
        public static int PANELOVERVIEW = 10;

        public static int DIALOG_CONTROL_ALARM_STATES = 1000;
        public static int DIALOG_CONTROL_PANEL_CONTROL = 1001;
        public static int DIALOG_CONTROL_SWITCH_VALUES = 1002;
    }

	public class HelpUtilities
    {
        #region Data Members
        private static string mCountryCode = "";
        #endregion

        public static string GetCountryCode()
        {
            if (mCountryCode == "")
            {
                // The code is set to "01" before the ini reads. If a read throws, "01" stays
                // cached, and because it is no longer empty, later calls return it without
                // retrying.
                mCountryCode = "01";

                string dividedPath = 
                    Directory.GetParent(Application.StartupPath).FullName;

                string iniFullFilePath = Path.Combine(dividedPath, "vcustom.ini");
                // An empty SettingsFolder makes Path.Combine yield just "vector.ini", which
                // resolves against the current directory.
                string workspacPath = IniFileCore.GetSafePrivateProfileString("UserSelection", "SettingsFolder", "", iniFullFilePath);
                
                string languageIniPath = Path.Combine(workspacPath, "vector.ini");
                mCountryCode = IniFileCore.GetSafePrivateProfileString("Language", "Country", "01", languageIniPath);
            }

            return mCountryCode;
        }

        public static string GetHelpPath(string countryCode)
        {
            string helpPath = "";
            try
            {
                helpPath = Directory.GetParent(Application.StartupPath).FullName;
                helpPath = Path.Combine(helpPath, "Help");

                // The code is appended to the folder name rather than combined as a path. For code
                // "49", the method tries ...\Help49, and if that is missing it returns ...\Help01
                // without checking that it exists.
                if (Directory.Exists(helpPath + countryCode))
                {
                    helpPath = helpPath + countryCode;
                }
                else
                {
                    helpPath = helpPath + "01"; //"01" = base directory
                }

                return helpPath;
            }
            catch (Exception)
            {
                // Covers failures such as GetParent returning null for a root startup directory.
                return "";
            }
        }
    }
}
