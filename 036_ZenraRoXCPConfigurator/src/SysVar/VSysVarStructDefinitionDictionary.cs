using System.Collections.Generic;

namespace ZenraRo.XCPConfigurator.SysVar
{
    /// <summary>
    /// Internal helper class to administrate struct definitions
    /// </summary>
    internal class VSysVarStructDefinition
    {
        #region Member Variables

        private List<string> mSVAxisMemberNameList;
        private string       mSVDataMemberName;
        private uint         mBitCount;

        private VSysVar mSysVar;

        #endregion

        /// <summary>
        /// The struct names are derived from the sysvar on each access, so they follow later
        /// renames of it.
        /// </summary>
        public VSysVarStructDefinition(VSysVar sysVar)
        {
            mSysVar = sysVar;
            mSVAxisMemberNameList = new List<string>();
            mSVDataMemberName = string.Empty;
            mBitCount = 0;
        }

        /// <summary>
        /// Returns the Struct Definition Name of the given sysvar
        /// </summary>
        public static string GetStructDefinitionName(VSysVar sysVar)
        {
            // For a sysvar named "Speed" this gives "Speed_Type".
            return sysVar.SVName + "_Type";
        }

        /// <summary>
        /// Returns the Struct Definition Handle of the given sysvar
        /// </summary>
        public static string GetStructDefinitionHandle(VSysVar sysVar)
        {
            // With namespace "Ecu" and name "Speed" the handle is "Ecu::Speed_Type".
            return sysVar.SVNameSpace + "::" + GetStructDefinitionName(sysVar);
        }

        #region Properties

        /// <summary>
        /// Returns the list of Sysvar struct member names for the used axis.
        /// </summary>
        public List<string> SVAxisMemberNameList
        {
            get
            {
                // The live list is returned, so callers add axis member names to it directly.
                return mSVAxisMemberNameList;
            }
        }

        /// <summary>
        /// Returns or sets the Sysvar struct member name for data
        /// </summary>
        public string SVDataMemberName
        {
            get
            {
                return mSVDataMemberName;
            }
            set
            {
                mSVDataMemberName = value;
            }
        }

        /// <summary>
        /// Returns the Struct Definition Name of the struct represented by this object.
        /// </summary>
        public string StructDefinitionName
        {
            get
            {
                return GetStructDefinitionName(mSysVar);
            }
        }

        /// <summary>
        /// Returns the Struct Definition Handle of the struct represented by this object.
        /// </summary>
        public string StructDefinitionHandle
        {
            get
            {
                return GetStructDefinitionHandle(mSysVar);
            }
        }

        /// <summary>
        /// Returns or sets the bit count needed for this sysvar.
        /// </summary>
        public uint BitCount
        {
            get
            {
                return mBitCount;
            }
            set
            {
                mBitCount = value;
            }
        }


        #endregion
    }

    /// <summary>
    /// Keyed by string; the key format is set by whoever fills the dictionary.
    /// </summary>
    internal class VSysVarStructDefinitionDictionary : Dictionary<string, VSysVarStructDefinition>
    {
        public VSysVarStructDefinitionDictionary()
        {
        }
    }
}
