using System;
namespace JaldaNex.Panels.Common
{
    /// <summary>Determines the name of the applications for which a CANalyzer/CANoe control is not supported.</summary>
    /// <remarks>Whenever you intend your control to be available in some applications only<br/>
    /// you should set the name of the applications by means of this class.</remarks>
    /// <example>
    /// For example, if you are working on a control that can be used within CANoe only, use:<br />
    /// [UnsupportedApplications(HostApplications.CANalyzer | HostApplications.CANape)]
    /// </example>
    [AttributeUsage(AttributeTargets.Class)]
    public class UnsupportedApplicationsAttribute : Attribute
    {
        #region Construction / Destruction

        /// <summary>Default constructor.</summary>
        public UnsupportedApplicationsAttribute(HostApplications unsupportedApplications)
        {
            // The single-argument form always considers symbol types.
            m_UnsupportedApplications = unsupportedApplications;
            m_ConsiderSymbolType = true;
        }
        /// <summary>Modifies constructor.</summary>
        public UnsupportedApplicationsAttribute(HostApplications unsupportedApplications, bool considerSymbolType)
        {
            m_UnsupportedApplications = unsupportedApplications;
            // With false, only the application flags apply to this attribute.
            m_ConsiderSymbolType = considerSymbolType;
        }

        #endregion Construction / Destruction

        #region Properties

        /// <summary>Get the application types.</summary>
        public HostApplications UnsupportedApplications
        {
            get { return m_UnsupportedApplications; }
        }

        /// <summary>Indicates whether to consider supported symbol types too.</summary>
        public bool ConsiderSymbolType
        {
            // Defaults to true unless the two-argument constructor was used with false.
            get { return m_ConsiderSymbolType ; }
        }    
        
        #endregion Properties

        #region Private fields

        private HostApplications m_UnsupportedApplications;
        private bool m_ConsiderSymbolType;

        #endregion Private fields
    }
}
