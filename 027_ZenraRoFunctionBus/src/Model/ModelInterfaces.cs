// Function Bus core model, written by tools/gen_model.py from tools/model.spec.
namespace ZenraRo.FunctionBus
{
    public partial interface IFBModelObject
    {
        /// <summary>
        /// Every interface below inherits this unsigned 64-bit Id and string Path, either directly
        /// or through IFunctionBusObject, so any model object can be handled through IFBModelObject
        /// alone.
        /// </summary>
        ulong Id { get; }
        string Path { get; }
    }

    public partial interface IFunctionBusObject : IFBModelObject
    {
        /// <summary>
        /// Name, Comment, Namespace and IsHidden come with every IFunctionBusObject. INamespace
        /// itself derives from it, so a namespace reports a Namespace member as well as its own
        /// ParentNamespace.
        /// </summary>
        string Name { get; }
        string Comment { get; }
        INamespace Namespace { get; }
        bool IsHidden { get; }
    }

    public partial interface IDataType : IFunctionBusObject
    {
        /// <summary>
        /// TypeTag is a DataTypeType value carried by every data type, beside whatever derived
        /// interface the object also implements.
        /// </summary>
        DataTypeType TypeTag { get; }
        bool HasFixedBinaryLayout { get; }
        bool HasMotorolaByteOrder { get; }
    }

    public partial interface IVoidDataType : IDataType
    {
    }

    public partial interface ISimpleDataType : IDataType
    {
        /// <summary>
        /// This is spelled BitCount, while IDataTypeField and ICompositeDataType spell theirs
        /// Bitcount. They are separate members, so code must use the spelling of the interface it
        /// reads.
        /// </summary>
        uint BitCount { get; }
    }

    public partial interface IIntegerDataType : ISimpleDataType
    {
        bool IsSigned { get; }
    }

    public partial interface IFloatDataType : ISimpleDataType
    {
    }

    public partial interface IStringDataType : ISimpleDataType
    {
        StringEncoding Encoding { get; }
        /// <summary>
        /// IStringDataType and IArrayDataType each declare their own MaxLength. Neither interface
        /// derives from the other, so the two members are unrelated.
        /// </summary>
        uint MaxLength { get; }
    }

    public partial interface IArrayDataType : IDataType
    {
        /// <summary>
        /// Array elements, map keys and map values are typed as ISemanticDataType, not IDataType.
        /// Each therefore brings its own raw type, physical type and numeric properties as well as
        /// the plain data type.
        /// </summary>
        ISemanticDataType BaseType { get; }
        uint MaxLength { get; }
        uint MinLength { get; }
        bool HasFixedLength { get; }
    }

    public partial interface IMapDataType : IDataType
    {
        ISemanticDataType KeyType { get; }
        ISemanticDataType ValueType { get; }
        uint InitialCapacity { get; }
        uint MaximumCapacity { get; }
    }

    public partial interface IDiscriminatorValueRange : IFBModelObject
    {
        /// <summary>
        /// Both bounds are unsigned 64-bit values, so a range cannot express a negative
        /// discriminator value.
        /// </summary>
        ulong LowerBound { get; }
        ulong UpperBound { get; }
    }

    public partial interface IDataTypeField : IFunctionBusObject
    {
        ISemanticDataType DataType { get; }
        /// <summary>
        /// Parent leads back to an ICompositeDataType, which in turn exposes a Fields list of
        /// IDataTypeField. Field and composite can therefore be navigated in both directions.
        /// </summary>
        ICompositeDataType Parent { get; }
        IDataTypeField Discriminator { get; }
        /// <summary>
        /// Discriminator refers to another object of this same interface, and
        /// DiscriminatorValueRanges is a list, so one field can be tied to several value ranges of
        /// that other field.
        /// </summary>
        IList<IDiscriminatorValueRange> DiscriminatorValueRanges { get; }
        bool IsOptional { get; }
        bool IsProperty { get; }
        bool IsDelimiter { get; }
        /// <summary>
        /// Offset and both bit counts are unsigned 32-bit values, so none of them can be negative.
        /// </summary>
        uint RelativeBitOffset { get; }
        uint Bitcount { get; }
        uint RawBitcount { get; }
        IList<IProviderSpecificInfo> AdditionalInfo { get; }
        /// <summary>
        /// Here MappedCOs holds ICommunicationObject directly. On IPDU the same name holds
        /// ICOPDUMapping records, so code reading MappedCOs must know which interface it has.
        /// </summary>
        IList<ICommunicationObject> MappedCOs { get; }
    }

    public partial interface IDataTypeProperty : IFunctionBusObject
    {
        ISemanticDataType DataType { get; }
        ICompositeDataType Parent { get; }
        /// <summary>
        /// Besides its composite Parent, a property also names an IClass. Because IClass derives
        /// from ICompositeDataType, both members refer to the same kind of object.
        /// </summary>
        IClass Class { get; }
        bool HasGetter { get; }
        bool HasSetter { get; }
        bool HasNotification { get; }
        /// <summary>
        /// The Has flags and the prototype references are separate members, and nothing in this
        /// interface ties a flag to whether its prototype is set.
        /// </summary>
        IFunctionPrototype GetterPrototype { get; }
        IFunctionPrototype SetterPrototype { get; }
    }

    public partial interface ICompositeDataType : IDataType
    {
        /// <summary>
        /// Unions, structs, signal-group definitions, PDU definitions and classes all derive from
        /// ICompositeDataType, so all five share this Fields list and the four size members.
        /// </summary>
        IList<IDataTypeField> Fields { get; }
        uint Bytecount { get; }
        uint RawBytecount { get; }
        uint Bitcount { get; }
        uint RawBitcount { get; }
    }

    public partial interface IUnionDataType : ICompositeDataType
    {
    }

    public partial interface IStructDataType : ICompositeDataType
    {
    }

    public partial interface IParameter : IFunctionBusObject
    {
        ISemanticDataType DataType { get; }
        /// <summary>
        /// Direction is the only member that separates in, out and other parameters. The parameter
        /// list on IFunctionPrototype holds all of them in one sequence.
        /// </summary>
        ParameterDirection Direction { get; }
        bool IsOptional { get; }
    }

    public partial interface IFunctionPrototype : IDataType
    {
        /// <summary>
        /// IFunctionPrototype derives from IDataType, so a prototype can sit wherever a data type
        /// is expected, for example in a namespace's DataTypes list. Its Result is semantic rather
        /// than plain.
        /// </summary>
        ISemanticDataType Result { get; }
        IList<IParameter> Parameters { get; }
        bool IsOneWay { get; }
    }

    public partial interface IMethod : IFunctionBusObject
    {
        IClass Class { get; }
        IFunctionPrototype Prototype { get; }
        IList<IProviderSpecificInfo> AdditionalInfo { get; }
    }

    public partial interface ISignalGroupDefinition : ICompositeDataType
    {
        /// <summary>
        /// A signal-group definition points up to its IPDUDefinition, and IPDUDefinition lists its
        /// SignalGroups, so the two reference each other. Both also carry an Elements list next to
        /// the inherited Fields.
        /// </summary>
        IPDUDefinition PDUDefinition { get; }
        IList<IDataTypeField> Elements { get; }
    }

    public partial interface IPDUDefinition : ICompositeDataType
    {
        IList<ISignalGroupDefinition> SignalGroups { get; }
        IList<IDataTypeField> Elements { get; }
    }

    public partial interface IMemberPDU : IFunctionBusObject
    {
        IClass Class { get; }
        /// <summary>
        /// A member PDU pairs the owning IClass with an IPDUDefinition, which is itself a composite
        /// data type.
        /// </summary>
        IPDUDefinition Definition { get; }
        IList<IProviderSpecificInfo> AdditionalInfo { get; }
    }

    public partial interface IClass : ICompositeDataType
    {
        /// <summary>
        /// IClass is a composite data type, so alongside Methods, PDUs and Properties it also has
        /// the inherited Fields and size members. Properties uses IObjectList rather than IList.
        /// </summary>
        ClassType Type { get; }
        IList<IMethod> Methods { get; }
        IList<IMemberPDU> PDUs { get; }
        IObjectList<IDataTypeProperty> Properties { get; }
    }

    public partial interface IEncoding : IFBModelObject
    {
        /// <summary>
        /// Encoding bounds are Variant values, so they may hold any VariantType, including Empty.
        /// Variant.Equals treats two bounds of different VariantType as unequal even when their
        /// numbers match.
        /// </summary>
        Variant LowerBound { get; }
        Variant UpperBound { get; }
    }

    public partial interface ITextualEncoding : IEncoding
    {
        string TextualValue { get; }
        string DisplayValue { get; }
    }

    public partial interface ITextualEncodings : IFunctionBusObject
    {
        IList<ITextualEncoding> Encodings { get; }
    }

    public partial interface ILinearEncoding : IEncoding
    {
        double Factor { get; }
        double Offset { get; }
        string Unit { get; }
    }

    public partial interface ILinearEncodings : IFunctionBusObject
    {
        IList<ILinearEncoding> Encodings { get; }
    }

    public partial interface IEncodings : IFBModelObject
    {
        /// <summary>
        /// IEncodings groups one linear and one textual encoding set. INumericProperties holds two
        /// such groups, RawToPhysEncodings and ImplToPhysEncodings.
        /// </summary>
        ILinearEncodings LinearEncodings { get; }
        ITextualEncodings TextualEncodings { get; }
    }

    public partial interface IBitFieldElement : IFBModelObject
    {
        /// <summary>
        /// Value and Mask are both unsigned 64-bit. Each element pairs them with a textual and a
        /// display string.
        /// </summary>
        ulong Value { get; }
        ulong Mask { get; }
        string TextualValue { get; }
        string DisplayValue { get; }
    }

    public partial interface INumericProperties : IFBModelObject
    {
        /// <summary>
        /// Limits are Variants, so reading one through Int64Value or DoubleValue goes through
        /// Convert. A limit stored as a non-numeric string throws FormatException instead of
        /// returning a number.
        /// </summary>
        Variant MinValue { get; }
        Variant MaxValue { get; }
        bool IsBoolean { get; }
        IEncodings RawToPhysEncodings { get; }
        IEncodings ImplToPhysEncodings { get; }
        IList<IBitFieldElement> BitFieldElements { get; }
    }

    public partial interface ISemanticDataType : IFBModelObject
    {
        /// <summary>
        /// A semantic data type bundles three IDataType references with numeric properties. As
        /// separate members, DataType, RawValueDataType and PhysValueDataType can name different
        /// types for the same element.
        /// </summary>
        IDataType DataType { get; }
        IDataType RawValueDataType { get; }
        IDataType PhysValueDataType { get; }
        INumericProperties NumericProperties { get; }
    }

    public partial interface IProviderSpecificInfo : IFBModelObject
    {
        /// <summary>
        /// ProviderType and Creator share the DefinitionProvider type but are separate members, so
        /// the two can hold different providers.
        /// </summary>
        DefinitionProvider ProviderType { get; }
        DefinitionProvider Creator { get; }
        ILibraryPart Part { get; }
    }

    public partial interface IFunctionalEndPoint : IFunctionBusObject
    {
        /// <summary>
        /// CommunicationObject points back to the owner, whose SourceFEPs and TargetFEPs lists hold
        /// end points. IsSourceFEP is a separate flag on the end point itself.
        /// </summary>
        ICommunicationObject CommunicationObject { get; }
        FEPState State { get; }
        DefinitionProvider Provider { get; }
        bool IsInTool { get; }
        bool IsActive { get; }
        bool IsSourceFEP { get; }
        uint FEPIndex { get; }
        /// <summary>
        /// ParentFEP has this same interface type, so end points can form chains.
        /// </summary>
        IFunctionalEndPoint ParentFEP { get; }
        IList<IParticipant> Participants { get; }
        IList<IProviderSpecificInfo> AdditionalInfo { get; }
    }

    public partial interface IPDUFEP : IFunctionalEndPoint
    {
        /// <summary>
        /// Each FEP subtype mirrors the members of a communication-object subtype: IPDUFEP matches
        /// IPDU, ISignalFEP matches ISignal, IFieldFEP matches ICOField, IFunctionFEP matches
        /// IFunction and IServiceFEP matches IService. Each carries its own DataType,
        /// ValueRepresentation and initial-value members.
        /// </summary>
        ISemanticDataType DataType { get; }
        ValueRepresentation SignalTxValueRepresentation { get; }
        IList<IInitialValue> InitialValues { get; }
    }

    public partial interface IServiceFEP : IFunctionalEndPoint
    {
        ValueRepresentation InParamsValueRepresentation { get; }
        ValueRepresentation OutParamsValueRepresentation { get; }
        ValueRepresentation DefaultParamsValueRepresentation { get; }
        ValueRepresentation TxValueRepresentation { get; }
        bool SDModelActive { get; }
        bool SDModelProvideServiceAtMeasurementStart { get; }
        bool InheritSDModelParameters { get; }
    }

    public partial interface IClientServerModelData : IFBModelObject
    {
        /// <summary>
        /// Client-server model data pairs one client IServiceFEP with one server IServiceFEP.
        /// IService keeps a list of these records, and IPort refers to one.
        /// </summary>
        IServiceFEP ClientFEP { get; }
        IServiceFEP ServerFEP { get; }
        bool SDModelActive { get; }
        bool SDModelRequestServiceAtMeasurementStart { get; }
        IList<IProviderSpecificInfo> AdditionalInfo { get; }
    }

    public partial interface IFieldFEP : IFunctionalEndPoint
    {
        ValueRepresentation InParamsValueRepresentation { get; }
        ValueRepresentation OutParamsValueRepresentation { get; }
        ValueRepresentation DefaultParamsValueRepresentation { get; }
        ValueRepresentation TxValueRepresentation { get; }
        IList<IInitialValue> InitialValues { get; }
    }

    public partial interface ISignalFEP : IFunctionalEndPoint
    {
        ISemanticDataType DataType { get; }
        ValueRepresentation TxValueRepresentation { get; }
        IList<IInitialValue> InitialValues { get; }
    }

    public partial interface IFunctionFEP : IFunctionalEndPoint
    {
        IFunctionPrototype Prototype { get; }
        ValueRepresentation InParamsValueRepresentation { get; }
        ValueRepresentation OutParamsValueRepresentation { get; }
        ValueRepresentation DefaultParamsValueRepresentation { get; }
        IList<IInitialValue> InitialDefaultValues { get; }
    }

    public partial interface IAbstractTiming : IFunctionBusObject
    {
        ulong CycleTime { get; }
        ulong MinimumDelay { get; }
        ulong CyclicStartDelay { get; }
    }

    public partial interface ISimpleTiming : IAbstractTiming
    {
    }

    public partial interface ITimingCondition : IFBModelObject
    {
    }

    public partial interface ITransmissionModeCondition : ITimingCondition
    {
        string Signal { get; }
        DataFilterTypeEnum DataFilterType { get; }
        /// <summary>
        /// Mask, Max, Min and X are signed 64-bit values, while Offset and Period are unsigned.
        /// </summary>
        long Mask { get; }
        long Max { get; }
        long Min { get; }
        ulong Offset { get; }
        ulong Period { get; }
        long X { get; }
    }

    public partial interface ITimingTimeRange : IFBModelObject
    {
        ulong Value { get; }
        ulong AbsoluteTolerance { get; }
        /// <summary>
        /// AbsoluteTolerance has the same unsigned type as Value, while RelativeTolerance is a
        /// double.
        /// </summary>
        double RelativeTolerance { get; }
    }

    public partial interface ICyclicTiming : IFBModelObject
    {
        ITimingTimeRange Offset { get; }
        ITimingTimeRange Period { get; }
    }

    public partial interface IEventControlledTiming : IFBModelObject
    {
        ITimingTimeRange Period { get; }
        uint NumberOfRepetitions { get; }
    }

    public partial interface ITransmissionModeTiming : IFBModelObject
    {
        ICyclicTiming CyclicTiming { get; }
        IEventControlledTiming EventControlledTiming { get; }
    }

    public partial interface IPDUTiming : IAbstractTiming
    {
        /// <summary>
        /// A PDU timing extends the abstract timing with two transmission-mode timings. Each of
        /// them has a cyclic part and an event-controlled part whose periods are ITimingTimeRange
        /// values.
        /// </summary>
        ITransmissionModeTiming TransmissionModeTrueTiming { get; }
        ITransmissionModeTiming TransmissionModeFalseTiming { get; }
    }

    public partial interface ICOTimingMapping : IFBModelObject
    {
        /// <summary>
        /// Parent leads to the ITimings whose AllTimings holds mappings, and ITimings points to its
        /// ICommunicationObject. IBindings and IBinding repeat the same owner and back-reference
        /// shape.
        /// </summary>
        ITimings Parent { get; }
        IAbstractTiming Timing { get; }
        bool IsActive { get; }
        IList<ITimingCondition> TimingConditions { get; }
    }

    public partial interface ITimings : IFBModelObject
    {
        ICommunicationObject CommunicationObject { get; }
        IList<ICOTimingMapping> AllTimings { get; }
    }

    public partial interface ICommunicationObject : IFunctionBusObject
    {
        COUsageType UsageType { get; }
        COCommunicationType CommunicationType { get; }
        DefinitionProvider Provider { get; }
        bool HasDynamicFEPs { get; }
        COType ObjectType { get; }
        /// <summary>
        /// ParentCO has this same interface type, so communication objects can form a hierarchy.
        /// </summary>
        ICommunicationObject ParentCO { get; }
        bool IsServiceOriented { get; }
        IList<IProviderSpecificInfo> AdditionalInfo { get; }
        /// <summary>
        /// End points and ports are each split into a source list and a target list, all typed as
        /// IObjectList rather than IList.
        /// </summary>
        IObjectList<IFunctionalEndPoint> SourceFEPs { get; }
        IObjectList<IFunctionalEndPoint> TargetFEPs { get; }
        ITimings Timings { get; }
        IBindings Bindings { get; }
        IObjectList<IPort> SourcePorts { get; }
        IObjectList<IPort> TargetPorts { get; }
    }

    public partial interface IPort : IFunctionBusObject
    {
        uint PortIndex { get; }
        bool IsCollectionPort { get; }
        bool IsSourcePort { get; }
        bool HasValueEntity { get; }
        IClientServerModelData ClientServerModelData { get; }
        ICommunicationObject CommunicationObject { get; }
        IFunctionalEndPoint SourceFEP { get; }
        IFunctionalEndPoint TargetFEP { get; }
        /// <summary>
        /// OppositePort has this same interface type, so two ports can point at each other.
        /// SourceFEP and TargetFEP name the end points on either side.
        /// </summary>
        IPort OppositePort { get; }
        DefinitionProvider ProviderType { get; }
    }

    public partial interface ILibraryPart : IFunctionBusObject
    {
        string FilePath { get; }
        string PartContent { get; }
        uint Version { get; }
        DefinitionProvider ProviderType { get; }
        bool SkipValidation { get; }
        string OriginSourceID { get; }
    }

    public partial interface IBindings : IFBModelObject
    {
        ICommunicationObject CommunicationObject { get; }
        IList<IBinding> AllBindings { get; }
    }

    public partial interface IBinding : IFBModelObject
    {
        /// <summary>
        /// A binding reaches its communication object both directly and through its owning
        /// IBindings. The two members are separate, so nothing here forces them to agree.
        /// </summary>
        IBindings Bindings { get; }
        ICommunicationObject CommunicationObject { get; }
        ILibraryPart Part { get; }
        DefinitionProvider Provider { get; }
        BindingType Type { get; }
        IFunctionalEndPoint SourceFEP { get; }
        IFunctionalEndPoint TargetFEP { get; }
        bool IsActive { get; }
        bool IsCallReturnBinding { get; }
        /// <summary>
        /// Unlike the other interfaces, where AdditionalInfo is a list, a binding holds a single
        /// IProviderSpecificInfo.
        /// </summary>
        IProviderSpecificInfo AdditionalInfo { get; }
    }

    public partial interface IInitialValue : IFBModelObject
    {
        /// <summary>
        /// An initial value pairs a member path string with a Variant. The value keeps its own
        /// VariantType, independent of the target's declared data type.
        /// </summary>
        string MemberPath { get; }
        Variant Value { get; }
    }

    public partial interface ISignalGroup : IFunctionBusObject
    {
        IPDU PDU { get; }
        ISignalGroupDefinition Definition { get; }
        IDataType DataType { get; }
    }

    public partial interface IPDU : ICommunicationObject
    {
        ISemanticDataType DataType { get; }
        bool IsBindingOnly { get; }
        ValueRepresentation SignalTxValueRepresentation { get; }
        IList<IInitialValue> InitialValues { get; }
        IList<ISignalGroup> SignalGroups { get; }
        /// <summary>
        /// IPDU.MappedCOs and ISignal.PDUMappings both hold ICOPDUMapping. That record names the
        /// communication object, the PDU, a data-type field and its FEP mappings, so it links both
        /// sides.
        /// </summary>
        IList<ICOPDUMapping> MappedCOs { get; }
        IList<IDataTypeField> Elements { get; }
    }

    public partial interface IFEPMapping : IFBModelObject
    {
        IFunctionalEndPoint FirstFEP { get; }
        IFunctionalEndPoint SecondFEP { get; }
    }

    public partial interface ICOPDUMapping : IFunctionBusObject
    {
        ICommunicationObject CommunicationObject { get; }
        IPDU PDU { get; }
        IDataTypeField DataTypeField { get; }
        DefinitionProvider Provider { get; }
        IList<IProviderSpecificInfo> AdditionalInfo { get; }
        IList<IFEPMapping> FEPMappings { get; }
    }

    public partial interface ISignal : ICommunicationObject
    {
        ISemanticDataType DataType { get; }
        ValueRepresentation TxValueRepresentation { get; }
        IList<IInitialValue> InitialValues { get; }
        IList<ICOPDUMapping> PDUMappings { get; }
        IList<IFEPMapping> FEPMappings { get; }
    }

    public partial interface IFunction : ICommunicationObject
    {
        IFunctionPrototype Prototype { get; }
        ValueRepresentation InParamsValueRepresentation { get; }
        ValueRepresentation OutParamsValueRepresentation { get; }
        ValueRepresentation DefaultParamsValueRepresentation { get; }
        IList<IInitialValue> InitialDefaultValues { get; }
        /// <summary>
        /// CallReturnBindings is a second IBindings beside the Bindings inherited from
        /// ICommunicationObject. Both lists must be checked to find all bindings of a function.
        /// </summary>
        IBindings CallReturnBindings { get; }
        ICOPDUMapping InParamsMapping { get; }
        ICOPDUMapping OutParamsMapping { get; }
    }

    public partial interface ICOField : ICommunicationObject
    {
        IDataTypeProperty Property { get; }
        ValueRepresentation InParamsValueRepresentation { get; }
        ValueRepresentation OutParamsValueRepresentation { get; }
        ValueRepresentation DefaultParamsValueRepresentation { get; }
        ValueRepresentation TxValueRepresentation { get; }
        /// <summary>
        /// A field communication object is built from one ISignal and two IFunction objects, for
        /// getting and setting, plus the IDataTypeProperty it stands for.
        /// </summary>
        ISignal Signal { get; }
        IFunction Getter { get; }
        IFunction Setter { get; }
        IList<IInitialValue> InitialValues { get; }
    }

    public partial interface IService : ICommunicationObject
    {
        /// <summary>
        /// A service names its IClass interface and lists its events as ISignal, its fields as
        /// ICOField, its methods as IFunction and its PDUs as IPDU.
        /// </summary>
        IClass Interface { get; }
        ValueRepresentation InParamsValueRepresentation { get; }
        ValueRepresentation OutParamsValueRepresentation { get; }
        ValueRepresentation DefaultParamsValueRepresentation { get; }
        ValueRepresentation TxValueRepresentation { get; }
        bool SDServerModelsActive { get; }
        bool SDServerModelsProvideServiceAtMeasurementStart { get; }
        bool SDClientServerModelsActive { get; }
        bool SDClientServerModelsRequestServiceAtMeasurementStart { get; }
        IList<ISignal> Events { get; }
        IList<ICOField> Fields { get; }
        IList<IFunction> Methods { get; }
        IList<IPDU> PDUs { get; }
        IList<IClientServerModelData> ClientServerModelData { get; }
    }

    public partial interface IParticipant : IFunctionBusObject
    {
        /// <summary>
        /// Participants nest through Parent and SubParticipants, and also record a ParentNamespace,
        /// so a participant can be reached from either side.
        /// </summary>
        IParticipant Parent { get; }
        INamespace ParentNamespace { get; }
        DefinitionProvider Provider { get; }
        bool IsUsableInAPIs { get; }
        IList<IFunctionalEndPoint> AssignedFEPs { get; }
        IList<IParticipant> SubParticipants { get; }
        IList<IProviderSpecificInfo> AdditionalInfo { get; }
    }

    public partial interface INamespace : IFunctionBusObject
    {
        ILibraryPart Part { get; }
        INamespace ParentNamespace { get; }
        /// <summary>
        /// A namespace holds its own lists of objects and Subnamespaces. Collecting everything
        /// beneath it means walking the subnamespace tree.
        /// </summary>
        IList<ICommunicationObject> CommunicationObjects { get; }
        IList<INamespace> Subnamespaces { get; }
        IList<IDataType> DataTypes { get; }
        IList<IAbstractTiming> Timings { get; }
        IList<ILinearEncodings> LinearEncodings { get; }
        IList<ITextualEncodings> TextualEncodings { get; }
        IList<IParticipant> Participants { get; }
    }

    public partial interface IStateDataTypes : IFBModelObject
    {
        ISemanticDataType ClientSideServiceState { get; }
        ISemanticDataType ServerSideServiceState { get; }
        ISemanticDataType ServerSideConnectionState { get; }
        ISemanticDataType ClientSideEventSubscriptionState { get; }
        ISemanticDataType ServerSideEventSubscriptionState { get; }
    }

    public partial interface IVSIMDataTypes : IFBModelObject
    {
        ISemanticDataType SimulatorMode { get; }
        ISemanticDataType ReturnDelay { get; }
        ISemanticDataType InOutBehavior { get; }
    }

    public partial interface IProviderApiVersion : IFBModelObject
    {
        DefinitionProvider Provider { get; }
        uint ApiVersion { get; }
    }

    public partial interface IPredefinedDataTypes : IFunctionBusObject
    {
    }

    public partial interface IFunctionBusLibrary : IFBModelObject
    {
        uint Version { get; }
        /// <summary>
        /// The library exposes both Namespaces and AllNamespaces. Being separate members, the two
        /// lists can differ in content.
        /// </summary>
        IList<INamespace> Namespaces { get; }
        IList<IBinding> Bindings { get; }
        IList<IProviderSpecificInfo> ProviderInfo { get; }
        IList<ILibraryPart> Parts { get; }
        IStateDataTypes StateDataTypes { get; }
        IVSIMDataTypes VSIMDataTypes { get; }
        IPredefinedDataTypes PredefinedDataTypeFactory { get; }
        IList<ICommunicationObject> CommunicationObjects { get; }
        IList<INamespace> AllNamespaces { get; }
        IList<IDataType> DataTypes { get; }
        IList<IAbstractTiming> Timings { get; }
        IObjectList<IPort> Ports { get; }
        IObjectList<IFunctionalEndPoint> FunctionalEndPoints { get; }
        IList<ITextualEncodings> TextualEncodings { get; }
        IList<ILinearEncodings> LinearEncodings { get; }
        IList<IParticipant> Participants { get; }
        string OpenInfoString { get; }
        bool IsLibraryEmpty { get; }
    }

}
