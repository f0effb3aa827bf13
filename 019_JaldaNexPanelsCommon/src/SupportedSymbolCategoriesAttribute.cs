/*
 * Tags a control class with the symbol categories it supports, and optionally a separate set of
 * default categories. Both are flag values, read back through read-only properties.
 */
using System;
using JaldaNex.Panels.Common;
namespace JaldaNex.Panels.Common
{
    /// <summary>Determines all supported <see cref="SymbolCategories"/>.</summary>
    /// <example>
    ///  [SupportedSymbolCategories( SymbolCategories.Basic | SymbolCategories.Math )]
    /// </example>
    [AttributeUsage(AttributeTargets.Class)]
    public class SupportedSymbolCategoriesAttribute : Attribute
    {
        #region Construction / Destruction

        /// <summary>Default constructor.</summary>
        public SupportedSymbolCategoriesAttribute( SymbolCategories symbolCategories )
        {
            // This constructor leaves m_DefaultCategories at the enum's zero value, so
            // DefaultCategories then returns zero.
            m_SymbolCategories = symbolCategories;
        }

        //////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>Constructor with default categories.</summary>
        public SupportedSymbolCategoriesAttribute( SymbolCategories symbolCategories, SymbolCategories defaultCategories )
        {
            m_SymbolCategories = symbolCategories;
            // Not checked against symbolCategories, so the defaults may name categories outside
            // the supported set.
            m_DefaultCategories = defaultCategories;
        }
        #endregion Construction / Destruction

        #region Properties

        /// <summary>Get the symbol types</summary>
        public SymbolCategories SupportedSymbolCategories
        {
            // Returns the combined flags exactly as passed, without merging in the defaults.
            get { return m_SymbolCategories; }
        }

        ///<summary>Get the default categories.</summary>
        public SymbolCategories DefaultCategories
        {
            get { return m_DefaultCategories; }
        }

        #endregion Properties

        #region Private fields

        private SymbolCategories m_SymbolCategories;

        /// <summary>
        /// Written only by the two-argument constructor.
        /// </summary>
        private SymbolCategories m_DefaultCategories;

        #endregion Private fields
    }
}
