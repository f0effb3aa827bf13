/*
 * Lets data contract serialization handle offline source types it has no known type for. Both
 * overrides ask the framework's known-type resolver first. When writing, a type it cannot name is
 * named from its own DataContract attribute. When reading, a name it cannot resolve gets a runtime
 * subclass of UnknownOfflineSourceDto, emitted once and cached per name and namespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Serialization;
using System.Xml;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    internal class UnknownOfflineSourceResolver : DataContractResolver
    {
        private const string AssemblyName = "UnknownOfflineSourceAssembly";
        private const string NameSpaceName = "JaldaNex.OfflineMode.GUI.Dto";
        private readonly Dictionary<Tuple<string, string>, Type> mTypeDict = new Dictionary<Tuple<string, string>, Type>();

        public override bool TryResolveType(Type type, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            // The fallback runs only when the known-type resolver fails, so types it can name keep
            // their normal contract names.
            bool tryResolveResult = knownTypeResolver.TryResolveType(type, declaredType, null, out typeName, out typeNamespace);
            if (!tryResolveResult)
            {
                tryResolveResult = TryResolveType(type, out typeName, out typeNamespace);
            }

            return tryResolveResult;
        }

        public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
        {
            Type type = knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
            // Returning an emitted type instead of null keeps reading from failing on an unknown
            // contract name; within one resolver the same name and namespace always give the same
            // cached type.
            return type ?? EmitOfflineSourceType(typeName, typeNamespace);
        }

        /// <summary>
        /// Returns namespace and name of the original (old) DTO type.
        /// </summary>
        private bool TryResolveType(Type type, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            typeName = null;
            typeNamespace = null;

            // Only an attribute declared directly on the type counts; for an emitted subclass this
            // returns the name and namespace it was built from, so reading and then writing keeps
            // the original contract.
            IList<DataContractAttribute> attributes = type.GetCustomAttributes(typeof(DataContractAttribute), false).Cast<DataContractAttribute>().ToList();
            if (attributes.Count != 1)
            {
                return false;
            }

            // Each string gets its own new XmlDictionary and key 0.
            typeName = new XmlDictionaryString(new XmlDictionary(), attributes[0].Name, 0);
            typeNamespace = new XmlDictionaryString(new XmlDictionary(), attributes[0].Namespace, 0);

            return true;
        }

        private Type EmitOfflineSourceType(string typeName, string typeNamespace)
        {
            var tuple = Tuple.Create(typeName, typeNamespace);
            if (mTypeDict.ContainsKey(tuple))
            {
                return mTypeDict[tuple];
            }

            AppDomain domain = AppDomain.CurrentDomain;
            var assemblyName = new AssemblyName(AssemblyName);
            // Emission matches the DTO mapper's: a new dynamic assembly named
            // UnknownOfflineSourceAssembly per uncached pair, a public subclass of
            // UnknownOfflineSourceDto named after the contract, and a DataContract attribute
            // holding the name and namespace.
            AssemblyBuilder assemblyBuilder = domain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.RunAndSave);
            ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule(assemblyName.Name, assemblyName.Name + ".dll");
            TypeBuilder tb = moduleBuilder.DefineType(NameSpaceName + "." + typeName, TypeAttributes.Public, typeof(UnknownOfflineSourceDto));

            Type attribType = typeof(DataContractAttribute);
            ConstructorInfo attribCtor = attribType.GetConstructor(Type.EmptyTypes);
            object[] attribValues = new object[0];
            PropertyInfo[] properties = new[] { attribType.GetProperty("Name"), attribType.GetProperty("Namespace") };
            object[] values = new object[] { typeName, typeNamespace };
            var customAttributeNull = new CustomAttributeBuilder(attribCtor, attribValues, properties, values);
            tb.SetCustomAttribute(customAttributeNull);

            Type offlineSourceType = tb.CreateType();
            mTypeDict.Add(tuple, offlineSourceType);

            return offlineSourceType;
        }
    }
}
