using System;
namespace JaldaNex.Panels.Common
{
    /// <summary>Determines the name of the symbol type to which a CANalyzer/CANoe control 
    /// must be attached and to which control filter must refer.</summary>
    /// <remarks>Whenever you intend your control to access only signals of a certain bus type (e.g. MOST signals)<br/>
    /// you should set the name of the symbol type by means of this class. We will then attach your control<br />
    /// to signals of this type exclusively.</remarks>
    /// <example>
    /// For example, if you want your control to be attached to CAN signals only, use:<br />
    /// [SupportedSymbolTypes(SymbolTypes.Can_Signal)]
    /// </example>
    /// <seealso cref="SymbolTypes">SymbolTypes</seealso>
    [AttributeUsage(AttributeTargets.Class)]
    public class SupportedSymbolTypesAttribute : Attribute
    {
        #region Construction / Destruction

        /// <summary>Default constructor.</summary>
        public SupportedSymbolTypesAttribute(SymbolTypes symbolTypes)
        {
            // SymbolTypes is combined with | in the documented usage, so one value can name
            // several types.
            m_SymbolTypes = symbolTypes;
        }

        #endregion Construction / Destruction

        #region Properties

        /// <summary>Get the symbol types</summary>
        public SymbolTypes SupportedSymbolTypes
        {
            // Returns the value passed to the constructor, with any combined flags left as they
            // were.
            get { return m_SymbolTypes; }
        }

        #endregion Properties

        #region Private fields

        private SymbolTypes m_SymbolTypes;

        #endregion Private fields
    }
}
