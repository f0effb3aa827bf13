using System;
using JaldaNex.Panels.Common;
namespace JaldaNex.Panels.Common
{
    /// <summary>Determines all supported default properties.</summary>
    /// <remarks>Whenever you specify new panel element make sure to add new entry to <see cref="SupportedDefaultProperties"/>.</remarks>
    /// <seealso cref="SupportedDefaultProperties">SupportedDefaultProperties</seealso>
    [AttributeUsage( AttributeTargets.Class )]
    public class SupportedDefaultPropertiesAttribute : Attribute
    {
        #region Construction / Destruction

        /// <summary>Default constructor.</summary>
        public SupportedDefaultPropertiesAttribute( SupportedDefaultProperties supportedDefaultProperties )
        {
            // Stored unchanged.
            m_SupportedDefaultProperties = supportedDefaultProperties;
        }

        #endregion Construction / Destruction
    
        #region Properties

        /// <summary> Get the supported default properties. </summary>
        public SupportedDefaultProperties SupportedDefaultProperties
        {
            // Returns the value passed to the constructor.
            get { return m_SupportedDefaultProperties; }
        }

        #endregion Properties
    
        #region Private fields

        private SupportedDefaultProperties m_SupportedDefaultProperties;

        #endregion Private fields
    }
}
