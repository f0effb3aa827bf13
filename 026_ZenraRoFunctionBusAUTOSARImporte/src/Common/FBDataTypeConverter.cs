/*
 * Converts AUTOSAR data types from the loaded models into data types of a target namespace,
 * together with their textual and linear encodings, numeric ranges and initial values. GetType
 * dispatches on the kind of input and on the category string of implementation types: scalar
 * categories resolve through SwDataDefProps to a mapped base type, while array, structure, union
 * and string categories build composite types that call back into GetType for each sub element.
 * Composite types are named after their parent chain and looked up in the namespace before being
 * created, so a repeated name reuses the existing type. Compu methods become encodings in
 * MapDataTypeNumericProperties, which caches them per compu method, shares equal encodings between
 * compu methods of the same short name, and reports overlapping compu scales as import warnings. A
 * fixLength of zero or more asks for a raw value type of that bit width and also changes how
 * arrays and structs are sized.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using GenTool_CsDataServerDomAsr4.Iface;
using Meta.Iface;
using ZenraRo.FunctionBus.AUTOSARImporter.Interface;
using Vector.VTT.AnalysisModel.Asr4;
using Vector.VTT.AnalysisModel.Asr4.Extensions;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Common
{
    using ZenraRo.FunctionBus.Editing;
    internal partial class FBDataTypeConverter
    {
        /// <summary>
        /// Cache of the encodings built for each compu method instance.
        /// MapDataTypeNumericProperties adds an entry only when a compu method yields at least one
        /// textual or linear encoding, and it also scans the entries by short name to share equal
        /// encodings.
        /// </summary>
        private readonly Dictionary<ICompuMethod, IEncodings> mCompuMethodToEncodingsMapping;
        /// <summary>
        /// Map from application data types to implementation data types, built once from all the
        /// given models. GetType uses it to convert an application type through its implementation
        /// type before applying the application type's own compu method.
        /// </summary>
        private readonly Dictionary<IApplicationDataType, IImplementationDataType> mDataTypeMaps;

        /// <summary>
        /// Receives the warnings for compu scales that could not be mapped because their ranges
        /// overlap.
        /// </summary>
        private ImportResult mImportResult { get; set; }

        /// <summary>
        /// The encoding cache starts empty and grows over the converter's lifetime, so types
        /// converted later through the same instance reuse encodings built earlier.
        /// </summary>
        public FBDataTypeConverter(ImportResult result, IEnumerable<IAUTOSAR> models)
        {
            mCompuMethodToEncodingsMapping = new Dictionary<ICompuMethod, IEncodings>();
            mDataTypeMaps = ModelUtils.GetDataTypeMaps(models);
            mImportResult = result;
        }

        /// <summary>
        /// Converts an implementation or application data type, and returns null for null input.
        /// Categories TYPE_REFERENCE and VALUE delegate to the SwDataDefProps overload and return
        /// from there. Composite categories build a type here. Any case that ends with no type
        /// falls back to mapping the base type info of asrDataType itself. This covers an unknown
        /// category, a category whose props are not specified, and an application type without a
        /// mapping.
        /// </summary>
        internal ISemanticDataType GetType(IAutosarDataType asrDataType, FBModelFactory modelFactory, INamespace nsDataTypes, bool isMotorola, int fixLength = -1, string parentDatatypeName = "")
        {
            if (asrDataType == null)
            {
                return null;
            }
            IDataType fbDataType = null;
            if (asrDataType is IImplementationDataType)
            {
                IImplementationDataType dt = asrDataType as IImplementationDataType;
                switch (dt.Category)
                {
                    case "TYPE_REFERENCE":
                    case "VALUE":
                        // The parent name is not passed on here, so types built below a referenced
                        // type are named from their own short names.
                        if (dt.SwDataDefPropsSpecified)
                        {
                            return GetType(dt.SwDataDefProps, modelFactory, nsDataTypes, isMotorola, fixLength);
                        }
                        break;
                    case "VECTOR":
                    case "ARRAY":
                        // The composite type is wrapped at the end with no raw value type. The
                        // fixLength raw type is only built on the base type fallback below.
                        fbDataType = GetArrayType(dt, dt.SubElementList, modelFactory, nsDataTypes, isMotorola, fixLength, parentDatatypeName);
                        break;
                    case "STRUCTURE":
                        fbDataType = GetRecordType(dt, dt.SubElementList, modelFactory, nsDataTypes, isMotorola, fixLength, parentDatatypeName);
                        break;
                    case "UNION":
                        fbDataType = GetUnionType(dt, dt.SubElementList, modelFactory, nsDataTypes, isMotorola, fixLength, parentDatatypeName);
                        break;
                    // A string needs SwDataDefProps. Without them the category falls through to
                    // the base type fallback.
                    case "STRING":
                        if (dt.SwDataDefPropsSpecified)
                        {
                            fbDataType = GetStringType(dt.SwDataDefProps, modelFactory, nsDataTypes, isMotorola, fixLength);
                        }
                        break;
                }
            }
            else if (asrDataType is IApplicationDataType)
            {
                IApplicationDataType dt = asrDataType as IApplicationDataType;
                IImplementationDataType mappedImplDataType;
                // The mapped implementation type supplies the storage type. The application type's
                // props then add compu method encodings on top. If those encodings are found, they
                // replace any numeric properties set while converting the implementation type;
                // otherwise those stay.
                if (mDataTypeMaps.TryGetValue(dt, out mappedImplDataType))
                {
                    var semanticDataType = GetType(mappedImplDataType, modelFactory, nsDataTypes, isMotorola, fixLength);
                    if (dt.SwDataDefPropsSpecified)
                    {
                        MapDataTypeNumericProperties(modelFactory, nsDataTypes, semanticDataType, dt.SwDataDefProps);
                    }
                    return semanticDataType;
                }
            }
            IDataType rawDataType = null;
            // Fallback path. With fixLength 12 and base info of kind "UINT" with width 32, the
            // data type is the 32-bit mapping. The raw value type is a 12-bit mapping with the
            // same kind and flag.
            if (fbDataType == null)
            {
                Tuple<string, uint, bool> baseTypeInfo = ModelUtils.GetBaseTypeInfo(asrDataType);
                fbDataType = modelFactory.MapBaseType(baseTypeInfo, isMotorola, nsDataTypes);
                if (fixLength >= 0)
                {
                    var fixedLengthBaseTypeInfo = Tuple.Create(baseTypeInfo.Item1, (uint)fixLength, baseTypeInfo.Item3);
                    rawDataType = modelFactory.MapBaseType(fixedLengthBaseTypeInfo, isMotorola, nsDataTypes);
                }
            }
            return CreateSemanticDataType(fbDataType, rawDataType);
        }

        /// <summary>
        /// Converts SwDataDefProps using only the first variant conditional; props without one give
        /// null. A specified base type wins over an implementation type reference. A referenced
        /// type is resolved and converted without applying these props' compu method. When
        /// prioSwDataDefPropsForNumProps has a compu method with internal-to-physical content, it
        /// supplies the encodings instead of swDataDefProps.
        /// </summary>
        internal ISemanticDataType GetType(ISwDataDefProps swDataDefProps, FBModelFactory modelFactory, INamespace nsDataTypes, bool isMotorola, int fixLength = -1, ISwDataDefProps prioSwDataDefPropsForNumProps = null)
        {
            if (swDataDefProps == null)
            {
                return null;
            }
            ISwDataDefPropsConditional swddpc = swDataDefProps.SwDataDefPropsVariantList.FirstOrDefault();
            if (swddpc == null)
            {
                return null;
            }
            if (swddpc.BaseTypeSpecified)
            {
                Tuple<string, uint, bool> typeInfo = ModelUtils.GetBaseTypeInfo(swDataDefProps);

                IDataType fbDataType = modelFactory.MapBaseType(typeInfo, isMotorola, nsDataTypes);
                IDataType fbRawDataType = null;
                // With fixLength set, a raw value type of that bit width is also built. If the
                // base type info is missing, it defaults to the "UINT" kind with the flag true.
                if (fixLength >= 0)
                {
                    Tuple<string, uint, bool> fixTypeInfo;
                    if (typeInfo != null)
                    {
                        fixTypeInfo = Tuple.Create(typeInfo.Item1, (uint)fixLength, typeInfo.Item3);
                    }
                    else
                    {
                        fixTypeInfo = Tuple.Create("UINT", (uint)fixLength, true);
                    }
                    fbRawDataType = modelFactory.MapBaseType(fixTypeInfo, isMotorola, nsDataTypes);
                }
                // If only the raw type could be mapped, it becomes the data type itself and no
                // separate raw type is set.
                if (fbDataType == null && fbRawDataType == null)
                {
                    return null;
                }
                ISemanticDataType semanticDataType = fbDataType == null ? CreateSemanticDataType(fbRawDataType)
                                                                        : CreateSemanticDataType(fbDataType, fbRawDataType);
                MapDataTypeNumericProperties(modelFactory, nsDataTypes, semanticDataType, swDataDefProps, prioSwDataDefPropsForNumProps);
                return semanticDataType;
            }
            if (swddpc.ImplementationDataTypeSpecified)
            {
                IImplementationDataType idt = (IImplementationDataType)swddpc.ImplementationDataType.Object();
                return GetType(idt, modelFactory, nsDataTypes, isMotorola, fixLength);
            }
            return null;
        }

        /// <summary>
        /// Converts one sub element of an array, structure or union. It uses the same category
        /// dispatch as for implementation types but has no base type fallback, so an unknown
        /// category gives null. GetRecordType and GetUnionType answer null by skipping the element,
        /// and GetArrayType by using a default element type.
        /// </summary>
        private ISemanticDataType GetType(IImplementationDataTypeElement subElement, FBModelFactory modelFactory, INamespace nsDataTypes, bool isMotorola, int fixLength = -1, string parentDatatypeName = "")
        {
            if (subElement == null)
            {
                return null;
            }
            switch (subElement.Category)
            {
                case "TYPE_REFERENCE":
                case "VALUE":
                    return GetType(subElement.SwDataDefProps, modelFactory, nsDataTypes, isMotorola, fixLength);
                case "VECTOR":
                case "ARRAY":
                    return CreateSemanticDataType(GetArrayType(subElement, subElement.SubElementList, modelFactory, nsDataTypes, isMotorola, fixLength, parentDatatypeName));
                case "STRUCTURE":
                    return CreateSemanticDataType(GetRecordType(subElement, subElement.SubElementList, modelFactory, nsDataTypes, isMotorola, fixLength, parentDatatypeName));
                case "UNION":
                    return CreateSemanticDataType(GetUnionType(subElement, subElement.SubElementList, modelFactory, nsDataTypes, isMotorola, fixLength, parentDatatypeName));
                case "STRING":
                    return CreateSemanticDataType(GetStringType(subElement.SwDataDefProps, modelFactory, nsDataTypes, isMotorola, fixLength));
            }
            return null;
        }

        /// <summary>
        /// Wraps a data type and an optional raw value type into a new semantic data type. A null
        /// data type gives null, which lets callers pass failed conversions straight through.
        /// </summary>
        internal ISemanticDataType CreateSemanticDataType(IDataType fbDataType, IDataType fbRawDataType = null)
        {
            if (fbDataType == null)
            {
                return null;
            }
            ISemanticDataType semanticDataType = GeneralApiModelFactory.CreateSemanticDataType();

            semanticDataType.ChangeDataType(fbDataType);
            if (fbRawDataType != null)
            {
                semanticDataType.ChangeRawValueDataType(fbRawDataType);
            }
            return semanticDataType;
        }

        /// <summary>
        /// Finds or creates an array type and sets its element type and length limits. The name
        /// joins the parent name and the short name with an underscore, so array ARR inside struct
        /// S is named S_ARR. An existing array of that name in the namespace is returned as it is,
        /// without rechecking its element type or sizes.
        /// </summary>
        private IDataType GetArrayType(IIdentifiable typeId, IEnumerable<IImplementationDataTypeElement> subElementList, FBModelFactory modelFactory, INamespace nsDataTypes, bool isMotorola, int fixLength = -1, string parentDatatypeName = "")
        {
            var typeName = string.IsNullOrEmpty(parentDatatypeName) ? "" : parentDatatypeName + "_";
            typeName += typeId.ShortName;
            var fbDataType = nsDataTypes.DataTypes.FirstOrDefault(d => d.TypeTag == DataTypeType.Array && d.Name == typeName);
            if (fbDataType != null)
            {
                return fbDataType;
            }
            IArrayDataType newArray = GeneralApiModelFactory.CreateArrayDataType();
            newArray.TypeTag = DataTypeType.Array;
            newArray.Comment = ModelUtils.GetDesc(typeId);
            newArray.Name = typeName;
            newArray.HasMotorolaByteOrder = isMotorola;
            newArray.Namespace = nsDataTypes;
            // The array is registered in the namespace before its element type is resolved, and
            // its name is passed down as the parent name. Nested types are therefore named under
            // it, and a later lookup of the same name finds this array.
            nsDataTypes.DataTypes.AddElement(newArray);

            // Only the first sub element describes the elements, and its array size settings give
            // the length.
            IImplementationDataTypeElement subElement = subElementList.FirstOrDefault();
            ISemanticDataType baseType = GetType(subElement, modelFactory, nsDataTypes, isMotorola, fixLength, typeName);
            // An element type that cannot be converted becomes a "UINT" of fixLength bits, or 8
            // bits when fixLength is negative.
            if (baseType == null)
            {
                uint fixBitLength = (uint)(fixLength >= 0 ? fixLength : 8);
                baseType = CreateSemanticDataType(modelFactory.MapBaseType(Tuple.Create("UINT", fixBitLength, true), isMotorola, nsDataTypes));
            }
            newArray.BaseType = baseType;

            // FIX_SIZE sets min and max length to ArraySize. A set fixLength, a missing size, or a
            // size that does not parse as uint forces length 1. For example, size "4" gives min =
            // max = 4, and the layout is fixed only if the element type's layout is. Any other
            // specified semantics marks the layout as not fixed.
            if (subElement.ArraySizeSemanticsSpecified)
            {
                if (subElement.ArraySizeSemantics == ArraySizeSemanticsEnum.FIX_SIZE)
                {
                    uint fixedArraySize;
                    if (fixLength >= 0 || !subElement.ArraySizeSpecified || !uint.TryParse(subElement.ArraySize.Value, out fixedArraySize))
                    {
                        fixedArraySize = 1;
                    }
                    newArray.MinLength = fixedArraySize;
                    newArray.MaxLength = fixedArraySize;
                    newArray.HasFixedBinaryLayout = newArray.BaseType.DataType.HasFixedBinaryLayout;
                    newArray.HasFixedLength = true;
                }
                else
                {
                    newArray.HasFixedBinaryLayout = false;
                }
            }

            // With no semantics or with VARIABLE_SIZE, the array holds 0 to ArraySize elements.
            // The maximum defaults to 10 under the same conditions as above, and size "0" is
            // raised to a maximum of 1. When semantics are absent, HasFixedBinaryLayout keeps
            // whatever the factory set.
            if (!subElement.ArraySizeSemanticsSpecified || subElement.ArraySizeSemantics == ArraySizeSemanticsEnum.VARIABLE_SIZE)
            {
                uint maxElements;
                if (fixLength >= 0 || !subElement.ArraySizeSpecified || !uint.TryParse(subElement.ArraySize.Value, out maxElements))
                {
                    maxElements = 10;
                }
                newArray.MinLength = 0;
                newArray.MaxLength = (uint)(maxElements > 0 ? (int)maxElements : 1);
            }
            return newArray;
        }

        /// <summary>
        /// Finds or creates a struct type, named and looked up the way GetArrayType handles arrays.
        /// It adds one field per convertible sub element, named after the element's short name;
        /// elements that convert to null are left out. The struct is registered before its fields
        /// are converted, so nested types get its name as prefix.
        /// </summary>
        private IDataType GetRecordType(IIdentifiable typeId, IEnumerable<IImplementationDataTypeElement> subElementList, FBModelFactory modelFactory, INamespace nsDataTypes, bool isMotorola, int fixLength = -1, string parentDatatypeName = "")
        {
            IDataType fbDataType;

            var typeName = string.IsNullOrEmpty(parentDatatypeName) ? "" : parentDatatypeName + "_";
            typeName += typeId.ShortName;
            fbDataType = nsDataTypes.DataTypes.FirstOrDefault(d => d.TypeTag == DataTypeType.Struct && d.Name == typeName);
            if (fbDataType != null)
            {
                return fbDataType;
            }
            IStructDataType newStruct = GeneralApiModelFactory.CreateStructDataType();
            newStruct.TypeTag = DataTypeType.Struct;
            newStruct.Comment = ModelUtils.GetDesc(typeId);
            newStruct.Name = typeName;
            newStruct.Namespace = nsDataTypes;
            nsDataTypes.DataTypes.AddElement(newStruct);

            // The struct has a fixed layout only if every added field's type has one. A struct
            // with no fields keeps true.
            bool hasFixedBinaryLayout = true;
            foreach (IImplementationDataTypeElement subElement in subElementList)
            {
                ISemanticDataType newSubElement = GetType(subElement, modelFactory, nsDataTypes, isMotorola, fixLength, typeName);
                if (newSubElement != null)
                {
                    IDataTypeField newField = GeneralApiModelFactory.CreateDataTypeField();
                    newField.ChangeDataType(newSubElement);
                    newField.Name = subElement.ShortName;
                    newField.Parent = newStruct;
                    newStruct.AddField(newField);
                    if (!newSubElement.DataType.HasFixedBinaryLayout)
                    {
                        hasFixedBinaryLayout = false;
                    }
                    // With fixLength set, the struct keeps only its first convertible field. A
                    // struct with fields A, B and C therefore yields a struct with field A only.
                    if (fixLength >= 0)
                    {
                        break;
                    }
                }
            }
            newStruct.HasFixedBinaryLayout = hasFixedBinaryLayout;
            newStruct.HasMotorolaByteOrder = isMotorola;
            return newStruct;
        }

        /// <summary>
        /// Finds or creates a union type with the same naming and lookup as GetRecordType, and
        /// turns every convertible sub element into a field. HasFixedBinaryLayout is not set here.
        /// </summary>
        private IDataType GetUnionType(IIdentifiable typeId, IEnumerable<IImplementationDataTypeElement> subElementList, FBModelFactory modelFactory, INamespace nsDataTypes, bool isMotorola, int fixLength = -1, string parentDatatypeName = "")
        {
            IDataType fbDataType;

            var typeName = string.IsNullOrEmpty(parentDatatypeName) ? "" : parentDatatypeName + "_";
            typeName += typeId.ShortName;
            fbDataType = nsDataTypes.DataTypes.FirstOrDefault(d => d.TypeTag == DataTypeType.Union && d.Name == typeName);
            if (fbDataType != null)
            {
                return fbDataType;
            }
            IUnionDataType newUnion = GeneralApiModelFactory.CreateUnionDataType();
            newUnion.TypeTag = DataTypeType.Union;
            newUnion.Comment = ModelUtils.GetDesc(typeId);
            newUnion.Name = typeName;
            newUnion.Namespace = nsDataTypes;
            newUnion.HasMotorolaByteOrder = isMotorola;
            nsDataTypes.DataTypes.AddElement(newUnion);
            foreach (IImplementationDataTypeElement subElement in subElementList)
            {
                ISemanticDataType fbSubElement = GetType(subElement, modelFactory, nsDataTypes, isMotorola, fixLength, typeName);
                if (fbSubElement != null)
                {
                    IDataTypeField newField = GeneralApiModelFactory.CreateDataTypeField();
                    newField.ChangeDataType(fbSubElement);
                    newField.Name = subElement.ShortName;
                    // Every union field is marked optional. Struct fields keep the factory's
                    // setting instead.
                    newField.IsOptional = true;
                    newField.Parent = newUnion;
                    newUnion.AddField(newField);
                }
            }
            return newUnion;
        }

        /// <summary>
        /// Finds or creates a string type from the base type of the first variant conditional, and
        /// returns null without a base type. Strings are named and looked up by the base type's
        /// short name alone, with no parent prefix. All strings with the same base type therefore
        /// share one type.
        /// </summary>
        internal IDataType GetStringType(ISwDataDefProps swDataDefProps, FBModelFactory modelFactory, INamespace nsDataTypes, bool isMotorola, int fixLength = -1, ISwDataDefProps prioSwDataDefPropsForNumProps = null)
        {
            if (swDataDefProps == null)
            {
                return null;
            }
            ISwDataDefPropsConditional swDataDefPropsConditional = swDataDefProps.SwDataDefPropsVariantList.FirstOrDefault();
            if (swDataDefPropsConditional == null)
            {
                return null;
            }
            if (!swDataDefPropsConditional.BaseTypeSpecified)
            {
                return null;
            }
            IBaseType baseType = ModelUtils.GetBaseType(swDataDefProps);
            // The second item is the bit width, used both for BitCount and for the byte length
            // below. The first item selects the encoding, and the third sets HasFixedBinaryLayout.
            Tuple<string, uint, bool> typeInfo = ModelUtils.GetBaseTypeInfo(baseType, false);

            var dt = nsDataTypes.DataTypes.FirstOrDefault(d => d.TypeTag == DataTypeType.String && d.Name == baseType.ShortName);
            if (dt != null)
            {
                return dt;
            }

            // Converts the bit width to bytes, rounding up: 20 bits gives 3. A width of 0 gives
            // 0, meaning no maximum.
            uint maxLength = (uint)Math.Ceiling((typeInfo.Item2 / 8.0));

            IStringDataType newString = GeneralApiModelFactory.CreateStringDataType();
            newString.Name = baseType.ShortName;
            // For example, a 64-bit base type gives BitCount 64 and MaxLength 8.
            newString.BitCount = typeInfo.Item2;
            newString.TypeTag = DataTypeType.String;
            newString.Encoding = FBUtils.MapStringTypeEncoding(typeInfo.Item1);
            newString.MaxLength = maxLength > 0 ? maxLength : 0;
            newString.HasFixedBinaryLayout = typeInfo.Item3;
            newString.HasMotorolaByteOrder = isMotorola;
            newString.Namespace = nsDataTypes;
            nsDataTypes.AddDataType(newString);

            return newString;
        }

        /// <summary>
        /// Looks up the initial value for parameter operationName on a port. A provide port
        /// searches its provided com specs and a require port its required ones. The first
        /// parameter com spec whose referenced parameter has that short name is used. Any null
        /// input, another kind of port prototype, or no match gives an empty list.
        /// </summary>
        internal List<IInitialValue> GetCSInitValues(PortInstance port, string operationName, IDataType dataType)
        {
            var initValues = new List<IInitialValue>();
            if (port == null || port.WeakDsPortPrototype == null || dataType == null)
            {
                return initValues;
            }
            if (port.WeakDsPortPrototype is IPPortPrototype)
            {
                IEnumerable<IParameterProvideComSpec> pInterface =
                    (((IPPortPrototype)port.WeakDsPortPrototype).ProvidedComSpecList.Select(x => x as IParameterProvideComSpec));
                // Com specs of other kinds became null in the Select above and are skipped here,
                // as are those without a parameter reference.
                var pDesc = pInterface.FirstOrDefault(x => (x != null) && x.ParameterSpecified && ((IReferrable)x.Parameter.Object()).ShortName == operationName);
                if (pDesc != null)
                {
                    return GetInitValues(pDesc.InitValue, dataType);
                }
            }
            else if (port.WeakDsPortPrototype is IRPortPrototype)
            {
                IEnumerable<IParameterRequireComSpec> rInterface =
                    (((IRPortPrototype)port.WeakDsPortPrototype).RequiredComSpecList.Select(x => x as IParameterRequireComSpec));
                var rDesc = rInterface.FirstOrDefault(x => (x != null) && x.ParameterSpecified && ((IReferrable)x.Parameter.Object()).ShortName == operationName);
                if(rDesc != null) {
                    return GetInitValues(rDesc.InitValue, dataType);
                }
            }
            return initValues;
        }

        /// <summary>
        /// Same search as GetCSInitValues, but over nonqueued sender com specs on provide ports and
        /// nonqueued receiver com specs on require ports. The match is on the short name of the
        /// referenced data element.
        /// </summary>
        internal List<IInitialValue> GetSRInitValues(PortInstance port, string dataElementName, IDataType dataType)
        {
            if (port == null || port.WeakDsPortPrototype == null || dataType == null) {
                return new List<IInitialValue>();
            } else if (port.WeakDsPortPrototype is IPPortPrototype)
            {
                IEnumerable<INonqueuedSenderComSpec> pInterface =
                    (((IPPortPrototype)port.WeakDsPortPrototype).ProvidedComSpecList.Select(x => x as INonqueuedSenderComSpec));
                var pDesc = pInterface.FirstOrDefault(x => (x != null) && x.DataElementSpecified && ((IReferrable)x.DataElement.Object()).ShortName == dataElementName);
                if (pDesc != null)
                {
                    return GetInitValues(pDesc.InitValue, dataType);
                }
            }
            else if (port.WeakDsPortPrototype is IRPortPrototype)
            {
                IEnumerable<INonqueuedReceiverComSpec> rInterface =
                    (((IRPortPrototype)port.WeakDsPortPrototype).RequiredComSpecList.Select(x => x as INonqueuedReceiverComSpec));
                var rDesc = rInterface.FirstOrDefault(x => (x != null) && x.DataElementSpecified && ((IReferrable)x.DataElement.Object()).ShortName == dataElementName);
                if (rDesc != null)
                {
                    return GetInitValues(rDesc.InitValue, dataType);
                }
            }
            return new List<IInitialValue>();
        }

        /// <summary>
        /// Converts an AUTOSAR init value to the initial values of the given data type: a
        /// numerical value gives one basic value for the whole type; no value or another kind of
        /// value gives an empty list.
        /// </summary>
        internal List<IInitialValue> GetInitValues(IValueSpecification valueSpecification, IDataType dataType)
        {
            var initValues = new List<IInitialValue>();
            var numericalValue = valueSpecification as INumericalValueSpecification;
            // The numerical value arrives as text. For a data type that is not an ISimpleDataType,
            // CreateBasicInitValue receives null and keeps the text as a string.
            if (numericalValue != null && numericalValue.ValueSpecified && numericalValue.Value != null)
            {
                initValues.Add(CreateBasicInitValue(numericalValue.Value.Value, dataType as ISimpleDataType));
            }
            return initValues;
        }

        /// <summary>
        /// Builds an initial value for the whole data type, using an empty member path, and stores
        /// the text in the Variant field that fits the type. Signed integers wider than 32 bits use
        /// Int64 and narrower ones Int32; unsigned integers use UInt64 or UInt32; float types use
        /// double; a null or other type keeps the string. When parsing fails, this method sets no
        /// value. For example, "-5" for a signed 16-bit type gives Int32 -5, while "1.5" does not
        /// parse for that type.
        /// </summary>
        private IInitialValue CreateBasicInitValue(string initialValue, ISimpleDataType dataType)
        {
            IInitialValue ivs = GeneralApiModelFactory.CreateInitialValue();
            ivs.MemberPath = "";
            ivs.Value = new Variant();
            if (dataType == null)
            {
                ivs.Value.StringValue = initialValue;
            }
            else if (dataType is IIntegerDataType && (dataType as IIntegerDataType).IsSigned)
            {
                IIntegerDataType intDataType = dataType as IIntegerDataType;
                if (intDataType.BitCount > 32)
                {
                    long iValue;
                    if (Int64.TryParse(initialValue, out iValue))
                    {
                        ivs.Value.Int64Value = iValue;
                    }
                }
                else
                {
                    int iValue;
                    if (Int32.TryParse(initialValue, out iValue))
                    {
                        ivs.Value.Int32Value = iValue;
                    }
                }
            }
            else if (dataType is IIntegerDataType && !(dataType as IIntegerDataType).IsSigned)
            {
                IIntegerDataType intDataType = dataType as IIntegerDataType;
                if (intDataType.BitCount > 32)
                {
                    ulong iValue;
                    if (UInt64.TryParse(initialValue, out iValue))
                    {
                        ivs.Value.UInt64Value = iValue;
                    }
                }
                else
                {
                    uint iValue;
                    if (UInt32.TryParse(initialValue, out iValue))
                    {
                        ivs.Value.UInt32Value = iValue;
                    }
                }
            }
            else if (dataType is IFloatDataType)
            {
                double iValue;
                if (ModelUtils.TryParseDouble(initialValue, out iValue))
                {
                    ivs.Value.DoubleValue = iValue;
                }
            }
            else
            {
                ivs.Value.StringValue = initialValue;
            }
            return ivs;
        }

        /// <summary>
        /// Attaches numeric properties derived from a compu method to dataType. The compu method of
        /// prioSwDataDefProps is used when it has internal-to-physical content, otherwise that of
        /// swDataDefProps. If neither has such content, nothing changes.
        /// </summary>
        private void MapDataTypeNumericProperties(FBModelFactory modelFactory, INamespace nsDataTypes, ISemanticDataType dataType, ISwDataDefProps swDataDefProps, ISwDataDefProps prioSwDataDefProps = null)
        {
            if (dataType == null)
            {
                return;
            }
            ICompuMethod compuMethod = ModelUtils.GetCompuMethod(prioSwDataDefProps);
            if (!(compuMethod != null && compuMethod.CompuInternalToPhysSpecified && compuMethod.CompuInternalToPhys.CompuContentSpecified))
            {
                compuMethod = ModelUtils.GetCompuMethod(swDataDefProps);
            }
            if (!(compuMethod != null && compuMethod.CompuInternalToPhysSpecified && compuMethod.CompuInternalToPhys.CompuContentSpecified))
            {
                return;
            }

            IEncodings encodings;
            // Encodings are built once per compu method instance. Only ICompuScales content is
            // handled. Other content, or scales that yield no encodings, leave encodings null and
            // cache nothing, so the same compu method is examined again on each call.
            if (!mCompuMethodToEncodingsMapping.TryGetValue(compuMethod, out encodings))
            {
                ICompuScales compuScales = compuMethod.CompuInternalToPhys.CompuContent as ICompuScales;
                if (compuScales != null)
                {
                    var txtEncodings = MapTextualEncodings(compuMethod);
                    var linEncodings = MapLinearEncodings(compuMethod);
                    if ((txtEncodings.Count() > 0) || (linEncodings.Count() > 0))
                    {
                        // Encodings already built for other compu method instances with the same
                        // short name. Their textual or linear part is reused when it matches the
                        // new one apart from the name.
                        var encs = mCompuMethodToEncodingsMapping.Where(x => x.Key.ShortName == compuMethod.ShortName).ToList();
                        encodings = GeneralApiModelFactory.CreateEncodings();
                        if (txtEncodings.Count() > 0)
                        {
                            // When a compu method has both kinds, the names get the suffixes
                            // _Textual and _Linear. For example, compu method CM gives CM_Textual
                            // and CM_Linear, while one with only textual scales gives CM.
                            var textualPostFix = linEncodings.Count() > 0 ? "_Textual" : string.Empty;
                            ITextualEncodings txtEncs = GeneralApiModelFactory.CreateTextualEncodings();
                            txtEncs.Name = compuMethod.ShortName + textualPostFix;
                            txtEncs.Comment = ModelUtils.GetDesc(compuMethod);
                            foreach (ITextualEncoding txtEnc in txtEncodings)
                            {
                                txtEncs.AddEncoding(txtEnc);
                            }

                            // FirstOrDefault on key-value pairs yields a pair with a null Value
                            // when nothing matches, which the check relies on. Without a match,
                            // the new set gets a name made unique among the namespace's textual
                            // encodings and is added there.
                            var pair = encs.FirstOrDefault(x => EqualityChecker.CompareWithoutName(x.Value.TextualEncodings, txtEncs));
                            if (pair.Value != null)
                            {
                                txtEncs = pair.Value.TextualEncodings;
                            }
                            else
                            {
                                txtEncs.Name = modelFactory.CreateUniqueNameInFBObjectList(compuMethod.ShortName + textualPostFix, nsDataTypes.TextualEncodings);
                                nsDataTypes.TextualEncodings.AddElement(txtEncs);
                                txtEncs.Namespace = nsDataTypes;
                            }
                            encodings.TextualEncodings = txtEncs;
                        }
                        if (linEncodings.Count() > 0)
                        {
                            var linearPostFix = (txtEncodings.Count() > 0) ? "_Linear" : string.Empty;
                            ILinearEncodings linEncs = GeneralApiModelFactory.CreateLinearEncodings();
                            linEncs.Name = compuMethod.ShortName + linearPostFix;
                            linEncs.Comment = ModelUtils.GetDesc(compuMethod);
                            foreach (ILinearEncoding linEnc in linEncodings)
                            {
                                linEncs.AddEncoding(linEnc);
                            }

                            // Same reuse-or-register step as for the textual set, against the
                            // namespace's linear encodings.
                            var pair = encs.FirstOrDefault(x => EqualityChecker.CompareWithoutName(x.Value.LinearEncodings, linEncs));
                            if (pair.Value != null)
                            {
                                linEncs = pair.Value.LinearEncodings;
                            }
                            else
                            {
                                linEncs.Name = modelFactory.CreateUniqueNameInFBObjectList(compuMethod.ShortName + linearPostFix, nsDataTypes.LinearEncodings);
                                nsDataTypes.LinearEncodings.AddElement(linEncs);
                                linEncs.Namespace = nsDataTypes;
                            }
                            encodings.LinearEncodings = linEncs;
                        }
                        // Cached only when at least one kind was produced, so later types with
                        // this compu method reuse the same IEncodings object.
                        mCompuMethodToEncodingsMapping.Add(compuMethod, encodings);
                    }
                }
            }
            // Numeric properties are replaced on every call that finds encodings, including cached
            // ones. IsBoolean is true only when the base type name is exactly BOOLEAN. The
            // physical data type is derived from the storage type, the raw type and the linear
            // encodings, and here it only decides the Variant type of the min and max values.
            if (encodings != null)
            {
                string baseType = ModelUtils.GetBaseTypeName(swDataDefProps);
                INumericProperties numProps = GeneralApiModelFactory.CreateNumericProperties();
                numProps.IsBoolean = baseType == "BOOLEAN";
                numProps.ImplToPhysEncodings = encodings;
                dataType.NumericProperties = numProps;
                IDataType physDataType = EditingHelpers.CalculatePhysDataType(modelFactory.mFBLibrary, dataType.DataType, dataType.RawValueDataType,
                    encodings.LinearEncodings);
                MapNumericPropertiesMinMaxValues(numProps, physDataType);
            }
        }

        /// <summary>
        /// Builds textual encodings from compu scales whose contents are constants with a
        /// CompuConst, and all of them share one bound type chosen from their limits. A scale whose
        /// range overlaps an already accepted one is dropped with a warning. With scales [0,0] OFF,
        /// [1,1] ON and [1,2] X, X is dropped because 1 lies in both ON and X.
        /// </summary>
        private IEnumerable<ITextualEncoding> MapTextualEncodings(ICompuMethod compuMethod)
        {
            var encodings = new List<ITextualEncoding>();
            ICompuScales compuScales = compuMethod.CompuInternalToPhys.CompuContent as ICompuScales;
            if (compuScales != null)
            {
                var txtCompuScales = compuScales.CompuScaleList.Where(c => c.CompuScaleContentsSpecified && (c.CompuScaleContents is ICompuScaleConstantContents) &&
                    ((ICompuScaleConstantContents)c.CompuScaleContents).CompuConstSpecified);
                if (txtCompuScales.Count() > 0)
                {
                    // Short labels used by more than one scale in the whole list, whether textual
                    // or not. MapTextualEncoding takes the textual value from elsewhere for scales
                    // with such a label.
                    var duplicateShortLabtels = compuScales.CompuScaleList.Where(c => c.ShortLabelSpecified)
                                                              .Select(c => c.ShortLabel)
                                                              .GroupBy(x => x)
                                                              .Where(group => group.Count() > 1)
                                                              .Select(group => group.Key);

                    var lowestCommonDataType = GetLowestCommonEncodingDataType(txtCompuScales);
                    foreach (ICompuScale compuScale in txtCompuScales)
                    {
                        ITextualEncoding txtEncoding = MapTextualEncoding(compuScale, lowestCommonDataType, duplicateShortLabtels);
                        // Each new encoding is compared only with those accepted so far, so the
                        // first scale is always accepted.
                        if (!encodings.Any(e => !(ReferenceEquals(e, txtEncoding)) && EncodingsOverlap(e, txtEncoding)))
                        {
                            encodings.Add(txtEncoding);
                        }
                        else
                        {
                            mImportResult.AddImportWarning("Could not map TextualEncoding due to overlapping CompuScales within CompuMethod \"" + compuMethod.ShortName + "\"");
                        }
                    }
                }
            }
            return encodings;
        }

        /// <summary>
        /// Builds linear encodings from compu scales with rational coefficients in the same way as
        /// the textual ones: one common bound type, and overlapping scales dropped with a warning.
        /// The short name of the compu method's unit, when it resolves, is set on every accepted
        /// encoding; otherwise the unit is an empty string.
        /// </summary>
        private IEnumerable<ILinearEncoding> MapLinearEncodings(ICompuMethod compuMethod)
        {
            var encodings = new List<ILinearEncoding>();
            ICompuScales compuScales = compuMethod.CompuInternalToPhys.CompuContent as ICompuScales;
            if (compuScales != null)
            {
                string unit = String.Empty;
                if (compuMethod.UnitSpecified)
                {
                    IUnit asrUnit = ModelUtils.ResolveLink<IUnit>(compuMethod.Unit);
                    if (asrUnit != null)
                    {
                        unit = asrUnit.ShortName;
                    }
                }

                var linearCompuScales = compuScales.CompuScaleList.Where(c => c.CompuScaleContentsSpecified && (c.CompuScaleContents is ICompuScaleRationalFormula) &&
                    ((ICompuScaleRationalFormula)c.CompuScaleContents).CompuRationalCoeffsSpecified);
                if (linearCompuScales.Count() > 0)
                {
                    var lowestCommonDataType = GetLowestCommonEncodingDataType(linearCompuScales);
                    foreach (ICompuScale compuScale in linearCompuScales)
                    {
                        var linearEncoding = MapLinearEncoding(compuScale, lowestCommonDataType);
                        if (linearEncoding != null)
                        {
                            if (!encodings.Any(e => !(ReferenceEquals(e, linearEncoding)) && EncodingsOverlap(e, linearEncoding)))
                            {
                                linearEncoding.Unit = unit;
                                encodings.Add(linearEncoding);
                            }
                            else
                            {
                                mImportResult.AddImportWarning("Could not map LinearEncoding due to overlapping CompuScales within CompuMethod \"" + compuMethod.ShortName + "\"");
                            }
                        }
                    }
                }
            }
            return encodings;
        }

        /// <summary>
        /// Maps one constant compu scale. The caller passes only scales with constant contents and
        /// a CompuConst, so consts is not null. DisplayValue is the short label when present.
        /// TextualValue is that label if no other scale shares it, otherwise the symbol, otherwise
        /// the VT text, and otherwise null. For example, two scales labelled Err with symbols E1
        /// and E2 both display Err but get textual values E1 and E2.
        /// </summary>
        private ITextualEncoding MapTextualEncoding(ICompuScale compuScale, Type lcdt, IEnumerable<string> duplicateShortLabels)
        {
            ICompuScaleConstantContents consts = compuScale.CompuScaleContents as ICompuScaleConstantContents;
            ITextualEncoding newTxtEnc = GeneralApiModelFactory.CreateTextualEncoding();

            string textValue = null;
            if (compuScale.ShortLabelSpecified)
            {
                newTxtEnc.DisplayValue = compuScale.ShortLabel;
                if (!duplicateShortLabels.Contains(compuScale.ShortLabel))
                {
                    textValue = compuScale.ShortLabel;
                }
            }
            if(textValue == null)
            {
                if (compuScale.SymbolSpecified)
                {
                    textValue = compuScale.Symbol;
                }
                else if (consts.CompuConst.CompuConstContentTypeSpecified)
                {
                    ICompuConstTextContent compuConstTextContent = consts.CompuConst.CompuConstContentType as ICompuConstTextContent;
                    if (compuConstTextContent != null && compuConstTextContent.VtSpecified)
                    {
                        textValue = compuConstTextContent.Vt;
                    }
                }
            }
            newTxtEnc.TextualValue = textValue;

            MapEncodingBounds(newTxtEnc, compuScale, lcdt);

            return newTxtEnc;
        }

        /// <summary>
        /// Maps one rational-formula compu scale, returning null when its contents are not a
        /// rational formula with coefficients. Factor and offset are read from the numerator's
        /// value list through ModelUtils. Each is set only when its helper reports success, so
        /// without a numerator both keep the factory's values.
        /// </summary>
        private ILinearEncoding MapLinearEncoding(ICompuScale compuScale, Type lcdt)
        {
            if (compuScale.CompuScaleContentsSpecified)
            {
                ICompuScaleRationalFormula consts = compuScale.CompuScaleContents as ICompuScaleRationalFormula;
                if ((consts != null) && consts.CompuRationalCoeffsSpecified)
                {
                    ILinearEncoding newLinEnc = GeneralApiModelFactory.CreateLinearEncoding();
                    MapEncodingBounds(newLinEnc, compuScale, lcdt);

                    ICompuRationalCoeffs rationalCoeffs = consts.CompuRationalCoeffs;
                    if (rationalCoeffs.CompuNumeratorSpecified)
                    {
                        ICompuNominatorDenominator numerator = rationalCoeffs.CompuNumerator;
                        IMetaCollectionInstance<INumericalValueVariationPoint> values = numerator.VList;
                        double factor = 0;
                        if (ModelUtils.GetFactor(values, ref factor))
                        {
                            newLinEnc.Factor = factor;
                        }
                        double offset = 0;
                        if (ModelUtils.GetOffset(values, ref offset))
                        {
                            newLinEnc.Offset = offset;
                        }
                    }                    
                    return newLinEnc;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets MinValue and MaxValue to the physical range of the linear encodings by computing
        /// raw * Factor + Offset for each bound. The minimum comes from the lower bounds and the
        /// maximum from the upper bounds. For example, one encoding with bounds 0 and 255, factor
        /// 0.5 and offset -10 gives -10 and 117.5. Textual-only encodings give 0 and 0.
        /// </summary>
        private void MapNumericPropertiesMinMaxValues(INumericProperties numProps, IDataType physValueDataType)
        {
            if (numProps.ImplToPhysEncodings == null)
            {
                return;
            }
            // Any readable bound replaces these start values. If none can be read they stay
            // extreme, and SetVariant clamps them for integer types.
            double minValue = double.MaxValue;
            double maxValue = double.MinValue;
            if ((numProps.ImplToPhysEncodings.LinearEncodings != null) && (numProps.ImplToPhysEncodings.LinearEncodings.Encodings.Count() > 0))
            {
                foreach (ILinearEncoding encoding in numProps.ImplToPhysEncodings.LinearEncodings.Encodings)
                {
                    if (encoding.LowerBound != null)
                    {
                        Variant va = encoding.LowerBound;
                        double value;
                        if (GetVariantDoubleValue(va, out value))
                        {
                            double physVal = (value * encoding.Factor) + encoding.Offset;
                            if (physVal < minValue)
                            {
                                minValue = physVal;
                            }
                        }
                    }
                    if (encoding.UpperBound != null)
                    {
                        Variant va = encoding.UpperBound;
                        double value;
                        if (GetVariantDoubleValue(va, out value))
                        {
                            double physVal = (value * encoding.Factor) + encoding.Offset;
                            if (physVal > maxValue)
                            {
                                maxValue = physVal;
                            }
                        }
                    }
                }
            }
            else
            {
                minValue = 0;
                maxValue = 0;
            }
            {
                // Integer physical types store the limits as Int64 or UInt64 according to
                // signedness; all other types use double. For an unsigned type, the range -10 to
                // 117.5 becomes 0, because -10 overflows, and 118, because Convert rounds half to
                // even.
                Type valType;
                if (physValueDataType.TypeTag == DataTypeType.Integer)
                {
                    IIntegerDataType intType = physValueDataType as IIntegerDataType;
                    valType = intType.IsSigned ? typeof(Int64) : typeof(UInt64);
                }
                else if (physValueDataType.TypeTag == DataTypeType.Float)
                {
                    valType = typeof(double);
                }
                else
                {
                    valType = typeof(double);
                }
                SetVariant(numProps, () => numProps.MinValue, minValue, valType);
                SetVariant(numProps, () => numProps.MaxValue, maxValue, valType);
            }
        }

        /// <summary>
        /// Parses the scale's lower and upper limits and stores both as Variants of the common
        /// bound type, so all encodings of one compu method hold bounds of one type.
        /// </summary>
        private void MapEncodingBounds(IEncoding encoding, ICompuScale compuScale, Type encodingDataType)
        {
            string lower = ModelUtils.GetLowerLimit(compuScale);
            string upper = ModelUtils.GetUpperLimit(compuScale);
            double lowerDouble = 0;
            double upperDouble = 0;
            ModelUtils.TryParseDouble(lower, out lowerDouble);
            ModelUtils.TryParseDouble(upper, out upperDouble);
            SetVariant(encoding, () => encoding.LowerBound, lowerDouble, encodingDataType);
            SetVariant(encoding, () => encoding.UpperBound, upperDouble, encodingDataType);
        }

        /// <summary>
        /// Chooses the bound type from all parseable limits. Any fractional limit gives double.
        /// Otherwise, any negative limit gives int when all limits fit the Int32 range and Int64 if
        /// not; non-negative limits give uint, or UInt64 above UInt32.MaxValue. For example, 0 and
        /// 255 give uint, -10 and 10 give int, 0 and 0.5 give double, and 0 and 5e9 give UInt64.
        /// With no parseable limit the result is uint.
        /// </summary>
        private Type GetLowestCommonEncodingDataType(IEnumerable<ICompuScale> compuScales)
        {
            var boundValues = new List<Double>();
            foreach (ICompuScale compuScale in compuScales)
            {
                string lower = ModelUtils.GetLowerLimit(compuScale);
                string upper = ModelUtils.GetUpperLimit(compuScale);
                double l, u;
                if (ModelUtils.TryParseDouble(lower, out l))
                {
                    boundValues.Add(l);
                }
                if (ModelUtils.TryParseDouble(upper, out u))
                {
                    boundValues.Add(u);
                }
            }
            if (boundValues.Count() > 0)
            {
                if (!boundValues.All(bv => IsInteger(bv)))
                {
                    return typeof(double);
                }
                else // integer path
                {
                    if (boundValues.Any(bv => bv < 0)) // contains signed values
                    {
                        if ((boundValues.Min() >= Int32.MinValue) && (boundValues.Max() <= Int32.MaxValue))
                        {
                            return typeof(int);
                        }
                        else
                        {
                            return typeof(Int64);
                        }
                    }
                    else // doesn't contain signed values
                    {
                        if (boundValues.Max() <= UInt32.MaxValue)
                        {
                            return typeof(uint);
                        }
                        else
                        {
                            return typeof(UInt64);
                        }
                    }
                }
            }
            return typeof(uint);
        }

        /// <summary>
        /// Two encodings overlap when their closed ranges meet, so [0,10] and [10,20] overlap while
        /// [0,9] and [10,20] do not. A missing bound on either side makes the result false.
        /// </summary>
        private bool EncodingsOverlap(IEncoding enc1, IEncoding enc2)
        {
            return IsSmallerOrEqualVariant(enc1.LowerBound, enc2.UpperBound) && IsSmallerOrEqualVariant(enc2.LowerBound, enc1.UpperBound);
        }

        /// <summary>
        /// Compares two bounds as doubles; null on either side gives false. The success flag of
        /// GetVariantDoubleValue is not consulted, so a Variant of an unhandled type counts as 0.
        /// </summary>
        private static bool IsSmallerOrEqualVariant(Variant variant1, Variant variant2)
        {
            if (variant1 == null || variant2 == null)
            {
                return false;
            }
            double d1;
            GetVariantDoubleValue(variant1, out d1);
            double d2;
            GetVariantDoubleValue(variant2, out d2);
            return d1 <= d2;
        }

        /// <summary>
        /// Reads a numeric Variant as a double and parses a string Variant with
        /// ModelUtils.TryParseDouble. Other Variant types give 0 and false. Int64 and UInt64 values
        /// beyond 2^53 lose precision in the conversion.
        /// </summary>
        private static bool GetVariantDoubleValue(Variant va, out double d)
        {
            switch (va.ValueType)
            {
                case VariantType.vtDouble:
                    d = va.DoubleValue;
                    break;
                case VariantType.vtInt32:
                    d = va.Int32Value;
                    break;
                case VariantType.vtInt64:
                    d = va.Int64Value;
                    break;
                case VariantType.vtString:
                    return ModelUtils.TryParseDouble(va.StringValue, out d);
                case VariantType.vtUInt32:
                    d = va.UInt32Value;
                    break;
                case VariantType.vtUInt64:
                    d = va.UInt64Value;
                    break;
                default:
                    d = 0;
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Uses reflection to assign value to the Variant property named by the lambda, such as ()
        /// =&gt; encoding.LowerBound, so the lambda body must be a plain property access. Convert
        /// rounds half to even, so 2.5 becomes 2. An out-of-range value makes Convert throw, and
        /// the property then gets the type's minimum for negatives or its maximum otherwise; for
        /// example, 5e9 as int becomes Int32.MaxValue. Other types set nothing, and callers'
        /// typeof(Int64) and typeof(UInt64) match long and ulong.
        /// </summary>
        private void SetVariant<Target>(Target target, Expression<Func<Variant>> property, double value, Type type)
        {
            PropertyInfo pi = ((MemberExpression)property.Body).Member as PropertyInfo;
            if (type == typeof(int))
            {
                try
                {
                    pi.SetValue(target, new Variant(Convert.ToInt32(value)), null);
                }
                catch (Exception)
                {
                    pi.SetValue(target, new Variant(value < 0 ? Int32.MinValue : Int32.MaxValue), null);
                }
            }
            else if (type == typeof(long))
            {
                try
                {
                    pi.SetValue(target, new Variant(Convert.ToInt64(value)), null);
                }
                catch (Exception)
                {
                    pi.SetValue(target, new Variant(value < 0 ? Int64.MinValue : Int64.MaxValue), null);
                }
            }
            else if (type == typeof(uint))
            {
                try
                {
                    pi.SetValue(target, new Variant(Convert.ToUInt32(value)), null);
                }
                catch (Exception)
                {
                    // For example, -1 overflows uint and becomes UInt32.MinValue, which is 0.
                    pi.SetValue(target, new Variant(value < 0 ? UInt32.MinValue : UInt32.MaxValue), null);
                }
            }
            else if (type == typeof(ulong))
            {
                try
                {
                    pi.SetValue(target, new Variant(Convert.ToUInt64(value)), null);
                }
                catch (Exception)
                {
                    pi.SetValue(target, new Variant(value < 0 ? UInt64.MinValue : UInt64.MaxValue), null);
                }
            }
            else if (type == typeof(double))
            {
                pi.SetValue(target, new Variant(value), null);
            }
        }
        /// <summary>
        /// A double counts as whole when its fractional part is under 1e-8, so 3.000000001 counts
        /// as an integer while 2.5 and -0.5 do not.
        /// </summary>
        bool IsInteger(double val)
        {
            var remainder = val - Math.Truncate(val);
            var absRemainder = Math.Abs(remainder);
            return absRemainder < 1e-8;
        }
    }
}
