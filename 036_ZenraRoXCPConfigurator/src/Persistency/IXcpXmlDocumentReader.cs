/*
 * Declares a contract for reading an XCP configuration from an already-parsed XML document.
 */
using System.Xml;

namespace ZenraRo.XCPConfigurator.Persistency
{
	internal interface IXcpXmlDocumentReader
	{
		/// <summary>
		/// Takes an already loaded XmlDocument rather than a string or file path.
		/// </summary>
		void ReadXcpConfiguration(XmlDocument xmlDocument);
	}
}
