using System;
using JaldaNex.Panels.Common;
namespace JaldaNex.Panels.Common
{
    /// <summary>Determines the data type of the symbol type to which a CANalyzer/CANoe control 
    /// must be attached and to which control filter must refer.</summary>
    /// <remarks>Whenever you intend your control to access only signals of a certain data type (e.g. signed signals)<br/>
    /// you should set the data type by means of this class. We will then attach your control<br />
    /// to signals of this type exclusively.</remarks>
    /// <seealso cref="SymbolTypes">SymbolDataTypes</seealso>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class SupportedSymbolDataTypesAttribute : Attribute
    {
        #region Construction / Destruction

        /// <summary>Default constructor.</summary>
        public SupportedSymbolDataTypesAttribute(SymbolDataTypes symbolDataTypes)
        {
            // Default display name when only a data type is given; this overrides the ""
            // initializer.
            mSymbolDisplayName = "Symbol";
            this.m_SymbolDataTypes = symbolDataTypes;
        }

        /// <summary>Modified constructor.</summary>
        public SupportedSymbolDataTypesAttribute(string name, SymbolDataTypes dataType)
        {
            // AllowMultiple is set, so a class can carry several of these, each with its own
            // display name and data type.
            mSymbolDisplayName = name;
            this.m_SymbolDataTypes = dataType;
        }

    
        #endregion Construction / Destruction
        
        #region Properties

        /// <summary>Get the symbol types.</summary>
        public SymbolDataTypes SupportedSymbolDataTypes
        {
            get { return m_SymbolDataTypes; }
        }
        /// <summary>Gets the modifier name.</summary>
        public string Name
        {
            get { return mSymbolDisplayName; }
        }
        #endregion Properties

        #region Private fields
        
        private SymbolDataTypes m_SymbolDataTypes;
        /// <summary>
        /// The field initializer runs first, but both constructors overwrite it.
        /// </summary>
        private string mSymbolDisplayName = "";

        #endregion Private fields
    }
}
