using System;
namespace JaldaNex.Panels.Common
{
    /// <summary>Determines the name of the symbol types to which a CANalyzer/CANoe control 
    /// was allready attached and to which control can now produce more filter settings.</summary>
    /// <remarks>Whenever you intend your control to access more symbol types inside CANape even as in CANalyzer or CANoe<br/>
    /// you should set the name of the symbol type by means of this class. We will then attach your control<br />
    /// to some more symbol types.</remarks>    
    /// <seealso cref="SymbolTypes">SymbolTypes</seealso>
    [AttributeUsage(AttributeTargets.Class)]
    public class EnhancedSupportedSymbolTypesForCANapeAttribute : Attribute
    {
        #region Construction / Destruction

        /// <summary>Default constructor.</summary>
        public EnhancedSupportedSymbolTypesForCANapeAttribute(SymbolTypes symbolTypes)
        {
            // Extra symbol types for CANape, kept apart from SupportedSymbolTypesAttribute so the
            // base filter stays unchanged.
            m_SymbolTypes = symbolTypes;
        }

        #endregion Construction / Destruction

        #region Properties

        /// <summary>Get the symbol types</summary>
        public SymbolTypes EnhancedSupportedSymbolTypesForCANape
        { 
            // Returns the value passed to the constructor, so callers must merge it with the base
            // types themselves.
            get { return m_SymbolTypes; }
        }

        #endregion Properties

        #region Private fields

        private SymbolTypes m_SymbolTypes;

        #endregion Private fields
    }
}
