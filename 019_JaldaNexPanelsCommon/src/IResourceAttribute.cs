using System;
using System.Diagnostics.CodeAnalysis;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Attribute of a resource
    /// </summary>
    public interface IResourceAttribute
    {
        /// <summary>
        /// With this parameter you can directly define the base name of the used resource.
        /// </summary>
        string BaseName { get; set; }

        /// <summary>
        /// With this parameter you can directly define the PreFix of the used resource key.
        /// </summary>
        string KeyPrefix { get; set; }

        /// <summary>
        /// With this parameter the full assembly name can be supplied.
        /// The full assembly name can look like this:
        /// "LocalizationDemo, Version=1.0.1272.22668, Culture=de-DE, PublicKeyToken=null"
        /// </summary>
        string AssemblyFullName { get; set; }
    }
}
