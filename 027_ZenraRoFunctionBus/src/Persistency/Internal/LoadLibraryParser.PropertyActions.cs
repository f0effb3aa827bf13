using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;

    /// <summary>
    /// The property load actions: for every editable model interface and each of its properties,
    /// the action that reads the property from the object's XML element, in the form the
    /// StoreLibraryVisitor writes it:
    /// - simple values (numbers, flags, enums, strings, variants) are attributes;
    /// - cross references are attributes holding the path of the target (the discriminator of a
    ///   field and the end points of a binding hold a name); they are resolved in the deferred
    ///   actions, once every part is parsed and the paths are known;
    /// - contained objects are child elements named after the property, holding the object's
    ///   element (or being the object's element, for types that write no element of their own);
    /// - lists are child elements named after the property, holding one element per entry;
    ///   an entry that is no model type holds a reference (one attribute with a path);
    /// - additional info is handed to the persistency provider it names;
    /// - the owner links (Namespace, Parent, CommunicationObject, Class, ...) are the nearest
    ///   enclosing object of the property's type, and the library part is the one being loaded.
    /// </summary>
    internal sealed partial class LoadLibraryParser
    {
        /// <summary>Model object parsed from each XML element.</summary>
        private readonly Dictionary<XElement, IFBModelObject> mObjectFromElement = new Dictionary<XElement, IFBModelObject>();

        private static readonly Dictionary<string, MethodInfo> sFactoryMethods = typeof(GeneralApiModelFactory)
            .GetMethods(BindingFlags.Public | BindingFlags.Static)
            .Where(m => m.Name.StartsWith("Create") && m.GetParameters().Length == 0 && !m.Name.EndsWith("List"))
            .ToDictionary(m => m.Name.Substring("Create".Length));

        private static readonly Dictionary<Type, MethodInfo> sParseMethods = typeof(LoadLibraryParser)
            .GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .Where(m => m.Name == "Parse" && m.GetParameters().Length == 2 && m.GetParameters()[1].ParameterType == typeof(XElement))
            .ToDictionary(m => m.GetParameters()[0].ParameterType);

        /// <summary>Properties that link an object to the object it is written in.</summary>
        private static readonly HashSet<string> sOwnerLinks = new HashSet<string>
        {
            "Namespace", "ParentNamespace", "Parent", "ParentCO", "CommunicationObject", "Class", "PDUDefinition", "PDU", "Bindings"
        };

        private void CreateLoadPropertyActions()
        {
            foreach (Type itf in typeof(GeneralApiModelFactory).Assembly.GetTypes()
                .Where(t => t.IsInterface && t.Namespace == typeof(GeneralApiModelFactory).Namespace && typeof(IFBModelObject).IsAssignableFrom(t)))
            {
                var actions = new Dictionary<string, Action<XElement, IFBModelObject>>();
                foreach (PropertyInfo property in GetProperties(itf))
                {
                    actions[property.Name] = CreateLoadPropertyAction(property);
                }
                loadPropertyActions[itf.Name] = actions;
            }
        }

        /// <summary>
        /// The properties of an interface and its bases; a property an editable interface declares
        /// anew hides the read-only one of the same name.
        /// </summary>
        private static IEnumerable<PropertyInfo> GetProperties(Type itf)
        {
            var result = new Dictionary<string, PropertyInfo>();
            foreach (Type t in new[] { itf }.Concat(itf.GetInterfaces()))
            {
                foreach (PropertyInfo p in t.GetProperties())
                {
                    PropertyInfo known;
                    if (!result.TryGetValue(p.Name, out known) || (!known.CanWrite && p.CanWrite)
                        || (known.DeclaringType.Namespace != itf.Namespace && p.DeclaringType.Namespace == itf.Namespace))
                    {
                        result[p.Name] = p;
                    }
                }
            }
            return result.Values;
        }

        private Action<XElement, IFBModelObject> CreateLoadPropertyAction(PropertyInfo property)
        {
            Type type = property.PropertyType;
            Type itemType = ListItemType(type);
            if (itemType != null)
            {
                return (element, node) => LoadList(element, node, property, itemType);
            }
            if (typeof(IProviderSpecificInfo).IsAssignableFrom(type))
            {
                return (element, node) => LoadAdditionalInfo(element, node, property);
            }
            if (typeof(IFBModelObject).IsAssignableFrom(type))
            {
                return (element, node) => LoadObject(element, node, property);
            }
            MethodInfo parse = typeof(Helpers.ExtensionMethods).GetMethods()
                .First(m => m.Name == "ParseAttribute" && m.GetParameters().Length == 3).MakeGenericMethod(type);
            return (element, node) =>
            {
                if (element.Attribute(property.Name) != null && property.CanWrite)
                {
                    object value = parse.Invoke(null, new object[] { element, property.Name, issues });
                    property.SetValue(node, value);
                    if (node is Editing.IFunctionBusLibrary && property.Name == "Version")
                    {
                        // the library's version is the version of the part being loaded
                        PartVersion = (uint)value;
                    }
                }
            };
        }

        private static Type ListItemType(Type type)
        {
            return new[] { type }.Concat(type.GetInterfaces())
                .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEditableList<>))
                .Select(t => t.GetGenericArguments()[0]).FirstOrDefault();
        }

        /// <summary>
        /// Creates the model object of an element and parses it; null when the element names no
        /// model type.
        /// </summary>
        private IFBModelObject ParseObject(XElement element, Type expectedType)
        {
            MethodInfo create;
            string typeName = element.Name.LocalName;
            if (!sFactoryMethods.TryGetValue(typeName, out create) || !expectedType.IsAssignableFrom(create.ReturnType))
            {
                typeName = expectedType.Name.Substring(1);
                if (!sFactoryMethods.TryGetValue(typeName, out create))
                {
                    return null;
                }
            }
            var node = (IFBModelObject)create.Invoke(null, null);
            mObjectFromElement[element] = node;
            MethodInfo parse;
            if (sParseMethods.TryGetValue(create.ReturnType, out parse))
            {
                parse.Invoke(this, new object[] { node, element });
            }
            return node;
        }

        /// <summary>
        /// The element of a contained object: the property element itself, or the single element
        /// inside it that names a type of the property.
        /// </summary>
        private static XElement ObjectElement(XElement propertyElement, Type type)
        {
            var inner = propertyElement.Elements().ToList();
            MethodInfo create;
            if (inner.Count == 1 && sFactoryMethods.TryGetValue(inner[0].Name.LocalName, out create) && type.IsAssignableFrom(create.ReturnType))
            {
                return inner[0];
            }
            return propertyElement;
        }

        private void LoadObject(XElement element, IFBModelObject node, PropertyInfo property)
        {
            Type type = property.PropertyType;
            if (!property.CanWrite)
            {
                return;
            }
            XAttribute reference = element.Attribute(property.Name);
            XElement child = element.Element(property.Name);
            if (reference != null)
            {
                string identifier = reference.Value;
                if (property.Name == "Discriminator" || property.Name == "SourceFEP" || property.Name == "TargetFEP")
                {
                    laterActions.Add(() => property.SetValue(node, ResolveByName(node, property, identifier)));
                }
                else
                {
                    MethodInfo resolve = typeof(Helpers.ExtensionMethods).GetMethod("Resolve").MakeGenericMethod(type);
                    actions.Add(() => property.SetValue(node, resolve.Invoke(null, new object[] { objectFromPath, identifier, node, property.Name, issues })));
                }
            }
            else if (child != null)
            {
                property.SetValue(node, ParseObject(ObjectElement(child, type), type));
            }
            else if (typeof(Editing.ILibraryPart).IsAssignableFrom(type))
            {
                property.SetValue(node, part);
            }
            else if (sOwnerLinks.Contains(property.Name))
            {
                // owner link: the nearest enclosing object of the property's type
                foreach (XElement ancestor in element.Ancestors())
                {
                    IFBModelObject owner;
                    if (mObjectFromElement.TryGetValue(ancestor, out owner) && owner != node && type.IsInstanceOfType(owner))
                    {
                        property.SetValue(node, owner);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Name references: a discriminator is a field of the same composite, the end points of a
        /// binding are end points of the bound communication object.
        /// </summary>
        private object ResolveByName(IFBModelObject node, PropertyInfo property, string name)
        {
            IEnumerable<IFunctionBusObject> candidates = Enumerable.Empty<IFunctionBusObject>();
            var field = node as Editing.IDataTypeField;
            var binding = node as Editing.IBinding;
            if (field != null && field.Parent != null)
            {
                candidates = field.Parent.Fields;
            }
            else if (binding != null && binding.CommunicationObject != null)
            {
                candidates = binding.CommunicationObject.SourceFEPs.Concat(binding.CommunicationObject.TargetFEPs);
            }
            var found = candidates.FirstOrDefault(c => c.Name == name && property.PropertyType.IsInstanceOfType(c));
            if (found == null)
            {
                issues.Add(new ValidationIssue
                {
                    Severity = SeverityLevel.Error,
                    Type = IssueType.XML_REFERENCE,
                    Description = node.ObjectName() + ": " + property.Name + " cannot be resolved from name-based reference '" + name + "', no element found.",
                    AffectedElements = new List<IFBModelObject> { node },
                });
            }
            return found;
        }

        private void LoadList(XElement element, IFBModelObject node, PropertyInfo property, Type itemType)
        {
            object list = property.GetValue(node);
            if (list == null)
            {
                return;
            }
            MethodInfo add = ListAddMethod(list.GetType());
            XElement wrapper = element.Element(property.Name);
            IEnumerable<XElement> entries;
            if (wrapper != null)
            {
                entries = wrapper.Elements();
            }
            else
            {
                // a list written without a wrapper element (the timings of a communication object)
                entries = element.Elements().Where(e =>
                {
                    MethodInfo create;
                    return sFactoryMethods.TryGetValue(e.Name.LocalName, out create) && itemType.IsAssignableFrom(create.ReturnType);
                }).ToList();
            }
            foreach (XElement entry in entries)
            {
                if (typeof(IProviderSpecificInfo).IsAssignableFrom(itemType))
                {
                    var info = ParseExternallyProvidedData(entry, node, entry.ParseAttribute<DefinitionProvider>("Provider", issues));
                    if (info != null)
                    {
                        add.Invoke(list, new object[] { info });
                    }
                    continue;
                }
                MethodInfo create;
                if (sFactoryMethods.TryGetValue(entry.Name.LocalName, out create) && itemType.IsAssignableFrom(create.ReturnType))
                {
                    add.Invoke(list, new object[] { ParseObject(entry, itemType) });
                }
                else if (entry.Attributes().Count() == 1)
                {
                    // a reference entry: its only attribute holds the path of the target
                    string identifier = entry.Attributes().First().Value;
                    MethodInfo resolve = typeof(Helpers.ExtensionMethods).GetMethod("Resolve").MakeGenericMethod(itemType);
                    actions.Add(() =>
                    {
                        object target = resolve.Invoke(null, new object[] { objectFromPath, identifier, node, property.Name, issues });
                        if (target != null)
                        {
                            add.Invoke(list, new object[] { target });
                        }
                    });
                }
            }
        }

        private static MethodInfo ListAddMethod(Type listType)
        {
            return listType.GetMethod("AddElement");
        }

        private void LoadAdditionalInfo(XElement element, IFBModelObject node, PropertyInfo property)
        {
            XElement wrapper = element.Element(property.Name);
            if (wrapper == null || !property.CanWrite)
            {
                return;
            }
            XElement entry = wrapper.Elements().FirstOrDefault();
            if (entry != null)
            {
                property.SetValue(node, ParseExternallyProvidedData(entry, node, entry.ParseAttribute<DefinitionProvider>("Provider", issues)));
            }
        }
    }
}
