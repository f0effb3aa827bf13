/*
 * Builds and links function bus model objects for an AUTOSAR import: namespaces, base data types,
 * PDUs and their definitions, signals, signal groups, services, fields, functions, functional end
 * points (FEPs), participants and SOME/IP endpoints. Most objects come in a Create and a
 * CreateOrGet variant; the CreateOrGet variant first builds a full candidate, compares it with
 * EqualityChecker against what the target collection already holds, and then either returns the
 * existing object (adding a provider tag to it) or adds the candidate. Communication objects and
 * FEPs get an importer provider tag that records the AUTOSAR path and layer. FEPs flow from a
 * parent object to its PDU and from the PDU to its mapped signals, with FEP mappings linking them.
 * Shared state is the library, the root namespaces set from outside, the per-instance SOME/IP name
 * list and a static dummy FEP name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Common
{
    using ZenraRo.FunctionBus.Editing;
    /// <summary>
    /// Each instance works on the single library passed to its constructor. The SOME/IP name list
    /// lives as long as the instance, so the names it reserves are unique only among names handed
    /// out by the same factory.
    /// </summary>
    class FBModelFactory
    {
        /// <summary>
        /// Name set from outside for dummy FEPs; the default is used when it is not set
        /// </summary>
        private static string sDummyServiceFEPName = null;
        /// <summary>
        /// Names already used at the top level of the SOME/IP binding
        /// </summary>
        private List<string> mSomeIPBindingTopLevelNames;

        /// <summary>
        /// Reference to the function bus library the FBModelFactory is working on
        /// </summary>
        internal IFunctionBusLibrary mFBLibrary { get; set; }
        /// <summary>
        /// Root namespace for datatypes
        /// </summary>
        internal INamespace RootNsDataTypesCOM { get; set; }
        /// <summary>
        /// The root namespace properties are assigned from outside after construction; none of them
        /// are set by this class.
        /// </summary>
        internal INamespace RootNsDataObjectsCOM { get; set; }
        internal INamespace RootNsDataTypesSWC { get; set; }
        internal INamespace RootNsDataObjectsSWC { get; set; }
        /// <summary>
        /// Must be assigned before MapParticipant runs, directly or through CreateDummyFEPs with
        /// mapDummyParticipants set, because MapParticipant reads its Participants without a null
        /// check.
        /// </summary>
        internal INamespace RootNsParticipants { get; set; }

        /// <summary>
        /// Creator passed to every provider tag when a caller does not give one.
        /// </summary>
        internal const DefinitionProvider cDefaultImporterProviderCreator = DefinitionProvider.DefinitionProviderUndefined;

        /// <summary>
        /// Joins namespace names into a Path in CreateNamespace, for example parent path "A::B" and
        /// name "C" give "A::B::C".
        /// </summary>
        public const string PathDelimiter = "::";

        /// <summary>
        /// Name used for dummy FEPs.
        /// Falls back to the default name when no name (or an empty one) is set.
        /// </summary>
        public static string DummyServiceFEPName
        {
            get { return !String.IsNullOrEmpty(sDummyServiceFEPName) ? sDummyServiceFEPName : sDummyServiceFEPNameDefault; }
            // The backing field is static, so a value set here applies to every factory instance;
            // setting null or an empty string brings back the "Env" default through the getter.
            set { sDummyServiceFEPName = value; }
        }
        /// <summary>
        /// Default name
        /// </summary>
        private static string sDummyServiceFEPNameDefault = "Env";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="library">Library the factory is working on</param>
        public FBModelFactory(IFunctionBusLibrary library)
        {
            this.mFBLibrary = library;
            // Starts empty for each factory, so CreateUniqueNameInSomeIPBinding only avoids names
            // this instance has already reserved.
            mSomeIPBindingTopLevelNames = new List<string>();
        }

        /// <summary>
        /// Returns a base type from nsDataTypes, or creates and adds one. The type is identified by
        /// a name built from the prefix, the bit count and the byte order, together with the type
        /// tag. The result is null for any tag other than int, float or string, and in that case
        /// nothing is added.
        /// </summary>
        internal IDataType CreateOrGetBaseType(string name, DataTypeType dataTypeType, uint bitCount, bool isMotorola, bool hasFixedLength, INamespace nsDataTypes, bool isSigned = false)
        {
            IDataType d;
            // Caps the width at 64 bits before the name is built, so a request for 80 bits reuses
            // or creates the 64-bit type under the 64-bit name.
            if (bitCount > 64)
                bitCount = 64;
            // Example: name "SINT", 12 bits and Motorola give "SINT12M"; the same request in Intel
            // order gives "SINT12".
            name = name + bitCount + (isMotorola ? "M" : "");
            // Both name and tag must match. A type with the same name but another tag does not
            // count as a hit, and a new type with that name is created beside it.
            d = nsDataTypes.DataTypes.FirstOrDefault(x => (x.Name == name) && (x.TypeTag == dataTypeType));
            if (d != null)
                return d;

            switch (dataTypeType)
            {
                case DataTypeType.DataTypeInt:
                    {
                        var intType = GeneralApiModelFactory.CreateIntegerDataType();
                        intType.BitCount = bitCount;
                        intType.IsSigned = isSigned;
                        intType.TypeTag = dataTypeType;
                        d = intType;
                        break;
                    }
                case DataTypeType.DataTypeFloat:
                    {
                        var floatType = GeneralApiModelFactory.CreateFloatDataType();
                        floatType.BitCount = bitCount;
                        floatType.TypeTag = dataTypeType;
                        d = floatType;
                        break;
                    }
                case DataTypeType.DataTypeString:
                    {
                        var stringType = GeneralApiModelFactory.CreateStringDataType();
                        stringType.BitCount = bitCount;
                        stringType.TypeTag = dataTypeType;
                        stringType.Encoding = StringEncoding.StringEncodingUTF8;
                        // Rounds up to whole bytes; for example 12 bits give 1.5, which becomes a
                        // MaxLength of 2.
                        stringType.MaxLength = (uint)(Math.Ceiling(bitCount / 8.0));
                        d = stringType;
                        break;
                    }
                default:
                    return null;
            }

            // These properties are common to all three kinds and are set only after the switch has
            // produced a type, which is why the default branch returns early.
            d.Name = name;
            d.HasFixedBinaryLayout = hasFixedLength;
            d.HasMotorolaByteOrder = isMotorola;
            d.Namespace = nsDataTypes;

            // Adding the type to the namespace is what lets a later call with the same name and
            // tag find it at the lookup above.
            nsDataTypes.AddDataType(d);

            return d;
        }

        /// <summary>
        /// Widths the library factory offers as predefined types. Other widths, and any Motorola
        /// type, are built by CreateOrGetBaseType.
        /// </summary>
        private static uint[] mPredefinedDataTypeSizes = new uint[] { 8, 16, 32, 64 };

        /// <summary>
        /// Maps a (type name, bit size, fixed-length flag) tuple to a data type. Predefined library
        /// types are used only for Intel byte order and the widths in mPredefinedDataTypeSizes;
        /// every other case goes to CreateOrGetBaseType in nsDataTypes. A null tuple or an
        /// unrecognised type name ends in an unsigned 8-bit type.
        /// </summary>
        internal IDataType MapBaseType(Tuple<string, uint, bool> typeAndSize, bool isMotorola, INamespace nsDataTypes)
        {
            if (typeAndSize != null)
            {
                if (typeAndSize.Item1 == "FLOAT")
                {
                    // Only 32- and 64-bit Intel floats map to predefined float types.
                    if (!isMotorola
                        && (typeAndSize.Item2 == 32 || typeAndSize.Item2 == 64))
                        return mFBLibrary.PredefinedDataTypeFactory.GetFloatDataType(typeAndSize.Item2);

                    // An Intel FLOAT of another predefined width, meaning 8 or 16 bits, becomes a
                    // predefined signed integer of that width.
                    if (!isMotorola && mPredefinedDataTypeSizes.Contains(typeAndSize.Item2))
                        return mFBLibrary.PredefinedDataTypeFactory.GetIntDataType(true, typeAndSize.Item2);

                    // A Motorola FLOAT, or one of an unlisted width, becomes a signed integer base
                    // type; for example 24 bits in Motorola order give "SINT24M".
                    return CreateOrGetBaseType("SINT", DataTypeType.DataTypeInt, typeAndSize.Item2, isMotorola, typeAndSize.Item3, nsDataTypes, true);
                }

                // All four names map to integer types. Only "SINT" is signed, so BOOLEAN and
                // UINT8_N become unsigned integers of the given width.
                if ((typeAndSize.Item1 == "SINT") || (typeAndSize.Item1 == "UINT") || (typeAndSize.Item1 == "UINT8_N") || (typeAndSize.Item1 == "BOOLEAN"))
                {
                    if (!isMotorola && mPredefinedDataTypeSizes.Contains(typeAndSize.Item2))
                        return mFBLibrary.PredefinedDataTypeFactory.GetIntDataType(typeAndSize.Item1 == "SINT", typeAndSize.Item2);

                    // Example: ("UINT", 12, true) in Intel order is not predefined and gives the
                    // fixed-length type "UINT12". ("SINT", 16, ...) in Motorola order gives the
                    // signed "SINT16M".
                    return CreateOrGetBaseType(typeAndSize.Item1, DataTypeType.DataTypeInt, typeAndSize.Item2, isMotorola, typeAndSize.Item3, nsDataTypes, typeAndSize.Item1 == "SINT");
                }
            }

            // Fallback for a null tuple or an unknown type name: in Intel order this is the
            // predefined unsigned 8-bit type.
            if(!isMotorola)
                return mFBLibrary.PredefinedDataTypeFactory.GetIntDataType(false, 8);

            // A null tuple has no length flag, so the Motorola fallback "UINT8M" is created with a
            // fixed layout.
            var hasFixedLength = typeAndSize != null ? typeAndSize.Item3 : true;
            return CreateOrGetBaseType("UINT", DataTypeType.DataTypeInt, 8, isMotorola, hasFixedLength, nsDataTypes);
        }

        /// <summary>
        /// Gives a signal one active PDU-mapping binding on the given library part. The binding is
        /// only added when the signal has no bindings at all, so calling this again after the first
        /// binding adds nothing.
        /// </summary>
        private void CreateSinglePduMappingBinding(ISignal semanticSignal, ILibraryPart libPart)
        {
            // Creates the bindings container on first use and links it back to the signal.
            if (semanticSignal.Bindings == null)
            {
                semanticSignal.Bindings = GeneralApiModelFactory.CreateBindings();
                semanticSignal.Bindings.CommunicationObject = semanticSignal;
            }

            // Checks for any binding of any type, not only PDU-mapping ones.
            if (semanticSignal.Bindings.AllBindings.Count() < 1)
            {
                var tmpBinding = GeneralApiModelFactory.CreateBinding();
                tmpBinding.CommunicationObject = semanticSignal;
                tmpBinding.Part = libPart;
                tmpBinding.ChangeIsActive(true);
                tmpBinding.Type = BindingType.BindingTypeCOPDUMapping;
                tmpBinding.Provider = DefinitionProvider.DefinitionProviderDefaultValue;
                semanticSignal.Bindings.AddToAllBindings(tmpBinding);
            }
        }

        /// <summary>
        /// Builds a provider tag that records the AUTOSAR path, layer and creator, with the
        /// provider type always set to AUTOSAR importer. It is not attached to anything here.
        /// </summary>
        private IAutosarImporterProvider CreateAutosarImporterProvider(string asrPath, LayerType layer, DefinitionProvider creator)
        {
            var asrProvider = AutosarImporterProviderTagModelFactory.CreateAutosarImporterProvider();
            asrProvider.ChangeProviderType(DefinitionProvider.DefinitionProviderAutosarImporter);
            asrProvider.ChangeCreator(creator);
            asrProvider.ChangeAutosarInfo(asrPath);
            asrProvider.ChangeLayer(layer);

            return asrProvider;
        }

        /// <summary>
        /// Provides a common method for adding the AutosarImporterProvider tag to every ICommunicationObject
        /// </summary>
        public void CreateAutosarImporterProviderForCO(ICommunicationObject coObject, string asrPath, LayerType layer, DefinitionProvider creator = cDefaultImporterProviderCreator)
        {
            // The candidate tag is built before the check so it can be compared field by field
            // with the tags the object already carries.
            var asrProvider = CreateAutosarImporterProvider(asrPath, layer, creator);
            //Add tag only once; timing might trigger the creation more than once:
            if ((asrPath != null)
                && (!coObject.AdditionalInfo.OfType<IAutosarImporterProvider>().Any(
                                    i => EqualityChecker.Compare(i, asrProvider))))
            {
                // A null path adds nothing, while an empty path still produces a tag; the overload
                // for FEPs skips both.
                coObject.AddAdditionalInfo(asrProvider);
            }
        }

        /// <summary>
        /// PDU variant of the tagging method; it also records the PDU type on the tag.
        /// </summary>
        private void CreateAutosarImporterProviderForCO(IPDU coObject, string asrPath, PDUTypeType pduType, LayerType layer, DefinitionProvider creator = cDefaultImporterProviderCreator)
        {
            var asrProvider = CreateAutosarImporterProvider(asrPath, layer, creator);
            //Add tag only once; timing might trigger the creation more than once:
            if ((asrPath != null)
                && (!coObject.AdditionalInfo.OfType<IAutosarImporterProvider>().Any(
                                    i => EqualityChecker.Compare(i, asrProvider))))
            {
                coObject.AddAdditionalInfo(asrProvider);
                // PDUType is set only after the comparison and the add, so the duplicate check
                // runs on a tag that does not yet carry the PDU type.
                asrProvider.PDUType = pduType;
            }
        }

        /// <summary>
        /// Attaches a tag without a duplicate check. Null or empty paths and a FEP that was not
        /// created (its name is taken) are ignored.
        /// </summary>
        public void CreateAutosarImporterProviderForFEP(IFunctionalEndPoint fep, string asrPath, LayerType layer, DefinitionProvider creator = cDefaultImporterProviderCreator)
        {
            // A null fep comes from CreateFEP, which returns null when a FEP of that name already
            // exists on that side.
            if (fep == null || String.IsNullOrEmpty(asrPath))
                return;
            fep.AddAdditionalInfo(CreateAutosarImporterProvider(asrPath, layer, creator));
        }

        /// <summary>
        /// Reuses a namespace that FBUtils.FindNamespace locates for the name under the given
        /// parent, or at library level when the parent is null; otherwise creates it.
        /// </summary>
        internal INamespace CreateOrGetNamespace(string name, INamespace parentNamespace = null)
        {
            var ns = FBUtils.FindNamespace(name, parentNamespace, mFBLibrary);

            if (ns == null)
                ns = CreateNamespace(name, parentNamespace);

            return ns;
        }

        /// <summary>
        /// Always creates a new namespace. When the name is taken, digits are appended with no
        /// separator, for example "Types" becomes "Types2" and then "Types3". This differs from the
        /// "_2" style of CreateUniqueNameInFBObjectList.
        /// </summary>
        internal INamespace CreateUniqueNamespace(string name, INamespace parentNamespace = null)
        {
            string uniqueName = name;
            if (FBUtils.FindNamespace(uniqueName, parentNamespace, mFBLibrary) != null)
            {
                int postFix = 2;
                // The assignment inside the condition updates uniqueName on each probe, so the
                // value that fails the lookup is the one used below.
                while (FBUtils.FindNamespace(uniqueName = name + postFix, parentNamespace, mFBLibrary) != null)
                    ++postFix;
            }
            return CreateNamespace(uniqueName, parentNamespace);
        }

        /// <summary>
        /// Creates and attaches a namespace without checking for duplicates; the name-checking
        /// callers are CreateOrGetNamespace and CreateUniqueNamespace.
        /// </summary>
        internal INamespace CreateNamespace(string name, INamespace parentNamespace = null)
        {
            var ns = GeneralApiModelFactory.CreateNamespace();
            ns.Name = name;
            if (parentNamespace != null)
            {
                parentNamespace.AddSubnamespace(ns);
                // The Path is built from the parent's Path, so the parent must already have its
                // Path set; namespaces made by this method always do.
                ns.Path = parentNamespace.Path + PathDelimiter + name;
            }
            else
            {
                mFBLibrary.AddNamespace(ns);
                // A top-level namespace is added to the library itself and its Path is just its
                // name.
                ns.Path = name;
            }
            return ns;
        }

        /// <summary>
        /// Clears empty namespaces
        /// </summary>
        /// <param name="workingPart">Library part on which the cleanup should operate on</param>
        internal void DeleteEmptyNamespaces(ILibraryPart workingPart)
        {
            // This is a lazy query over the library's namespaces, so Count and ElementAt below
            // re-run it and see namespaces removed in earlier iterations.
            var pathNs = mFBLibrary.Namespaces.Where(n => n.Part == workingPart);

            // Clean empty namespaces: First search empty subnamespaces for all top level namespaces, then check if the namespace remains empty.
            for (int nsCount = pathNs.Count() - 1; nsCount >= 0; nsCount--)
            {
                // Walking from the last index down means a removal only shifts entries already
                // visited, so no remaining top-level namespace is skipped.
                var currentNS = pathNs.ElementAt(nsCount);

                // Children are pruned before the parent is tested, so a namespace whose only
                // content was empty subnamespaces becomes empty and is removed in the same pass.
                DeleteEmptySubNsRecursive(currentNS);
                if (IsNamespaceEmpty(currentNS))
                    mFBLibrary.Namespaces.RemoveElement(currentNS);
            }
        }
        /// <summary>
        /// Deletes all empty subnamespaces from given parent
        /// </summary>
        private INamespace DeleteEmptySubNsRecursive(INamespace parentNs)
        {
            // Depth-first and bottom-up, iterating backwards for the same index reason as
            // DeleteEmptyNamespaces. A whole chain of empty namespaces disappears in one call.
            for (int nsCount = parentNs.Subnamespaces.Count() - 1; nsCount >= 0; nsCount--)
            {
                var currentNS = parentNs.Subnamespaces.ElementAt(nsCount);
                DeleteEmptySubNsRecursive(currentNS);
                if (IsNamespaceEmpty(currentNS))
                    parentNs.Subnamespaces.RemoveElement(currentNS);
            }

            return null;
        }
        /// <summary>
        /// Check if namespace is empty
        /// </summary>
        /// <param name="ns">Namespace to check</param>
        /// <returns>True if the namespace is empty</returns>
        private bool IsNamespaceEmpty(INamespace ns)
        {
            // A null namespace counts as empty. A namespace is empty only when all seven
            // collections, subnamespaces included, are empty.
            return ((ns == null)
                || (ns.CommunicationObjects.Count() == 0
                    && ns.DataTypes.Count() == 0
                    && ns.Timings.Count() == 0
                    && ns.Participants.Count() == 0
                    && ns.LinearEncodings.Count() == 0
                    && ns.TextualEncodings.Count() == 0
                    && ns.Subnamespaces.Count() == 0));
        }

        /// <summary>
        /// Creates a fixed-layout PDU definition named after the PDU with a "_Definition" suffix
        /// and adds it to ns without a name check.
        /// </summary>
        internal IPDUDefinition CreatePduDefinition(string pduName, uint byteCount, INamespace ns)
        {
            // Byte count to bits; for example 8 bytes give 64 for both Bitcount and RawBitcount.
            uint bitCount = byteCount * 8;

            var tmpPduDef = GeneralApiModelFactory.CreatePDUDefinition();
            tmpPduDef.Name = pduName + "_Definition";
            tmpPduDef.HasFixedBinaryLayout = true;
            tmpPduDef.Bitcount = bitCount;
            tmpPduDef.RawBitcount = bitCount;
            tmpPduDef.Namespace = ns;
            ns.AddDataType(tmpPduDef);
            return tmpPduDef;
        }

        /// <summary>
        /// Looks up a PDU in the service that equals a freshly built candidate. On a hit, the
        /// existing PDU gets another provider tag with the given layer and is returned, and the
        /// candidate and its member PDU are dropped. Otherwise the candidate is added to the
        /// service and its member PDU to the service interface.
        /// </summary>
        internal IPDU CreateOrGetServicePDU(string name, string comment, IService service, IPDUDefinition pduDefinition, string pduType, string importerProviderInfo, LayerType layer)
        {
            IPDU pdu;
            IMemberPDU memberPdu;
            // The candidate must be fully built, including its namespace, parent and default-layer
            // tag from CreatePDU, because the equality comparison below uses it.
            CreateServicePDU_intern(name, comment, service, pduDefinition, pduType, importerProviderInfo, out pdu, out memberPdu);

            var pduTmp = service.PDUs.FirstOrDefault(x => EqualityChecker.Compare(x, pdu));
            if (pduTmp != null)
            {
                PDUTypeType pduTypetemp;
                // A PDU type string that FBUtils.MapPduType cannot map still tags the PDU, but
                // without a PDU type.
                if (FBUtils.MapPduType(pduType, out pduTypetemp))
                {
                    CreateAutosarImporterProviderForCO(pduTmp, importerProviderInfo, pduTypetemp, layer);
                }
                else
                {
                    CreateAutosarImporterProviderForCO(pduTmp, importerProviderInfo, layer);
                }
                return pduTmp;
            }

            // A newly created PDU carries only the tag CreatePDU gave it, with the default layer,
            // not the layer passed in.
            service.AddPDU(pdu);
            service.Interface.AddPDU(memberPdu);
            return pdu;
        }

        /// <summary>
        /// Same as CreateOrGetServicePDU without the duplicate lookup; it always adds a new PDU and
        /// member PDU.
        /// </summary>
        internal IPDU CreateServicePDU(string name, string comment, IService service, IPDUDefinition pduDefinition, string pduType, string importerProviderInfo)
        {
            IPDU pdu;
            IMemberPDU memberPdu;
            CreateServicePDU_intern(name, comment, service, pduDefinition, pduType, importerProviderInfo, out pdu, out memberPdu);

            service.AddPDU(pdu);
            service.Interface.AddPDU(memberPdu);
            return pdu;
        }

        /// <summary>
        /// Produces the service PDU and the matching member PDU of the service interface. Neither
        /// is added anywhere here, so callers decide whether to keep them.
        /// </summary>
        private IPDU CreateServicePDU_intern(string name, string comment, IService service, IPDUDefinition pduDefinition, string pduType, string importerProviderInfo, out IPDU pdu, out IMemberPDU memberPdu)
        {
            pdu = CreatePDU(name, comment, pduDefinition, service.Namespace, pduType, importerProviderInfo);
            // Parenting the PDU to the service is what lets MapPduSemanticSignal later inherit the
            // service's FEPs onto this PDU.
            pdu.ParentCO = service;

            // The member PDU shares the PDU's name and definition and is owned by the service
            // interface class.
            memberPdu = GeneralApiModelFactory.CreateMemberPDU();
            memberPdu.ChangeClass(service.Interface);
            memberPdu.ChangeDefinition(pduDefinition);
            memberPdu.Name = name;
            return pdu;
        }

        /// <summary>
        /// Global counterpart of CreateOrGetServicePDU, working on a namespace. Returns true and
        /// the existing PDU when an equal one is found, and false after adding a new one.
        /// </summary>
        internal bool CreateOrGetGlobalPDU(string name, string comment, IPDUDefinition pduDefinition, INamespace nsDataObjects, string pduType, string importerProviderInfo, LayerType layer, out IPDU pdu)
        {
            // The candidate is compared under its requested name. Renaming happens only
            // afterwards, once no equal PDU was found.
            var pdutmp = CreatePDU(name, comment, pduDefinition, nsDataObjects, pduType, importerProviderInfo);

            var pduTmp = nsDataObjects.CommunicationObjects.OfType<IPDU>().FirstOrDefault(x => EqualityChecker.Compare(x, pdutmp));
            if (pduTmp != null)
            {
                PDUTypeType pduTypetemp;
                if (FBUtils.MapPduType(pduType, out pduTypetemp))
                {
                    CreateAutosarImporterProviderForCO(pduTmp, importerProviderInfo, pduTypetemp, layer);
                }
                else
                {
                    CreateAutosarImporterProviderForCO(pduTmp, importerProviderInfo, layer);
                }
                pdu = pduTmp;
                return true;
            }

            var nameTmp = name;
            // A name clash with any communication object of the namespace, not only PDUs, triggers
            // the rename. For example, when a signal "Frame1" exists, the new PDU becomes
            // "Frame1_2".
            if (nsDataObjects.CommunicationObjects.Any(x => x.Name == name))
            {
                nameTmp = CreateUniqueNameInFBObjectList(name, nsDataObjects.CommunicationObjects);
            }

            pdu = pdutmp;
            pdu.Name = nameTmp;
            nsDataObjects.AddCommunicationObject(pdu);
            // False signals to the caller that the PDU is new.
            return false;
        }

        /// <summary>
        /// Always adds a new PDU to the namespace with no equality or name check.
        /// </summary>
        internal IPDU CreateGlobalPDU(string name, string comment, IPDUDefinition pduDefinition, INamespace nsDataObjects, string pduType, string importerProviderInfo)
        {
            var pdu = CreatePDU(name, comment, pduDefinition, nsDataObjects, pduType, importerProviderInfo);

            nsDataObjects.AddCommunicationObject(pdu);
            return pdu;
        }

        /// <summary>
        /// Builds a send-type PDU whose semantic data type wraps the given definition, and tags it.
        /// The tag always uses the default layer; the CreateOrGet callers tag existing PDUs with
        /// the real layer.
        /// </summary>
        private IPDU CreatePDU(string name, string comment, IPDUDefinition pduDefinition, INamespace nsDataObjects, string pduType, string importerProviderInfo)
        {
            var pdu = GeneralApiModelFactory.CreatePDU();
            pdu.Name = name;
            pdu.Comment = comment;
            pdu.CommunicationType = COCommunicationType.CommunicationTypeSend;
            pdu.UsageType = COUsageType.UsageTypeInformationElement;
            pdu.Provider = DefinitionProvider.DefinitionProviderImporterSemanticFunctionBus;
            pdu.DataType = GeneralApiModelFactory.CreateSemanticDataType();
            pdu.DataType.DataType = pduDefinition;
            pdu.Namespace = nsDataObjects;

            PDUTypeType pduTypetemp;
            // With a mappable type string the PDU-type overload records it on the tag; otherwise
            // the generic overload is used.
            if (FBUtils.MapPduType(pduType, out pduTypetemp))
            {
                CreateAutosarImporterProviderForCO(pdu, importerProviderInfo, pduTypetemp, default(LayerType));
            }
            else
            {
                CreateAutosarImporterProviderForCO(pdu, importerProviderInfo, default(LayerType));
            }

            return pdu;
        }

        /// <summary>
        /// Builds a mapping named after the signal that ties it to the PDU and to the definition
        /// field holding its bits. It is not attached to either side here.
        /// </summary>
        private ICOPDUMapping CreatePduMapping_internal(IPDU pdu, ISignal signal, IDataTypeField dataTypeField)
        {
            var pduMapping = GeneralApiModelFactory.CreateCOPDUMapping();
            pduMapping.Name = signal.Name;
            pduMapping.PDU = pdu;
            pduMapping.Provider = DefinitionProvider.DefinitionProviderImporterSemanticFunctionBus;
            pduMapping.CommunicationObject = signal;
            pduMapping.DataTypeField = dataTypeField;

            return pduMapping;
        }

        /// <summary>
        /// Attaches the new mapping to both ends: the signal's PDU mappings and the PDU's mapped
        /// objects.
        /// </summary>
        internal ICOPDUMapping CreatePduMapping(IPDU pdu, ISignal signal, IDataTypeField dataTypeField)
        {
            var pduMapping = CreatePduMapping_internal(pdu, signal, dataTypeField);
            signal.AddPDUMapping(pduMapping);
            pdu.AddMappedCO(pduMapping);

            return pduMapping;
        }

        /// <summary>
        /// Returns true with the existing mapping when the signal already has one equal to the
        /// candidate. Otherwise it attaches the candidate to both ends and returns false.
        /// MapPduSemanticSignal uses this result to decide whether to add a binding.
        /// </summary>
        internal bool CreateOrGetPduMapping(IPDU pdu, ISignal signal, IDataTypeField dataTypeField, out ICOPDUMapping mapping)
        {
            var tmpMapping = CreatePduMapping_internal(pdu, signal, dataTypeField);

            // Only the signal's mappings are searched. An equal mapping reached only through the
            // PDU is not found.
            var mappingTmp = signal.PDUMappings.FirstOrDefault(m => EqualityChecker.Compare(m, tmpMapping));
            if (mappingTmp != null)
            {
                mapping = mappingTmp;
                return true;
            }

            mapping = tmpMapping;
            signal.AddPDUMapping(mapping);
            pdu.AddMappedCO(mapping);
            return false;
        }

        /// <summary>
        /// Builds a signal group definition whose name is unique among the PDU definition's signal
        /// groups, for example "Grp" becomes "Grp_2" when taken. The layout flag comes from the PDU
        /// definition. The definition is not added to the PDU definition or to ns here.
        /// </summary>
        internal ISignalGroupDefinition CreateSignalGroupDefinition(string name, string comment, IPDUDefinition pduDefinition, bool isMotorola, INamespace ns)
        {
            var signalGroupDef = GeneralApiModelFactory.CreateSignalGroupDefinition();
            signalGroupDef.Name = CreateUniqueNameInFBObjectList(name, pduDefinition.SignalGroups);
            signalGroupDef.Comment = comment;
            signalGroupDef.ChangeHasFixedBinaryLayout(pduDefinition.HasFixedBinaryLayout);
            signalGroupDef.ChangeHasMotorolaByteOrder(isMotorola);
            signalGroupDef.ChangeNamespace(ns);

            return signalGroupDef;
        }

        /// <summary>
        /// Adds a signal group for the definition to the PDU unless a group of the same name is
        /// already there; a repeated call does nothing.
        /// </summary>
        internal void MapSignalGroup(IPDU pdu, ISignalGroupDefinition signalGroupDefinition)
        {
            var tmpGroup = pdu.SignalGroups.FirstOrDefault(sg => sg.Name == signalGroupDefinition.Name);
            if (tmpGroup == null)
            {
                var signalGroup = GeneralApiModelFactory.CreateSignalGroup();
                signalGroup.Name = signalGroupDefinition.Name;
                signalGroup.ChangeDefinition(signalGroupDefinition);
                signalGroup.ChangePDU(pdu);
                pdu.AddSignalGroup(signalGroup);
            }
        }

        /// <summary>
        /// Common signal builder used by the PDU, event and field variants. Initial values are
        /// copied in order. Whether the signal joins ns depends on addToNs, while Namespace is set
        /// either way. A provider tag is added when asrPath is not null.
        /// </summary>
        internal ISignal CreateSignal(ISemanticDataType semDataType, IEnumerable<IInitialValue> initValues, string name, string comment, INamespace ns, string asrPath, bool addToNs, LayerType layer, COCommunicationType communicationType = COCommunicationType.CommunicationTypeSend)
        {
            var semanticSignal = GeneralApiModelFactory.CreateSignal();
            semanticSignal.Name = name;
            semanticSignal.Comment = comment;
            semanticSignal.CommunicationType = communicationType;
            semanticSignal.Provider = DefinitionProvider.DefinitionProviderImporterSemanticFunctionBus;
            semanticSignal.DataType = semDataType;
            semanticSignal.Namespace = ns;
            if (initValues != null)
            {
                foreach (var initVal in initValues)
                {
                    semanticSignal.AddInitialValue(initVal);
                }
            }

            // Callers that must compare before adding pass false here and add the signal
            // themselves.
            if (addToNs)
                ns.AddCommunicationObject(semanticSignal);

            // The signal is tagged even when it is not added to the namespace, so an unused
            // candidate still carries a tag.
            CreateAutosarImporterProviderForCO(semanticSignal, asrPath, layer);

            return semanticSignal;
        }

        /// <summary>
        /// Returns true with the existing signal when pduNamespace already holds an equal one,
        /// after tagging that signal with this path and layer. Otherwise it adds the new signal and
        /// returns false.
        /// </summary>
        internal bool CreateOrGetPduSemanticSignal(string name, string comment, IEnumerable<IInitialValue> initValues, ISemanticDataType semDataType,
            string asrPath, INamespace pduNamespace, LayerType layer, out ISignal semanticSignal)
        {
            // Built without adding to the namespace, so a duplicate candidate never enters the
            // namespace.
            var sig = CreateSignal(semDataType, initValues, name, comment, pduNamespace, asrPath, false, layer, COCommunicationType.CommunicationTypeInformationElementPdu);

            // Parent and usage are set before the comparison so the candidate matches stored PDU
            // signals, which carry the same values.
            sig.ParentCO = null;
            sig.ChangeUsageType(COUsageType.UsageTypeParameter);

            var sigTmp = pduNamespace.CommunicationObjects.OfType<ISignal>().FirstOrDefault(co => EqualityChecker.Compare(co, sig));
            if (sigTmp != null)
            {
                CreateAutosarImporterProviderForCO(sigTmp, asrPath, layer);
                semanticSignal = sigTmp;
            }
            else
            {
                semanticSignal = sig;
                pduNamespace.AddCommunicationObject(sig);
            }

            return !(sigTmp == null);
        }

        /// <summary>
        /// Adds the PDU signal straight to the namespace with no equality check.
        /// </summary>
        internal ISignal CreatePduSemanticSignal(string name, string comment, IEnumerable<IInitialValue> initValues, ISemanticDataType semDataType,
            string asrPath, INamespace pduNamespace, LayerType layer)
        {
            var semanticSignal = CreateSignal(semDataType, initValues, name, comment, pduNamespace, asrPath, true, layer, COCommunicationType.CommunicationTypeInformationElementPdu);

            semanticSignal.ParentCO = null;
            semanticSignal.ChangeUsageType(COUsageType.UsageTypeParameter);

            return semanticSignal;
        }

        /// <summary>
        /// Builds an event signal in the parent's namespace and links it to the parent. It is not
        /// added to any events collection; MapEvent does that.
        /// </summary>
        internal ISignal CreateEventSignal(string name, string comment, ISemanticDataType semDataType, IEnumerable<IInitialValue> initValues, ICommunicationObject parentCO, string asrPath, LayerType layer)
        {
            var semanticSignal = CreateSignal(semDataType, initValues, name, comment, parentCO.Namespace, asrPath, false, layer);

            semanticSignal.ChangeUsageType(COUsageType.UsageTypeEvent);
            semanticSignal.ParentCO = parentCO;
            return semanticSignal;
        }

        internal bool CreateOrGetEventSignal(string name, string comment, ISemanticDataType semDataType, IEnumerable<IInitialValue> initValues, IService parentCO, string asrPath, LayerType layer, out ISignal fbEvent)
        {
            // The candidate carries parentCO as its parent before being compared with the
            // service's events.
            var tmpFbEvent = CreateEventSignal(name, comment, semDataType, initValues, parentCO, asrPath, layer);

            // On a hit the caller gets the existing event, which is tagged again; on a miss the
            // candidate is returned without being added, so the caller must still call MapEvent.
            var fbEventTmp = parentCO.Events.FirstOrDefault(e => EqualityChecker.Compare(e, tmpFbEvent));
            if (fbEventTmp != null)
            {
                fbEvent = fbEventTmp;
                CreateAutosarImporterProviderForCO(fbEvent, asrPath, layer);
                return true;
            }

            fbEvent = tmpFbEvent;
            return false;
        }

        /// <summary>
        /// Builds the notification signal of a field. Every such signal is named "Notification",
        /// and MapField gives it the field as parent.
        /// </summary>
        internal ISignal CreateFieldSignal(string comment, ISemanticDataType semDataType, INamespace ns, string asrPath, LayerType layer)
        {
            // Passes no initial values and does not add the signal to ns.
            var field = CreateSignal(semDataType, null, "Notification", comment, ns, asrPath, false, layer);
            field.ChangeUsageType(COUsageType.UsageTypeEvent);

            return field;
        }

        /// <summary>
        /// The signal, new or reused, is mapped to every PDU of pduSigs; mappings it already has
        /// are found and get no second binding.
        /// </summary>
        internal ISignal MapPduSemanticSignal(string signalName, string comment, IEnumerable<IInitialValue> initValues, ISemanticDataType semDataType,
            ILibraryPart part, INamespace nsRootObjects, Dictionary<IPDU, IDataTypeField> pduSigs, string asrPath, LayerType layer)
        {
            // Maps one signal into every PDU of pduSigs at the field given for that PDU. The
            // signal is created in nsRootObjects, or an equal one is reused, and the existence
            // result is not needed here.
            ISignal semanticSignal;
            CreateOrGetPduSemanticSignal(signalName, comment, initValues, semDataType, asrPath, nsRootObjects, layer, out semanticSignal);

            {
                ICOPDUMapping pduSignalMapping;
                bool mappingExists;
                foreach (var pduSigPair in pduSigs)
                {
                    // A true result means this signal and PDU were already mapped, for example
                    // when the same PDU is met again for another ECU.
                    mappingExists = CreateOrGetPduMapping(pduSigPair.Key, semanticSignal, pduSigPair.Value, out pduSignalMapping);

                    //Inherit Feps from PDU for the signals
                    InheritFeps(pduSigPair.Key.ParentCO, pduSigPair.Key, layer);
                    // The PDU's FEPs are read after inheritance, so they include those just copied
                    // from the parent service.
                    foreach (var fep in FBUtils.FEPs(pduSigPair.Key))
                    {
                        // Each PDU FEP gets a same-named, same-direction FEP on the signal plus a
                        // FEP mapping stored on this PDU mapping.
                        MapPduSemanticSignalFep(semanticSignal, pduSignalMapping, fep, layer);
                    }

                    // Every generated PDU signal should(!!!) be mapped one time.
                    // This should also be the case, if the PDU already exists (while other ECUs of the same ARXML export are evaluated).
                    // CreateOrGetPduMapping should find the mapping and the binding should not be created twice.
                    // If not - PDU mapping tests should fail!
                    if (!mappingExists)
                    {
                        CreateSinglePduMappingBinding(semanticSignal, part);
                    }
                }
            }

            return semanticSignal;
        }

        /// <summary>
        /// Returns a new field placed at the given bit offset with its Parent set, or null when the
        /// parent type already has a field of that name. The field is not added to the parent here.
        /// </summary>
        internal IDataTypeField CreateSignalDataTypeField(ICompositeDataType parentDataType, string name, ISemanticDataType signalDataType, uint relativeBitOffset)
        {
            if (!parentDataType.Fields.Any(f => f.Name == name))
            {
                var dataField = GeneralApiModelFactory.CreateDataTypeField();
                dataField.Name = name;
                dataField.DataType = signalDataType;
                dataField.RelativeBitOffset = relativeBitOffset;
                dataField.Parent = parentDataType;
                return dataField;
            }

            return null;
        }

        /// <summary>
        /// Builds a new field with the same values as source. DataType, Parent and Discriminator
        /// refer to the same objects as the source, and it is not added to the parent's Fields.
        /// </summary>
        internal IDataTypeField CopySignalDataTypeField(IDataTypeField source)
        {
            var dataField = GeneralApiModelFactory.CreateDataTypeField();

            dataField.Name = source.Name;
            dataField.Comment = source.Comment;
            // Only the Parent reference is set; the parent's field list stays unchanged.
            dataField.Parent = source.Parent;
            dataField.RelativeBitOffset = source.RelativeBitOffset;
            dataField.IsProperty = source.IsProperty;
            dataField.IsOptional = source.IsOptional;
            dataField.DataType = source.DataType;
            dataField.Discriminator = source.Discriminator;

            foreach (var ai in source.AdditionalInfo)
            {
                dataField.AddAdditionalInfo(ai);
            }
            foreach (var v in source.DiscriminatorValueRanges)
            {
                dataField.AddDiscriminatorValueRange(v);
            }

            return dataField;
        }

        /// <summary>
        /// Registers the event on the service and adds a field of the same name, comment and data
        /// type to the service interface. Calling it twice adds both again.
        /// </summary>
        internal void MapEvent(IService service, ISignal fbSysSignal)
        {
            service.AddEvent(fbSysSignal);

            // The interface field gets no bit offset or parent here; AddField on the interface
            // attaches it.
            var dataTypeField = GeneralApiModelFactory.CreateDataTypeField();
            dataTypeField.Name = fbSysSignal.Name;
            dataTypeField.Comment = fbSysSignal.Comment;
            dataTypeField.DataType = fbSysSignal.DataType;
            service.Interface.AddField(dataTypeField);
        }

        /// <summary>
        /// Adds the field only when the name was free; a null return means a same-named field
        /// already exists and nothing changed.
        /// </summary>
        internal IDataTypeField MapSignalDataTypeField(ICompositeDataType parentDataType, string name, ISemanticDataType signalDataType, uint relativeBitOffset)
        {
            var dataField = CreateSignalDataTypeField(parentDataType, name, signalDataType, relativeBitOffset);
            if (dataField != null)
                parentDataType.AddField(dataField);

            return dataField;
        }

        /// <summary>
        /// Returns the existing equal service of the namespace, or adds the new one. Either way the
        /// result is then tagged with this path and layer.
        /// </summary>
        internal IService CreateOrGetService(IClass classInterface, string name, string comment, INamespace nsChannelObjects, string asrPath, LayerType layer)
        {
            var service = CreateService_Intern(classInterface, name, comment, nsChannelObjects, asrPath);

            // The comparison uses the candidate from CreateService_Intern, which already has its
            // interface and namespace set.
            var serviceTmp = nsChannelObjects.CommunicationObjects.OfType<IService>().FirstOrDefault(x => EqualityChecker.Compare(x, service));
            if (serviceTmp != null)
            {
                service = serviceTmp;
            }
            else
            {
                nsChannelObjects.AddCommunicationObject(service);
            }

            // The tag is added after the lookup, so an existing service only gets another tag when
            // an equal one is not already attached.
            CreateAutosarImporterProviderForCO(service, asrPath, layer);

            return service;
        }

        /// <summary>
        /// Always adds a new service without comparing it to existing ones.
        /// </summary>
        internal IService CreateService(IClass classInterface, string name, string comment, INamespace nsChannelObjects, string asrPath, LayerType layer)
        {
            var service = CreateService_Intern(classInterface, name, comment, nsChannelObjects, asrPath);

            nsChannelObjects.AddCommunicationObject(service);

            CreateAutosarImporterProviderForCO(service, asrPath, layer);

            return service;
        }

        /// <summary>
        /// Builds a send-type service bound to its interface class. It is not added to the
        /// namespace; the asrPath parameter is not used here.
        /// </summary>
        private IService CreateService_Intern(IClass classInterface, string name, string comment, INamespace nsChannelObjects, string asrPath)
        {
            var service = GeneralApiModelFactory.CreateService();
            service.Name = name;
            service.Comment = comment;
            service.CommunicationType = COCommunicationType.CommunicationTypeSend;
            service.UsageType = COUsageType.UsageTypeInformationElement;
            service.Interface = classInterface;
            service.Provider = DefinitionProvider.DefinitionProviderImporterSemanticFunctionBus;
            service.Namespace = nsChannelObjects;

            return service;
        }

        /// <summary>
        /// Creates a FEP on co, on the source side when isSourceFEP is true and otherwise on the
        /// target side. It returns null when that side already has a FEP of this name or when co is
        /// not a service, PDU, signal, function or field.
        /// </summary>
        internal IFunctionalEndPoint CreateFEP(ICommunicationObject co, string name, string comment, bool isSourceFEP, LayerType layer, IEnumerable<IInitialValue> initialValues = null, FEPState state = FEPState.FEPStateCompatible, string importerProviderInfo = null)
        {
            var feps = isSourceFEP ? co.SourceFEPs : co.TargetFEPs;

            // The duplicate check covers only the requested side; the same name on the other side
            // is allowed and handled at the end.
            if (feps.Any(fep => fep.Name == name))
                return null;

            IFunctionalEndPoint fep;
            // The FEP kind follows the object kind. PDU, signal and field FEPs take initial
            // values, and PDU and signal FEPs also take the object's data type.
            if (co is IService)
            {
                fep = GeneralApiModelFactory.CreateServiceFEP();
            }
            else if (co is IPDU)
            {
                var pduFep = GeneralApiModelFactory.CreatePDUFEP();
                if (initialValues != null)
                {
                    foreach (var initVal in initialValues)
                    {
                        pduFep.AddInitialValue(initVal);
                    }
                }
                pduFep.ChangeDataType((co as IPDU).DataType);
                fep = pduFep;
            }
            else if (co is ISignal)
            {
                var sigFep = GeneralApiModelFactory.CreateSignalFEP();
                if (initialValues != null)
                {
                    foreach (var initVal in initialValues)
                    {
                        sigFep.AddInitialValue(initVal);
                    }
                }
                sigFep.ChangeDataType((co as ISignal).DataType);
                fep = sigFep;
            }
            else if (co is IFunction)
            {
                fep = GeneralApiModelFactory.CreateFunctionFEP();
            }
            else if (co is ICOField)
            {
                var fieldFep = GeneralApiModelFactory.CreateFieldFEP();
                if (initialValues != null)
                {
                    foreach (var initVal in initialValues)
                    {
                        fieldFep.AddInitialValue(initVal);
                    }
                }
                fep = fieldFep;
            }
            else
                return null;

            fep.Name = name;
            fep.Comment = comment;
            fep.CommunicationObject = co;
            fep.ChangeState(state);
            fep.IsSourceFEP = isSourceFEP;
            fep.Provider = DefinitionProvider.DefinitionProviderImporterSemanticFunctionBus;

            // The FEP is attached before the suffix check, so the check can find it.
            if (isSourceFEP)
                co.AddSourceFEP(fep);
            else
                co.AddTargetFEP(fep);

            // importerProviderInfo defaults to null, and then no tag is added.
            CreateAutosarImporterProviderForFEP(fep, importerProviderInfo, layer);

            // Example: a source FEP "Env" exists and a target FEP "Env" is created now; the two
            // are renamed to "Env_source" and "Env_target". The returned FEP already carries its
            // new name.
            AppendSuffixToFepsIfItExistOnBothSides(co, name);

            return fep;
        }

        /// <summary>
        /// Typed wrapper that turns CreateFEP's null into default(FEPType) and otherwise casts. The
        /// cast fails at run time if the object kind yields a different FEP interface than FEPType.
        /// </summary>
        internal FEPType CreateFEP<FEPType>(ICommunicationObject co, string name, string comment, bool isSourceFEP, LayerType layer, IEnumerable<IInitialValue> initialValues = null, FEPState state = FEPState.FEPStateCompatible, string importerProviderInfo = null) where FEPType : IFunctionalEndPoint
        {
            var fep = CreateFEP(co, name, comment, isSourceFEP, layer, initialValues, state, importerProviderInfo);
            if (fep == null)
                return default(FEPType);

            return (FEPType)fep;
        }

        /// <summary>
        /// Mirrors a PDU FEP onto a signal mapped into that PDU. The copy keeps the name, comment
        /// and direction, uses the signal's own initial values, and is linked to the PDU FEP
        /// through a FEP mapping on the PDU mapping.
        /// </summary>
        private void MapPduSemanticSignalFep(ISignal semanticSignal, ICOPDUMapping mapping, IFunctionalEndPoint pduFep, LayerType layer)
        {
            // A null result means the signal already has a FEP of this name on that side. No
            // mapping or tags are then added, which keeps repeated imports of the same PDU from
            // duplicating them.
            var semanticSignalFep = CreateFEP<ISignalFEP>(semanticSignal, pduFep.Name, pduFep.Comment, pduFep.IsSourceFEP, layer, semanticSignal.InitialValues);
            if (semanticSignalFep == null)
                return;

            // The signal FEP is stored as the first FEP and the PDU FEP as the second.
            var fepMapping = GeneralApiModelFactory.CreateFEPMapping();
            fepMapping.ChangeFirstFEP(semanticSignalFep);
            fepMapping.ChangeSecondFEP(pduFep);
            mapping.AddFEPMapping(fepMapping);

            // The signal FEP gets the same provider tag objects the PDU FEP holds.
            foreach (var prov in pduFep.AdditionalInfo)
            {
                semanticSignalFep.AddAdditionalInfo(prov);
            }
        }

        /// <summary>
        /// Makes sure co has FEPs on both sides by adding dummy FEPs and returns those created. A
        /// first dummy with a given name is only made when co has no FEPs at all. The source and
        /// target checks run afterwards, so a side already filled by that first dummy gets no
        /// second one.
        /// </summary>
        internal IEnumerable<FEPType> CreateDummyFEPs<FEPType>(ICommunicationObject co, bool mapDummyParticipants, LayerType layer, string firstDummyFepName = null, FEPState fepState = FEPState.FEPStateCompatible, bool firstIsSource = true) where FEPType : IFunctionalEndPoint
        {
            var dummyFeps = new List<FEPType>();

            var feps = FBUtils.FEPs(co);
            // Example: with no FEPs, firstDummyFepName "ECU1" and firstIsSource true, the source
            // "ECU1" is created here and only a target dummy follows below.
            if (feps.Count() == 0 && !String.IsNullOrEmpty(firstDummyFepName))
            {
                var fep = CreateFEP<FEPType>(co, firstDummyFepName, String.Empty, firstIsSource, layer, null, fepState);
                dummyFeps.Add(fep);
                if (mapDummyParticipants)
                    MapParticipant(firstDummyFepName, fep);
            }

            // The dummy name avoids names among co's FEPs, for example "Env" when unused and
            // "Env_2" when "Env" is taken.
            string fepName = GetDummyFEPName(feps);

            // When both sides get dummies, the second CreateFEP call reuses the same name, so the
            // pair ends up as "<name>_source" and "<name>_target".
            if (co.SourceFEPs.Count() == 0)
            {
                var fep = CreateFEP<FEPType>(co, fepName, String.Empty, true, layer, null, fepState);
                dummyFeps.Add(fep);
                if (mapDummyParticipants)
                    MapParticipant(fepName, fep);
            }

            if (co.TargetFEPs.Count() == 0)
            {
                var fep = CreateFEP<FEPType>(co, fepName, String.Empty, false, layer, null, fepState);
                dummyFeps.Add(fep);
                if (mapDummyParticipants)
                    MapParticipant(fepName, fep);
            }

            return dummyFeps;
        }

        /// <summary>
        /// Assigns the FEP to the participant of that name in RootNsParticipants, creating and
        /// registering the participant on first use. Several FEPs with the same name share one
        /// participant.
        /// </summary>
        internal void MapParticipant(string name, IFunctionalEndPoint fep)
        {
            var participant = RootNsParticipants.Participants.FirstOrDefault(p => p.Name == name);

            if (participant == null)
            {
                participant = GeneralApiModelFactory.CreateParticipant();
                participant.Name = name;
                participant.ChangeProvider(DefinitionProvider.DefinitionProviderDefaultValue);
                participant.Namespace = RootNsParticipants;
                RootNsParticipants.AddParticipant(participant);
            }

            participant.AddAssignedFEP(fep);
        }

        /// <summary>
        /// Copies every FEP of sourceCO to targetCO with the direction reversed. A null source does
        /// nothing.
        /// </summary>
        internal void InheritFeps(ICommunicationObject sourceCO, ICommunicationObject targetCO, LayerType layer)
        {
            if (sourceCO == null)
                return;

            // FBUtils.FEPs supplies the FEPs of both sides, judging by how its result is used in
            // CreateDummyFEPs.
            var sourceFeps = FBUtils.FEPs(sourceCO);
            foreach (var fep in sourceFeps)
            {
                InheritFep(fep, targetCO, layer);
            }
        }

        /// <summary>
        /// Copies one FEP onto targetCO with the opposite direction, so a source FEP on a service
        /// becomes a target FEP on its PDU. Only signal and PDU targets get a copy; any other
        /// target, or a name already present on that side, leaves targetCO unchanged.
        /// </summary>
        internal void InheritFep(IFunctionalEndPoint fep, ICommunicationObject targetCO, LayerType layer)
        {
            if (targetCO == null)
                return;

            IFunctionalEndPoint newFep = null;
            
            // Only signal and PDU FEPs carry initial values; for other kinds this stays null and
            // the copy gets none.
            IEnumerable<IInitialValue> initialValues = null;
            if (fep is ISignalFEP)
            {
                initialValues = (fep as ISignalFEP).InitialValues;
            }
            else if (fep is IPDUFEP)
            {
                initialValues = (fep as IPDUFEP).InitialValues;
            }

            if (targetCO is ISignal)
            {
                // The direction is inverted here, unlike MapPduSemanticSignalFep, which keeps it.
                newFep = CreateFEP<ISignalFEP>(targetCO as ISignal, fep.Name, fep.Comment, !fep.IsSourceFEP, layer, initialValues);
            }
            else if (targetCO is IPDU)
            {
                newFep = CreateFEP<IPDUFEP>(targetCO as IPDU, fep.Name, fep.Comment, !fep.IsSourceFEP, layer, initialValues);
            }

            if (newFep == null)
                return;

            foreach (var prov in fep.AdditionalInfo)
            {
                newFep.AddAdditionalInfo(prov);
            }
        }

        /// <summary>
        /// Renames a FEP pair that uses the same name on both sides so each name becomes unique,
        /// for example "Env" gives "Env_source" and "Env_target". Only the first match on each side
        /// is renamed.
        /// </summary>
        internal void AppendSuffixToFepsIfItExistOnBothSides(ICommunicationObject co, string name)
        {
            if (co == null)
                return;

            var sourceFep = co.SourceFEPs.FirstOrDefault(f => f.Name == name);
            var targetFep = co.TargetFEPs.FirstOrDefault(f => f.Name == name);

            // Nothing changes when the name exists on one side only.
            if (sourceFep != null && targetFep != null)
            {
                sourceFep.Name += "_source";
                targetFep.Name += "_target";
            }
        }

        /// <summary>
        /// Tells whether a FEP counts as already defined on one side, either under its plain name
        /// or under the suffixed name AppendSuffixToFepsIfItExistOnBothSides may have given it.
        /// </summary>
        internal bool FEPAlreadyDefined(ICommunicationObject fbCO, bool isSourceFEP, string name)
        {
            var feps = isSourceFEP ? fbCO.SourceFEPs : fbCO.TargetFEPs;
            // Example: name "Env" on the source side matches "Env" or "Env_source".
            string nameWithSuffix = name + (isSourceFEP ? "_source" : "_target");
            return feps.Any(item => item.Name == name || item.Name == nameWithSuffix);
        }

        /// <summary>
        /// Starts from DummyServiceFEPName and appends "_" and a counter while the name is taken
        /// among currentFeps.
        /// </summary>
        private string GetDummyFEPName(IEnumerable<IFunctionalEndPoint> currentFeps)
        {
            string fepName = DummyServiceFEPName;
            int fepPostFix = 2;
            while (currentFeps.Any(f => f.Name == fepName))
            {
                fepName = fepName + "_" + fepPostFix;
                fepPostFix++;
            }
            return fepName;
        }

        /// <summary>
        /// Creates a normal class and adds it to nsChannelTypes without checking for a same-named
        /// type.
        /// </summary>
        internal IClass CreateClass(string name, INamespace nsChannelTypes)
        {
            var ifTmp = GeneralApiModelFactory.CreateClass();
            ifTmp.Name = name;
            ifTmp.Type = ClassType.ClassTypeNormal;
            ifTmp.Namespace = nsChannelTypes;
            nsChannelTypes.AddDataType(ifTmp);

            return ifTmp;
        }

        /// <summary>
        /// Reuses a data type with this exact name when it is a class; otherwise a new class is
        /// created and added.
        /// </summary>
        internal IClass CreateOrGetClass(string name, INamespace nsChannelTypes)
        {
            // The name match runs over all data types, and the "as" cast turns a non-class match
            // into null.
            var fbClass = nsChannelTypes.DataTypes.FirstOrDefault(x => x.Name.Equals(name)) as IClass;

            if (fbClass != null)
                return fbClass;

            return CreateClass(name, nsChannelTypes);
        }

        /// <summary>
        /// Creates a field on the service for the property and sets only the getter, setter and
        /// notifier that are not null. The field is parented to the service, added to its fields
        /// and tagged.
        /// </summary>
        internal ICOField CreateServiceField(IService service, IDataTypeProperty dtProp, string comment, ISignal notifier, IFunction getter, IFunction setter, string asrPath, LayerType layer)
        {
            var field = GeneralApiModelFactory.CreateCOField();
            field.Name = dtProp.Name;
            field.Comment = comment;
            field.CommunicationType = COCommunicationType.CommunicationTypeSend;
            field.Provider = DefinitionProvider.DefinitionProviderImporterSemanticFunctionBus;
            // The field takes its name from the property, so the property must be named before
            // this call.
            field.ChangeProperty(dtProp);
            if (getter != null)
                field.ChangeGetter(getter);

            if (setter != null)
                field.ChangeSetter(setter);

            if (notifier != null)
                field.ChangeSignal(notifier);

            field.ParentCO = service;
            service.AddField(field);

            CreateAutosarImporterProviderForCO(field, asrPath, layer);

            return field;
        }

        /// <summary>
        /// Adds a property to fbClass and, for each requested accessor, a function prototype in the
        /// class's namespace. The getter returns the property's type; the setter takes one input
        /// "newValue" of that type and also declares it as its result. Both prototypes are created
        /// as two-way.
        /// </summary>
        internal IDataTypeProperty CreateDataTypeProperty(IClass fbClass, string name, ISemanticDataType semDataType, bool hasNotifier, bool hasGetter, bool hasSetter)
        {
            var dataTypeProp = GeneralApiModelFactory.CreateDataTypeProperty();
            dataTypeProp.Name = name;
            dataTypeProp.ChangeDataType(semDataType);

            dataTypeProp.ChangeHasGetter(hasGetter);
            if (hasGetter)
            {
                // Prototype names are made unique among the namespace's data types, for example
                // "Speed_getter_prototype" becomes "Speed_getter_prototype_2" when taken.
                string getterPrototypeName = CreateUniqueNameInFBObjectList(name + "_getter_prototype", fbClass.Namespace.DataTypes);
                var getterPrototype = CreateFunctionPrototype(getterPrototypeName, semDataType.DataType, fbClass.Namespace, false);
                dataTypeProp.ChangeGetterPrototype(getterPrototype);
            }

            dataTypeProp.ChangeHasSetter(hasSetter);
            if (hasSetter)
            {
                string setterPrototypeName = CreateUniqueNameInFBObjectList(name + "_setter_prototype", fbClass.Namespace.DataTypes);
                // The setter parameter reuses the property's semantic data type object.
                var setterParam = CreateFunctionParameter("newValue", semDataType, ParameterDirection.ParameterDirectionIn);
                var setterPrototype = CreateFunctionPrototype(setterPrototypeName, semDataType.DataType, fbClass.Namespace, false, setterParam);
                dataTypeProp.ChangeSetterPrototype(setterPrototype);
            }

            dataTypeProp.ChangeHasNotification(hasNotifier);

            dataTypeProp.ChangeParent(fbClass);

            fbClass.AddPropertie(dataTypeProp);

            return dataTypeProp;
        }

        /// <summary>
        /// Builds the communication-side field for a property: setter and getter functions and a
        /// notification signal, each only when the property declares it, then the field itself.
        /// Finally the field becomes their parent. nsDataTypes is not used.
        /// </summary>
        internal ICOField MapField(string comment, IService service, IDataTypeProperty dtProp, string dsSysSignalAsrPath, LayerType layer)
        {
            var nsObjects = service.Namespace;
            var nsDataTypes = service.Interface.Namespace;

            // Accessor functions come from the property's prototypes, so CreateDataTypeProperty
            // must have created them first.
            IFunction setter = null;
            if (dtProp.HasSetter)
            {
                setter = CreateFieldFunction(service, dtProp.SetterPrototype, false, dsSysSignalAsrPath, layer);
            }

            IFunction getter = null;
            if (dtProp.HasGetter)
            {
                getter = CreateFieldFunction(service, dtProp.GetterPrototype, true, dsSysSignalAsrPath, layer);
            }

            ISignal notifier = null;
            if (dtProp.HasNotification)
            {
                notifier = CreateFieldSignal(comment, dtProp.DataType, nsObjects, dsSysSignalAsrPath, layer);
            }

            // The parts must exist before the field because CreateServiceField links them to it.
            var field = CreateServiceField(service, dtProp, comment, notifier, getter, setter, dsSysSignalAsrPath, layer);

            // The parents are set only after the field exists. Each part is guarded by the same
            // flag that created it, so none of these is null here.
            if (dtProp.HasSetter)
                setter.ParentCO = field;

            if (dtProp.HasGetter)
                getter.ParentCO = field;

            if (dtProp.HasNotification)
                notifier.ParentCO = field;

            return field;
        }

        /// <summary>
        /// Builds an unattached parameter; a prototype takes it through CreateFunctionPrototype.
        /// </summary>
        internal IParameter CreateFunctionParameter(string name, ISemanticDataType semDataType, ParameterDirection direction)
        {
            var funcParam = GeneralApiModelFactory.CreateParameter();
            funcParam.Name = name;
            funcParam.Direction = direction;
            funcParam.DataType = semDataType;

            return funcParam;
        }

        /// <summary>
        /// Creates a function prototype, adds it to nsTypes without a name check and returns it.
        /// Parameters are added in the order given.
        /// </summary>
        internal IFunctionPrototype CreateFunctionPrototype(string name, IDataType resultDataType, INamespace nsTypes, bool isOneWay, params IParameter[] parameters)
        {
            var funcPrototype = GeneralApiModelFactory.CreateFunctionPrototype();

            // Example: isOneWay true, a result typed DataTypeNone and only input parameters give a
            // one-way prototype. One out or in-out parameter, or any result type, makes it
            // two-way.
            bool hasNoNonInArguments = resultDataType.TypeTag == DataTypeType.DataTypeNone && !parameters.Any(p => p.Direction != ParameterDirection.ParameterDirectionIn);

            // Make an operation oneway if there is no return value and no non-in-parameter.
            // If any of this flags is NOT set, the function is twoway anyway, so we can convert here to simplify the following code.
            funcPrototype.IsOneWay = isOneWay && hasNoNonInArguments;
            funcPrototype.Name = name;
            funcPrototype.Result = GeneralApiModelFactory.CreateSemanticDataType();
            funcPrototype.Result.DataType = resultDataType;
            funcPrototype.Namespace = nsTypes;
            if (parameters != null)
            {
                foreach (var param in parameters)
                {
                    funcPrototype.AddParameter(param);
                }
            }
            nsTypes.AddDataType(funcPrototype);

            return funcPrototype;
        }

        /// <summary>
        /// Creates a method of iClass bound to the prototype and adds it to the class.
        /// </summary>
        internal IMethod CreateClassMethod(IClass iClass, string name, IFunctionPrototype functionPrototype)
        {
            var functionTmp = GeneralApiModelFactory.CreateMethod();
            functionTmp.Name = name;
            functionTmp.Prototype = functionPrototype;
            functionTmp.Class = iClass;
            iClass.AddMethod(functionTmp);

            return functionTmp;
        }

        /// <summary>
        /// Creates a service function, adds it to the service's methods and tags it. Optional
        /// initial values are added in order as default values.
        /// </summary>
        internal IFunction CreateServiceFunction(IService service, IFunctionPrototype functionPrototype, string name, string comment, INamespace nsObjects, string asrPath, LayerType layer, List<IInitialValue> initValues = null)
        {
            var functionTmp = GeneralApiModelFactory.CreateFunction();
            functionTmp.Name = name;
            functionTmp.Comment = comment;
            functionTmp.UsageType = COUsageType.UsageTypeInformationElement;
            functionTmp.CommunicationType = COCommunicationType.CommunicationTypeSend;
            functionTmp.ParentCO = service;
            functionTmp.Provider = DefinitionProvider.DefinitionProviderImporterSemanticFunctionBus;
            functionTmp.Prototype = functionPrototype;
            functionTmp.Namespace = nsObjects;
            if (initValues != null)
            {
                foreach (var initVal in initValues)
                {
                    functionTmp.AddInitialDefaultValue(initVal);
                }
            }
            // No duplicate check; a second call with the same name adds a second method.
            service.AddMethod(functionTmp);

            CreateAutosarImporterProviderForCO(functionTmp, asrPath, layer);

            return functionTmp;
        }

        /// <summary>
        /// Creates the accessor function of a field, named "Get" or "Set". It is not added to the
        /// service's methods, and its parent is set later by MapField.
        /// </summary>
        internal IFunction CreateFieldFunction(IService service, IFunctionPrototype functionPrototype, bool isGetter, string asrPath, LayerType layer)
        {
            var function = GeneralApiModelFactory.CreateFunction();
            function.Name = isGetter ? "Get" : "Set";
            function.UsageType = COUsageType.UsageTypeEvent;
            function.CommunicationType = COCommunicationType.CommunicationTypeSend;
            function.Provider = DefinitionProvider.DefinitionProviderImporterSemanticFunctionBus;
            function.Prototype = functionPrototype;
            function.Namespace = service.Namespace;

            CreateAutosarImporterProviderForCO(function, asrPath, layer);

            return function;
        }

        /// <summary>
        /// Creates a SOME/IP endpoint with protocol "UDP" or "TCP" and the given port, and adds it
        /// to the binding without a name check.
        /// </summary>
        internal IAEP CreateAEP(string name, string comment, bool isUdp, uint portNumber, ISOMEIPBinding someIpBinding)
        {
            var aep = SOMEIPBindingTagModelFactory.CreateAEP();
            aep.Name = name;
            aep.Comment = comment;
            aep.ChangeProtocol(isUdp ? "UDP" : "TCP");
            if (portNumber >= 0)
                aep.ChangePort(portNumber);

            someIpBinding.AddAEP(aep);
            return aep;
        }

        /// <summary>
        /// Creates a proxy pairing a reliable (TCP) and an unreliable (UDP) endpoint, plus an
        /// optional multicast endpoint. At least one of TCP and UDP is needed, otherwise nothing
        /// happens.
        /// </summary>
        internal void CreateAEPProxy(IAEP tcpAEP, IAEP udpAEP, IAEP multicastAEP, ISOMEIPBinding someIpBinding)
        {
            IAEPProxy proxy;
            string name;
            // Example: TCP "Tcp1" and UDP "Udp1" give "Tcp1_Udp1_Proxy"; with only "Udp1" the name
            // is "Udp1_Proxy".
            if (tcpAEP != null && udpAEP != null)
            {
                name = tcpAEP.Name + "_" + udpAEP.Name;
            }
            else if (tcpAEP != null || udpAEP != null)
            {
                name = tcpAEP != null ? tcpAEP.Name : udpAEP.Name;
            }
            else
                return;

            name += "_Proxy";

            // A proxy name that already exists in the binding stops the call, so the same endpoint
            // pair is only proxied once.
            if (someIpBinding.AEPProxies.Any(i => i.Name == name))
                return;

            proxy = SOMEIPBindingTagModelFactory.CreateAEPProxy();
            proxy.Name = name;
            proxy.ChangeReliableAEP(tcpAEP);
            proxy.ChangeUnreliableAEP(udpAEP);
            if (multicastAEP != null)
                proxy.ChangeMulticastAEP(multicastAEP);

            someIpBinding.AddAEPProxie(proxy);
        }

        /// <summary>
        /// Returns the binding's proxy with this name, or adds an empty one with no endpoints set.
        /// </summary>
        internal IAEPProxy CreateOrGetDummyAEPProxy(string name, ISOMEIPBinding someIpBinding)
        {
            var proxy = someIpBinding.AEPProxies.FirstOrDefault(p => p.Name == name);
            if (proxy != null)
                return proxy;

            proxy = SOMEIPBindingTagModelFactory.CreateAEPProxy();
            proxy.Name = name;
            someIpBinding.AddAEPProxie(proxy);

            return proxy;
        }

        /// <summary>
        /// Returns a name not yet handed out by this factory and reserves it. Example: asking for
        /// "Svc" twice gives "Svc" and then "Svc_2". The binding's actual contents are not
        /// consulted.
        /// </summary>
        internal string CreateUniqueNameInSomeIPBinding(string name)
        {
            string tmpName = name;
            int iter = 2;
            while (mSomeIPBindingTopLevelNames.Contains(tmpName))
            {
                tmpName = name + "_" + iter;
                ++iter;
            }
            // The name is stored on every call, so even a first-time name is blocked for later
            // calls.
            mSomeIPBindingTopLevelNames.Add(tmpName);
            return tmpName;
        }

        /// <summary>
        /// Returns name, or name with "_2", "_3" and so on, whichever first differs from every
        /// non-null entry's name. Example: with "Foo" and "Foo_2" in the list the result is
        /// "Foo_3". The name is not added to the list, so two calls before an add can return the
        /// same value.
        /// </summary>
        internal string CreateUniqueNameInFBObjectList(string name, IEnumerable<IFunctionBusObject> list)
        {
            string uniqueName = name;
            int postFix = 2;

            while (list.Any(t => t != null && t.Name == uniqueName))
            {
                uniqueName = name + "_" + postFix;
                ++postFix;
            }

            return uniqueName;
        }
    }
}
