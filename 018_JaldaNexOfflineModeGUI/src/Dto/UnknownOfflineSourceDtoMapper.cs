/*
 * Round-trips offline sources whose type this program does not recognise. MapToObject reads the
 * data contract name and namespace from the incoming DTO's runtime type and keeps them, with its
 * extension data, in an UnknownOfflineSource. MapToDto reverses this: it emits, or takes from a
 * per-instance cache, a runtime subclass of UnknownOfflineSourceDto whose DataContract attribute
 * repeats that name and namespace, then copies the extension data over. Serialization therefore
 * writes the source under its original contract. CanMapObject accepts only IUnknownOfflineSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Serialization;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    internal class UnknownOfflineSourceDtoMapper : IDtoModelMapper<IOfflineSource>
    {
        private const string AssemblyName = "UnknownOfflineSourceAssembly";
        private const string NameSpaceName = "JaldaNex.OfflineMode.GUI.Dto";
        /// <summary>
        /// Emitted DTO types keyed by (contract name, contract namespace), so repeated MapToDto
        /// calls for the same pair reuse one type.
        /// </summary>
        private readonly Dictionary<Tuple<string, string>, Type> mTypeDict = new Dictionary<Tuple<string, string>, Type>();

        public IOfflineSource MapToObject(IDto dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => dto));
            }

            var unknownDto = dto as UnknownOfflineSourceDto;
            if (unknownDto == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.DtoIncompatibleType, dto), GeneralUtil.GetMemberName(() => dto));
            }

            // Only attributes declared on the runtime type itself count, since inherit is false; a
            // plain UnknownOfflineSourceDto yields its own UnknownOfflineSource contract, and a
            // type without exactly one attribute is rejected.
            IList<DataContractAttribute> attributes = unknownDto.GetType().GetCustomAttributes(typeof(DataContractAttribute), false).Cast<DataContractAttribute>().ToList();
            if (attributes.Count != 1)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.DtoIncompatibleType, dto), GeneralUtil.GetMemberName(() => dto));
            }

            var actualSource = new UnknownOfflineSource
                                                {
                                                    TypeName = attributes[0].Name,
                                                    TypeNamespace = attributes[0].Namespace,
                                                    ExtensionData = unknownDto.ExtensionData
                                                };

            return actualSource;
        }

        public IDto MapToDto(IOfflineSource source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => source));
            }

            var unknownSource = source as IUnknownOfflineSource;
            if (unknownSource == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, source), GeneralUtil.GetMemberName(() => source));
            }

            Type offlineSourceType = EmitOfflineSourceType(unknownSource.TypeName, unknownSource.TypeNamespace);
            // No constructor is defined on the emitted type, so it gets a default one that
            // CreateInstance can call, and the cast to the base DTO class holds.
            var offlineSourceDto = (UnknownOfflineSourceDto)Activator.CreateInstance(offlineSourceType);
            // ReSharper disable once RedundantCast
            offlineSourceDto.ExtensionData = ((IExtensibleDataObject)unknownSource).ExtensionData;

            return offlineSourceDto;
        }

        public bool CanMapObject(IOfflineSource obj)
        {
            return obj is IUnknownOfflineSource;
        }

        private Type EmitOfflineSourceType(string contractName, string contractNamespace)
        {
            var tuple = Tuple.Create(contractName, contractNamespace);
            if (mTypeDict.ContainsKey(tuple))
            {
                return mTypeDict[tuple];
            }

            AppDomain domain = AppDomain.CurrentDomain;
            var assemblyName = new AssemblyName(AssemblyName);
            // Each uncached pair gets a new dynamic assembly, all with the same assembly name; the
            // type is named after the contract name inside the fixed namespace.
            AssemblyBuilder assemblyBuilder = domain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.RunAndSave);
            ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule(assemblyName.Name, assemblyName.Name + ".dll");
            TypeBuilder tb = moduleBuilder.DefineType(NameSpaceName + "." + contractName, TypeAttributes.Public, typeof(UnknownOfflineSourceDto));

            Type attribType = typeof(DataContractAttribute);
            ConstructorInfo attribCtor = attribType.GetConstructor(Type.EmptyTypes);
            object[] attribValues = new object[0];
            // The attribute uses its parameterless constructor with Name and Namespace set as
            // properties, matching what MapToObject reads back. A contract "FooSource" in
            // namespace "urn:x" yields type JaldaNex.OfflineMode.GUI.Dto.FooSource carrying
            // [DataContract(Name = "FooSource", Namespace = "urn:x")].
            PropertyInfo[] properties = new[] { attribType.GetProperty("Name"), attribType.GetProperty("Namespace") };
            object[] values = new object[] { contractName, contractNamespace };
            var customAttributeNull = new CustomAttributeBuilder(attribCtor, attribValues, properties, values);
            tb.SetCustomAttribute(customAttributeNull);

            Type offlineSourceType = tb.CreateType();
            mTypeDict.Add(tuple, offlineSourceType);

            return offlineSourceType;
        }
    }
}
