// Function Bus core model, written by tools/gen_model.py from tools/model.spec.
namespace ZenraRo.FunctionBus.Editing
{
    public partial interface IFunctionBusObject : ZenraRo.FunctionBus.IFunctionBusObject
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        new string Name { get; set; }
        new string Comment { get; set; }
        /// <summary>
        /// The property type resolves to the editing INamespace declared in this namespace, so only
        /// an editable namespace object can be assigned through this interface. This redeclaration
        /// hides the inherited Namespace, so which one a caller gets depends on the static type of
        /// its reference.
        /// </summary>
        new INamespace Namespace { get; set; }
        new bool IsHidden { get; set; }
    }

    public partial interface IDataType : ZenraRo.FunctionBus.IDataType, IFunctionBusObject
    {
        new DataTypeType TypeTag { get; set; }
        /// <summary>
        /// HasFixedBinaryLayout and HasMotorolaByteOrder are two independent booleans. Nothing in
        /// this interface makes one depend on the other.
        /// </summary>
        new bool HasFixedBinaryLayout { get; set; }
        new bool HasMotorolaByteOrder { get; set; }
    }

    public partial interface IVoidDataType : ZenraRo.FunctionBus.IVoidDataType, IDataType
    {
    }

    public partial interface ISimpleDataType : ZenraRo.FunctionBus.ISimpleDataType, IDataType
    {
        /// <summary>
        /// BitCount here and the Bitcount members on fields and composite types are distinct
        /// members, because C# names are case sensitive. As a uint it ranges from 0 to 4294967295.
        /// </summary>
        new uint BitCount { get; set; }
    }

    public partial interface IIntegerDataType : ZenraRo.FunctionBus.IIntegerDataType, ISimpleDataType
    {
        /// <summary>
        /// Only integer types carry IsSigned. The float and string interfaces derive from
        /// ISimpleDataType without it.
        /// </summary>
        new bool IsSigned { get; set; }
    }

    public partial interface IFloatDataType : ZenraRo.FunctionBus.IFloatDataType, ISimpleDataType
    {
    }

    public partial interface IStringDataType : ZenraRo.FunctionBus.IStringDataType, ISimpleDataType
    {
        new StringEncoding Encoding { get; set; }
        /// <summary>
        /// This MaxLength is unrelated to the MaxLength on IArrayDataType, since each interface
        /// declares its own member.
        /// </summary>
        new uint MaxLength { get; set; }
    }

    public partial interface IArrayDataType : ZenraRo.FunctionBus.IArrayDataType, IDataType
    {
        /// <summary>
        /// The element type is held as an ISemanticDataType, not a plain IDataType. The concrete
        /// layout type sits one level down, in that object's DataType, RawValueDataType or
        /// PhysValueDataType.
        /// </summary>
        new ISemanticDataType BaseType { get; set; }
        new uint MaxLength { get; set; }
        /// <summary>
        /// MinLength and MaxLength have separate setters. This interface declares no check that
        /// MinLength is at most MaxLength, or that HasFixedLength matches the two being equal.
        /// </summary>
        new uint MinLength { get; set; }
        new bool HasFixedLength { get; set; }
    }

    public partial interface IMapDataType : ZenraRo.FunctionBus.IMapDataType, IDataType
    {
        /// <summary>
        /// Key and value types go through ISemanticDataType in the same way as the array's
        /// BaseType.
        /// </summary>
        new ISemanticDataType KeyType { get; set; }
        new ISemanticDataType ValueType { get; set; }
        /// <summary>
        /// InitialCapacity and MaximumCapacity are unsigned and set independently. No ordering
        /// between them is declared here.
        /// </summary>
        new uint InitialCapacity { get; set; }
        new uint MaximumCapacity { get; set; }
    }

    public partial interface IDiscriminatorValueRange : ZenraRo.FunctionBus.IDiscriminatorValueRange
    {
        /// <summary>
        /// This interface does not derive from the editing IFunctionBusObject, so it declares its
        /// own settable Id and Path.
        /// </summary>
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// Both bounds are unsigned 64-bit values, so a range cannot reach below zero. Nothing here
        /// orders LowerBound against UpperBound.
        /// </summary>
        new ulong LowerBound { get; set; }
        new ulong UpperBound { get; set; }
    }

    public partial interface IDataTypeField : ZenraRo.FunctionBus.IDataTypeField, IFunctionBusObject
    {
        new ISemanticDataType DataType { get; set; }
        /// <summary>
        /// The settable Parent and the parent's Fields list are separate members. This interface
        /// does not link them, so keeping a field and its parent in step relies on the implementing
        /// code.
        /// </summary>
        new ICompositeDataType Parent { get; set; }
        /// <summary>
        /// The type of Discriminator is IDataTypeField itself, so the type alone allows it to name
        /// any field, including this one.
        /// </summary>
        new IDataTypeField Discriminator { get; set; }
        /// <summary>
        /// The list property has no setter, so the list instance cannot be replaced through this
        /// interface. Only its contents can be changed.
        /// </summary>
        new IEditableObjectList<IDiscriminatorValueRange> DiscriminatorValueRanges { get; }
        new bool IsOptional { get; set; }
        new bool IsProperty { get; set; }
        new bool IsDelimiter { get; set; }
        /// <summary>
        /// RelativeBitOffset, Bitcount and RawBitcount are all uint, so offsets and widths are
        /// never negative.
        /// </summary>
        new uint RelativeBitOffset { get; set; }
        new uint Bitcount { get; set; }
        new uint RawBitcount { get; set; }
        new IEditableObjectList<IProviderSpecificInfo> AdditionalInfo { get; }
        /// <summary>
        /// MappedCOs links a field to communication objects, while ICOPDUMapping.DataTypeField
        /// points the other way. The two directions are separate members.
        /// </summary>
        new IEditableObjectList<ICommunicationObject> MappedCOs { get; }
        /// <summary>
        /// This method is declared beside the settable DataType and takes the same
        /// ISemanticDataType argument, so callers have two declared ways to assign the field's
        /// type.
        /// </summary>
        void ChangeDataType(ISemanticDataType value);
    }

    public partial interface IDataTypeProperty : ZenraRo.FunctionBus.IDataTypeProperty, IFunctionBusObject
    {
        new ISemanticDataType DataType { get; set; }
        /// <summary>
        /// A property carries both a composite Parent and a Class reference. Because IClass derives
        /// from ICompositeDataType, the same object could fill both.
        /// </summary>
        new ICompositeDataType Parent { get; set; }
        new IClass Class { get; set; }
        /// <summary>
        /// HasGetter, HasSetter and HasNotification are plain flags. GetterPrototype and
        /// SetterPrototype are set separately, and no link between a flag and its prototype is
        /// declared here.
        /// </summary>
        new bool HasGetter { get; set; }
        new bool HasSetter { get; set; }
        new bool HasNotification { get; set; }
        new IFunctionPrototype GetterPrototype { get; set; }
        new IFunctionPrototype SetterPrototype { get; set; }
    }

    public partial interface ICompositeDataType : ZenraRo.FunctionBus.ICompositeDataType, IDataType
    {
        /// <summary>
        /// The Fields list has no setter. AddField is the declared route for adding an entry.
        /// </summary>
        new IEditableObjectList<IDataTypeField> Fields { get; }
        /// <summary>
        /// Byte counts and bit counts, each with a Raw counterpart, are four independent uint
        /// setters. No relation such as bits equalling eight times bytes is declared.
        /// </summary>
        new uint Bytecount { get; set; }
        new uint RawBytecount { get; set; }
        new uint Bitcount { get; set; }
        new uint RawBitcount { get; set; }
        void AddField(IDataTypeField item);
    }

    public partial interface IUnionDataType : ZenraRo.FunctionBus.IUnionDataType, ICompositeDataType
    {
    }

    public partial interface IStructDataType : ZenraRo.FunctionBus.IStructDataType, ICompositeDataType
    {
    }

    public partial interface IParameter : ZenraRo.FunctionBus.IParameter, IFunctionBusObject
    {
        new ISemanticDataType DataType { get; set; }
        new ParameterDirection Direction { get; set; }
        new bool IsOptional { get; set; }
    }

    public partial interface IFunctionPrototype : ZenraRo.FunctionBus.IFunctionPrototype, IDataType
    {
        new ISemanticDataType Result { get; set; }
        /// <summary>
        /// Unlike the composite types, this interface declares no Add method for Parameters, so
        /// entries are added through the list object itself.
        /// </summary>
        new IEditableObjectList<IParameter> Parameters { get; }
        new bool IsOneWay { get; set; }
    }

    public partial interface IMethod : ZenraRo.FunctionBus.IMethod, IFunctionBusObject
    {
        new IClass Class { get; set; }
        /// <summary>
        /// The prototype is an IFunctionPrototype. Since that derives from IDataType, a method's
        /// signature is itself a data type.
        /// </summary>
        new IFunctionPrototype Prototype { get; set; }
        new IEditableObjectList<IProviderSpecificInfo> AdditionalInfo { get; }
    }

    public partial interface ISignalGroupDefinition : ZenraRo.FunctionBus.ISignalGroupDefinition, ICompositeDataType
    {
        new IPDUDefinition PDUDefinition { get; set; }
        /// <summary>
        /// A signal group definition inherits the Fields list from ICompositeDataType and also
        /// declares Elements. These are two separate lists of IDataTypeField.
        /// </summary>
        new IEditableObjectList<IDataTypeField> Elements { get; }
    }

    public partial interface IPDUDefinition : ZenraRo.FunctionBus.IPDUDefinition, ICompositeDataType
    {
        /// <summary>
        /// A PDU definition keeps its SignalGroups and its own Elements as separate lists, as well
        /// as the Fields list inherited from ICompositeDataType.
        /// </summary>
        new IEditableObjectList<ISignalGroupDefinition> SignalGroups { get; }
        new IEditableObjectList<IDataTypeField> Elements { get; }
    }

    public partial interface IMemberPDU : ZenraRo.FunctionBus.IMemberPDU, IFunctionBusObject
    {
        new IClass Class { get; set; }
        new IPDUDefinition Definition { get; set; }
        new IEditableObjectList<IProviderSpecificInfo> AdditionalInfo { get; }
        /// <summary>
        /// ChangeClass and ChangeDefinition are declared beside the settable Class and Definition
        /// properties, which remain available.
        /// </summary>
        void ChangeClass(IClass value);
        void ChangeDefinition(IPDUDefinition value);
    }

    public partial interface IClass : ZenraRo.FunctionBus.IClass, ICompositeDataType
    {
        new ClassType Type { get; set; }
        /// <summary>
        /// Methods, PDUs and Properties are fixed list instances. AddMethod and AddPropertie are
        /// declared for two of them, and PDUs has no Add method here.
        /// </summary>
        new IEditableObjectList<IMethod> Methods { get; }
        new IEditableObjectList<IMemberPDU> PDUs { get; }
        new IEditableObjectList<IDataTypeProperty> Properties { get; }
        void AddMethod(IMethod item);
        void AddPropertie(IDataTypeProperty item);
    }

    public partial interface IEncoding : ZenraRo.FunctionBus.IEncoding
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// The bounds are Variant values, so their type can differ from one encoding to the next.
        /// Nothing here orders them.
        /// </summary>
        new Variant LowerBound { get; set; }
        new Variant UpperBound { get; set; }
    }

    public partial interface ITextualEncoding : ZenraRo.FunctionBus.ITextualEncoding, IEncoding
    {
        /// <summary>
        /// TextualValue and DisplayValue are two separate strings for the same encoding entry.
        /// </summary>
        new string TextualValue { get; set; }
        new string DisplayValue { get; set; }
    }

    public partial interface ITextualEncodings : ZenraRo.FunctionBus.ITextualEncodings, IFunctionBusObject
    {
        /// <summary>
        /// The encodings list cannot be replaced, only added to through AddEncoding or edited as a
        /// list.
        /// </summary>
        new IEditableObjectList<ITextualEncoding> Encodings { get; }
        void AddEncoding(ITextualEncoding item);
    }

    public partial interface ILinearEncoding : ZenraRo.FunctionBus.ILinearEncoding, IEncoding
    {
        /// <summary>
        /// Factor and Offset are doubles and Unit is free text. No formula joining them is declared
        /// in this interface.
        /// </summary>
        new double Factor { get; set; }
        new double Offset { get; set; }
        new string Unit { get; set; }
    }

    public partial interface ILinearEncodings : ZenraRo.FunctionBus.ILinearEncodings, IFunctionBusObject
    {
        new IEditableObjectList<ILinearEncoding> Encodings { get; }
        void AddEncoding(ILinearEncoding item);
    }

    public partial interface IEncodings : ZenraRo.FunctionBus.IEncodings
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// An IEncodings object holds one linear and one textual encoding set as single settable
        /// references, not as lists.
        /// </summary>
        new ILinearEncodings LinearEncodings { get; set; }
        new ITextualEncodings TextualEncodings { get; set; }
    }

    public partial interface IBitFieldElement : ZenraRo.FunctionBus.IBitFieldElement
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// Value and Mask are independent unsigned 64-bit values, each paired with its own text and
        /// display strings.
        /// </summary>
        new ulong Value { get; set; }
        new ulong Mask { get; set; }
        new string TextualValue { get; set; }
        new string DisplayValue { get; set; }
    }

    public partial interface INumericProperties : ZenraRo.FunctionBus.INumericProperties
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// MinValue and MaxValue are Variant, so their type follows the data type being described.
        /// </summary>
        new Variant MinValue { get; set; }
        new Variant MaxValue { get; set; }
        new bool IsBoolean { get; set; }
        /// <summary>
        /// Two separate encoding sets are kept: RawToPhysEncodings and ImplToPhysEncodings. Either
        /// one can be assigned on its own.
        /// </summary>
        new IEncodings RawToPhysEncodings { get; set; }
        new IEncodings ImplToPhysEncodings { get; set; }
        new IEditableObjectList<IBitFieldElement> BitFieldElements { get; }
    }

    public partial interface ISemanticDataType : ZenraRo.FunctionBus.ISemanticDataType
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// DataType, RawValueDataType and PhysValueDataType are three separate IDataType
        /// references.
        /// </summary>
        new IDataType DataType { get; set; }
        new IDataType RawValueDataType { get; set; }
        new IDataType PhysValueDataType { get; set; }
        new INumericProperties NumericProperties { get; set; }
        /// <summary>
        /// ChangeDataType and ChangeRawValueDataType each pair with a settable property.
        /// PhysValueDataType has no matching Change method.
        /// </summary>
        void ChangeDataType(IDataType value);
        void ChangeRawValueDataType(IDataType value);
    }

    public partial interface IProviderSpecificInfo : ZenraRo.FunctionBus.IProviderSpecificInfo
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// ProviderType and Creator share the DefinitionProvider type but are set separately.
        /// </summary>
        new DefinitionProvider ProviderType { get; set; }
        new DefinitionProvider Creator { get; set; }
        /// <summary>
        /// Part refers to the editing ILibraryPart, which carries its own FilePath and PartContent.
        /// </summary>
        new ILibraryPart Part { get; set; }
    }

    public partial interface IFunctionalEndPoint : ZenraRo.FunctionBus.IFunctionalEndPoint, IFunctionBusObject
    {
        new ICommunicationObject CommunicationObject { get; set; }
        new FEPState State { get; set; }
        new DefinitionProvider Provider { get; set; }
        new bool IsInTool { get; set; }
        new bool IsActive { get; set; }
        new bool IsSourceFEP { get; set; }
        new uint FEPIndex { get; set; }
        /// <summary>
        /// ParentFEP has the same type as this interface, so end points can form a tree. The type
        /// alone does not prevent an end point naming itself.
        /// </summary>
        new IFunctionalEndPoint ParentFEP { get; set; }
        /// <summary>
        /// Participants and AdditionalInfo are fixed list instances, with AddParticipant and
        /// AddAdditionalInfo declared for them.
        /// </summary>
        new IEditableObjectList<IParticipant> Participants { get; }
        new IEditableObjectList<IProviderSpecificInfo> AdditionalInfo { get; }
        void AddParticipant(IParticipant item);
        void AddAdditionalInfo(IProviderSpecificInfo item);
        /// <summary>
        /// ChangeState is declared beside the settable State property, and both take an FEPState.
        /// </summary>
        void ChangeState(FEPState value);
    }

    public partial interface IPDUFEP : ZenraRo.FunctionBus.IPDUFEP, IFunctionalEndPoint
    {
        new ISemanticDataType DataType { get; set; }
        new ValueRepresentation SignalTxValueRepresentation { get; set; }
        /// <summary>
        /// Unlike the neighbouring members, this one has no new modifier, so it is not marked as
        /// hiding an inherited member. It sits beside the hiding SignalTxValueRepresentation.
        /// </summary>
        ValueRepresentation EffectiveSignalTxValueRepresentation { get; set; }
        new IEditableObjectList<IInitialValue> InitialValues { get; }
    }

    public partial interface IServiceFEP : ZenraRo.FunctionBus.IServiceFEP, IFunctionalEndPoint
    {
        new ValueRepresentation InParamsValueRepresentation { get; set; }
        new ValueRepresentation OutParamsValueRepresentation { get; set; }
        new ValueRepresentation DefaultParamsValueRepresentation { get; set; }
        new ValueRepresentation TxValueRepresentation { get; set; }
        /// <summary>
        /// The three SD flags on a service end point are independent booleans.
        /// </summary>
        new bool SDModelActive { get; set; }
        new bool SDModelProvideServiceAtMeasurementStart { get; set; }
        new bool InheritSDModelParameters { get; set; }
    }

    public partial interface IClientServerModelData : ZenraRo.FunctionBus.IClientServerModelData
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// Client and server sides are both IServiceFEP, so the type does not distinguish the two
        /// roles. Only the property used does.
        /// </summary>
        new IServiceFEP ClientFEP { get; set; }
        new IServiceFEP ServerFEP { get; set; }
        new bool SDModelActive { get; set; }
        new bool SDModelRequestServiceAtMeasurementStart { get; set; }
        new IEditableObjectList<IProviderSpecificInfo> AdditionalInfo { get; }
    }

    public partial interface IFieldFEP : ZenraRo.FunctionBus.IFieldFEP, IFunctionalEndPoint
    {
        new ValueRepresentation InParamsValueRepresentation { get; set; }
        new ValueRepresentation OutParamsValueRepresentation { get; set; }
        new ValueRepresentation DefaultParamsValueRepresentation { get; set; }
        new ValueRepresentation TxValueRepresentation { get; set; }
        /// <summary>
        /// Each Effective member is declared without new, next to the hiding member of the same
        /// base name. For example, EffectiveInParamsValueRepresentation sits next to
        /// InParamsValueRepresentation.
        /// </summary>
        ValueRepresentation EffectiveInParamsValueRepresentation { get; set; }
        ValueRepresentation EffectiveOutParamsValueRepresentation { get; set; }
        ValueRepresentation EffectiveDefaultParamsValueRepresentation { get; set; }
        ValueRepresentation EffectiveTxValueRepresentation { get; set; }
        new IEditableObjectList<IInitialValue> InitialValues { get; }
    }

    public partial interface ISignalFEP : ZenraRo.FunctionBus.ISignalFEP, IFunctionalEndPoint
    {
        new ISemanticDataType DataType { get; set; }
        new ValueRepresentation TxValueRepresentation { get; set; }
        /// <summary>
        /// This is the only Effective member on a signal end point, and it pairs with
        /// TxValueRepresentation.
        /// </summary>
        ValueRepresentation EffectiveTxValueRepresentation { get; set; }
        new IEditableObjectList<IInitialValue> InitialValues { get; }
    }

    public partial interface IFunctionFEP : ZenraRo.FunctionBus.IFunctionFEP, IFunctionalEndPoint
    {
        new IFunctionPrototype Prototype { get; set; }
        new ValueRepresentation InParamsValueRepresentation { get; set; }
        new ValueRepresentation OutParamsValueRepresentation { get; set; }
        new ValueRepresentation DefaultParamsValueRepresentation { get; set; }
        ValueRepresentation EffectiveInParamsValueRepresentation { get; set; }
        ValueRepresentation EffectiveOutParamsValueRepresentation { get; set; }
        ValueRepresentation EffectiveDefaultParamsValueRepresentation { get; set; }
        /// <summary>
        /// Function end points keep their start values in InitialDefaultValues, whereas the signal,
        /// field and PDU end points use InitialValues.
        /// </summary>
        new IEditableObjectList<IInitialValue> InitialDefaultValues { get; }
    }

    public partial interface IAbstractTiming : ZenraRo.FunctionBus.IAbstractTiming, IFunctionBusObject
    {
        /// <summary>
        /// CycleTime, MinimumDelay and CyclicStartDelay are unsigned 64-bit values, so none of them
        /// can be negative.
        /// </summary>
        new ulong CycleTime { get; set; }
        new ulong MinimumDelay { get; set; }
        new ulong CyclicStartDelay { get; set; }
    }

    public partial interface ISimpleTiming : ZenraRo.FunctionBus.ISimpleTiming, IAbstractTiming
    {
    }

    public partial interface ITimingCondition : ZenraRo.FunctionBus.ITimingCondition
    {
        /// <summary>
        /// Timing conditions do not derive from IFunctionBusObject, so they declare Id and Path
        /// directly.
        /// </summary>
        new ulong Id { get; set; }
        new string Path { get; set; }
    }

    public partial interface ITransmissionModeCondition : ZenraRo.FunctionBus.ITransmissionModeCondition, ITimingCondition
    {
        new string Signal { get; set; }
        new DataFilterTypeEnum DataFilterType { get; set; }
        /// <summary>
        /// Mask, Max, Min and X are signed long, while Offset and Period are unsigned. Only the
        /// former can hold negative values.
        /// </summary>
        new long Mask { get; set; }
        new long Max { get; set; }
        new long Min { get; set; }
        new ulong Offset { get; set; }
        new ulong Period { get; set; }
        new long X { get; set; }
    }

    public partial interface ITimingTimeRange : ZenraRo.FunctionBus.ITimingTimeRange
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        new ulong Value { get; set; }
        /// <summary>
        /// AbsoluteTolerance is an integer while RelativeTolerance is a double, so the two
        /// tolerances use different number types.
        /// </summary>
        new ulong AbsoluteTolerance { get; set; }
        new double RelativeTolerance { get; set; }
    }

    public partial interface ICyclicTiming : ZenraRo.FunctionBus.ICyclicTiming
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// Offset and Period are each a full ITimingTimeRange, with its own value and tolerances,
        /// not a bare number.
        /// </summary>
        new ITimingTimeRange Offset { get; set; }
        new ITimingTimeRange Period { get; set; }
    }

    public partial interface IEventControlledTiming : ZenraRo.FunctionBus.IEventControlledTiming
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        new ITimingTimeRange Period { get; set; }
        /// <summary>
        /// NumberOfRepetitions is a uint, so zero is a valid setting.
        /// </summary>
        new uint NumberOfRepetitions { get; set; }
    }

    public partial interface ITransmissionModeTiming : ZenraRo.FunctionBus.ITransmissionModeTiming
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        new ICyclicTiming CyclicTiming { get; set; }
        new IEventControlledTiming EventControlledTiming { get; set; }
    }

    public partial interface IPDUTiming : ZenraRo.FunctionBus.IPDUTiming, IAbstractTiming
    {
        /// <summary>
        /// A PDU timing holds two transmission mode timings, one for the true case and one for the
        /// false case, each set independently.
        /// </summary>
        new ITransmissionModeTiming TransmissionModeTrueTiming { get; set; }
        new ITransmissionModeTiming TransmissionModeFalseTiming { get; set; }
    }

    public partial interface ICOTimingMapping : ZenraRo.FunctionBus.ICOTimingMapping
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// The mapping holds a settable Parent while ITimings holds the AllTimings list. The
        /// interface does not tie the two together.
        /// </summary>
        new ITimings Parent { get; set; }
        new IAbstractTiming Timing { get; set; }
        new bool IsActive { get; set; }
        /// <summary>
        /// TimingConditions cannot be replaced. AddTimingCondition is the declared route for adding
        /// to it.
        /// </summary>
        new IEditableObjectList<ITimingCondition> TimingConditions { get; }
        void AddTimingCondition(ITimingCondition item);
    }

    public partial interface ITimings : ZenraRo.FunctionBus.ITimings
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// The timings object points back to its communication object, and
        /// ICommunicationObject.Timings points forward. These are two independent setters.
        /// </summary>
        new ICommunicationObject CommunicationObject { get; set; }
        new IEditableObjectList<ICOTimingMapping> AllTimings { get; }
    }

    public partial interface ICommunicationObject : ZenraRo.FunctionBus.ICommunicationObject, IFunctionBusObject
    {
        new COUsageType UsageType { get; set; }
        new COCommunicationType CommunicationType { get; set; }
        new DefinitionProvider Provider { get; set; }
        new bool HasDynamicFEPs { get; set; }
        new COType ObjectType { get; set; }
        /// <summary>
        /// ParentCO has the same type as this interface, so communication objects can nest. The
        /// type alone allows a self reference.
        /// </summary>
        new ICommunicationObject ParentCO { get; set; }
        new bool IsServiceOriented { get; set; }
        new IEditableObjectList<IProviderSpecificInfo> AdditionalInfo { get; }
        /// <summary>
        /// SourceFEPs and TargetFEPs, like SourcePorts and TargetPorts, are fixed list instances
        /// with no Add methods declared here.
        /// </summary>
        new IEditableObjectList<IFunctionalEndPoint> SourceFEPs { get; }
        new IEditableObjectList<IFunctionalEndPoint> TargetFEPs { get; }
        new ITimings Timings { get; set; }
        new IBindings Bindings { get; set; }
        new IEditableObjectList<IPort> SourcePorts { get; }
        new IEditableObjectList<IPort> TargetPorts { get; }
    }

    public partial interface IPort : ZenraRo.FunctionBus.IPort, IFunctionBusObject
    {
        new uint PortIndex { get; set; }
        new bool IsCollectionPort { get; set; }
        new bool IsSourcePort { get; set; }
        new bool HasValueEntity { get; set; }
        new IClientServerModelData ClientServerModelData { get; set; }
        new ICommunicationObject CommunicationObject { get; set; }
        new IFunctionalEndPoint SourceFEP { get; set; }
        new IFunctionalEndPoint TargetFEP { get; set; }
        /// <summary>
        /// OppositePort is a single settable reference. Nothing here makes the opposite port point
        /// back.
        /// </summary>
        new IPort OppositePort { get; set; }
        new DefinitionProvider ProviderType { get; set; }
    }

    public partial interface ILibraryPart : ZenraRo.FunctionBus.ILibraryPart, IFunctionBusObject
    {
        new string FilePath { get; set; }
        new string PartContent { get; set; }
        /// <summary>
        /// Version is a uint, so it is never negative.
        /// </summary>
        new uint Version { get; set; }
        new DefinitionProvider ProviderType { get; set; }
        /// <summary>
        /// SkipValidation is a plain settable flag on the part.
        /// </summary>
        new bool SkipValidation { get; set; }
        new string OriginSourceID { get; set; }
    }

    public partial interface IBindings : ZenraRo.FunctionBus.IBindings
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        new ICommunicationObject CommunicationObject { get; set; }
        /// <summary>
        /// AllBindings has no setter, and AddToAllBindings is the declared route for adding to it.
        /// </summary>
        new IEditableObjectList<IBinding> AllBindings { get; }
        void AddToAllBindings(IBinding item);
    }

    public partial interface IBinding : ZenraRo.FunctionBus.IBinding
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// Each binding points to its owning IBindings and also directly to a CommunicationObject,
        /// and both are settable independently.
        /// </summary>
        new IBindings Bindings { get; set; }
        new ICommunicationObject CommunicationObject { get; set; }
        new ILibraryPart Part { get; set; }
        new DefinitionProvider Provider { get; set; }
        new BindingType Type { get; set; }
        new IFunctionalEndPoint SourceFEP { get; set; }
        new IFunctionalEndPoint TargetFEP { get; set; }
        new bool IsActive { get; set; }
        new bool IsCallReturnBinding { get; set; }
        /// <summary>
        /// Unlike most objects here, a binding holds a single IProviderSpecificInfo rather than a
        /// list of them.
        /// </summary>
        new IProviderSpecificInfo AdditionalInfo { get; set; }
    }

    public partial interface IInitialValue : ZenraRo.FunctionBus.IInitialValue
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// MemberPath is a string naming the member the value applies to. The Value is a Variant,
        /// so its type can vary from entry to entry.
        /// </summary>
        new string MemberPath { get; set; }
        new Variant Value { get; set; }
    }

    public partial interface ISignalGroup : ZenraRo.FunctionBus.ISignalGroup, IFunctionBusObject
    {
        new IPDU PDU { get; set; }
        new ISignalGroupDefinition Definition { get; set; }
        /// <summary>
        /// A signal group holds a Definition and a separate DataType. Definition also has
        /// ChangeDefinition declared beside its setter.
        /// </summary>
        new IDataType DataType { get; set; }
        void ChangeDefinition(ISignalGroupDefinition value);
    }

    public partial interface IPDU : ZenraRo.FunctionBus.IPDU, ICommunicationObject
    {
        new ISemanticDataType DataType { get; set; }
        new bool IsBindingOnly { get; set; }
        new ValueRepresentation SignalTxValueRepresentation { get; set; }
        /// <summary>
        /// This Effective member has no new modifier and sits next to the hiding
        /// SignalTxValueRepresentation.
        /// </summary>
        ValueRepresentation EffectiveSignalTxValueRepresentation { get; set; }
        new IEditableObjectList<IInitialValue> InitialValues { get; }
        /// <summary>
        /// SignalGroups, MappedCOs and Elements are fixed lists. Add methods are declared for the
        /// first two, and Elements has none here.
        /// </summary>
        new IEditableObjectList<ISignalGroup> SignalGroups { get; }
        new IEditableObjectList<ICOPDUMapping> MappedCOs { get; }
        new IEditableObjectList<IDataTypeField> Elements { get; }
        void AddSignalGroup(ISignalGroup item);
        void AddMappedCO(ICOPDUMapping item);
        /// <summary>
        /// This AddAdditionalInfo fills the AdditionalInfo list inherited from
        /// ICommunicationObject.
        /// </summary>
        void AddAdditionalInfo(IProviderSpecificInfo item);
    }

    public partial interface IFEPMapping : ZenraRo.FunctionBus.IFEPMapping
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// A FEP mapping is an unordered pair in type terms: both ends are IFunctionalEndPoint and
        /// nothing else marks a direction.
        /// </summary>
        new IFunctionalEndPoint FirstFEP { get; set; }
        new IFunctionalEndPoint SecondFEP { get; set; }
    }

    public partial interface ICOPDUMapping : ZenraRo.FunctionBus.ICOPDUMapping, IFunctionBusObject
    {
        new ICommunicationObject CommunicationObject { get; set; }
        new IPDU PDU { get; set; }
        /// <summary>
        /// The mapping links a communication object, a PDU and one field of that PDU's data through
        /// three independent setters.
        /// </summary>
        new IDataTypeField DataTypeField { get; set; }
        new DefinitionProvider Provider { get; set; }
        new IEditableObjectList<IProviderSpecificInfo> AdditionalInfo { get; }
        new IEditableObjectList<IFEPMapping> FEPMappings { get; }
        void AddFEPMapping(IFEPMapping item);
    }

    public partial interface ISignal : ZenraRo.FunctionBus.ISignal, ICommunicationObject
    {
        new ISemanticDataType DataType { get; set; }
        new ValueRepresentation TxValueRepresentation { get; set; }
        new IEditableObjectList<IInitialValue> InitialValues { get; }
        new IEditableObjectList<ICOPDUMapping> PDUMappings { get; }
        new IEditableObjectList<IFEPMapping> FEPMappings { get; }
        /// <summary>
        /// Only PDUMappings has an Add method here, and FEPMappings is changed through its list.
        /// </summary>
        void AddPDUMapping(ICOPDUMapping item);
    }

    public partial interface IFunction : ZenraRo.FunctionBus.IFunction, ICommunicationObject
    {
        new IFunctionPrototype Prototype { get; set; }
        new ValueRepresentation InParamsValueRepresentation { get; set; }
        new ValueRepresentation OutParamsValueRepresentation { get; set; }
        new ValueRepresentation DefaultParamsValueRepresentation { get; set; }
        new IEditableObjectList<IInitialValue> InitialDefaultValues { get; }
        /// <summary>
        /// CallReturnBindings is a separate IBindings from the Bindings inherited from
        /// ICommunicationObject.
        /// </summary>
        new IBindings CallReturnBindings { get; set; }
        /// <summary>
        /// InParamsMapping and OutParamsMapping are single mappings, one for each direction of the
        /// call.
        /// </summary>
        new ICOPDUMapping InParamsMapping { get; set; }
        new ICOPDUMapping OutParamsMapping { get; set; }
    }

    public partial interface ICOField : ZenraRo.FunctionBus.ICOField, ICommunicationObject
    {
        new IDataTypeProperty Property { get; set; }
        new ValueRepresentation InParamsValueRepresentation { get; set; }
        new ValueRepresentation OutParamsValueRepresentation { get; set; }
        new ValueRepresentation DefaultParamsValueRepresentation { get; set; }
        new ValueRepresentation TxValueRepresentation { get; set; }
        /// <summary>
        /// A field object refers to three other communication objects: a Signal for notification,
        /// and Getter and Setter functions. Each is set independently.
        /// </summary>
        new ISignal Signal { get; set; }
        new IFunction Getter { get; set; }
        new IFunction Setter { get; set; }
        new IEditableObjectList<IInitialValue> InitialValues { get; }
    }

    public partial interface IService : ZenraRo.FunctionBus.IService, ICommunicationObject
    {
        new IClass Interface { get; set; }
        new ValueRepresentation InParamsValueRepresentation { get; set; }
        new ValueRepresentation OutParamsValueRepresentation { get; set; }
        new ValueRepresentation DefaultParamsValueRepresentation { get; set; }
        new ValueRepresentation TxValueRepresentation { get; set; }
        /// <summary>
        /// The four SD flags here are separate booleans for server models and client-server models.
        /// </summary>
        new bool SDServerModelsActive { get; set; }
        new bool SDServerModelsProvideServiceAtMeasurementStart { get; set; }
        new bool SDClientServerModelsActive { get; set; }
        new bool SDClientServerModelsRequestServiceAtMeasurementStart { get; set; }
        /// <summary>
        /// Events, Fields, Methods and PDUs each have an Add method. ClientServerModelData has none
        /// and is changed through its list.
        /// </summary>
        new IEditableObjectList<ISignal> Events { get; }
        new IEditableObjectList<ICOField> Fields { get; }
        new IEditableObjectList<IFunction> Methods { get; }
        new IEditableObjectList<IPDU> PDUs { get; }
        new IEditableObjectList<IClientServerModelData> ClientServerModelData { get; }
        void AddEvent(ISignal item);
        void AddField(ICOField item);
        void AddMethod(IFunction item);
        void AddPDU(IPDU item);
    }

    public partial interface IParticipant : ZenraRo.FunctionBus.IParticipant, IFunctionBusObject
    {
        /// <summary>
        /// Parent and ParentNamespace are both settable, so a participant can name a parent
        /// participant, a namespace, or both.
        /// </summary>
        new IParticipant Parent { get; set; }
        new INamespace ParentNamespace { get; set; }
        new DefinitionProvider Provider { get; set; }
        new bool IsUsableInAPIs { get; set; }
        new IEditableObjectList<IFunctionalEndPoint> AssignedFEPs { get; }
        new IEditableObjectList<IParticipant> SubParticipants { get; }
        new IEditableObjectList<IProviderSpecificInfo> AdditionalInfo { get; }
        /// <summary>
        /// Only removal is declared for SubParticipants, so additions go through the list itself.
        /// </summary>
        void RemoveSubParticipant(IParticipant item);
    }

    public partial interface INamespace : ZenraRo.FunctionBus.INamespace, IFunctionBusObject
    {
        new ILibraryPart Part { get; set; }
        /// <summary>
        /// ParentNamespace and the parent's Subnamespaces list are separate members.
        /// AddSubnamespace is declared on the parent side.
        /// </summary>
        new INamespace ParentNamespace { get; set; }
        new IEditableObjectList<ICommunicationObject> CommunicationObjects { get; }
        new IEditableObjectList<INamespace> Subnamespaces { get; }
        new IEditableObjectList<IDataType> DataTypes { get; }
        new IEditableObjectList<IAbstractTiming> Timings { get; }
        /// <summary>
        /// LinearEncodings and TextualEncodings have no Add methods here, unlike the other
        /// namespace lists.
        /// </summary>
        new IEditableObjectList<ILinearEncodings> LinearEncodings { get; }
        new IEditableObjectList<ITextualEncodings> TextualEncodings { get; }
        new IEditableObjectList<IParticipant> Participants { get; }
        void AddCommunicationObject(ICommunicationObject item);
        void AddDataType(IDataType item);
        void AddParticipant(IParticipant item);
        void AddSubnamespace(INamespace item);
        void AddTiming(IAbstractTiming item);
        /// <summary>
        /// ChangePart is declared beside the settable Part property.
        /// </summary>
        void ChangePart(ILibraryPart value);
    }

    public partial interface IStateDataTypes : ZenraRo.FunctionBus.IStateDataTypes
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// Each service and subscription state type is a settable ISemanticDataType, so it can be
        /// swapped without touching the others.
        /// </summary>
        new ISemanticDataType ClientSideServiceState { get; set; }
        new ISemanticDataType ServerSideServiceState { get; set; }
        new ISemanticDataType ServerSideConnectionState { get; set; }
        new ISemanticDataType ClientSideEventSubscriptionState { get; set; }
        new ISemanticDataType ServerSideEventSubscriptionState { get; set; }
    }

    public partial interface IVSIMDataTypes : ZenraRo.FunctionBus.IVSIMDataTypes
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        new ISemanticDataType SimulatorMode { get; set; }
        new ISemanticDataType ReturnDelay { get; set; }
        new ISemanticDataType InOutBehavior { get; set; }
    }

    public partial interface IProviderApiVersion : ZenraRo.FunctionBus.IProviderApiVersion
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        new DefinitionProvider Provider { get; set; }
        /// <summary>
        /// ApiVersion is a uint tied to one DefinitionProvider per entry.
        /// </summary>
        new uint ApiVersion { get; set; }
    }

    public partial interface IPredefinedDataTypes : ZenraRo.FunctionBus.IPredefinedDataTypes, IFunctionBusObject
    {
    }

    public partial interface IFunctionBusLibrary : ZenraRo.FunctionBus.IFunctionBusLibrary
    {
        new ulong Id { get; set; }
        new string Path { get; set; }
        /// <summary>
        /// The library Version is a uint, separate from the Version of each ILibraryPart.
        /// </summary>
        new uint Version { get; set; }
        new IEditableObjectList<INamespace> Namespaces { get; }
        new IEditableObjectList<IBinding> Bindings { get; }
        new IEditableObjectList<IProviderSpecificInfo> ProviderInfo { get; }
        new IEditableObjectList<ILibraryPart> Parts { get; }
        new IStateDataTypes StateDataTypes { get; set; }
        new IVSIMDataTypes VSIMDataTypes { get; set; }
        new IPredefinedDataTypes PredefinedDataTypeFactory { get; set; }
        /// <summary>
        /// AddNamespace, AddProviderInfo and RemoveProviderInfo are the only list methods declared
        /// on the library. The other lists are reached through their list objects.
        /// </summary>
        void AddNamespace(INamespace item);
        void AddProviderInfo(IProviderSpecificInfo item);
        /// <summary>
        /// These library-wide lists repeat kinds of objects also held per namespace, such as
        /// CommunicationObjects, DataTypes and Timings. Here they are read-only properties on the
        /// library.
        /// </summary>
        new IEditableObjectList<ICommunicationObject> CommunicationObjects { get; }
        new IEditableObjectList<INamespace> AllNamespaces { get; }
        new IEditableObjectList<IDataType> DataTypes { get; }
        new IEditableObjectList<IAbstractTiming> Timings { get; }
        new IEditableObjectList<IPort> Ports { get; }
        new IEditableObjectList<IFunctionalEndPoint> FunctionalEndPoints { get; }
        new IEditableObjectList<ITextualEncodings> TextualEncodings { get; }
        new IEditableObjectList<ILinearEncodings> LinearEncodings { get; }
        new IEditableObjectList<IParticipant> Participants { get; }
        /// <summary>
        /// OpenInfoString is free text with a setter.
        /// </summary>
        new string OpenInfoString { get; set; }
        /// <summary>
        /// IsLibraryEmpty is a settable flag. This interface does not derive it from the list
        /// contents.
        /// </summary>
        new bool IsLibraryEmpty { get; set; }
        void RemoveProviderInfo(IProviderSpecificInfo item);
    }

}
