using System;
using System.Xml;

namespace ZenraRo.XCPConfigurator.Persistency
{
	/// <summary>
	/// XPath lookups used when reading configuration XML. The "Required" methods throw
	/// VXcpPersistencyException, while the "Optional" methods return null.
	/// </summary>
	class VXmlReaderHelper
	{
		#region Methods
		/// <summary>
		/// Returns the requested element
		/// </summary>
		/// <param name="node">Node to search in: Root or an XmlElement</param>
		/// <param name="name">The name to search for</param>
		/// <param name="errorString">The text of an Exceptions to be thrown if the element is null</param>
		/// <returns>The requested element</returns>
		/// <exception cref="VXcpPersistencyException">The element could not be found</exception>
		public XmlElement GetElementRequired( XmlNode node,
			                                  string name,
			                                  string errorString)
		{
			// The name is evaluated as an XPath relative to the given node, so it can be a path.
			XmlNode resNode = node.SelectSingleNode(name);
			if (resNode == null)
			{
				throw new VXcpPersistencyException(errorString);
			}

			try
			{
				// The "as" cast yields null rather than throwing when the node is not an element,
				// so a match of another node type returns null.
				XmlElement resElement = resNode as XmlElement;
				return resElement;
			}
			catch (Exception)
			{
				throw new VXcpPersistencyException(errorString);
			}
		}


		/// <summary>
		/// Returns the requested element
		/// </summary>
		/// <param name="node">Node to search in: Root or an XmlElement</param>
		/// <param name="name">The name to search for</param>
		/// <returns>The requested element</returns>
		public XmlElement GetElementOptional( XmlNode node, string name)
		{
			XmlNode resNode = node.SelectSingleNode(name);
			if (resNode == null)
			{
				return null;
			}

			try
			{
				XmlElement resElement = resNode as XmlElement;
				return resElement;
			}
			catch (Exception)
			{
				return null;
			}
		}


		/// <summary>
		/// Returns the requested attribute
		/// </summary>
		/// <param name="node">Node to search in: Root or an XmlElement</param>
		/// <param name="name">The name to search for</param>
		/// <param name="errorString">The text of an Exceptions to be thrown if the attribute is null</param>
		/// <returns>The requested element</returns>
		/// <exception cref="VXcpPersistencyException">The attribute could not be found</exception>
		public XmlAttribute GetAttributeRequired(XmlNode node,
												  string name,
												  string errorString)
		{
			XmlNode resNode = node.SelectSingleNode(name);
			if (resNode == null)
			{
				throw new VXcpPersistencyException(errorString);
			}

			try
			{
				// An attribute is only matched when the XPath selects one, for example "@name".
				XmlAttribute resAttribute = resNode as XmlAttribute;
				return resAttribute;
			}
			catch (Exception)
			{
				throw new VXcpPersistencyException(errorString);
			}
		}

		/// <summary>
		/// Returns the requested attribute
		/// </summary>
		/// <param name="node">Node to search in: Root or an XmlElement</param>
		/// <param name="name">The name to search for</param>
		/// <returns>The requested attribute or null</returns>
		public XmlAttribute GetAttributeOptional(XmlNode node, string name)
		{
			XmlNode resNode = node.SelectSingleNode(name);
			if (resNode == null)
			{
				return null;
			}

			try
			{
				XmlAttribute resAttribute = resNode as XmlAttribute;
				return resAttribute;
			}
			catch (Exception)
			{
				return null;
			}
		}
		#endregion
	}
}
