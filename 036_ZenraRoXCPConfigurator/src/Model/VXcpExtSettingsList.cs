using System;
using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Model
{
	/// <summary>
	/// This is the list containing all additional XCP settings
	/// </summary>
	internal class VXcpExtSettingsList : List<IXcpExtSettings>
	{
		/// <summary>
		/// Returns an element of the list specified by name (if this element is a VXcpExtSettingsCollection)
		/// </summary>
		/// <param name="name">The name of the list element. This element must be a VXcpExtSettingsCollection</param>
		/// <returns>The VXcpExtSettingsCollection list element with name name or null</returns>
		public VXcpExtSettingsCollection GetCollectionElement(string name)
		{
			// Scans in list order and returns the first entry whose type is Collection and whose
			// name matches exactly (case-sensitive). If several entries match, the later ones are
			// never found.
			foreach (IXcpExtSettings extProp in this)
			{
				if (extProp.Type == ExtendedSettingsType.Collection &&
					extProp.Parameter == name)
					return (VXcpExtSettingsCollection)extProp;
			}
			return null;
		}
	
		/// <summary>
		/// Returns an element of the list specified by name (if this element is a VXcpExtSettingsNumerical)
		/// </summary>
		/// <param name="name">The name of the list element</param>
		/// <returns>The VXcpExtSettingsNumerical list element with name name or null</returns>
		public VXcpExtSettingsNumerical GetNumericalElement(string name)
		{
			// Returns the first Numerical entry with an exactly matching name, or null if there is
			// none.
			foreach (IXcpExtSettings extProp in this)
			{
				if (extProp.Type == ExtendedSettingsType.Numerical &&
					extProp.Parameter == name)
					return (VXcpExtSettingsNumerical)extProp;
			}
			return null;
		}

	}
}
