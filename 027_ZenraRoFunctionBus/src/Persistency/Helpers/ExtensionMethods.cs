/*
 * Extension helpers for loading FunctionBus model XML and navigating the loaded model. The XML
 * helpers flag unknown attributes and child tags, turn attribute text into typed values, and
 * resolve path-based references. Most of them report bad input by appending ValidationIssue
 * entries to a caller-supplied list and returning a default value, so callers check that list
 * instead of catching exceptions. ParseAttribute and ParseVariant call each other to read Variant
 * values. The model helpers split paths, walk member paths through data types, compute bit lengths
 * recursively, flatten nested namespaces and check identifiers against a regex that is built once
 * and stored in a static field.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using ZenraRo.FunctionBus.Persistency.Internal;

namespace ZenraRo.FunctionBus.Persistency.Helpers
{
	public static class ExtensionMethods
	{
		/// <summary>
		/// Lazily yields one ERROR issue for each attribute whose local name is not in
		/// knownAttributes, so nothing is reported until the result is enumerated. A null element
		/// yields nothing. The node is attached only when it is an IFBModelObject.
		/// </summary>
		public static IEnumerable<IValidationIssue> YieldIssuesForUnknownAttributes(this XElement element, object node, params string[] knownAttributes)
		{
			if (element == null)
			{
				yield break;
			}
			foreach (var unknownAttribute in element.Attributes().Where(a => ! knownAttributes.Contains(a.Name.LocalName)))
			{
				// The element must belong to an XDocument, because Document is dereferenced.
				// Unlike GetLocation, the line suffix is added only when HasLineInfo is true.
				string baseUri = string.IsNullOrEmpty(element.Document.BaseUri) ? string.Empty : new Uri(element.Document.BaseUri).LocalPath;
				IXmlLineInfo info = element;
				if (info.HasLineInfo())
				{
					baseUri += string.Format(" at {0}:{1}", info.LineNumber, info.LinePosition);
				}
				yield return new ValidationIssue
				{
					Severity = SeverityLevel.ERROR,
					Type = IssueType.XML_ATTRIBUTE,
					Description = baseUri + ": XML Node '" + element.Name + "' defines XML attribute '" + unknownAttribute.Name + "' which is unknown to this version of the FunctionBus API and thus ignored.",
					AffectedElements = (node is IFBModelObject) ? new List<IFBModelObject>() { node as IFBModelObject } : new List<IFBModelObject>()
				};
			}
		}

		/// <summary>
		/// Same scheme as the attribute check, but it tests direct child elements by local name and
		/// takes its location prefix from GetLocation.
		/// </summary>
		public static IEnumerable<IValidationIssue> YieldIssuesForUnknownTags(this XElement element, object node, params string[] knownTags)
		{
			if (element == null)
			{
				yield break;
			}
			foreach (var unknownElement in element.Elements().Where(a => !knownTags.Contains(a.Name.LocalName)))
			{
				yield return new ValidationIssue
				{
					Severity = SeverityLevel.ERROR,
					Type = IssueType.XML_ATTRIBUTE,
					Description = element.GetLocation() + ": XML Node '" + element.Name + "' defines XML child node '" + unknownElement.Name + "' which is unknown to this version of the FunctionBus API and thus ignored.",
					AffectedElements = (node is IFBModelObject) ? new List<IFBModelObject>() { node as IFBModelObject } : new List<IFBModelObject>()
				};
			}
		}

		/// <summary>
		/// Resolution runs in a fixed order: a blank identifier returns default(T) with no issue,
		/// so the reference counts as optional. Otherwise the key must exist, at least one entry
		/// must be of type T, and exactly one entry may exist under the key. Each failure adds one
		/// ERROR and returns default(T).
		/// </summary>
		public static T Resolve<T>(this MultiDictionary<string, object> objectFromPath, string identifier, IFBModelObject node, string property, List<IValidationIssue> issues) where T : IFBModelObject
		{
			if (string.IsNullOrWhiteSpace(identifier))
			{
				return default(T);
			}
			List<object> found;
			if (!objectFromPath.TryGetValues(identifier, out found) || found == null || found.Count() == 0)
			{
				// A null node marks a lookup for a changed property, so the message names only the
				// identifier and lists no affected element.
				if (node != null)
				{
					issues.Add(new ValidationIssue
					{
						Severity = SeverityLevel.ERROR,
						Type = IssueType.XML_REFERENCE,
						Description = node.ObjectName() + ": " + property + " cannot be resolved from path-based reference '" + identifier + "', no element found.",
						AffectedElements = new List<IFBModelObject> { node },
					});
				}
				else
				{
					issues.Add(new ValidationIssue
					{
						Severity = SeverityLevel.ERROR,
						Type = IssueType.XML_REFERENCE,
						Description = "Node '" + identifier + "' for changed property not found.",
						AffectedElements = new List<IFBModelObject> { },
					});
				}
				return default(T);
			}
			// Entries that are not model objects are dropped. The mismatch message counts the
			// remaining ones: three model objects, none of type T, give "3 elements found, but
			// types do not match."
			var objects = found.OfType<IFBModelObject>();
			var tObjects = objects.OfType<T>();
			if (tObjects.Count() == 0)
			{
				if (node != null)
				{
					issues.Add(new ValidationIssue
					{
						Severity = SeverityLevel.ERROR,
						Type = IssueType.XML_REFERENCE,
						Description = node.ObjectName() + ": " + property + " cannot be resolved from path-based reference '" + identifier + "', " + (objects.Count() > 1 ? objects.Count() + " elements found, but types do not match." : "one element found, but type does not match."),
						AffectedElements = new List<IFBModelObject> { node }.Concat(objects).ToList(),
					});
				}
				else
				{
					issues.Add(new ValidationIssue
					{
						Severity = SeverityLevel.ERROR,
						Type = IssueType.XML_REFERENCE,
						Description = "Node '" + identifier + "' for changed property: " + (objects.Count() > 1 ? objects.Count() + " elements found, but types do not match." : "one element found, but type does not match."),
						AffectedElements = objects.ToList(),
					});
				}
				return default(T);
			}
			// Ambiguity is judged on every entry under the key, not only those of type T. A key
			// holding one T and one other object is therefore rejected, and the message reports
			// the T count of 1.
			if (found.Count() > 1)
			{
				if (node != null)
				{
					issues.Add(new ValidationIssue
					{
						Severity = SeverityLevel.ERROR,
						Type = IssueType.XML_REFERENCE,
						Description = node.ObjectName() + ": " + property + " cannot be resolved from path-based reference '" + identifier + "', " + tObjects.Count() + " elements found. Ambiguity is not permitted.",
						AffectedElements = new List<IFBModelObject> { node }.Concat(objects).ToList(),
					});
				}
				else
				{
					issues.Add(new ValidationIssue
					{
						Severity = SeverityLevel.ERROR,
						Type = IssueType.XML_REFERENCE,
						Description = "Node '" + identifier + "' for changed property: " + tObjects.Count() + " elements found. Ambiguity is not permitted.",
						AffectedElements = objects.ToList(),
					});
				}
				return default(T);
			}
			return tObjects.First();
		}


		/// <summary>
		/// Missing attributes fall back to default(T), to "" for string, or to an empty Variant.
		/// </summary>
		public static T ParseAttribute<T>(this XElement element, string id, List<IValidationIssue> issues)
		{
			return element.ParseAttribute<T>(id, null, issues);
		}

		/// <summary>
		/// Reads the attribute text, falls back to defaultValue, then picks a parser by typeof(T).
		/// Numbers use NumberStyles.Any with the invariant culture, so "1,024" gives 1024, while
		/// "0x10" fails and adds an ERROR issue.
		/// </summary>
		public static T ParseAttribute<T>(this XElement element, string id, string defaultValue, List<IValidationIssue> issues)
		{
			var valueString = (element != null && element.Attribute(id) != null) ? element.Attribute(id).Value : null;

			if (valueString == null)
			{
				valueString = defaultValue;
			}

			object valueObj;
			// default(Variant) would be null, so Variant gets an empty instance as its fallback.
			object defaultObj = (typeof(T) == typeof(Variant)) ? new Variant() : (object)default(T);
			bool valid = true;
			try
			{
				if (typeof(T) == typeof(string))
				{
					valueObj = (valueString == null) ? "" : valueString;
				}
				else
				{

					// A value that is absent with no default returns the fallback without any
					// issue. Only an unparsable value is reported.
					if (valueString == null)
					{
						return (T)defaultObj;
					}
					if (typeof(T) == typeof(int))
					{
						int value;
						// On failure TryParse leaves 0 in value, so a bad number returns 0
						// together with the issue rather than the fallback.
						valid = int.TryParse(valueString, NumberStyles.Any, CultureInfo.InvariantCulture, out value);
						valueObj = value;
					}
					else if (typeof(T) == typeof(uint))
					{
						uint value;
						valid = uint.TryParse(valueString, NumberStyles.Any, CultureInfo.InvariantCulture, out value);
						valueObj = value;
					}
					else if (typeof(T) == typeof(long))
					{
						long value;
						valid = long.TryParse(valueString, NumberStyles.Any, CultureInfo.InvariantCulture, out value);
						valueObj = value;
					}
					else if (typeof(T) == typeof(ulong))
					{
						ulong value;
						valid = ulong.TryParse(valueString, NumberStyles.Any, CultureInfo.InvariantCulture, out value);
						valueObj = value;
					}
					else if (typeof(T) == typeof(bool))
					{
						bool value;
						// bool.TryParse accepts only "true" or "false" in any case, so "1" or
						// "yes" is reported.
						valid = bool.TryParse(valueString, out value);
						valueObj = value;
					}
					else if (typeof(T) == typeof(double))
					{
						double value;
						valid = double.TryParse(valueString, NumberStyles.Any, CultureInfo.InvariantCulture, out value);
						valueObj = value;
					}
					else if (typeof(T) == typeof(byte[]))
					{
						// An empty string gives an empty array without calling the base64 decoder.
						if (string.IsNullOrEmpty(valueString))
						{
							valueObj = new byte[0];
						}
						else
						{
							// Malformed base64 throws FormatException, which is caught below
							// and reported as an unparsable value.
							valueObj = Convert.FromBase64String(valueString);
						}
					}
					else if (typeof(T).IsEnum)
					{
						T value;
						// Only enum names are accepted, case-insensitively, so a numeric string
						// such as "2" is reported as invalid.
						valid = TryParseEnum<T>(valueString, true, out value);
						valueObj = value;
					}
					else if (typeof(T) == typeof(Variant))
					{
						// The value text comes from id and its type from id plus "Type", for
						// example "value" and "valueType". The nested calls report their own
						// issues, so valid stays true here.
						valueObj = element.ParseVariant(id, id + "Type", issues);
					}
					else
					{
						// Other types silently get default(T) and raise no issue.
						valueObj = default(T);
					}
				}
			}
			catch (ArgumentNullException)
			{
				valueObj = defaultObj;
			}
			catch (ArgumentException)
			{
				valid = false;
				valueObj = defaultObj;
			}
			catch (FormatException)
			{
				valid = false;
				valueObj = defaultObj;
			}
			if (!valid)
			{
				issues.Add(new ValidationIssue
				{
					Severity = SeverityLevel.ERROR,
					Type = IssueType.XML_ATTRIBUTE,
					Description = element.GetLocation() + ": XML Node '" + element.Name + "' defines an XML attribute '" + id + "' whose value '" + valueString + "' cannot be parsed. The format should be in range of '" + typeof(T).Name + "'." + ((HelperMethods.GetValueRange<T>() != null) ? " Possible values are " + HelperMethods.GetValueRange<T>() + "." : ""),
				});
			}
			// valueObj holds a boxed value of exactly T or the fallback, so the unboxing cast
			// matches.
			return (T)valueObj;
		}

		/// <summary>
		/// A missing or empty attribute returns "" (never null) and adds an IGNORED-severity issue
		/// instead of an ERROR.
		/// </summary>
		public static string ParseNonEmptyStringAttribute(this XElement element, string id, List<IValidationIssue> issues)
		{
			var ret = element.ParseAttribute<string>(id, issues);
			if (string.IsNullOrEmpty(ret))
			{
				issues.Add(new ValidationIssue
				{
					Severity = SeverityLevel.IGNORED,
					Type = IssueType.XML_ATTRIBUTE,
					Description = element.GetLocation() + ": XML Node '" + element.Name + "' doesn't contain a value for the required attribute '" + id + "'.",
				});
			}
			return ret;
		}

		/// <summary>
		/// Compares input against each declared name, then lets Enum.Parse produce the value.
		/// Comma-joined flag lists never match a single name and are rejected.
		/// </summary>
		static bool TryParseEnum<T>(string input, bool ignoreCase, out T theEnum)
		{
			foreach (var enumName in Enum.GetNames(typeof(T)))
			{
				if (enumName.Equals(input, ignoreCase ? StringComparison.InvariantCultureIgnoreCase : StringComparison.InvariantCulture)) // support both case versions
				{
					theEnum = (T)Enum.Parse(typeof(T), input, true);
					return true;
				}
			}
			theEnum = default(T);
			return false;
		}

		static Variant ParseVariant(this XElement element, string textId, string typeId, List<IValidationIssue> issues)
		{
			// A missing type attribute yields default(VariantType) with no issue. Any type outside
			// the listed cases makes the method return null.
			var variantType = element.ParseAttribute<VariantType>(typeId, issues);
			switch (variantType)
			{
				case VariantType.Int:
					return new Variant(element.ParseAttribute<int>(textId, issues));
				case VariantType.UInt:
					return new Variant(element.ParseAttribute<uint>(textId, issues));
				case VariantType.Int64:
					return new Variant(element.ParseAttribute<long>(textId, issues));
				case VariantType.UInt64:
					return new Variant(element.ParseAttribute<ulong>(textId, issues));
				case VariantType.Float64:
					return new Variant(element.ParseAttribute<double>(textId, issues));
				case VariantType.String:
					return new Variant(element.ParseAttribute<string>(textId, issues));
				case VariantType.Array:
					return new Variant(element.ParseAttribute<byte[]>(textId, issues));
				case VariantType.Void:
					return new Variant();
			}
			return null;
		}

		/// <summary>
		/// IFormattable values use the invariant culture, so 1.5 becomes "1.5" even under a
		/// comma-decimal culture. null becomes "".
		/// </summary>
		public static string ToInvariantString(this object obj)
		{
			if (obj == null) return string.Empty;
			var conv = obj as IFormattable;
			if (conv != null)
			{
				return conv.ToString(null, CultureInfo.InvariantCulture);
			}
			return obj.ToString();
		}

		/// <summary>
		/// Adapts the model's list type, which exposes Size and GetElement(uint). Elements are read
		/// one index at a time during enumeration.
		/// </summary>
		public static IEnumerable<T> ToEnumerable<T>(this IList<T> list)
		{
			for (uint i = 0; i < list.Size; i++)
			{
				yield return list.GetElement(i);
			}
		}

		/// <summary>
		/// Depth-first preorder: each namespace comes before its nested ones. For A with children B
		/// (which contains C) and D, the order is A, B, C, D.
		/// </summary>
		public static IEnumerable<INamespace> IncludingSubnamespaces(this IEnumerable<INamespace> namespaces)
		{
			foreach (INamespace n in namespaces)
			{
				yield return n;
				foreach (INamespace sub in n.Subnamespaces.ToEnumerable().IncludingSubnamespaces())
				{
					yield return sub;
				}
			}
		}

		// Note: This could actually be part of the public API
		public static string Parent(this string path)
		{
			// null comes back for a blank path, and "" for a path with no separator. Only the
			// first character of each port separator is searched.
			if (string.IsNullOrWhiteSpace(path))
			{
				return null;
			}
			// IndexOfAny finds the first port separator, not the last. A port cut therefore wins
			// over any namespace cut and keeps every namespace before the port.
			var lastPortIndex = path.IndexOfAny(new char[] { PathSeparators.cCOSideSeparator[0], PathSeparators.cPortSeparator1[0] });
			var lastNamespaceIndex = path.LastIndexOf(PathSeparators.cNamespaceSeparator);
			if (lastPortIndex >= 0)
			{
				return path.Substring(0, lastPortIndex);
			}
			else if (lastNamespaceIndex >= 0)
			{
				return path.Substring(0, lastNamespaceIndex);
			}
			else
			{
				return ""; // no parent
			}
		}

		/// <summary>
		/// Walks memberPath one step at a time and recurses on the remainder. It handles "[n]"
		/// array indexing, "Length" on arrays and named fields of composites, and returns null on
		/// any failure. Because isOptionalField is passed by ref, it keeps the caller's value for
		/// an empty path and otherwise reflects the last step taken.
		/// </summary>
		public static IDataType AccessField(this IDataType dataType, string memberPath, FunctionBus.Editing.IFunctionBusLibrary library, ref bool isOptionalField, out IArrayDataType parentArrayType)
		{ 
			parentArrayType = null;
			if (string.IsNullOrWhiteSpace(memberPath))
			{
				return dataType;
			}
			// Only one leading dot is stripped; this lets the remainder after an index, such as
			// ".name", continue the walk.
			if (memberPath[0] == '.')
			{
				memberPath = memberPath.Substring(1);
			}
			if (string.IsNullOrWhiteSpace(memberPath))
			{
				return dataType;
			}

			if (memberPath.StartsWith("["))
			{
				isOptionalField = false;

				int closingBrace = memberPath.IndexOf(']');
				if (closingBrace == -1) 
				{
					return null;
				}
				var asArray = dataType as IArrayDataType;
				if (asArray == null)
				{
					return null;
				}
				if (asArray.BaseType == null)
				{
					return null;
				}

				uint index;
				// "[2]" on an array with MaxLength 4 recurses into the base type with the text
				// after "]". An index of 4, a negative index or a non-numeric index returns null.
				if (uint.TryParse(memberPath.Substring(1, closingBrace - 1), out index))
				{
					if (index >= asArray.MaxLength)
					{
						return null;
					}
					else
					{
						return AccessField(asArray.BaseType.DataType, memberPath.Substring(closingBrace + 1), library, ref isOptionalField, out parentArrayType);
					}
				}
				else  // invalid index
				{
					return null;
				}
			}
			else if ((memberPath == "Length") && (dataType is IArrayDataType) && (library != null))
			{
				isOptionalField = false;
				// parentArrayType is set only when the path ends in Length, so callers can tell
				// which array the length belongs to.
				parentArrayType = (IArrayDataType)dataType;
				return library.PredefinedDataTypeFactory.GetIntDataType(false, 32);
			}
			else
			{
				var asComposite = dataType as ICompositeDataType;
				if (asComposite == null)
				{
					return null;
				}
				// For "items[2].name", the first separator is "[" at index 5, so memberName is
				// "items" and the remainder is "[2].name".
				int secondMemberSeparator = memberPath.IndexOfAny(new char[] { PathSeparators.cMemberSeparator[0], '[' });
				var memberName = secondMemberSeparator >= 0 ? memberPath.Substring(0, secondMemberSeparator) : memberPath;
				// A "[" is kept in the remainder so the next call sees an index step. A member
				// separator is dropped using its full length.
				var remainder = secondMemberSeparator >= 0 ? (memberPath[secondMemberSeparator] == '[' ? memberPath.Substring(secondMemberSeparator) : memberPath.Substring(secondMemberSeparator + PathSeparators.cMemberSeparator.Length)) : null;

				var field = asComposite.Fields.FirstOrDefault(f => f.Name == memberName);
				// This is set before the field's type is checked, so it stays updated even when
				// the walk then returns null.
				isOptionalField = (field != null) && field.IsOptional;
				if (field != null && field.DataType != null)
				{
					return AccessField(field.DataType.DataType, remainder, library, ref isOptionalField, out parentArrayType);
				}
			}
			return null;
		}

		/// <summary>
		/// True when the path resolves to a data type. An empty path resolves to dataType itself.
		/// </summary>
		public static bool IsMember(this IDataType dataType, string memberPath)
		{
			bool isOptionalField = false;
			IArrayDataType tmp;
			var member = dataType.AccessField(memberPath, null, ref isOptionalField, out tmp);
			return (member != null);
		}

		// Note: This could actually be part of the public API
		public static string PathSeparator(this IFunctionBusObject subNode)
		{
			if (subNode is ICommunicationObject)
			{
				if (((ICommunicationObject)subNode).UsageType != COUsageType.ElementType)
				{
					return PathSeparators.cNamespaceSeparator;
				}
				else
				{
					return PathSeparators.cMemberSeparator;
				}
			}
			else if (subNode is ISignalGroup)
			{
				return PathSeparators.cMemberSeparator;
			}
			else if (subNode is ISignalGroupDefinition)
			{
				return PathSeparators.cMemberSeparator;
			}
			else if (subNode is IFunctionalEndPoint)
			{
				return PathSeparators.cPortSeparator1;
				// otherwise cePortSeparator2
			}
			return PathSeparators.cNamespaceSeparator;
		}

		// Note: This could actually be part of the public API
		public static string PathSeparator2(this IFunctionBusObject subNode)
		{
			if (subNode is IFunctionalEndPoint)
			{
				return PathSeparators.cPortSeparator2;
			}
			return string.Empty;
		}

		// regex extracted from Roslyn C#, the OSS C# compiler, C# specification chapter 2.4.2

		// (UnderScoreCharacter* IdentifierOrKeyword) | UnderScoreCharacter+
		//
		// IdentifierOrKeyword:
		// IdentifierStartCharacter IdentifierPartCharacters?
		//
		// IdentifierStartCharacter:
		// UnicodeCharacter_OfTypeUppercase|UnicodeCharacter_OfTypeLowercase|UnicodeCharacter_OfTypeTitlecase|UnicodeCharacter_OfTypeOtherNumber|UnicodeCharacter_OfTypeModifier|UnicodeCharacter_OfTypeOther|UnderscoreCharacter_Low_line
		//
		// IdentifierPartCharacters:
		// IdentifierPartCharacter+
		//
		// IdentifierPartCharacter:
		// UnicodeCharacter_OfTypeUppercase|UnicodeCharacter_OfTypeLowercase|UnicodeCharacter_OfTypeTitlecase|UnicodeCharacter_OfTypeModifier|UnicodeCharacter_OfTypeOther|UnicodeCharacter_OfTypeOtherNumber|UnicodeCharacter_OfTypeDigit|UnicodeCharacter_OfTypeConnecting_Puncuation|UnicodeCharacterClass_NonSpacingMark|UnicodeCharacterClass_SpacingCombiningMark|UnicodeCharacterClass_Formatting
		static Regex validIdentifierRegex = CreateValidIdentifierRegex();

		/// <summary>
		/// Both character classes include "_", so "_", "__" and "_1" match, while "1a" and "a-b" do
		/// not. The ^ and $ anchors force a match over the whole string.
		/// </summary>
		static Regex CreateValidIdentifierRegex()
		{
			const string UnicodeCharacter_OfTypeUppercase = @"\p{Lu}";
			const string UnicodeCharacter_OfTypeLowercase = @"\p{Ll}";
			const string UnicodeCharacter_OfTypeTitlecase = @"\p{Lt}";
			const string UnicodeCharacter_OfTypeModifier = @"\p{Lm}";
			const string UnicodeCharacter_OfTypeOther = @"\p{Lo}";

			const string UnicodeCharacter_OfTypeOtherNumber = @"\p{Nl}";
			const string UnicodeCharacter_OfTypeDigit = @"\p{Nd}";
			const string UnicodeCharacter_OfTypeConnectingPunctuation = @"\p{Pc}";

			const string UnicodeCharacterClass_NonSpacingMark = @"\p{Mn}";
			const string UnicodeCharacterClass_SpacingCombiningMark = @"\p{Mc}";
			const string UnicodeCharacterClass_Formatting = @"\p{Cf}";

			const string UnderscoreCharacter = "_";

			const string IdentifierStartCharacter = "(" + UnicodeCharacter_OfTypeUppercase + "|" + UnicodeCharacter_OfTypeLowercase + "|" + UnicodeCharacter_OfTypeTitlecase + "|" + UnicodeCharacter_OfTypeOtherNumber + "|" + UnicodeCharacter_OfTypeModifier + "|" + UnicodeCharacter_OfTypeOther + "|" + UnderscoreCharacter + ")";
			const string IdentifierPartCharacter = "(" + UnicodeCharacter_OfTypeUppercase + "|" + UnicodeCharacter_OfTypeLowercase + "|" + UnicodeCharacter_OfTypeTitlecase + "|" + UnicodeCharacter_OfTypeModifier + "|" + UnicodeCharacter_OfTypeOther + "|" + UnicodeCharacter_OfTypeOtherNumber + "|" + UnicodeCharacter_OfTypeDigit + "|" + UnicodeCharacter_OfTypeConnectingPunctuation + "|" + UnicodeCharacterClass_NonSpacingMark + "|" + UnicodeCharacterClass_SpacingCombiningMark + "|" + UnicodeCharacterClass_Formatting + ")";
			const string IdentifierPartCharacters = IdentifierPartCharacter + "+";
			const string IdentifierOrKeyword = IdentifierStartCharacter + "(" + IdentifierPartCharacters + ")?";

			// See unicode standard regarding these characters:
			// http://www.unicode.org/reports/tr31/#Identifier_Syntax
			// http://www.fileformat.info/info/unicode/category/index.htm

			var regEx = new Regex("^" + IdentifierOrKeyword + "$", RegexOptions.Compiled); // Not escaped, yet!
			return regEx;
		}

		public static bool IsValidIdentifier(this string identifier)
		{
			if (string.IsNullOrEmpty(identifier))
				return false;
			string normalized = identifier.Normalize();
			if (validIdentifierRegex.IsMatch(normalized))
				return true;
			else if (normalized.StartsWith("@") && validIdentifierRegex.IsMatch(normalized.Substring(1)))
				return true;
			return false;
		}

		/// <summary>
		/// Builds the path recursively from the root. A 1-based position is added only when the
		/// parent has several children with the same name; for example, the third item under list
		/// under root gives "/root/list/item[3]".
		/// </summary>
		public static string GetXPath(this XmlElement element)
		{
			string xPath = "/" + element.Name;
			XmlElement parentElement = element.ParentNode as XmlElement;
			// The root element's parent is the XmlDocument, not an XmlElement, and that is where
			// the recursion stops.
			if (parentElement != null)
			{
				XmlNodeList pSameName = parentElement.SelectNodes(element.Name);
				if (pSameName != null && pSameName.Count > 1)
				{
					int idx = 1;
					foreach (XmlElement pChild in pSameName)
					{
						if (pChild == element)
							break;
						idx++;
					}
					xPath += "[" + idx + "]";
				}
				xPath = GetXPath(parentElement) + xPath;
			}
			return xPath;
		}

		/// <summary>
		/// The element must belong to an XDocument. The cast to IXmlLineInfo never gives null for a
		/// non-null element, so the suffix is always added and reads " at 0:0" when no line info
		/// was loaded.
		/// </summary>
		public static string GetLocation(this XElement element)
		{
			var loc = string.IsNullOrEmpty(element.Document.BaseUri) ? "" : new Uri(element.Document.BaseUri).LocalPath;
			IXmlLineInfo info = element;
			if (info != null)
			{
				loc += string.Format(" at {0}:{1}", info.LineNumber, info.LinePosition);
			}
			return loc;
		}

		// Only very simple semantic types can be used for rawbit calculation
		public static uint GetRawBitLength(this ISemanticDataType dataType)
		{
			// RawValueDataType takes precedence over DataType. A result of 0 means the size is
			// unknown: missing type, no fixed layout, bool, float or any unlisted tag.
			var type = dataType.RawValueDataType != null ? dataType.RawValueDataType : dataType.DataType;
			if (type == null) return 0;
			if (!type.HasFixedBinaryLayout) return 0;
			switch (type.TypeTag)
			{
				case DataTypeType.Array:
					// An array of 4 elements of 16 bits each gives 64.
					return ((IArrayDataType)type).MaxLength * ((IArrayDataType)type).BaseType.GetRawBitLength();
				case DataTypeType.Struct:
				case DataTypeType.Union:
					// Each field adds its bits plus its RelativeBitOffset, for unions as well as
					// structs. Fields of 8 bits at offset 0 and 16 bits at offset 8 sum to 32, and
					// the result is the larger of that and RawBitcount.
					return System.Math.Max((uint)((ICompositeDataType)type).Fields.Sum(field => field.DataType.GetRawBitLength() + field.RelativeBitOffset), ((ICompositeDataType)type).RawBitcount);
				case DataTypeType.Map:
					// The fixed 3 * 32 bits are added to the key and value sizes.
					return 3 * 32 + ((IMapDataType)type).KeyType.GetRawBitLength() + ((IMapDataType)type).ValueType.GetRawBitLength();
				case DataTypeType.Bool:
				case DataTypeType.Float:
					return 0;
				case DataTypeType.Int:
				case DataTypeType.Uint:
					return ((ISimpleDataType)type).BitCount;
				case DataTypeType.Str:
					// Strings count 8 bits per character, so MaxLength 10 gives 80.
					return 8 * ((IStringDataType)type).MaxLength;
				case DataTypeType.Enum:
					// Enums take the largest field size plus offset rather than the sum. With no
					// fields the result is RawBitcount alone.
					return System.Math.Max((uint)(((ICompositeDataType)type).Fields.Size > 0 ? ((ICompositeDataType)type).Fields.Max(field => field.DataType.GetRawBitLength() + field.RelativeBitOffset) : 0), ((ICompositeDataType)type).RawBitcount);
			}
			return 0;
		}

		// Only very simple semantic types can be used for implbit calculation
		public static uint GetImplBitLength(this ISemanticDataType dataType)
		{
			// Same recursion as GetRawBitLength, but it uses only DataType, which must not be
			// null, and compares against Bitcount instead of RawBitcount.
			var type = dataType.DataType;
			if (!type.HasFixedBinaryLayout) return 0;
			switch (type.TypeTag)
			{
				case DataTypeType.Array:
					return ((IArrayDataType)type).MaxLength * ((IArrayDataType)type).BaseType.GetImplBitLength();
				case DataTypeType.Struct:
				case DataTypeType.Union:
					return System.Math.Max((uint)((ICompositeDataType)type).Fields.Sum(field => field.DataType.GetImplBitLength() + field.RelativeBitOffset), ((ICompositeDataType)type).Bitcount);
				case DataTypeType.Map:
					return 3 * 32 + ((IMapDataType)type).KeyType.GetImplBitLength() + ((IMapDataType)type).ValueType.GetImplBitLength();
				case DataTypeType.Bool:
				case DataTypeType.Float:
					return 0;
				case DataTypeType.Int:
				case DataTypeType.Uint:
					return ((ISimpleDataType)type).BitCount;
				case DataTypeType.Str:
					return 8 * ((IStringDataType)type).MaxLength;
				case DataTypeType.Enum:
					return System.Math.Max((uint)(((ICompositeDataType)type).Fields.Size > 0 ? ((ICompositeDataType)type).Fields.Max(field => field.DataType.GetImplBitLength() + field.RelativeBitOffset) : 0), ((ICompositeDataType)type).Bitcount);
			}
			return 0;
		}

		/// <summary>
		/// Lazily yields the communication objects of every namespace in the library, nested ones
		/// included, in the preorder produced by IncludingSubnamespaces.
		/// </summary>
		public static IEnumerable<ICommunicationObject> GetAllCommunicationObjects(this IFunctionBusLibrary library)
		{
			foreach (var topLevelNS in library.Namespaces.IncludingSubnamespaces())
			{
				foreach (var co in topLevelNS.CommunicationObjects)
				{
					yield return co;
				}
			}
		}

	}

}
