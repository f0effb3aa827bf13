using System;
using System.Runtime.Serialization;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
    /// <summary>
    /// This class provides the GUI Settings.
    /// </summary>
    public sealed class GuiSettingsProvider
    {

        /// <summary>
        /// Size of the code gen area
        /// </summary>
        public int CodeGenAreaSize { get; set; }

        /// <summary>
        /// Boolean if the CodeGen area has an expanded state
        /// </summary>
        public bool IsCodeGenAreaExpanded { get; set; }

        /// <summary>
        /// navigation area is expanded
        /// </summary>
        public bool IsNavigationAreaExpanded { get; set; }
        /// <summary>
        /// sidebar area is expanded
        /// </summary>
        public bool IsSidebarAreaExpanded { get; set; }

        /// <summary>
        /// This property contains the string path of the last selected tree node
        /// </summary>
        public string LastSelectedTreeNode { get; set; }

        /// <summary>
        /// this holds the index of the top index of the last selected tree node
        /// </summary>
        public int LastTreeNodeTopIndex { get; set; }

        /// <summary>
        /// the currently chosen size of the navigation area
        /// </summary>
        public int NavigationAreaSize { get; set; }

        /// <summary>
        /// the current setting for the size of the sidebar
        /// </summary>
        public int SidebarAreaSize { get; set; }

        /// <summary>
        /// The current splitter position
        /// </summary>
        public int SidebarSplitterPos { get; set; }

        /// <summary>
        /// Creates the settings with their default values
        /// </summary>
        public GuiSettingsProvider()
        {
            // Start from the same values ApplyDefaults sets, so LoadSettings has a fallback for
            // every key it cannot read.
            ApplyDefaults();
        }

        /// <summary>
        /// This Method applies the default settings
        /// </summary>
        public void ApplyDefaults()
        {
            NavigationAreaSize = 180;
            IsNavigationAreaExpanded = true;
            SidebarAreaSize = 210;
            IsSidebarAreaExpanded = true;
            SidebarSplitterPos = 130;
            CodeGenAreaSize = 140;
            IsCodeGenAreaExpanded = false;
            LastSelectedTreeNode = "";
            LastTreeNodeTopIndex = 0;
        }

        /// <summary>
        /// Loads the GUI settings from the serialization info
        /// </summary>
        /// <param name="si">the serialization info</param>
        public void LoadSettings(SerializationInfo si)
        {

            // Each value falls back to its current value, so keys missing from older saved data
            // keep their defaults. The key strings must match those in SaveSettings exactly, or
            // the saved value is silently ignored.
            NavigationAreaSize = TryGetInt32(si, "NavigationAreaSize", NavigationAreaSize);
            IsNavigationAreaExpanded = TryGetBool(si, "IsNavigationAreaExpanded", IsNavigationAreaExpanded);
            SidebarAreaSize = TryGetInt32(si, "SidebarAreaSize", SidebarAreaSize);
            IsSidebarAreaExpanded = TryGetBool(si, "IsSidebarAreaExpanded", IsSidebarAreaExpanded);
            SidebarSplitterPos = TryGetInt32(si, "SidebarSplitterPos", SidebarSplitterPos);
            CodeGenAreaSize = TryGetInt32(si, "CodeGenAreaSize", CodeGenAreaSize);
            IsCodeGenAreaExpanded = TryGetBool(si, "IsCodeGenAreaExpanded", IsCodeGenAreaExpanded);
            LastSelectedTreeNode = TryGetString(si, "LastSelectedTreeNode", LastSelectedTreeNode);
            LastTreeNodeTopIndex = TryGetInt32(si, "LastTreeNodeTopIndex", LastTreeNodeTopIndex);

        }

        /// <summary>
        /// Saves the GUI settings to the serialization info
        /// </summary>
        /// <param name="si">the serialization info</param>
        public void SaveSettings(SerializationInfo si)
        {
            // Renaming any key here without changing LoadSettings makes saved settings unreadable,
            // and they silently revert to defaults.
            si.AddValue("NavigationAreaSize", NavigationAreaSize);
            si.AddValue("IsNavigationAreaExpanded", IsNavigationAreaExpanded);
            si.AddValue("SidebarAreaSize", SidebarAreaSize);
            si.AddValue("IsSidebarAreaExpanded", IsSidebarAreaExpanded);
            si.AddValue("SidebarSplitterPos", SidebarSplitterPos);
            si.AddValue("CodeGenAreaSize", CodeGenAreaSize);
            si.AddValue("IsCodeGenAreaExpanded", IsCodeGenAreaExpanded);
            si.AddValue("LastSelectedTreeNode", LastSelectedTreeNode);
            si.AddValue("LastTreeNodeTopIndex", LastTreeNodeTopIndex);
        }


        /// <summary>
        /// SerializationInfo getters throw when the name is absent or the stored value cannot be
        /// converted. The catch-all turns any such failure into the supplied default, so a partial
        /// or damaged entry never aborts loading.
        /// </summary>
        private  static bool TryGetBool(SerializationInfo si, string name, bool defaultValue)
        {
            try
            {
                return si.GetBoolean(name);
            }
            catch
            {
                return defaultValue;
            }
        }


        /// <summary>
        /// Same fallback rule as TryGetBool, for Int32 values.
        /// </summary>
        private static int TryGetInt32(SerializationInfo si, string name, int defaultValue)
        {
            try
            {
                return si.GetInt32(name);
            }
            catch
            {
                return defaultValue;
            }
        }


        /// <summary>
        /// Same fallback rule as TryGetBool, for string values.
        /// </summary>
        private static string TryGetString(SerializationInfo si, string name, string defaultValue)
        {
            try
            {
                return si.GetString(name);
            }
            catch
            {
                return defaultValue;
            }
        }

    }
}
