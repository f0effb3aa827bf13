namespace ZenraRo.FunctionBus.AUTOSARImporter.Common
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Globalization;
  using System.Linq;
  using System.Net;
  using System.Net.Sockets;
  using System.Resources;
  using System.Text;

  using Meta.Iface;

  using ZenraRo.FunctionBus.AUTOSARImporter.COM;
  using ZenraRo.FunctionBus.AUTOSARImporter.Properties;

  using GenTool_CsDataServerAsrBase;

  using GenTool_CsDataServerDomAsr4.Iface;

  internal static class ModelUtils
  {
    #region fields

    /// <summary>
    /// Maps an AUTOSAR base type encoding to a COM signal type name. Keys are case-sensitive, both
    /// spellings of IEEE754 are accepted, and every listed text encoding maps to a byte array.
    /// </summary>
    private static Dictionary<string, string> encoding2comSigType = new Dictionary<string, string>(StringComparer.Ordinal)
      {
        { "2C", "SINT" },
        { "NONE", "UINT" },
        { "IEE754", "FLOAT" },
        { "IEEE754", "FLOAT" },
        { "ISO-8859-1", "UINT8_N" },
        { "ISO-8859-2", "UINT8_N" },
        { "WINDOWS-1252", "UINT8_N" },
        { "UTF-8", "UINT8_N" },
        { "UCS-2", "UINT8_N" },
        { "BOOLEAN", "BOOLEAN" }
      };
    #endregion

    #region methods

    /// <summary>
    /// Gets the first paragraph (L2) of the description of an identifiable object (typically used to show the short description as a tooltip).
    /// </summary>
    /// <param name="identifiable">The identifiable object.</param>
    /// <returns>The first paragraph (L2) of the description of <paramref name="identifiable"/> if it exists, else an empty string.</returns>
    internal static string GetDesc(this IIdentifiable identifiable)
    {
      if (identifiable != null && identifiable.DescSpecified)
      {
        // Only the first L2 paragraph is returned; further languages or paragraphs are ignored.
        if (identifiable.Desc.L2List.Count > 0)
        {
          ILOverviewParagraph lOverviewParagraph = identifiable.Desc.L2List[0];
          if (lOverviewParagraph != null)
          {
            return lOverviewParagraph.Value;
          }
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// Gets the first paragraph (L2) of the description of a describable object (typically used to show the short description as a tooltip).
    /// </summary>
    /// <param name="idescribable">The describable object.</param>
    /// <returns>The first paragraph (L2) of the description of <paramref name="idescribable"/> if it exists, else an empty string.</returns>
    internal static string GetDesc(this IDescribable idescribable)
    {
      if (idescribable != null && idescribable.DescSpecified)
      {
        if (idescribable.Desc.L2List.Count > 0)
        {
          ILOverviewParagraph lOverviewParagraph = idescribable.Desc.L2List[0];
          if (lOverviewParagraph != null)
          {
            return lOverviewParagraph.Value;
          }
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// Gets the first L-4 level of the long name of a multilanguage referrable object (typically used to show the full description as a tooltip).
    /// <para/>
    /// Multilanguage referrable objects are objects like Package and Folder.
    /// </summary>
    /// <param name="multiRef">The multilanguage referrable object.</param>
    /// <returns>The first paragraph (L-4) of the description of <paramref name="multiRef"/> if it exists, else an empty string.</returns>
    internal static string GetLongName(IMultilanguageReferrable multiRef)
    {
      if (multiRef != null && multiRef.LongNameSpecified)
      {
        if (multiRef.LongName.L4List.Count > 0)
        {
          // Only the first L4 entry of the long name is used.
          ILLongName lLongName = multiRef.LongName.L4List[0];
          if (lLongName != null)
          {
            return lLongName.Value;
          }
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// Resolves a link to an element.
    /// </summary>
    /// <param name="arRef">The AUTOSAR reference to resolve.</param>
    /// <typeparam name="TLinkTarget">The type of the resolved link target.</typeparam>
    /// <returns>The resolved link target, or <c>null</c> (do not change this delegate - the importer code relies on that)</returns>
    internal static TLinkTarget ResolveLink<TLinkTarget>(this IARRef arRef)
    {
      if (arRef != null)
      {
        // Only references typed as IARRef of IReferrable can resolve. Any other reference type
        // yields null or the default.
        var typedArRef = arRef as IARRef<IReferrable>;
        if (typedArRef != null)
        {
          if (typedArRef.ObjectList != null && 0 < typedArRef.ObjectList.Count)
          {
            // Only the first target is used. A target of another type yields the default rather
            // than trying further targets.
            var result = typedArRef.ObjectList[0];
            if (result is TLinkTarget)
            {
              return (TLinkTarget)result;
            }
          }
        }
      }
      // For value types this returns the type's default, not null.
      return default(TLinkTarget);
    }

    /// <summary>
    /// Resolves a typed link to its element; the target type is the one the reference names.
    /// </summary>
    internal static TLinkTarget ResolveLink<TLinkTarget>(this IARRef<TLinkTarget> arRef)
    {
      return ResolveLink<TLinkTarget>((IARRef)arRef);
    }

    /// <summary>
    /// Checks if a model is an Adaptive domain model.
    /// </summary>
    /// <param name="domain">The model to check.</param>
    /// <returns><c>true</c> if this model is an Adaptive domain model, <c>false</c> otherwise.</returns>
    public static bool IsAdaptiveDomain(IDomain domain)
    {
      if (domain != null)
      {
        // All loaded files must use one of the two listed versions. A domain with no files also
        // counts as adaptive, because All is true on an empty sequence.
        return domain.Files.All(f =>
        { 
          return f.AsrVersion == AsrVersion.MAJOR_VERSION_18_10
          || f.AsrVersion == AsrVersion.MAJOR_VERSION_19_03;
        });
      }

      return false;
    }

    /// <summary>
    /// Converts an AUTOSAR integer to a int64_t.
    /// </summary>
    /// <param name="asrInt">An AUTOSAR integer.</param>
    /// <returns>The int64_t representation of the AUTOSAR integer <paramref name="asrInt"/>.</returns>
    internal static long GetAsrIntAsLong(AsrInt asrInt)
    {
      if (asrInt.Signed)
        return asrInt.SignedValue;
      else
        return (long)asrInt.UnsignedValue;
    }

    /// <summary>
    /// Converts an AUTOSAR integer to a uint64_t.
    /// </summary>
    /// <param name="asrInt">An AUTOSAR integer.</param>
    /// <returns>The uint64_t representation of the AUTOSAR integer <paramref name="asrInt"/>.</returns>
    internal static ulong GetAsrIntAsULong(AsrInt asrInt)
    {
      if (!asrInt.Signed)
        return asrInt.UnsignedValue;
      else
        return (ulong)asrInt.SignedValue;
    }

    /// <summary>
    /// Converts an AUTOSAR integer to a C# int.
    /// </summary>
    /// <param name="asrInt">An AUTOSAR integer.</param>
    /// <returns>The C# integer representation of the AUTOSAR integer <paramref name="asrInt"/>.</returns>
    internal static int GetAsrIntAsInt(this AsrInt asrInt)
    {
      if (asrInt.Signed)
        return (int)asrInt.SignedValue;
      else
        return (int)asrInt.UnsignedValue;
    }

    /// <summary>
    /// Converts an AUTOSAR integer to a C# UInt.
    /// </summary>
    /// <param name="asrInt">An AUTOSAR integer.</param>
    /// <returns>The C# Unsigned integer representation of the AUTOSAR integer <paramref name="asrInt"/>.</returns>
    internal static uint GetAsrIntAsUInt(this AsrInt asrInt)
    {
      if (!asrInt.Signed)
        return (uint)asrInt.UnsignedValue;
      else
        return (uint)asrInt.SignedValue;
    }

    /// <summary>
    /// Gets the integer value as signed or unsigned value depending on which is specified as a string.
    /// </summary>
    /// <param name="asrInt">An AUTOSAR integer.</param>
    /// <returns>The string representation of the value of the signed or unsigned value of the AUTOSAR integer.</returns>
    internal static string GetValueString(AsrInt asrInt)
    {
      if (asrInt.Signed)
        return asrInt.SignedValue.ToString();
      else
        return asrInt.UnsignedValue.ToString();
    }

    /// <summary>
    /// Gets the integer value as signed or unsigned value depending on which is specified as a string.
    /// </summary>
    /// <param name="asrInt">An AUTOSAR integer.</param>
    /// <param name="hex">if set to <c>true</c> a hexadecimal format is used, otherwise the decimal format.</param>
    /// <returns>The string representation of the value of the signed or unsigned value of the AUTOSAR integer.</returns>
    internal static string GetValueString(AsrInt asrInt, bool hex)
    {
      if (asrInt.Signed)
      {
        if (!hex)
          return asrInt.SignedValue.ToString();

        // "X3" pads to at least three hex digits, so 5 gives "0x005". A negative value prints as
        // 16 hex digits of two's complement.
        return "0x" + asrInt.SignedValue.ToString("X3");
      }
      else
      {
        if (!hex)
          return asrInt.UnsignedValue.ToString();

        return "0x" + asrInt.UnsignedValue.ToString("X3");
      }
    }

    /// <summary>
    /// Gets the base type of the specified SwDataDefProps.
    /// </summary>
    /// <param name="swDataDefProps">The software data definition properties.</param>
    /// <returns>The base type of the specified <paramref name="swDataDefProps"/> if it exists, else <c>null</c>.</returns>
    internal static IBaseType GetBaseType(ISwDataDefProps swDataDefProps)
    {
      // Only the first variant is consulted, and swDataDefProps must not be null.
      Meta.Iface.ISpecializedMetaCollectionInstance<ISwDataDefPropsConditional> coll = swDataDefProps.SwDataDefPropsVariantList;
      if (coll.Count > 0)
      {
        ISwDataDefPropsConditional propsConditional = coll[0];
        if (propsConditional != null)
        {
          if (propsConditional.BaseTypeSpecified)
          {
            // A base type reference takes precedence over an implementation data type reference in
            // the same variant.
            return ModelUtils.ResolveLink<IBaseType>(propsConditional.BaseType);
          }
          else if (propsConditional.ImplementationDataTypeSpecified)
          {
            // The implementation data type is followed recursively until a base type is reached. A
            // cycle of implementation types would not terminate.
            var idt = ModelUtils.ResolveLink<IImplementationDataType>(propsConditional.ImplementationDataType);
            if (idt != null && idt.SwDataDefPropsSpecified)
            {
              // if this is the FirstImplDataType we try to get the base type of the implementation data type
              return GetBaseType(idt.SwDataDefProps);
            }
          }
        }
      }
      return null;
    }

    private static uint GetBaseTypeSize(IBaseType baseType)
    {
      if (baseType != null && baseType.BaseTypeDefinitionSpecified)
      {
        var encoding = baseType.BaseTypeDefinition as IBaseTypeDirectDefinition;
        if (encoding != null)
        {
          // Without an encoding the maximum size is used, and with one the fixed size is used. A
          // BOOLEAN encoding without a size counts as 8 bits.
          if (GetBaseTypeEncoding(baseType) == null)
          {
            // if no encoding is set, use BaseTypeSize and not MaximumSizeAttribut
            if (encoding.MaxBaseTypeSizeSpecified)
              return GetAsrIntAsUInt(encoding.MaxBaseTypeSize);
          }
          else
          {
            if (encoding.BaseTypeSizeSpecified)
              return GetAsrIntAsUInt(encoding.BaseTypeSize);
            else
            {
              if (GetBaseTypeEncoding(baseType) == "BOOLEAN")
                return 8;
            }
          }
        }
      }

      // 0 means no size could be determined.
      return 0;
    }

    internal static string GetBaseTypeName(ISwDataDefProps props)
    {
      if (props != null)
      {
        var baseType = GetBaseType(props);
        if (baseType != null)
        {
          var encoding = GetBaseTypeEncoding(baseType);
          if (encoding != null)
          {
            string result;
            if (encoding2comSigType.TryGetValue(encoding, out result))
            {
              return result;
            }
          }
        }
      }
      return string.Empty;
    }

    private static string GetBaseTypeEncoding(IBaseType baseType)
    {
      if (baseType != null && baseType.BaseTypeDefinitionSpecified)
      {
        var encoding = baseType.BaseTypeDefinition as IBaseTypeDirectDefinition;
        if (encoding != null && encoding.BaseTypeEncodingSpecified)
        {
          return encoding.BaseTypeEncoding;
        }
      }
      return null;
    }

    /// <summary>
    /// Gets the data definition properties of a signal.
    /// </summary>
    /// <param name="iSignal">The signal.</param>
    /// <param name="comSpecCache">The com specification cache.</param>
    /// <param name="signalSwDataDefProps">The software data definition properties of the signal.
    /// <para/>
    /// Corresponding to IDataPropsPerBswModule.BaseType of the simple signal case.</param>
    /// <param name="sysSignalSwDataDefProps">The software data definition properties of the system signal.
    /// <para/>
    /// Properties can be resolved from transportation infos, such as arrays.
    /// <para/>
    /// Corresponding to IDataPropsPerBswModule.BaseType of the assisted property case.</param>
    internal static void GetDataDefProps(IISignal iSignal, ComSpecCache comSpecCache, out ISwDataDefProps signalSwDataDefProps, out ISwDataDefProps sysSignalSwDataDefProps)
    {
      signalSwDataDefProps = null;
      sysSignalSwDataDefProps = null;

      if (iSignal != null)
      {
        if (iSignal.DataTypePolicySpecified)
        {
          // Both assisted policies read the system signal's physical props as well as the signal's
          // network representation props.
          if (iSignal.DataTypePolicy == DataTypePolicyEnum.ASSISTED_PROPS || iSignal.DataTypePolicy == DataTypePolicyEnum.ASSISTED_BYTE_ORDER)
          {
            // get additional information from system signal, e.g. in case of array
            if (iSignal.SystemSignalSpecified)
            {
              var sysSignal = ModelUtils.ResolveLink<ISystemSignal>(iSignal.SystemSignal);
              if (sysSignal != null && sysSignal.PhysicalPropsSpecified)
              {
                sysSignalSwDataDefProps = sysSignal.PhysicalProps;
              }
            }

            if (iSignal.NetworkRepresentationPropsSpecified)
            {
              signalSwDataDefProps = iSignal.NetworkRepresentationProps;
            }
          }
          else if (iSignal.DataTypePolicy == DataTypePolicyEnum.NETWORK_REPRESENTATION_PROPS)
          {
            // With this policy neither props value is set, so callers fall back to their defaults.
            return;
          }
          else if (iSignal.DataTypePolicy == DataTypePolicyEnum.OVERRIDE_COM)
          {
            // The COM spec cache is only used for this policy, and it must not be null here.
            signalSwDataDefProps = comSpecCache.GetComSpecNetworkProps(iSignal);
          }
        }
      }
    }

    /// <summary>
    /// Gets the encoding and size of a base type from the base type definition.
    /// </summary>
    /// <param name="baseType">The base type definition.</param>
    /// <param name="mapEncodingToComSigType">if set to <c>true</c> the encoding is mapped to a COM signal type.</param>
    /// <returns>A tuple consisting of encoding (e.g. "2C") and size (e.g. 32) of the base type.</returns>
    internal static Tuple<string, uint, bool> GetBaseTypeInfo(IBaseType baseType, bool mapEncodingToComSigType = true)
    {
      var encoding = GetBaseTypeEncoding(baseType);
      if (encoding != null)
      {
        string encoding2;
        if (mapEncodingToComSigType)
        {
          // An encoding without a COM type mapping leaves the first item null, while size and
          // length flag are still returned.
          encoding2comSigType.TryGetValue(encoding, out encoding2);
        }
        else
        {
          encoding2 = encoding;
        }

        var size = ModelUtils.GetBaseTypeSize(baseType);
        bool fixedLength = true;

        // Only the category value VARIABLE_LENGTH marks a type as variable; any other or missing
        // category means fixed length.
        if (baseType.CategorySpecified && baseType.Category == "VARIABLE_LENGTH")
        {
          fixedLength = false;
        }

        return Tuple.Create(encoding2, size, fixedLength);
      }

      return null;
    }

    /// <summary>
    /// Gets the encoding and size of a base type from the software data definition properties.
    /// </summary>
    /// <param name="props">The software data definition properties.</param>
    /// <returns>A tuple consisting of encoding (e.g. "2C") and size (e.g. 32) of the base type that was referenced by the software data definition properties.</returns>
    internal static Tuple<string, uint, bool> GetBaseTypeInfo(ISwDataDefProps props)
    {
      if (props != null)
      {
        var baseType = GetBaseType(props);
        if (baseType != null)
        {
          return GetBaseTypeInfo(baseType);
        }
      }

      return null;
    }

    /// <summary>
    /// Gets the encoding and size of a base type of a data prototype.
    /// </summary>
    /// <param name="dataPrototype">The data prototype.</param>
    /// <returns>A tuple consisting of encoding (e.g. "2C") and size (e.g. 32) of the base type that is referenced by the data prototype.</returns>
    internal static Tuple<string, uint, bool> GetBaseTypeInfo(IAutosarDataPrototype dataPrototype)
    {
      if (dataPrototype.TypeSpecified)
      {
        var asrDataType = ModelUtils.ResolveLink<IAutosarDataType>(dataPrototype.Type);
        return GetBaseTypeInfo(asrDataType);
      }

      return null;
    }

    /// <summary>
    /// Gets the encoding and size of a base type of a AutosarDataType.
    /// </summary>
    /// <param name="asrDataType">The AutosarDataType.</param>
    /// <returns>A tuple consisting of encoding (e.g. "2C") and size (e.g. 32) of the base type that is referenced by <paramref name="asrDataType"/>.</returns>
    internal static Tuple<string, uint, bool> GetBaseTypeInfo(IAutosarDataType asrDataType)
    {
      if (asrDataType == null)
      {
        return null;
      }

      // We need to follow the AUTOSAR path to traverse to the base type:
      // 1. data type
      // 2. data type mapping
      // 3. implementation data type (SwDataDefProps or used but never defined in signal, e.g. via toolchain configured platform types)
      // 4. implementation data type element
      // 5. sw data def props
      // alternatively
      // 1. data type
      // 2. data type mapping
      // 3. implementation data type (SubElements)
      // 4. implementation data type element (SubElements)
      // 5. sw data def props
      // But let's see if we can find better information by following the ReferencedFromList links:
      // get all that implement (arrows pointing in direction of implementing artifact):

      foreach (var element in asrDataType.ReferencedFromList)
      {
        var dataTypeMap = element.Owner as IDataTypeMap;
        if (dataTypeMap != null && dataTypeMap.ImplementationDataTypeSpecified)
        {
          // mapped to a used original AUTOSAR type
          var implDataType = ModelUtils.ResolveLink<IImplementationDataType>(dataTypeMap.ImplementationDataType);
          if (implDataType != null)
          {
            ISwDataDefProps swProps = null;
            if (implDataType.SwDataDefPropsSpecified)
            {
              // mapped to a used new defined type
              swProps = implDataType.SwDataDefProps;
            }
            else if (implDataType.SubElementList.Count > 0)
            {
              // find element that is assigned with SwDataDefProps.
              var implDataSubType = implDataType.SubElementList.FirstOrDefault(e => e.SwDataDefPropsSpecified);
              if (implDataSubType != null)
              {
                swProps = implDataSubType.SwDataDefProps;
              }
            }

            if (swProps != null)
            {
              // The first variant that leads to a resolvable base type wins. Only one level of
              // implementation data type reference is followed here before
              // GetBaseTypeInfo(ISwDataDefProps) resolves further.
              foreach (var cond in swProps.SwDataDefPropsVariantList)
              {
                if (cond.ImplementationDataTypeSpecified)
                {
                  IImplementationDataType idt = ModelUtils.ResolveLink<IImplementationDataType>(cond.ImplementationDataType);
                  if (idt != null)
                  {
                    if (idt.SwDataDefPropsSpecified)
                    {
                      var encodingAndSize = GetBaseTypeInfo(idt.SwDataDefProps);
                      if (encodingAndSize != null)
                      {
                        return encodingAndSize;
                      }
                    }
                    else if (idt.SubElementList.Count > 0)
                    {
                      // try to lookup each sub element
                      foreach (var swSubProps in idt.SubElementList)
                      {
                        if (swSubProps.SwDataDefPropsSpecified)
                        {
                          var encoding = GetBaseTypeInfo(swSubProps.SwDataDefProps);
                          if (encoding != null)
                          {
                            return encoding;
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Gets the encoding and size of a base type of a AutosarDataType.
    /// </summary>
    /// <param name="iSignal">The Isignal.</param>
    /// <returns>A tuple consisting of encoding (e.g. "2C") and size (e.g. 32) of the base type that is referenced by IISignal properties or the reference to it (systemSignal)</returns>
    internal static Tuple<string, uint, bool> GetBaseTypeInfo(IISignal iSignal, ComSpecCache comSpecCache)
    {
      // These defaults are returned whenever no base type can be resolved. In that case the signal
      // is read as an 8-bit fixed-length unsigned value.
      string encoding = "UINT";
      uint size = 8;
      var fixedLength = true;

      ISwDataDefProps signalSwDataDefProps;
      ISwDataDefProps sysSignalSwDataDefProps;

      ModelUtils.GetDataDefProps(iSignal, comSpecCache, out signalSwDataDefProps, out sysSignalSwDataDefProps);
      if (signalSwDataDefProps != null)
      {
        var baseType = ModelUtils.GetBaseType(signalSwDataDefProps);
        if (baseType != null)
        {
          var encodingAndSize = ModelUtils.GetBaseTypeInfo(baseType);
          // The signal length replaces the base type size whenever both are known. For example, a
          // 32-bit base type on a signal of length 12 gives size 12.
          if (encodingAndSize != null && iSignal.LengthSpecified)
          {
            // get length of (primitive) signal type directly from ISignalProps
            var length = ModelUtils.GetAsrIntAsUInt(iSignal.Length);
            encodingAndSize = Tuple.Create(encodingAndSize.Item1, length, encodingAndSize.Item3);
          }

          if (encodingAndSize != null)
          {
            fixedLength = encodingAndSize.Item3;
            size = encodingAndSize.Item2;
            encoding = encodingAndSize.Item1;
          }

        }
      }

      return Tuple.Create(encoding, size, fixedLength);
    }

    /// <summary>
    /// Gets mapping from application data types to logical data types.
    /// </summary>
    /// <param name="models">Models to get the type mapping from.</param>
    /// <returns>A dictionary that maps application data types (application data types or data type definitions) to their respective logical data types.</returns>
    internal static Dictionary<IApplicationDataType, IImplementationDataType> GetDataTypeMaps(IEnumerable<IAUTOSAR> models)
    {
      Dictionary<IApplicationDataType, IImplementationDataType> adt2idtMap = new Dictionary<IApplicationDataType, IImplementationDataType>();

      foreach (var model in models)
      {
        List<IDataTypeMappingSet> dtmsList = new List<IDataTypeMappingSet>();
        // Data type mapping sets are searched from the root package list of each model, not from
        // ArPackageList as in the other finders.
        FindElementsRecursive<IDataTypeMappingSet>(model.Root.ArPackageList, ref dtmsList);

        foreach (var dtm in dtmsList.SelectMany(dtms => dtms.DataTypeMapList))
        {
          var adt = ModelUtils.ResolveLink<IApplicationDataType>(dtm.ApplicationDataType);
          var idt = ModelUtils.ResolveLink<IImplementationDataType>(dtm.ImplementationDataType);

          // The first mapping found for an application data type wins. Later mappings for the same
          // type, in this or later models, are ignored.
          if (adt != null && idt != null && !adt2idtMap.ContainsKey(adt))
          {
            adt2idtMap.Add(adt, idt);
          }
        }
      }

      return adt2idtMap;
    }

    /// <summary>
    /// Gets the ASR system element of the specified ASR model.
    /// </summary>
    /// <param name="model">An ASR model.</param>
    /// <returns>The system element in <paramref name="model"/> if it is the only one, else null.</returns>
    internal static ISystem GetSystem(this IAUTOSAR model)
    {
      if (model == null)
      {
        return null;
      }

      var allSystems = new List<ISystem>();
      ModelUtils.GetSystems(model.ArPackageList, ref allSystems);
      // Zero systems and more than one system both yield null. Callers cannot distinguish "no
      // system" from "ambiguous".
      if (allSystems.Count == 1)
      {
        return allSystems[0];
      }

      return null;
    }

    /// <summary>
    /// Gets all system elements in the specified package TopLevelElements.
    /// </summary>
    /// <param name="obj">A package TopLevelElement.</param>
    /// <param name="topLevelElements">Reference to the List of system elements.</param>
    internal static void GetSystems(object obj, ref List<ISystem> topLevelElements)
    {
      ModelUtils.FindElementsRecursive(obj, ref topLevelElements);
    }

    /// <summary>
    /// Finds all CAN cluster elements in the specified package TopLevelElements
    /// </summary>
    /// <param name="obj">A package TopLevelElement.</param>
    /// <param name="clusters">A reference to the List of CAN cluster elements.</param>
    internal static void FindCANClusters(object obj, ref List<ICanCluster> clusters)
    {
      ModelUtils.FindElementsRecursive(obj, ref clusters);
    }

    /// <summary>
    /// Finds all Flexray cluster elements in the specified package TopLevelElements
    /// </summary>
    /// <param name="obj">A package TopLevelElement.</param>
    /// <param name="clusters">A reference to the List of Flexray cluster elements.</param>
    internal static void FindFlexrayClusters(object obj, ref List<IFlexrayCluster> clusters)
    {
      ModelUtils.FindElementsRecursive(obj, ref clusters);
    }

    /// <summary>
    /// Finds all Ethernet cluster elements in the specified package TopLevelElements
    /// </summary>
    /// <param name="obj">A package TopLevelElement.</param>
    /// <param name="clusters">A reference to the List of Ethernet cluster elements.</param>
    internal static void FindEthernetClusters(object obj, ref List<IEthernetCluster> clusters)
    {
      ModelUtils.FindElementsRecursive(obj, ref clusters);
    }

    /// <summary>
    /// Finds all Ethernet cluster elements in the given AUTOSAR model
    /// </summary>
    /// <param name="model">An AUTOSAR model</param>
    /// <returns>The list of cluster elements.</returns>
    internal static List<ICommunicationCluster> FindAllClusters(IAUTOSAR model)
    {
      if (model == null)
      {
        return null;
      }

      List<ICommunicationCluster> clusters = new List<ICommunicationCluster>();

      List<IEthernetCluster> ethernetClusters = new List<IEthernetCluster>();
      ModelUtils.FindEthernetClusters(model.ArPackageList, ref ethernetClusters);
      clusters.AddRange(ethernetClusters);

      return clusters;
    }

    /// <summary>
    /// Returns the first physical channel of the specified CAN cluster, from all physical channels are contained in the model (for the matching cluster).
    /// </summary>
    /// <param name="canCluster">A CAN cluster from the model from that the first physical channel shall be returned.</param>
    /// <returns>The first physical channel of the specified CAN cluster.</returns>
    internal static ICanPhysicalChannel GetPhysicalChannel(ICanCluster canCluster)
    {
      Meta.Iface.ISpecializedMetaCollectionInstance<ICanClusterConditional> coll = canCluster.CanClusterVariantList;
      // Only the first variant is consulted, and only the first CAN channel in it.
      if (coll.Count < 1)
      {
        return null;
      }

      ICanClusterConditional condCluster = coll[0];
      if (condCluster == null)
      {
        return null;
      }

      foreach (IPhysicalChannel physicalChannel in condCluster.PhysicalChannelList)
      {
        ICanPhysicalChannel physicalChannelCan = physicalChannel as ICanPhysicalChannel;
        if (physicalChannelCan != null)
        {
          return physicalChannelCan;
        }
      }

      return null;
    }

    /// <summary>
    /// Returns the list of all physical channels found for the specified Flexray cluster.
    /// </summary>
    /// <param name="flexrayCluster">A flexray cluster from the model from that the matching physical channels shall be returned.</param>
    /// <returns>The list of physical channels for the specified Flexray cluster.</returns>
    internal static List<IFlexrayPhysicalChannel> GetPhysicalChannels(IFlexrayCluster flexrayCluster)
    {
      List<IFlexrayPhysicalChannel> result = new List<IFlexrayPhysicalChannel>();

      Meta.Iface.ISpecializedMetaCollectionInstance<IFlexrayClusterConditional> coll = flexrayCluster.FlexrayClusterVariantList;
      if (coll.Count < 1)
      {
        // A missing variant returns null, while an empty variant yields an empty list.
        return null;
      }

      IFlexrayClusterConditional condCluster = coll[0];
      if (condCluster == null)
      {
        return null;
      }

      foreach (IPhysicalChannel physicalChannel in condCluster.PhysicalChannelList)
      {
        IFlexrayPhysicalChannel physicalChannelFlexray = physicalChannel as IFlexrayPhysicalChannel;
        if (physicalChannelFlexray != null)
        {
          result.Add(physicalChannelFlexray);
        }
      }

      return result;
    }

    /// <summary>
    /// Returns the list of all physical channels found for the specified Ethernet cluster.
    /// </summary>
    /// <param name="ethernetCluster">A Ethernet cluster from the model from that the matching physical channels shall be returned.</param>
    /// <returns>The list of physical channels for the specified Ethernet cluster.</returns>
    internal static List<IEthernetPhysicalChannel> GetPhysicalChannels(IEthernetCluster ethernetCluster)
    {
      var channels = new List<IEthernetPhysicalChannel>();

      Meta.Iface.ISpecializedMetaCollectionInstance<IEthernetClusterConditional> coll = ethernetCluster.EthernetClusterVariantList;
      // Unlike the FlexRay overload, this returns an empty list rather than null when there is no
      // variant.
      if (coll.Count > 0)
      {
        IEthernetClusterConditional condCluster = coll[0];
        if (condCluster != null)
        {
          foreach (IPhysicalChannel physicalChannel in condCluster.PhysicalChannelList)
          {
            IEthernetPhysicalChannel physicalChannelEth = physicalChannel as IEthernetPhysicalChannel;
            if (physicalChannelEth != null)
            {
              channels.Add(physicalChannelEth);
            }
          }
        }
      }

      return channels;
    }

    /// <summary>
    /// Get all physicalChannels that belong to the specified communication cluster.
    /// </summary>
    /// <param name="cluster">Communication cluster in that we are interested in pyhsical channels.</param>
    /// <returns>List of physical channels.</returns>
    internal static IEnumerable<IPhysicalChannel> GetPhysicalChannels(ICommunicationCluster cluster)
    {
      var result = new List<IPhysicalChannel>();

      if (cluster is ICanCluster)
      {
        // no condition versions in classic
        var canChannel = GetPhysicalChannel(cluster as ICanCluster);
        if (canChannel != null)
        {
          result.Add(canChannel);
        }
      }
      else if (cluster is IFlexrayCluster)
      {
        // The FlexRay overload returns null for a cluster with no variants; nothing is added then.
        var flexrayChannels = GetPhysicalChannels(cluster as IFlexrayCluster);
        if (flexrayChannels != null)
        {
          result.AddRange(flexrayChannels);
        }
      }
      else if (cluster is IEthernetCluster)
      {
        result.AddRange(GetPhysicalChannels(cluster as IEthernetCluster));
      }

      return result;
    }

    /// <summary>
    /// Finds the ECU instances that belong to the specified list of physical channels.
    /// </summary>
    /// <param name="channels">List of physical channels for that we want to find the corresponding ECU instances.</param>
    /// <returns>The ECU instances that belong to one of the physical channels specified in <paramref name="channels"/>.</returns>
    public static List<IEcuInstance> FindEcuInstances(List<IPhysicalChannel> channels)
    {
      var result = new List<IEcuInstance>();

      foreach (IPhysicalChannel physicalChannel in channels)
      {
        foreach (var commConnectorCond in physicalChannel.CommConnectorList)
        {
          if (commConnectorCond != null && commConnectorCond.CommunicationConnectorSpecified)
          {
            var commConnector = ModelUtils.ResolveLink<ICommunicationConnector>(commConnectorCond.CommunicationConnector);

            if (commConnector != null)
            {
              // get corresponding ECU instance
              var ecuInstance = commConnector.Parent as IEcuInstance;
              // Each ECU instance is added once, even if it connects to several channels.
              if (ecuInstance != null && !result.Contains(ecuInstance))
              {
                result.Add(commConnector.Parent as IEcuInstance);
              }
            }
          }
        }
      }

      return result;
    }

    public static ICommunicationController GetCommControllerOfCommPort(ICommConnectorPort commPort)
    {
      // The parent must be a communication connector; otherwise null is returned.
      if (commPort != null && commPort.Parent is ICommunicationConnector)
      {
        var cc = commPort.Parent as ICommunicationConnector;
        if (cc.CommControllerSpecified)
        {
          return ModelUtils.ResolveLink<ICommunicationController>(cc.CommController);
        }
      }

      return null;
    }

    public static List<ICommunicationController> GetCommControllersOfChannel(IPhysicalChannel channel)
    {
      List<ICommunicationController> result = new List<ICommunicationController>();

      foreach (var connectorCond in channel.CommConnectorList)
      {
        if (connectorCond.CommunicationConnectorSpecified)
        {
          ICommunicationConnector connector = ModelUtils.ResolveLink<ICommunicationConnector>(connectorCond.CommunicationConnector);
          if (connector != null && connector.CommControllerSpecified)
          {
            ICommunicationController cc = ModelUtils.ResolveLink<ICommunicationController>(connector.CommController);
            if (cc != null)
            {
              result.Add(cc);
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Gets all sender/receiver-to-signal mappings with distinct signals.
    /// </summary>
    /// <param name="models">AUTOSAR models to inspect for data mappings.</param>
    /// <returns>The found sender/receiver-to-signal mappings with distinct (!) signals</returns>
    internal static IEnumerable<ISenderReceiverToSignalMapping> GetSenderReceiverToSignalMappingsDistinctBySignals(List<IAUTOSAR> models)
    {
      // Distinct works per mapping object, not per signal. A signal mapped in several models can
      // therefore still appear once per model.
      return models.SelectMany(ModelUtils.GetSenderReceiverToSignalMappingsDistinctBySignals).Distinct();
    }

    /// <summary>
    /// Gets all sender/receiver-to-signal mappings with distinct signals.
    /// </summary>
    /// <param name="model">AUTOSAR model to inspect for data mappings.</param>
    /// <returns>
    /// The found sender/receiver-to-signal mappings with distinct (!) signals
    /// </returns>
    internal static List<ISenderReceiverToSignalMapping> GetSenderReceiverToSignalMappingsDistinctBySignals(IAUTOSAR model)
    {
      List<ISystemSignal> seenSystemSignals = new List<ISystemSignal>();
      List<ISenderReceiverToSignalMapping> mappings = new List<ISenderReceiverToSignalMapping>();

      var systems = new List<ISystem>();
      GetSystems(model.ArPackageList, ref systems);

      foreach (var system in systems)
      {
        // A null system ends the scan and returns what was collected so far; later systems are not
        // visited.
        if (system == null)
        {
          return mappings;
        }

        foreach (var systemMapping in system.MappingList.Where(x => x != null))
        {
          var systemMappings = systemMapping.DataMappingList;

          foreach (var srtosm in systemMappings.OfType<ISenderReceiverToSignalMapping>())
          {
            if (srtosm.SystemSignalSpecified)
            {
              // register only the the first sender/receiver-to-signal mapping that uses a given system signal
              var systemSignal = ModelUtils.ResolveLink<ISystemSignal>(srtosm.SystemSignal);
              // Only the first mapping per system signal is kept, across all systems of the model.
              // Mappings whose signal cannot be resolved are dropped.
              if (systemSignal != null && !seenSystemSignals.Contains(systemSignal))
              {
                mappings.Add(srtosm);
                seenSystemSignals.Add(systemSignal);
              }
            }
          }
        }
      }

      return mappings;
    }

    /// <summary>
    /// Gets all sender/receiver-to-signal group mappings, globally distinct.
    /// </summary>
    /// <param name="models">AUTOSAR models to inspect for data mappings.</param>
    /// <returns>The found sender/receiver-to-signal group mappings, globally distinct.</returns>
    internal static IEnumerable<ISenderReceiverToSignalGroupMapping> GetSenderReceiverToSignalGroupMappings(List<IAUTOSAR> models)
    {
      return models.SelectMany(ModelUtils.GetSenderReceiverToSignalGroupMappings).Distinct();
    }

    /// <summary>
    /// Gets all sender/receiver-to-signal group mappings.
    /// </summary>
    /// <param name="model">AUTOSAR model to inspect for data mappings.</param>
    /// <returns>The found sender/receiver-to-signal group mappings</returns>
    internal static List<ISenderReceiverToSignalGroupMapping> GetSenderReceiverToSignalGroupMappings(IAUTOSAR model)
    {
      var mappings = new List<ISenderReceiverToSignalGroupMapping>();

      var systems = new List<ISystem>();
      GetSystems(model.ArPackageList, ref systems);

      // GetSystems never leaves the list null, so this test always passes.
      if (systems != null)
      {
        foreach (var system in systems)
        {
          if (system != null && system.MappingList != null)
          {
            mappings.AddRange(system.MappingList.Where(x => x != null).SelectMany(systemMapping => systemMapping.DataMappingList.OfType<ISenderReceiverToSignalGroupMapping>()));
          }
        }
      }

      return mappings;
    }

    /// <summary>
    /// Gets all sender/receiver interfaces.
    /// </summary>
    /// <param name="model">The AUTOSAR model.</param>
    /// <returns>All sender/receiver interfaces.</returns>
    internal static List<ISenderReceiverInterface> GetSenderReceiverInterfaces(IAUTOSAR model)
    {
      var interfaces = new List<ISenderReceiverInterface>();
      if (model != null)
      {
        FindElementsRecursive<ISenderReceiverInterface>(model.ArPackageList, ref interfaces);
      }

      return interfaces;
    }

    /// <summary>
    /// Gets the data prototype that is mapped in a data mapping.
    /// </summary>
    /// <param name="dataMapping">The data mapping.</param>
    /// <returns>The data prototype that is mapped in <paramref name="dataMapping"/> if it exists, else <c>null</c>.</returns>
    internal static IVariableDataPrototype GetDataMappingDataPrototype(IDataMapping dataMapping)
    {
      if (dataMapping != null)
      {
        IVariableDataPrototypeInSystemInstanceRef variableDataPrototypeInSystemInstanceRef = null;
        if (dataMapping is ISenderReceiverToSignalMapping)
        {
          var mapping = dataMapping as ISenderReceiverToSignalMapping;

          if (mapping.DataElementSpecified)
            variableDataPrototypeInSystemInstanceRef = mapping.DataElement;
        }
        else if (dataMapping is ISenderReceiverToSignalGroupMapping)
        {
          var mapping = dataMapping as ISenderReceiverToSignalGroupMapping;
          if (mapping.DataElementSpecified)
            variableDataPrototypeInSystemInstanceRef = mapping.DataElement;
        }

        if (variableDataPrototypeInSystemInstanceRef != null && variableDataPrototypeInSystemInstanceRef.TargetDataPrototypeSpecified)
        {
          return ModelUtils.ResolveLink<IVariableDataPrototype>(variableDataPrototypeInSystemInstanceRef.TargetDataPrototype);
        }
      }
      return null;
    }

    internal static IEnumerable<ISystemSignal> GetSRDataMappingSystemSignals(this IDataMapping dataMapping)
    {
      List<ISystemSignal> systemSignalList = new List<ISystemSignal>();

      if (dataMapping is ISenderReceiverToSignalMapping)
      {
        var srToSignalMapping = dataMapping as ISenderReceiverToSignalMapping;
        if (srToSignalMapping.SystemSignalSpecified)
        {
          var systemSignal = ModelUtils.ResolveLink<ISystemSignal>(srToSignalMapping.SystemSignal);
          if (systemSignal != null)
          {
            systemSignalList.Add(systemSignal);
          }
        }
      }
      else if (dataMapping is ISenderReceiverToSignalGroupMapping)
      {
        var srToSignalGroupMapping = dataMapping as ISenderReceiverToSignalGroupMapping;
        if (srToSignalGroupMapping.SignalGroupSpecified)
        {
          var systemSignalGroup = ModelUtils.ResolveLink<ISystemSignalGroup>(srToSignalGroupMapping.SignalGroup);
          if (systemSignalGroup != null)
          {
            // References that cannot be resolved are skipped, so the list can be shorter than the
            // group.
            systemSignalList.AddRange(systemSignalGroup.SystemSignalList.Select(ref_ => ModelUtils.ResolveLink<ISystemSignal>(ref_)).Where(x => x != null));
          }
        }
      }

      return systemSignalList;
    }

    internal static IEnumerable<IClientServerToSignalMapping> GetClientServerToSignalMappings(List<IAUTOSAR> models)
    {
      // Unlike the other mapping getters, this one does not remove duplicates across models.
      return models.SelectMany(ModelUtils.GetClientServerToSignalMappings);
    }

    internal static IEnumerable<IClientServerToSignalMapping> GetClientServerToSignalMappings(IAUTOSAR model)
    {
      var mappings = new List<IClientServerToSignalMapping>();

      var systems = new List<ISystem>();
      GetSystems(model.ArPackageList, ref systems);

      foreach (var system in systems.Where(s => s != null))
      {
        foreach (var systemMapping in system.MappingList.Where(x => x != null))
        {
          mappings.AddRange(systemMapping.DataMappingList.OfType<IClientServerToSignalMapping>());
        }
      }

      return mappings;
    }

    /// <summary>
    /// Maps the system signals transported by socket connection IPdu identifiers with routing groups to their routing groups
    /// and to the first socket connection IPdu identifier with a header id that transports them.
    /// </summary>
    /// <param name="socketConnectionIPduIdentifiers">The socket connection IPdu identifiers to inspect.</param>
    /// <param name="pduSysSigToRoutingGroupMapping">The routing groups per system signal.</param>
    /// <param name="pduSysSigToFirstScPduIDMapping">The first socket connection IPdu identifier per system signal.</param>
    internal static void GetSystemSignalMappings(IEnumerable<ISocketConnectionIpduIdentifier> socketConnectionIPduIdentifiers, out Dictionary<ISystemSignal, List<ISoAdRoutingGroup>> pduSysSigToRoutingGroupMapping, out Dictionary<ISystemSignal, ISocketConnectionIpduIdentifier> pduSysSigToFirstScPduIDMapping)
    {
      pduSysSigToRoutingGroupMapping = new Dictionary<ISystemSignal, List<ISoAdRoutingGroup>>();
      pduSysSigToFirstScPduIDMapping = new Dictionary<ISystemSignal, ISocketConnectionIpduIdentifier>();

      foreach (var scPduID in socketConnectionIPduIdentifiers)
      {
        // Identifiers without routing groups are skipped entirely, so their signals appear in
        // neither dictionary.
        if (!scPduID.PduTriggeringSpecified || scPduID.RoutingGroupList.Count == 0)
        {
          continue;
        }

        var routingGroups = ModelUtils.GetSocketConnectionIPduIdentifierRoutingGroups(scPduID);

        var pduTrig = ModelUtils.ResolveLink<IPduTriggering>(scPduID.PduTriggering);
        if (pduTrig == null)
        {
          continue;
        }

        var pdu = ModelUtils.ResolveLink<IPdu>(pduTrig.IPdu);
        if (pdu == null)
        {
          continue;
        }

        IPduTriggering signalPduTrig = pduTrig;
        if (pdu is ISecuredIPdu)
        {
          // the signals are transported by the payload of the secured PDU
          var securedPdu = pdu as ISecuredIPdu;
          if (!securedPdu.PayloadSpecified)
          {
            continue;
          }

          // The signal triggerings of a secured PDU are read from its payload PDU triggering. A
          // secured PDU without a resolvable payload contributes no signals.
          signalPduTrig = ModelUtils.ResolveLink<IPduTriggering>(securedPdu.Payload);
          if (signalPduTrig == null)
          {
            continue;
          }
        }

        foreach (var sigTrigCond in signalPduTrig.ISignalTriggeringList)
        {
          if (!sigTrigCond.ISignalTriggeringSpecified)
          {
            continue;
          }

          var sigTrig = ModelUtils.ResolveLink<IISignalTriggering>(sigTrigCond.ISignalTriggering);
          if (sigTrig == null)
          {
            continue;
          }

          var systemSignals = new List<ISystemSignal>();
          if (sigTrig.ISignalSpecified)
          {
            var iSignal = ModelUtils.ResolveLink<IISignal>(sigTrig.ISignal);
            if (iSignal != null && iSignal.SystemSignalSpecified)
            {
              var systemSignal = ModelUtils.ResolveLink<ISystemSignal>(iSignal.SystemSignal);
              if (systemSignal != null)
              {
                systemSignals.Add(systemSignal);
              }
            }
          }

          foreach (var systemSignal in systemSignals)
          {
            // Only identifiers that have a header id can become the first identifier for a signal.
            // A signal seen first without a header id can still be assigned a later identifier
            // that has one.
            if (!pduSysSigToFirstScPduIDMapping.ContainsKey(systemSignal) && scPduID.HeaderIdSpecified)
            {
              pduSysSigToFirstScPduIDMapping.Add(systemSignal, scPduID);
            }

            if (!pduSysSigToRoutingGroupMapping.ContainsKey(systemSignal))
            {
              // Each signal gets its own copy of the list from the first identifier, which is then
              // extended in place for later identifiers, so no other signal's list is altered.
              pduSysSigToRoutingGroupMapping.Add(systemSignal, new List<ISoAdRoutingGroup>(routingGroups));
            }
            else
            {
              var knownRoutingGroups = pduSysSigToRoutingGroupMapping[systemSignal];
              foreach (var routingGroup in routingGroups)
              {
                if (!knownRoutingGroups.Contains(routingGroup))
                {
                  knownRoutingGroups.Add(routingGroup);
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Gets the distinct routing groups referenced by the specified socket connection IPdu identifiers.
    /// </summary>
    /// <param name="scPduIDs">The socket connection IPdu identifiers.</param>
    /// <returns>The list of distinct routing groups.</returns>
    internal static List<ISoAdRoutingGroup> GetSocketConnectionIPduIdentifierRoutingGroups(this IEnumerable<ISocketConnectionIpduIdentifier> scPduIDs)
    {
      // Distinct removes routing groups shared by several identifiers.
      return scPduIDs.SelectMany(scPduID => ModelUtils.GetSocketConnectionIPduIdentifierRoutingGroups(scPduID)).Distinct().ToList();
    }

    /// <summary>
    /// Gets the routing groups referenced by the specified socket connection IPdu identifier.
    /// </summary>
    /// <param name="scPduID">The socket connection IPdu identifier.</param>
    /// <returns>The list of resolved routing groups.</returns>
    internal static List<ISoAdRoutingGroup> GetSocketConnectionIPduIdentifierRoutingGroups(this ISocketConnectionIpduIdentifier scPduID)
    {
      var result = new List<ISoAdRoutingGroup>();

      foreach (var routingGroupRef in scPduID.RoutingGroupList)
      {
        var routingGroup = ModelUtils.ResolveLink<ISoAdRoutingGroup>(routingGroupRef);
        if (routingGroup != null)
        {
          result.Add(routingGroup);
        }
      }

      return result;
    }

    /// <summary>
    /// Finds all socket connection IPdu identifiers for a given list of ethernet physical channels
    /// </summary>
    /// <param name="channels">A list of ethernet physical channels</param>
    /// <returns>The socket connection IPdu identifiers together with their channel</returns>
    internal static Dictionary<ISocketConnectionIpduIdentifier, IPhysicalChannel> GetSocketConnectionIPduIdentifiers(IEnumerable<IEthernetPhysicalChannel> channels)
    {
      Dictionary<ISocketConnectionIpduIdentifier, IPhysicalChannel> result = new Dictionary<ISocketConnectionIpduIdentifier, IPhysicalChannel>();

      foreach (var channel in channels)
      {
        if (channel.SoAdConfigSpecified)
        {
          foreach (var conn in channel.SoAdConfig.ConnectionList)
          {
            foreach (var scPduID in conn.PduList)
            {
              // Dictionary.Add throws if the same identifier is reached twice, for example through
              // two channels or both a bundle and its connection.
              result.Add(scPduID, channel);
            }
          }

          foreach (var cb in channel.SoAdConfig.ConnectionBundleList)
          {
            foreach (var bpdu in cb.PduList)
            {
              result.Add(bpdu, channel);
            }

            foreach (var conn in cb.BundledConnectionList)
            {
              foreach (var bpdu in conn.PduList)
              {
                result.Add(bpdu, channel);
              }
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Gets the name of the specified PDU type.
    /// </summary>
    /// <param name="pduType">Type of the pdu.</param>
    /// <returns>The name of <paramref name="pduType"/>.</returns>
    internal static string GetPduTypeName(ReferrableType pduType)
    {
      switch (pduType)
      {
        case ReferrableType.DCM_I_PDU:
          return Resources.DcmIPdu;
        case ReferrableType.I_SIGNAL_I_PDU:
          return Resources.ISignalIPdu;
        case ReferrableType.MULTIPLEXED_I_PDU:
          return Resources.MultiplexedIPdu;
        case ReferrableType.NM_PDU:
          return Resources.NmPdu;
        case ReferrableType.N_PDU:
          return Resources.NPdu;
        case ReferrableType.USER_DEFINED_PDU:
          return Resources.UserDefinedPdu;
        case ReferrableType.XCP_PDU:
          return Resources.XcpPdu;
        case ReferrableType.USER_DEFINED_I_PDU:
          return Resources.UserDefinedIPdu;
        case ReferrableType.CONTAINER_I_PDU:
          return Resources.ContainerIPdu;
        case ReferrableType.GENERAL_PURPOSE_I_PDU:
          return Resources.GeneralPurposeIPdu;
        case ReferrableType.GENERAL_PURPOSE_PDU:
          return Resources.GeneralPurposePdu;
        case ReferrableType.J1939_DCM_I_PDU:
          return Resources.J1939DcmIPdu;
        case ReferrableType.SECURED_I_PDU:
          return Resources.SecuredIPdu;
        default:
          // Unlisted PDU types only trigger an assertion in debug builds. Release builds return
          // this fixed English text.
          Debug.Fail("Unknown PDU type");
          return "Unknown PDU type";
      }
    }

    /// <summary>
    /// Gets all pdu types.
    /// </summary>
    /// <returns>A list with strings indicating the names of all pdu types.</returns>
    internal static List<string> GetPduTypeNames()
    {
      // This list is kept in a different order from the switch in GetPduTypeName. Adding a PDU
      // type means updating both.
      return new List<string>()
      {
        Resources.ContainerIPdu,
        Resources.DcmIPdu,
        Resources.GeneralPurposePdu,
        Resources.GeneralPurposeIPdu,
        Resources.ISignalIPdu,
        Resources.MultiplexedIPdu,
        Resources.NmPdu,
        Resources.NPdu,
        Resources.UserDefinedPdu,
        Resources.UserDefinedIPdu,
        Resources.XcpPdu,
        Resources.J1939DcmIPdu,
        Resources.SecuredIPdu
      };
    }

    /// <summary>
    /// Gets the signal to PDU mappings of an ISignal IPdu or an NM PDU.
    /// </summary>
    /// <param name="pdu">The PDU.</param>
    /// <returns>A collection of signal to PDU mappings for <paramref name="pdu"/>, empty for other PDU types.</returns>
    internal static IEnumerable<IISignalToIPduMapping> GetSignalToPduMappings(this IPdu pdu)
    {
      var mappings = new List<IISignalToIPduMapping>();

      if (pdu is IISignalIPdu)
      {
        // Only these two PDU kinds carry signal mappings. Every other PDU type yields an empty
        // collection.
        mappings.AddRange((pdu as IISignalIPdu).ISignalToPduMappingList);
      }
      else if (pdu is INmPdu)
      {
        mappings.AddRange((pdu as INmPdu).ISignalToIPduMappingList);
      }

      return mappings;
    }

    internal static bool GetNonSomeIPTransformingSignalToPduMappings(IPdu pdu, out IEnumerable<IISignalToIPduMapping> nonTransSigToPduMappings)
    {
      var sigToPduMappings = GetSignalToPduMappings(pdu);
      var nonTransformingSigToPduMappings = new List<IISignalToIPduMapping>();

      var allTransforming = false;
      // With no mappings the result is false, because an empty PDU does not count as all
      // transforming. The out list is then empty.
      if (sigToPduMappings.Count() > 0)
      {
        // The return value stays true regardless of what is found. Callers learn which mappings
        // are not SOME/IP transforming only from the out list.
        allTransforming = true;

        foreach (var mapping in sigToPduMappings)
        {
          if (mapping.ISignalSpecified)
          {
            var iSignal = ModelUtils.ResolveLink<IISignal>(mapping.ISignal);
            // A signal counts as transforming only if the first transformation props entry is
            // SOME/IP. Later entries are not examined.
            if (iSignal != null && !(iSignal.TransformationISignalPropsList.Count > 0 && iSignal.TransformationISignalPropsList[0] is ISOMEIPTransformationISignalProps))
            {
              nonTransformingSigToPduMappings.Add(mapping);
            }
          }
          else if (mapping.ISignalGroupSpecified)
          {
            var iSignalGroup = ModelUtils.ResolveLink<IISignalGroup>(mapping.ISignalGroup);
            // A signal group with no signals is never added to the non-transforming list.
            if (iSignalGroup != null && iSignalGroup.ISignalList.Count > 0)
            {
              var notTransformingSignalGroup = true;
              foreach (var isignalRef in iSignalGroup.ISignalList)
              {
                var iSignal = ModelUtils.ResolveLink<IISignal>(isignalRef);
                // One SOME/IP-transforming signal is enough to treat the whole group as
                // transforming.
                if (iSignal != null && iSignal.TransformationISignalPropsList.Count > 0 && iSignal.TransformationISignalPropsList[0] is ISOMEIPTransformationISignalProps)
                {
                  notTransformingSignalGroup = false;
                  break;
                }
              }

              if (notTransformingSignalGroup)
              {
                nonTransformingSigToPduMappings.Add(mapping);
              }
            }
          }
        }
      }

      nonTransSigToPduMappings = nonTransformingSigToPduMappings;

      return allTransforming;
    }

    internal static string GetSignalInitValue(IISignal signal)
    {
      if (signal.InitValueSpecified && signal.InitValue is INumericalValueSpecification)
      {
        var initValue = signal.InitValue as INumericalValueSpecification;
        // Only numerical init values are returned, as their raw text; other kinds give null.
        if (initValue.ValueSpecified)
        {
          return initValue.Value.Value;
        }
      }

      return null;
    }

    /// <summary>
    /// Gets the physical properties of a system signal.
    /// </summary>
    /// <param name="systemSignal">The system signal.</param>
    /// <returns>The physical properties of <paramref name="systemSignal"/> if it exists, else <c>null</c>.</returns>
    internal static ISwDataDefProps GetPhysicalProps(ISystemSignal systemSignal)
    {
      if (systemSignal != null)
      {
        if (systemSignal.PhysicalPropsSpecified)
        {
          return systemSignal.PhysicalProps;
        }
      }

      return null;
    }

    /// <summary>
    /// Finds all compu methods in the specified package TopLevelElements.
    /// </summary>
    /// <param name="obj">A package TopLevelElement.</param>
    /// <param name="topLevelElements">A reference to the List of compu method elements.</param>
    internal static void FindCompuMethods(object obj, ref List<ICompuMethod> topLevelElements)
    {
      ModelUtils.FindElementsRecursive(obj, ref topLevelElements);
    }

    /// <summary>
    /// Gets the compu method of a software data definition properties variant.
    /// </summary>
    /// <param name="swDataDefProps">The software data definition properties.</param>
    /// <returns>The compu method of <paramref name="swDataDefProps"/> if it exists, else <c>null</c>.</returns>
    internal static ICompuMethod GetCompuMethod(ISwDataDefProps swDataDefProps)
    {
      if (swDataDefProps != null)
      {
        var coll = swDataDefProps.SwDataDefPropsVariantList;
        if (coll.Count > 0)
        {
          ISwDataDefPropsConditional propsConditional = coll[0];
          if (propsConditional != null)
          {
            if (propsConditional.CompuMethodSpecified)
            {
              return ModelUtils.ResolveLink<ICompuMethod>(propsConditional.CompuMethod);
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Gets the factor of a linear compri method.
    /// </summary>
    /// <param name="coeffs">The list of coefficient values.</param>
    internal static bool GetFactor(
      Meta.Iface.IMetaCollectionInstance<GenTool_CsDataServerDomAsr4.Iface.INumericalValueVariationPoint> coeffs,
      ref double factor)
    {
      if (coeffs != null && coeffs.Count >= 2)
      {
        // The factor is the second coefficient and the offset the first, as in the linear formula
        // offset + factor * x. For example, coefficients [10, 0.5] give factor 0.5.
        INumericalValueVariationPoint numVar = coeffs[1];
        if (numVar != null)
        {
          // On a failed parse the out value is overwritten, so the caller's prior factor is not
          // preserved.
          return ModelUtils.TryParseDouble(numVar.Value, out factor);
        }
      }

      return false;
    }

    /// <summary>
    /// Gets the offset from a linear compu method.
    /// </summary>
    /// <param name="coeffs">The list of coefficient values.</param>
    internal static bool GetOffset(Meta.Iface.IMetaCollectionInstance<GenTool_CsDataServerDomAsr4.Iface.INumericalValueVariationPoint> coeffs, ref double offset)
    {
      if (coeffs != null && coeffs.Count > 0)
      {
        INumericalValueVariationPoint numVar = coeffs[0];
        if (numVar != null)
        {
          return ModelUtils.TryParseDouble(numVar.Value, out offset);
        }
      }

      return false;
    }

    /// <summary>
    /// Get the lower limit of a compu method scale.
    /// </summary>
    /// <param name="cs"></param>
    /// <returns>The lower scale limit, else null</returns>
    internal static string GetLowerLimit(ICompuScale cs)
    {
      if (cs.LowerLimitSpecified)
      {
        ILimitValueVariationPoint lowerLimitValueVar = cs.LowerLimit;
        if (lowerLimitValueVar != null)
        {
          return lowerLimitValueVar.Value;
        }
      }
      return null;
    }

    /// <summary>
    /// Get the upper limit of a compu method scale.
    /// </summary>
    /// <param name="cs"></param>
    /// <returns>The upper scale limit, else null</returns>
    internal static string GetUpperLimit(ICompuScale cs)
    {
      if (cs.UpperLimitSpecified)
      {
        ILimitValueVariationPoint upperLimitValueVar = cs.UpperLimit;
        if (upperLimitValueVar != null)
        {
          return upperLimitValueVar.Value;
        }
      }
      return null;
    }

    /// <summary>
    /// Gets the signal group the signal is part of
    /// </summary>
    /// <param name="iSignal">The signal to get the signal group for</param>
    /// <returns>The assigned signal group</returns>
    internal static IISignalGroup GetSignalGroup(IISignal iSignal)
    {
      if (iSignal != null)
      {
        // The first signal group that references the signal is returned, even if the signal
        // belongs to several.
        for (int i = 0; i < iSignal.ReferencedFromList.Count; i++)
        {
          IARRef<IReferrable> iRef = iSignal.ReferencedFromList[i];
          if (iRef.Owner is IISignalGroup)
          {
            return iRef.Owner as IISignalGroup;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Gets the short name of the degradation source signal group from the admin data of the system signal group.
    /// </summary>
    /// <param name="signalGroup">The signal group.</param>
    /// <returns>The last path segment of the degradation source, else null</returns>
    internal static string GetDAGShortSignalGroupName(IISignalGroup signalGroup)
    {
      string ret = null;
      if (signalGroup.SystemSignalGroupSpecified)
      {
        var ssg = ModelUtils.ResolveLink<ISystemSignalGroup>(signalGroup.SystemSignalGroup);
        if (ssg != null && ssg.AdminDataSpecified)
        {
          foreach (var sdg in ssg.AdminData.SdgList)
          {
            if (sdg.GidSpecified == true && sdg.Gid == "DegradationSource")
            {
              if (sdg.SdgContentsTypeSpecified == true && sdg.SdgContentsType.SdList.Count > 0)
              {
                var sd = sdg.SdgContentsType.SdList.First();
                if (sd.GidSpecified == true)
                {
                  // The last '/' segment of the path is used. For example, "/A/B/Grp" gives "Grp",
                  // while a trailing slash gives an empty segment and the search moves on to the
                  // next SDG.
                  var dagSipSgName = sd.Value.Split('/').LastOrDefault();
                  if (!string.IsNullOrEmpty(dagSipSgName))
                  {
                    ret = dagSipSgName;
                    break;
                  }
                }
              }
            }
          }
        }
      }
      return ret;
    }

    /// <summary>
    /// Gets a list of all signal ports that are linked with the specified system signal instance.
    /// </summary>
    /// <param name="sysSignal">The system signal.</param>
    /// <returns>A list of all signal ports.</returns>
    internal static List<IISignalPort> GetSystemSignalPorts(ISystemSignal sysSignal)
    {
      var portList = new List<IISignalPort>();

      if (sysSignal != null)
      {
        foreach (var outerSignalRef in sysSignal.ReferencedFromList)
        {
          // signals can be structured in different ways, e.g. like an array of signal groups.
          // some of the elements of the arrays have an independent signal reference that we need to check to get all signal ports.
          if (outerSignalRef.Owner is IISignal)
          {
            var iSignal = outerSignalRef.Owner as IISignal;
            // Except keeps ports already collected from other signals out of the result.
            portList.AddRange(GetSignalPorts(iSignal).Except(portList));
          }
        }
      }

      return portList;
    }

    /// <summary>
    /// Gets a list of all signal ports of the Ethernet signal triggerings of the specified signal.
    /// </summary>
    /// <param name="signal">The signal.</param>
    /// <returns>A list of all signal ports.</returns>
    internal static List<IISignalPort> GetSignalPorts(IISignal signal)
    {
      var portList = new List<IISignalPort>();

      // collect ports of ISignals
      foreach (var signalRef in signal.ReferencedFromList)
      {
        if (signalRef.Owner is IISignalTriggering)
        {
          IISignalTriggering sigTrig = signalRef.Owner as IISignalTriggering;

          // if the signal is used with Ethernet
          if (sigTrig.Owner is IEthernetPhysicalChannel)
          {
            foreach (var portRef in sigTrig.ISignalPortList)
            {
              IISignalPort port = ModelUtils.ResolveLink<IISignalPort>(portRef);
              if (port != null)
              {
                if (!portList.Contains(port))
                  portList.Add(port);
              }
            }
          }
        }
      }

      return portList;
    }

    /// <summary>
    /// Gets a list of all PDU ports that are linked with the specified PDU instance.
    /// </summary>
    /// <param name="pdu">The PDU.</param>
    /// <returns>A list of all PDU ports.</returns>
    internal static List<IIPduPort> GetPduPorts(IPdu pdu)
    {
      var portList = new List<IIPduPort>();

      // collect ports of PDUs
      foreach (var pduRef in pdu.ReferencedFromList)
      {
        if (pduRef.Owner is IPduTriggering)
        {
          IPduTriggering pduTrig = pduRef.Owner as IPduTriggering;

          // if trigger of the found tuple is in the same Ethernet channel
          if (pduTrig.Owner is IEthernetPhysicalChannel)
          {
            foreach (var portRef in pduTrig.IPduPortList)
            {
              IIPduPort port = ModelUtils.ResolveLink<IIPduPort>(portRef);
              if (port != null)
              {
                if (!portList.Contains(port))
                  portList.Add(port);
              }
            }
          }
        }
      }

      return portList;
    }

    /// <summary>
    /// Finds all software components in the specified package TopLevelElements.
    /// </summary>
    /// <param name="obj">A package TopLevelElement.</param>
    /// <param name="swcs">A reference to the List of software components.</param>
    internal static void FindSWCs(object obj, ref List<ISwComponentType> swcs)
    {
      ModelUtils.FindElementsRecursive(obj, ref swcs);
    }

    /// <summary>
    /// Gets all application endpoints from a channel.
    /// </summary>
    /// <param name="channel"></param>
    /// <returns></returns>
    internal static List<IApplicationEndpoint> GetChannelApplicationEndpoints(IEthernetPhysicalChannel channel)
    {
      var result = new List<IApplicationEndpoint>();

      if (channel != null && channel.SoAdConfigSpecified)
      {
        foreach (var socketAddress in channel.SoAdConfig.SocketAddressList)
        {
          if (socketAddress.ApplicationEndpointSpecified)
          {
            result.Add(socketAddress.ApplicationEndpoint);
          }
        }
      }

      return result;
    }

    internal static Tuple<string, int> GetApplicationEndpointPort(this IApplicationEndpoint aep)
    {
      if (aep != null && aep.TpConfigurationSpecified)
      {
        string transportProtocol = null;
        int port = -1;

        // UDP is checked first. A TCP configuration is only looked at when the UDP branch does not
        // apply.
        var udpTpConfig = aep.TpConfiguration as IUdpTp;
        if (udpTpConfig != null && udpTpConfig.UdpTpPortSpecified)
        {
          transportProtocol = "UDP";

          if (udpTpConfig.UdpTpPort.PortNumberSpecified)
          {
            port = ModelUtils.GetAsrIntAsInt(udpTpConfig.UdpTpPort.PortNumber);
          }
        }
        else
        {
          var tcpTpconfig = aep.TpConfiguration as ITcpTp;
          if (tcpTpconfig != null && tcpTpconfig.TcpTpPortSpecified)
          {
            transportProtocol = "TCP";

            if (tcpTpconfig.TcpTpPort.PortNumberSpecified)
            {
              port = ModelUtils.GetAsrIntAsInt(tcpTpconfig.TcpTpPort.PortNumber);
            }
          }
        }

        if (aep.NetworkEndpointSpecified)
        {
          INetworkEndpoint nep = ModelUtils.ResolveLink<INetworkEndpoint>(aep.NetworkEndpoint);
          if (nep != null && ModelUtils.IsMulticastNEP(nep))
          {
            // even mulicast AEPs are TCP if SoAdConfig is TCP
            // override TP to UDP in case of SD
            transportProtocol = "UDP";
          }
        }

        // Both a protocol and a port number are required. A UDP or TCP configuration without a
        // port number returns null rather than a port of -1.
        if (port >= 0 && transportProtocol != null)
        {
          return Tuple.Create(transportProtocol, port);
        }
      }

      return null;
    }

    internal static List<uint> GetSDMulticastAepPortNumbers(IEnumerable<IEthernetCluster> ethernetClusters)
    {
      var result = new List<uint>();
      List<IEthernetPhysicalChannel> eectChannels;

      foreach (var cluster in ethernetClusters)
      {
        eectChannels = ModelUtils.GetPhysicalChannels(cluster);
        foreach (var channel in eectChannels)
        {
          if (channel != null && channel.SoAdConfigSpecified)
          {
            var sdMulticastPortExists = false;
            var sdMulticastPorts = new List<uint>();

            foreach (var socketAddress in channel.SoAdConfig.SocketAddressList)
            {
              // Unbound socket addresses, those with no connector and no multicast connector,
              // never contribute ports.
              if (socketAddress.ApplicationEndpointSpecified && !ModelUtils.IsSocketAddressUnbound(socketAddress))
              {
                // Any application endpoint with consumed or provided service instances marks the
                // whole channel as relevant. This holds even when that endpoint is not multicast
                // itself.
                if (socketAddress.ApplicationEndpoint.ConsumedServiceInstanceList.Count > 0
                  || socketAddress.ApplicationEndpoint.ProvidedServiceInstanceList.Count > 0)
                {
                  // AEPs that are part of consumer or provider services should always be checked
                  // an empty port list for specified service instances indicates a configuration error
                  // in the EthernetCluster
                  sdMulticastPortExists = true;
                }

                var nep = ModelUtils.ResolveLink<INetworkEndpoint>(socketAddress.ApplicationEndpoint.NetworkEndpoint);
                if (nep != null && ModelUtils.IsMulticastNEP(nep) && ModelUtils.IsSocketAddressUsedForSD(socketAddress))
                {
                  var port = ModelUtils.GetApplicationEndpointPort(socketAddress.ApplicationEndpoint);
                  if (port != null && port.Item2 >= 0)
                  {
                    var portNr = (uint)port.Item2;
                    // Ports already collected from earlier channels are skipped here. The final
                    // Distinct still guards the combined list.
                    if (!result.Contains(portNr) && !sdMulticastPorts.Contains(portNr))
                    {
                      // found a port number to use for configuration of start and stop for SD service instances
                      sdMulticastPorts.Add(portNr);
                    }
                  }
                }
              }
            }

            // Ports found on a channel without any service instance are discarded. The result
            // therefore only reflects channels that actually carry services.
            if (sdMulticastPortExists)
            {
              // this channel should not be ignored due to not being used for SD
              result.AddRange(sdMulticastPorts);
            }
          }
        }
      }

      return result.Distinct().ToList();
    }

    internal static List<uint> GetSDMulticastAepPortNumbersAdaptive(IEnumerable<IEthernetCluster> ethernetClusters)
    {
      var result = new List<uint>();
      List<IEthernetPhysicalChannel> eectChannels;

      foreach (var cluster in ethernetClusters)
      {
        // get port numbers via custom properties (SD UDP port) that are not standardized in AUTOSAR
        eectChannels = ModelUtils.GetPhysicalChannels(cluster);
        foreach (var channel in eectChannels)
        {
          // Ports come from SOME/IP service discovery elements that refer to the channel's network
          // endpoints, not from socket addresses.
          result.AddRange(ModelUtils.GetSDMulticastAepPortNumbersAdaptive(channel.NetworkEndpointList));
        }
      }

      return result.Distinct().ToList();
    }

    internal static IEnumerable<uint> GetSDMulticastAepPortNumbersAdaptive(IEnumerable<INetworkEndpoint> neps)
    {
      var result = new List<uint>();

      foreach (var nep in neps)
      {
        // Only service discovery owners that specify a port are used. Endpoints with no such
        // references add nothing.
        var sds = nep.ReferencedFromList.Where(
          nepR => nepR.Owner is ISomeipServiceDiscovery).Select(nepR => nepR.Owner as ISomeipServiceDiscovery).Where(sd => sd.SomeipServiceDiscoveryPortSpecified);

        result.AddRange(sds.Select(n => ModelUtils.GetAsrIntAsUInt(n.SomeipServiceDiscoveryPort)).Distinct());
      }

      return result.Distinct();
    }

    internal static IEcuInstance GetFirstEcuInstanceOfMulticastApplicationEndpoint(IApplicationEndpoint aep)
    {
      if (aep != null)
      {
        var nep = ModelUtils.ResolveLink<INetworkEndpoint>(aep.NetworkEndpoint);
        if (nep != null && ModelUtils.IsMulticastNEP(nep))
        {
          var sola = aep.Parent as ISocketAddress;
          // The socket address of a multicast endpoint is assumed to have at least one multicast
          // connector. First() throws on an empty list, and a parent that is not a socket address
          // also fails.
          var commConn = ModelUtils.ResolveLink<IEthernetCommunicationConnector>(sola.MulticastConnectorList.First());
          if (commConn != null)
          {
            // The ECU instance is taken from the parent of the first connector only. Other
            // connectors in the list are ignored.
            return commConn.Parent as IEcuInstance;
          }
        }
      }

      return null;
    }

    internal static bool IsMulticastNEP(this INetworkEndpoint nep)
    {
      if (nep != null)
      {
        // Only the first address that parses decides the result for IPv6, which returns
        // immediately. An IPv4 address that is not multicast lets the loop go on to the next
        // address. An endpoint with no parseable address is reported as not multicast.
        foreach (var nepAddress in nep.NetworkEndpointAddressList)
        {
          var ipAddressString = ModelUtils.GetNepAddressIpAddress(nepAddress);
          if (ipAddressString != null)
          {
            IPAddress ipAddress;
            if (IPAddress.TryParse(ipAddressString, out ipAddress))
            {
              if (ipAddress.AddressFamily == AddressFamily.InterNetworkV6)
              {
                return ipAddress.IsIPv6Multicast;
              }
              else
              {
                int ipAddressInt = BitConverter.ToInt32(ipAddress.GetAddressBytes(), 0);
                uint ipAddressUint = (uint)IPAddress.NetworkToHostOrder(ipAddressInt);
                if ((ipAddressUint & 0xF0000000) == 0xE0000000)
                {
                  return true;
                }
              }
            }
          }
        }
      }

      return false;
    }

    private static bool IsSocketAddressUsedForSD(ISocketAddress socketAddress)
    {
      // Only socket connection bundles that refer to this socket address are searched. Plain
      // socket connections are not considered here.
      foreach (var conn in socketAddress.ReferencedFromList.Where(s => s.Owner is ISocketConnectionBundle).Select(s => s.Owner as ISocketConnectionBundle))
      {
        foreach (var c in conn.BundledConnectionList)
        {
          foreach (var scPduID in c.PduList)
          {
            // The first loop checks every header id before the second loop checks any PDU
            // category. A bundle matches if either test passes.
            if (scPduID.HeaderIdSpecified && GetAsrIntAsUInt(scPduID.HeaderId) == 0xFFFF8000)
            {
              return true;
            }
          }

          foreach (var scPduID in c.PduList)
          {
            if (scPduID.PduTriggeringSpecified)
            {
              var pduTrig = ModelUtils.ResolveLink<IPduTriggering>(scPduID.PduTriggering);
              if (pduTrig != null && pduTrig.IPduSpecified)
              {
                var iPdu = ModelUtils.ResolveLink<IPdu>(pduTrig.IPdu);
                if (iPdu != null && iPdu.CategorySpecified && iPdu.Category == "SD")
                {
                  return true;
                }
              }
            }
          }
        }
      }

      return false;
    }

    internal static bool IsConsumerAEP(this IApplicationEndpoint aep)
    {
      var sola = aep.Parent as ISocketAddress;

      foreach (var socketConn in sola.ReferencedFromList.Where(s => s.Owner is ISocketConnection).Select(s => s.Owner as ISocketConnection))
      {
        if (socketConn.ClientPortSpecified)
        {
          var cport = ModelUtils.ResolveLink<ISocketAddress>(socketConn.ClientPort);
          // The endpoint counts as a consumer when some connection uses its socket address as the
          // client port.
          if (cport == sola)
          {
            return true;
          }
        }
      }

      return false;
    }
    #endregion

    #region multicast

    internal static IEnumerable<IMacMulticastGroup> GetMacMulticastGroups(IEnumerable<IEthernetCluster> clusters)
    {
      return clusters.SelectMany(GetMacMulticastGroups);
    }

    internal static List<IMacMulticastGroup> GetMacMulticastGroups(IEthernetCluster cluster)
    {
      List<IMacMulticastGroup> mmgs = new List<IMacMulticastGroup>();

      if (cluster != null)
      {
        var ethClusterVariantList = cluster.EthernetClusterVariantList;

        // Only the first cluster variant is used, as in the other cluster helpers.
        if (ethClusterVariantList.Count > 0 && ethClusterVariantList[0] != null)
        {
          var ec = ethClusterVariantList[0];

          foreach (var mmg in ec.MacMulticastGroupList)
          {
            mmgs.Add(mmg);
          }
        }
      }

      return mmgs;
    }
    #endregion

    #region unicast

    internal static List<string> GetMacUnicastAddresses(IEnumerable<IEthernetPhysicalChannel> channels)
    {
      List<string> mucs = new List<string>();

      foreach (var channel in channels)
      {
        List<ICommunicationController> ccs = ModelUtils.GetCommControllersOfChannel(channel);

        foreach (var cc in ccs)
        {
          var ethCc = cc as IEthernetCommunicationController;

          if (ethCc != null)
          {
            foreach (var conf in ethCc.EthernetCommunicationControllerVariantList)
            {
              if (conf.MacUnicastAddressSpecified)
              {
                // Addresses are deduplicated by exact string, so differing case or separators give
                // separate entries.
                if (!mucs.Contains(conf.MacUnicastAddress))
                {
                  mucs.Add(conf.MacUnicastAddress);
                }
              }
            }
          }
        }
      }

      return mucs;
    }

    #endregion

    #region vlan

    internal static IVlanMembership GetVLANMembership(IEthernetPhysicalChannel channel)
    {
      foreach (var rf in channel.ReferencedFromList)
      {
        // The first VLAN membership that references the channel is returned.
        if (rf.Owner is IVlanMembership)
        {
          return rf.Owner as IVlanMembership;
        }
      }

      return null;
    }

    internal static bool GetVLANId(IEthernetPhysicalChannel channel, out uint vlanID)
    {
      vlanID = 0;

      if (channel.VlanSpecified)
      {
        if (channel.Vlan.VlanIdentifierSpecified)
        {
          // Returns true only when the identifier itself is specified. vlanID stays 0 otherwise.
          vlanID = ModelUtils.GetAsrIntAsUInt(channel.Vlan.VlanIdentifier);
          return true;
        }
      }

      return false;
    }

    internal static List<string> GetChannelSubnetMasks(IEthernetPhysicalChannel channel)
    {
      List<string> subnetMasks = new List<string>();

      if (channel.NetworkEndpointList != null && channel.NetworkEndpointList.Count > 0)
      {
        foreach (var nep in channel.NetworkEndpointList)
        {
          // Only the first address of each endpoint is checked, and only if it is IPv4.
          var ipv4conf = nep.NetworkEndpointAddressList.FirstOrDefault() as IIpv4Configuration;

          if (ipv4conf != null)
          {
            if (ipv4conf.NetworkMaskSpecified)
            {
              subnetMasks.Add(ipv4conf.NetworkMask);
            }
          }
        }
      }

      return subnetMasks;
    }

    #endregion

    #region CEV

    /// <summary>
    /// Gets the consumed event group multicast threshold.
    /// </summary>
    /// <param name="ceventGroup">The ceventgroup.</param>
    /// <param name="importUnboundAEPs">if set to <c>true</c> the import of multicast unbound aeps is supported.</param>
    /// <returns></returns>
    internal static uint GetConsumedEventGroupMulticastThreshold(this IConsumedEventGroup ceventGroup, bool importUnboundAEPs)
    {
      foreach (var rf in ceventGroup.ReferencedFromList)
      {
        if (rf.Owner is IEventHandler)
        {
          var evh = rf.Owner as IEventHandler;
          if (evh.MulticastThresholdSpecified)
          {
            // The first event handler that specifies a threshold wins. 0 is returned when none
            // does, and importUnboundAEPs does not affect the result.
            return ModelUtils.GetAsrIntAsUInt(evh.MulticastThreshold);
          }
        }
      }

      return 0;
    }

    #endregion

    #region channel

    internal static bool IsSocketAddressUnbound(this ISocketAddress socketAddress)
    {
      // An address is unbound when it has neither a unicast connector nor any multicast connector.
      return socketAddress.MulticastConnectorList.Count == 0 && !socketAddress.ConnectorSpecified;
    }

    internal static bool IsSocketAddressUsedForNM(this ISocketAddress socketAddress)
    {
      foreach (var connection in socketAddress.ReferencedFromList.Where(s => s.Owner is ISocketConnection).Select(s => s.Owner as ISocketConnection))
      {
        foreach (var scPduID in connection.PduList)
        {
          if (scPduID.PduTriggeringSpecified)
          {
            var pduTrig = ModelUtils.ResolveLink<IPduTriggering>(scPduID.PduTriggering);
            if (pduTrig != null && pduTrig.IPduSpecified)
            {
              var irp = pduTrig.IPdu;
              // The PDU type is checked on the reference's destination type without resolving the
              // PDU.
              if (irp.DestType == ReferrableType.NM_PDU)
              {
                return true;
              }
            }
          }
        }
      }
      return false;
    }

    internal static Tuple<ITransformationTechnology, IEnumerable<ISOMEIPTransformationISignalPropsConditional>> GetSOMEIPTransformationTechnologyWithSignalProps(this List<IAUTOSAR> asrModels)
    {
      var dataTransformationSets = new List<IDataTransformationSet>();
      foreach (var model in asrModels)
      {
        FindElementsRecursive(model.ArPackageList, ref dataTransformationSets);
      }
      // Models that share packages can yield the same set twice, and Distinct removes those
      // duplicates.
      dataTransformationSets = dataTransformationSets.Distinct().ToList();

      foreach (var dts in dataTransformationSets)
      {
        foreach (var transTech in dts.TransformationTechnologyList)
        {
          // Only the first SOME/IP transformation technology found is returned.
          if (transTech.ProtocolSpecified && transTech.Protocol == "SOMEIP")
          {
            var someIPConditionals = new List<ISOMEIPTransformationISignalPropsConditional>();

            foreach (var element in transTech.ReferencedFromList)
            {
              if (element.Owner is ISOMEIPTransformationISignalPropsConditional)
              {
                someIPConditionals.Add(element.Owner as ISOMEIPTransformationISignalPropsConditional);
              }
            }

            return new Tuple<ITransformationTechnology, IEnumerable<ISOMEIPTransformationISignalPropsConditional>>(transTech, someIPConditionals);
          }
        }
      }

      return null;
    }

    internal static Tuple<ITransformationPropsSet, IEnumerable<IApSomeipTransformationProps>> GetSOMEIPTransformationPropsAdaptive(this List<IAUTOSAR> asrModels)
    {
      var transPropsSets = new List<ITransformationPropsSet>();
      foreach (var model in asrModels)
      {
        // Unlike the classic lookup, the search starts at the model object itself.
        FindElementsRecursive(model, ref transPropsSets);
      }
      transPropsSets = transPropsSets.Distinct().ToList();

      foreach (var transPropsSet in transPropsSets)
      {
        var apSomeipTransProps = new List<IApSomeipTransformationProps>();
        foreach (var transProps in transPropsSet.TransformationPropsList)
        {
          var apSomeipTransProp = transProps as IApSomeipTransformationProps;

          if (apSomeipTransProp != null)
          {
            apSomeipTransProps.Add(apSomeipTransProp);
          }
        }

        // Only the first props set is returned, even when it contains no SOME/IP props.
        return new Tuple<ITransformationPropsSet, IEnumerable<IApSomeipTransformationProps>>(transPropsSet, apSomeipTransProps);
      }

      return null;
    }

    internal static IEnumerable<IEndToEndTransformationDescription> GetE2ETransformationDescs(List<IAUTOSAR> asrModels)
    {
      var e2eTransDescs = new List<IEndToEndTransformationDescription>();

      var dataTransformationSets = new List<IDataTransformationSet>();
      foreach (var model in asrModels)
      {
        FindElementsRecursive(model.ArPackageList, ref dataTransformationSets);
      }
      dataTransformationSets = dataTransformationSets.Distinct().ToList();

      foreach (var dts in dataTransformationSets)
      {
        foreach (var transTech in dts.TransformationTechnologyList)
        {
          foreach (var transDesc in transTech.TransformationDescriptionList)
          {
            // E2E descriptions are gathered from every technology, not only SOME/IP ones.
            if (transDesc is IEndToEndTransformationDescription)
            {
              e2eTransDescs.Add(transDesc as IEndToEndTransformationDescription);
            }
          }
        }
      }

      return e2eTransDescs;
    }

    internal static int GetServiceID(this IAbstractServiceInstance service)
    {
      if (service is IConsumedServiceInstance)
      {
        var ci = service as IConsumedServiceInstance;

        if (ci.ProvidedServiceInstanceSpecified)
        {
          var pi = ModelUtils.ResolveLink<IProvidedServiceInstance>(ci.ProvidedServiceInstance);

          if (pi != null && pi.ServiceIdentifierSpecified)
          {
            // A consumed instance takes the service id from the provided instance it references.
            // -1 means no id was found.
            return ModelUtils.GetAsrIntAsInt(pi.ServiceIdentifier);
          }
        }
      }
      else if (service is IProvidedServiceInstance)
      {
        var pi = service as IProvidedServiceInstance;
        if (pi.ServiceIdentifierSpecified)
        {
          return ModelUtils.GetAsrIntAsInt(pi.ServiceIdentifier);
        }
      }

      return -1;
    }

    internal static int GetServiceMajorVersion(this IAbstractServiceInstance service)
    {
      int majorVersion = -1;

      if (service is IProvidedServiceInstance)
      {
        var pi = service as IProvidedServiceInstance;

        ISdServerConfig sdConf = null;
        // The instance's own SD config takes precedence. Otherwise the first event handler or
        // event group that specifies a version is used.
        if (pi.SdServerConfigSpecified && pi.SdServerConfig.ServerServiceMajorVersionSpecified)
        {
          sdConf = pi.SdServerConfig;
        }
        else
        {
          foreach (var eh in pi.EventHandlerList)
          {
            if (eh.SdServerConfigSpecified && eh.SdServerConfig.ServerServiceMajorVersionSpecified)
            {
              sdConf = eh.SdServerConfig;
              break;
            }
          }
        }

        if (sdConf != null)
        {
          majorVersion = ModelUtils.GetAsrIntAsInt(sdConf.ServerServiceMajorVersion);
        }
      }
      else if (service is IConsumedServiceInstance)
      {
        var ci = service as IConsumedServiceInstance;

        ISdClientConfig sdConf = null;
        if (ci.SdClientConfigSpecified && ci.SdClientConfig.ClientServiceMajorVersionSpecified)
        {
          sdConf = ci.SdClientConfig;
        }
        else
        {
          foreach (var cev in ci.ConsumedEventGroupList)
          {
            if (cev.SdClientConfigSpecified && cev.SdClientConfig.ClientServiceMajorVersionSpecified)
            {
              sdConf = cev.SdClientConfig;
              break;
            }
          }
        }

        if (sdConf != null)
        {
          majorVersion = ModelUtils.GetAsrIntAsInt(sdConf.ClientServiceMajorVersion);
        }
      }

      return majorVersion;
    }

    internal static string GetServiceChannelName(IAbstractServiceInstance service)
    {
      var chanName = String.Empty;

      // The channel name is only set when the service sits two levels below a socket address of an
      // Ethernet channel; otherwise it is empty.
      if (service.Parent.Parent is ISocketAddress && service.Parent.Parent.Parent is IEthernetPhysicalChannel)
      {
        chanName = (service.Parent.Parent.Parent as IEthernetPhysicalChannel).ShortName;
      }

      return chanName;
    }

    internal static uint GetSocketConnectionIPduIdentifierLowerID(this ISocketConnectionIpduIdentifier scPduID)
    {
      if (scPduID != null)
      {
        if (scPduID.HeaderIdSpecified)
        {
          var id = GetAsrIntAsUInt(scPduID.HeaderId);

          // Only the low 16 bits of the header id are kept. For example, 0xFFFF8000 yields 0x8000
          // and 0x00010042 yields 0x0042.
          return (ushort)id;
        }
      }

      return 0;
    }

    internal static List<string> GetNepIpAddresses(this INetworkEndpoint nep)
    {
      var result = new List<string>();

      string ipAddressString;
      foreach (var nepAddress in nep.NetworkEndpointAddressList)
      {
        ipAddressString = ModelUtils.GetNepAddressIpAddress(nepAddress);
        // An address without an IPv4 or IPv6 value adds null once to the list.
        if (!result.Contains(ipAddressString))
        {
          result.Add(ipAddressString);
        }
      }

      return result;
    }

    internal static string GetNepAddressIpAddress(INetworkEndpointAddress nepAddress)
    {
      if (nepAddress is IIpv4Configuration)
      {
        var c = nepAddress as IIpv4Configuration;
        if (c.Ipv4AddressSpecified)
        {
          return c.Ipv4Address;
        }
      }
      else if (nepAddress is IIpv6Configuration)
      {
        var c = nepAddress as IIpv6Configuration;
        if (c.Ipv6AddressSpecified)
        {
          return c.Ipv6Address;
        }
      }

      return null;
    }

    internal static string GetIPv4SubnetAddress(string ipAddressString, string subnetMaskString)
    {
      IPAddress ipAddress;
      IPAddress subnetMask;

      // IPv6 addresses are excluded here; GetIPv6SubnetAddress handles them with a prefix length.
      if (IPAddress.TryParse(ipAddressString, out ipAddress) && IPAddress.TryParse(subnetMaskString, out subnetMask)
        && ipAddress.AddressFamily != AddressFamily.InterNetworkV6)
      {
        byte[] ipAdressBytes = ipAddress.GetAddressBytes();
        byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

        // Both values must be from the same address family. An IPv4 address combined with an IPv6
        // mask is rejected rather than partially masked.
        if (ipAdressBytes.Length != subnetMaskBytes.Length)
        {
          return null;
        }

        byte[] broadcastAddress = new byte[ipAdressBytes.Length];
        for (int i = 0; i < ipAdressBytes.Length; i++)
        {
          broadcastAddress[i] = (byte)(ipAdressBytes[i] & (subnetMaskBytes[i]));
        }

        IPAddress subnetAddress = new IPAddress(broadcastAddress);
        return subnetAddress.ToString();
      }

      return null;
    }

    internal static string GetIPv6SubnetAddress(string ipAddressString, uint prefix)
    {
      IPAddress ipAddress;

      if (IPAddress.TryParse(ipAddressString, out ipAddress) && ipAddress.AddressFamily == AddressFamily.InterNetworkV6)
      {
        byte[] bytes = ipAddress.GetAddressBytes();
        var bits = new BitArray(bytes);
        // Every bit from the prefix length onward is cleared. A prefix of 128 or more clears
        // nothing.
        for (int i = (int)prefix; i < bits.Length; i++)
        {
          bits.Set(i, false);
        }

        bits.CopyTo(bytes, 0);

        // return as string instead of IPAddress due to possibility of subnet bits that mask a whole 4-byte piece
        // -> IPAddressParse will not print out fe8d::f // while this is the correct result according to IPv6 RFC
        var sb = new StringBuilder();
        for (int i = 0; i < bytes.Length; i++)
        {
          if (i > 0 && i % 2 == 0)
          {
            sb.Append(":");
          }

          sb.AppendFormat("{0:x2}", bytes[i]);
        }

        return sb.ToString();
      }

      return null;
    }
    #endregion

    #region util

    /// <summary>
    /// Finds all elements of the specified type recursive in the given object and returns them in a generic List.
    /// </summary>
    /// <param name="obj">the object to be searched</param>
    /// <param name="elements">a reference to the List, all objects are found</param>
    internal static void FindElementsRecursive<T>(object obj, ref List<T> elements)
    {
      if (obj != null)
      {
        // A package that matches T is added, and its contents are still searched.
        if (obj is T)
        {
          var element = (T)obj;
          elements.Add(element);
        }

        // Recursion descends only through packages and their element collections. Elements nested
        // inside other elements are not searched.
        if (obj is IARPackage)
        {
          var package = obj as IARPackage;
          Meta.Iface.ISpecializedMetaCollectionInstance<IARPackage> packages = package.ArPackageList;
          ModelUtils.FindElementsRecursive(packages, ref elements);

          Meta.Iface.ISpecializedMetaCollectionInstance<IPackageableElement> packageableElements = package.ElementList;
          ModelUtils.FindElementsRecursive(packageableElements, ref elements);
        }
        else
        {
          IEnumerable objEnumerable = null;
          if (obj is Meta.Iface.ISpecializedMetaCollectionInstance<IARPackage>)
          {
            objEnumerable = (obj as Meta.Iface.ISpecializedMetaCollectionInstance<IARPackage>).AsEnumerable();
          }
          else if (obj is Meta.Iface.ISpecializedMetaCollectionInstance<IPackageableElement>)
          {
            objEnumerable = (obj as Meta.Iface.ISpecializedMetaCollectionInstance<IPackageableElement>).AsEnumerable();
          }

          if (objEnumerable != null)
          {
            foreach (var element in objEnumerable)
            {
              ModelUtils.FindElementsRecursive(element, ref elements);
            }
          }
        }
      }
    }

    /// <summary>
    /// Try parsing an integer string as double, if not the value will stay unchanged.
    /// </summary>
    /// <param name="valueIn">An integer string.</param>
    /// <param name="valueOut">The double value if succeeded, else the unchanged original integer value.</param>
    /// <returns>True if the parsing succeeded, else False.</returns>
    internal static bool TryParseDouble(string valueIn, out double valueOut)
    {
      if (valueIn != null)
      {
        // native hex value
        if (valueIn.StartsWith("0x"))
        {
          int intValueOut;
          var success = ModelUtils.TryParseIntHex(valueIn, out intValueOut);
          // A failed hex parse still assigns 0 to the out value, because TryParseIntHex zeroes it.
          // "Unchanged" in the summary only describes the out value that double.TryParse leaves on
          // failure.
          valueOut = intValueOut;
          return success;
        }

        if (valueIn.StartsWith("0b"))
        {
          int intValueOut;
          var success = ModelUtils.TryParseIntBinary(valueIn, out intValueOut);
          valueOut = intValueOut;
          return success;
        }

        // Octal is tried only after the "0x" and "0b" prefixes are ruled out, so those two
        // prefixes are never read as octal. If the octal parse fails, the string continues to the
        // decimal double parse rather than failing outright.
        if (valueIn.StartsWith("0"))
        {
          int intValueOut;
          if (ModelUtils.TryParseIntOctal(valueIn, out intValueOut))
          {
            valueOut = intValueOut;
            return true;
          }
        }

        // A comma is treated as the decimal separator, so "1,5" parses as 1.5 under the invariant
        // culture. A string that uses commas as thousands separators is therefore misread rather
        // than rejected.
        valueIn = valueIn.Replace(",", ".");
      }

      // A null input reaches this line unchanged, and double.TryParse then returns false with 0.
      return double.TryParse(valueIn, NumberStyles.Float, CultureInfo.InvariantCulture, out valueOut);
    }

    internal static bool TryParseIntHex(string valueIn, out int valueOut)
    {
      if (valueIn.StartsWith("0x"))
      {
        try
        {
          // Convert.ToInt32 with base 16 accepts up to eight hex digits and reads them as two's
          // complement, so "0xFFFFFFFF" yields -1 rather than failing. More digits, or an empty
          // remainder after the prefix, throw and are reported as false.
          valueOut = Convert.ToInt32(valueIn.Substring(2), 16);
          return true;
        }
        catch (Exception) { }
      }

      valueOut = 0;
      return false;
    }

    internal static bool TryParseIntBinary(string valueIn, out int valueOut)
    {
      if (valueIn.StartsWith("0b"))
      {
        try
        {
          // Convert.ToInt32 with base 2 takes at most 32 digits, with the same two's complement
          // reading: 32 ones give -1.
          valueOut = Convert.ToInt32(valueIn.Substring(2), 2);
          return true;
        }
        catch (Exception) { }
      }

      valueOut = 0;
      return false;
    }

    internal static bool TryParseIntOctal(string valueIn, out int valueOut)
    {
      long temp;

      // A leading zero alone does not make the value octal: the string must also parse as a
      // non-zero decimal long. So "0" and "00" fall through to the double parse, and "0.5" fails
      // long.TryParse and is parsed as a double. "017" becomes 15, and "09" throws inside Convert
      // and returns false.
      if (valueIn.StartsWith("0") && long.TryParse(valueIn, out temp) && temp != 0)
      {
        try
        {
          valueOut = Convert.ToInt32(valueIn, 8);
          return true;
        }
        catch (Exception) { }
      }

      valueOut = 0;
      return false;
    }
    #endregion
  }
}
