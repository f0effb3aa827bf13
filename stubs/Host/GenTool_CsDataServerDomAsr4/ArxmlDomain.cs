// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): a domain that loads ARXML files into memory
// and serves the AUTOSAR model over their elements. A model property reads the element of the same name (ShortName ->
// SHORT-NAME, XxxList -> the XXXS container, a reference -> XXX-REF), an object's interface is the one its tag names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using GenTool_CsDataServerAsrBase;
using GenTool_CsDataServerDomAsr4.Iface;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4
{
    internal class ArxmlDomain : IDomain, IDisposable
    {
        private static Dictionary<string, Type> mTypesByName;

        /// <summary>
        /// Properties whose content the file writes inline, in the element itself: the child that
        /// shows it and the interface that reads it.
        /// </summary>
        private static readonly Dictionary<string, KeyValuePair<string, Type>[]> mInline = new Dictionary<string, KeyValuePair<string, Type>[]>
        {
            { "BaseTypeDefinition", new[] { new KeyValuePair<string, Type>("BASETYPESIZE", typeof(IBaseTypeDirectDefinition)) } },
            { "CompuContent", new[] { new KeyValuePair<string, Type>("COMPUSCALES", typeof(ICompuScales)) } },
            { "CompuScaleContents", new[] { new KeyValuePair<string, Type>("COMPUCONST", typeof(ICompuScaleConstantContents)), new KeyValuePair<string, Type>("COMPURATIONALCOEFFS", typeof(ICompuScaleRationalFormula)) } },
            { "CompuConstContentType", new[] { new KeyValuePair<string, Type>("VT", typeof(ICompuConstTextContent)) } },
            { "SdgContentsType", new[] { new KeyValuePair<string, Type>("SD", typeof(ISdgContents)) } },
        };

        private readonly List<IArxmlFile> mFiles = new List<IArxmlFile>();
        private readonly XElement mRoot = new XElement("AUTOSAR", new XElement("AR-PACKAGES"));
        private readonly Dictionary<string, XElement> mPaths = new Dictionary<string, XElement>();
        private readonly Dictionary<Tuple<XElement, Type>, object> mObjects = new Dictionary<Tuple<XElement, Type>, object>();
        private List<XElement> mReferences = new List<XElement>();

        public IAUTOSAR Model
        {
            get { return (IAUTOSAR)Wrap(mRoot, typeof(IAUTOSAR)); }
        }

        public IEnumerable<IArxmlFile> Files
        {
            get { return mFiles; }
        }

        public bool TryToCancelCurrentOperation { get; set; }

        public void Load(string[] files, bool resolveReferences)
        {
            XElement packages = mRoot.Element("AR-PACKAGES");
            foreach (string file in files)
            {
                XDocument doc = XDocument.Load(file);
                foreach (XElement element in doc.Root.DescendantsAndSelf())
                {
                    element.Name = element.Name.LocalName;
                }
                string schema = doc.Root.Attributes().Where(a => a.Name.LocalName == "schemaLocation").Select(a => a.Value).FirstOrDefault() ?? string.Empty;
                mFiles.Add(new ArxmlFile(file, ReadVersion(schema)));
                XElement filePackages = doc.Root.Element("AR-PACKAGES");
                if (filePackages != null)
                {
                    packages.Add(filePackages.Elements());
                }
            }
            mPaths.Clear();
            foreach (XElement element in mRoot.Descendants().Where(e => e.Element("SHORT-NAME") != null))
            {
                mPaths[PathOf(element)] = element;
            }
            mReferences = mRoot.Descendants().Where(e => e.Attribute("DEST") != null).ToList();
        }

        public void Dispose()
        {
            mObjects.Clear();
            mPaths.Clear();
        }

        private static AsrVersion ReadVersion(string schema)
        {
            if (schema.Contains("00043"))
            {
                return AsrVersion.MAJOR_VERSION_17_10;
            }
            if (schema.Contains("00044"))
            {
                return AsrVersion.MAJOR_VERSION_18_10;
            }
            if (schema.Contains("00045"))
            {
                return AsrVersion.MAJOR_VERSION_19_03;
            }
            return Regex.IsMatch(schema, @"4[-_]\d[-_]\d") ? AsrVersion.MAJOR_VERSION_4 : AsrVersion.UNKNOWN;
        }

        internal static string PathOf(XElement element)
        {
            var names = element.AncestorsAndSelf().Select(e => e.Element("SHORT-NAME")).Where(n => n != null).Select(n => n.Value.Trim()).Reverse();
            return "/" + string.Join("/", names);
        }

        internal XElement Resolve(string path)
        {
            XElement target;
            return path != null && mPaths.TryGetValue(path.Trim(), out target) ? target : null;
        }

        /// <summary>The interface a tag names: I + the tag in Pascal case (I-SIGNAL-I-PDU: IISignalIPdu).</summary>
        internal static Type TypeOfTag(string tag)
        {
            if (mTypesByName == null)
            {
                mTypesByName = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                foreach (Type type in typeof(IAUTOSAR).Assembly.GetTypes().Where(t => t.IsInterface && t.Namespace == typeof(IAUTOSAR).Namespace))
                {
                    mTypesByName[type.Name] = type;
                }
            }
            Type result;
            return mTypesByName.TryGetValue("I" + tag.Replace("-", string.Empty), out result) ? result : null;
        }

        internal object Wrap(XElement element, Type type)
        {
            if (element == null)
            {
                return null;
            }
            Type tagType = TypeOfTag(element.Name.LocalName);
            if (tagType == null || !type.IsAssignableFrom(tagType))
            {
                XElement inner = element.Elements().FirstOrDefault(e => TypeOfTag(e.Name.LocalName) != null && type.IsAssignableFrom(TypeOfTag(e.Name.LocalName)));
                if (inner != null && element.Element("SHORT-NAME") == null)
                {
                    return Wrap(inner, type);
                }
                tagType = type;
            }
            var key = Tuple.Create(element, tagType);
            object result;
            if (!mObjects.TryGetValue(key, out result))
            {
                result = new ArxmlObject(this, element, tagType).GetTransparentProxy();
                mObjects[key] = result;
            }
            return result;
        }

        /// <summary>Reads the property of the given name and type from an element.</summary>
        internal object Read(XElement element, string name, Type type)
        {
            if (element.Attribute("DEST") != null && element.Element("SHORT-NAME") == null)
            {
                switch (name)
                {
                    case "Value":
                        return Text(element);
                    case "DestType":
                        return EnumValue(type, (string)element.Attribute("DEST"));
                    case "ObjectList":
                        return MakeCollection(type, new[] { Wrap(Resolve(Text(element)), CollectionItemType(type)) });
                }
            }
            switch (name)
            {
                case "Self":
                    return MakeCollection(type, new[] { Wrap(element.Name.LocalName == "NONE" ? null : element, CollectionItemType(type)) });
                case "AllObjects":
                    return mRoot.Descendants().Where(e => TypeOfTag(e.Name.LocalName) != null).Select(e => (IARObject)Wrap(e, typeof(IARObject))).ToList();
                case "Value":
                    return Convert(element.Element("VALUE") ?? element, type);
                case "ShortName":
                    return Text(element.Element("SHORT-NAME"));
                case "IdType":
                    return EnumValue(type, element.Name.LocalName);
                case "AsrPath":
                    return PathOf(element);
                case "Domain":
                    return this;
                case "Root":
                    return Model;
                case "Parent":
                    return Wrap(element.Ancestors().FirstOrDefault(e => e.Element("SHORT-NAME") != null), type);
                case "Owner":
                    return Wrap(element.Ancestors().FirstOrDefault(e => TypeOfTag(e.Name.LocalName) != null), typeof(IMetaObjectInstance));
                case "UnresolvedReferences":
                    return MakeCollection(type, mReferences.Where(r => Resolve(r.Value) == null).Select(r => Convert(r, CollectionItemType(type))));
                case "ReferencedFromList":
                    string path = PathOf(element);
                    return MakeCollection(type, mReferences.Where(r => r.Value.Trim() == path).Select(r => Convert(r, CollectionItemType(type))));
            }
            if (name.EndsWith("Specified") && name.Length > 9)
            {
                string property = name.Substring(0, name.Length - 9);
                return Find(element, property) != null || FindList(element, property + "List").Any() || Inline(element, property) != null;
            }
            Type inline = Find(element, name) == null ? Inline(element, name) : null;
            if (inline != null)
            {
                return Wrap(element, inline);
            }
            Type itemType = CollectionItemType(type);
            if (itemType != null)
            {
                return MakeCollection(type, FindList(element, name).Select(e => Convert(e, itemType)));
            }
            return Convert(Find(element, name), type);
        }

        private XElement Find(XElement element, string name)
        {
            string key = Key(name);
            return Child(element, key) ?? Child(element, key + "REF") ?? Child(element, key + "IREF") ?? Child(element, key + "TREF");
        }

        private IEnumerable<XElement> FindList(XElement element, string name)
        {
            if (name.EndsWith("List"))
            {
                name = name.Substring(0, name.Length - 4);
            }
            string key = Key(name);
            string[] containers = { key + "S", key + "ES", key.EndsWith("Y") ? key.Substring(0, key.Length - 1) + "IES" : null, key + "REFS", key + "IREFS", key };
            foreach (string container in containers.Where(c => c != null))
            {
                XElement found = Child(element, container);
                if (found != null && found.Element("SHORT-NAME") == null && found.HasElements)
                {
                    return found.Elements();
                }
            }
            return element.Elements().Where(e => Key(e.Name.LocalName) == key || Key(e.Name.LocalName) == key + "REF" || Key(e.Name.LocalName) == key + "IREF").ToList();
        }

        private static Type Inline(XElement element, string name)
        {
            KeyValuePair<string, Type>[] candidates;
            if (mInline.TryGetValue(name, out candidates))
            {
                return candidates.Where(c => Child(element, c.Key) != null).Select(c => c.Value).FirstOrDefault();
            }
            return null;
        }

        /// <summary>A name without dashes in upper case: the tags I-PDU-PORT-REF and IPDU-PORT-REF match.</summary>
        private static string Key(string name)
        {
            return name.Replace("-", string.Empty).ToUpperInvariant();
        }

        private static XElement Child(XElement element, string key)
        {
            return element.Elements().FirstOrDefault(e => Key(e.Name.LocalName) == key);
        }

        private static Type CollectionItemType(Type type)
        {
            if (type == typeof(string) || !type.IsGenericType)
            {
                return null;
            }
            Type definition = type.GetGenericTypeDefinition();
            if (definition == typeof(IMetaCollectionInstance<>) || definition == typeof(ISpecializedMetaCollectionInstance<>) ||
                definition == typeof(IEnumerable<>) || definition == typeof(IList<>) || definition == typeof(List<>))
            {
                return type.GetGenericArguments()[0];
            }
            return null;
        }

        private static object MakeCollection(Type type, IEnumerable<object> items)
        {
            Type itemType = CollectionItemType(type);
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
            foreach (object item in items.Where(i => i != null))
            {
                list.Add(item);
            }
            if (type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return list;
            }
            return Activator.CreateInstance(typeof(ArxmlCollection<>).MakeGenericType(itemType), list);
        }

        private static string Text(XElement element)
        {
            return element == null ? null : element.Value.Trim();
        }

        /// <summary>Converts an element to the type a property has.</summary>
        internal object Convert(XElement element, Type type)
        {
            Type underlying = Nullable.GetUnderlyingType(type);
            if (element == null)
            {
                if (CollectionItemType(type) != null)
                {
                    return MakeCollection(type, Enumerable.Empty<object>());
                }
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            }
            if (underlying != null)
            {
                return Convert(element, underlying);
            }
            string text = Text(element);
            if (type == typeof(string) || type == typeof(object) && !element.HasElements)
            {
                return text;
            }
            if (type == typeof(bool))
            {
                return text == "true" || text == "1";
            }
            if (type == typeof(AsrInt))
            {
                return new AsrInt(text);
            }
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
            {
                double value;
                double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            if (type.IsPrimitive)
            {
                var asrInt = new AsrInt(text);
                return asrInt.Signed ? System.Convert.ChangeType(asrInt.SignedValue, type) : System.Convert.ChangeType(asrInt.UnsignedValue, type);
            }
            if (type.IsEnum)
            {
                return EnumValue(type, text);
            }
            if (type == typeof(IARRef) || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IARRef<>))
            {
                Type target = type.IsGenericType ? type.GetGenericArguments()[0] : typeof(IReferrable);
                return Activator.CreateInstance(typeof(ArxmlRef<>).MakeGenericType(target), this, element);
            }
            if (type.IsInterface)
            {
                // Typed references (IXxx_Ref) are served by the same objects as the other elements;
                // a reference read as the object it names is resolved.
                if (element.Attribute("DEST") != null && !typeof(IARRef).IsAssignableFrom(type))
                {
                    return Wrap(Resolve(Text(element)), type);
                }
                return Wrap(element, type);
            }
            return null;
        }

        internal static object EnumValue(Type type, string text)
        {
            string key = (text ?? string.Empty).Replace("-", string.Empty).Replace("_", string.Empty);
            foreach (string name in Enum.GetNames(type))
            {
                string plain = name.Replace("_", string.Empty);
                if (string.Equals(plain, key, StringComparison.OrdinalIgnoreCase) ||
                    plain.StartsWith("e") && string.Equals(plain.Substring(1), key, StringComparison.OrdinalIgnoreCase))
                {
                    return Enum.Parse(type, name);
                }
            }
            return Activator.CreateInstance(type);
        }

        private class ArxmlFile : IArxmlFile
        {
            public ArxmlFile(string path, AsrVersion version)
            {
                FilePath = Path.GetFullPath(path);
                AsrVersion = version;
            }

            public string FilePath { get; private set; }

            public AsrVersion AsrVersion { get; private set; }
        }
    }
}
