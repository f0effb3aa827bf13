/*
 * Sets up a load parser: the constructor hands the XML document, part, providers, issue list and
 * both path-object maps to the base class, then creates the property load actions.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal {
    using ZenraRo.FunctionBus.Editing;

	internal sealed partial class LoadLibraryParser : LoadLibraryParserBase {
		public LoadLibraryParser(XDocument xmlDocument, ILibraryPart part, List<IAdditionalPersistencyProvider> providers, List<IValidationIssue> issues, MultiDictionary<string, object> objectFromPath, Dictionary<object, string> pathFromObject)
			: base(xmlDocument, part, providers, issues, objectFromPath, pathFromObject) {
			
			// Runs after the base constructor, so the state it stores is already set when the
			// actions are created.
			this.CreateLoadPropertyActions();
		}
		
		#region Type conversion operations
		/// <summary>
		/// These delegates are static, so all instances share them.
		/// </summary>
		private static Func<IAdditionalPersistencyProvider, IEnumerable<Type>> providerTypesSelector;
		private static Func<Type, bool> typeFilter;
		private static Func<Type, string> typeNameSelector;
		#endregion
	}

} // namespace ZenraRo.FunctionBus.Persistency.Internal
