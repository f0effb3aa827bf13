// Function Bus core model enums, written by tools/gen_enums.py from tools/enums.spec.
namespace ZenraRo.FunctionBus
{
    /// <summary>
    /// Severities rise with their numbers: Info 1 &lt; Suggestion 2 &lt; Warning 3 &lt;
    /// RecoverableError 4 &lt; Error 5, so numeric comparisons order them. Aliases share a value
    /// and cannot be told apart at run time. When several names share a value, .NET does not define
    /// which name Enum.ToString returns, so code should compare values, not names.
    /// </summary>
    public enum SeverityLevel
    {
        /// <summary>
        /// IGNORED is 0, so it is the default of any SeverityLevel field that is never assigned.
        /// </summary>
        IGNORED = 0,
        Info = 1,
        Information = Info,
        VD_INFO = Info,
        Suggestion = 2,
        Warning = 3,
        /// <summary>
        /// WARNING, warning and Warning are three names for 3. Case-sensitive Enum.Parse accepts
        /// each spelling and yields the same value.
        /// </summary>
        WARNING = Warning,
        warning = Warning,
        RecoverableError = 4,
        Error = 5,
        ERROR = Error,
        error = Error,
        /// <summary>
        /// SevereError equals Error (5), so a test for SevereError also matches every Error, and
        /// the reverse.
        /// </summary>
        SevereError = Error,
    }

    /// <summary>
    /// Each group of aliases maps another spelling onto one number. None (0) is the default, and
    /// values run from 0 to 39 with no gaps, so casting any int in that range gives a declared
    /// member.
    /// </summary>
    public enum IssueType
    {
        None = 0,
        Completeness = 1,
        Incomplete = Completeness,
        INCOMPLETE_OBJECT = Completeness,
        Inconsistency = 2,
        Consistency = Inconsistency,
        ModelConsistencyIssue = Inconsistency,
        model_inconsistency = Inconsistency,
        ModelIntegrity = Inconsistency,
        InterfaceViolation = 3,
        ErrorInModel = 4,
        VI_ERROR = ErrorInModel,
        /// <summary>
        /// The six names from BrokenReference to Unresolved are all 5. A switch can list only one
        /// of them, because two case labels with the same constant value do not compile.
        /// </summary>
        BrokenReference = 5,
        InvalidReference = BrokenReference,
        XML_REFERENCE = BrokenReference,
        Reference = BrokenReference,
        MissingReference = BrokenReference,
        Unresolved = BrokenReference,
        InvalidObject = 6,
        ObjectRemoved = 7,
        DataTypes = 8,
        DataType = DataTypes,
        InternalViolation = 9,
        Value = 10,
        InvalidValue = Value,
        WrongValue = Value,
        NonRecommendedValue = 11,
        InvalidTypeName = 12,
        NotDefined = 13,
        Plausibility = 14,
        RedundantConfiguration = 15,
        XML_ATTRIBUTE = 16,
        InvalidName = 17,
        Name = InvalidName,
        NotImplemented = 18,
        ImplementationError = NotImplemented,
        schema_not_respected = 19,
        INVALID_ELEMENT_CONTENT = schema_not_respected,
        InvalidStructure = schema_not_respected,
        FileNotFound = 20,
        NotInitalized = 21,
        Uninitialized = NotInitalized,
        UninitializedObject = NotInitalized,
        PropertyValueOutOfRange = 22,
        OUT_OF_RANGE_PROPERTY = PropertyValueOutOfRange,
        Range = PropertyValueOutOfRange,
        InvalidMapping = 23,
        MissingDefault = 24,
        MissingElement = 25,
        Other = 26,
        DuplicateObject = 27,
        NameDuplicate = DuplicateObject,
        UniquenessViolation = DuplicateObject,
        LoadError = 28,
        ProviderNotFound = 29,
        Timing = 30,
        WrongFormat = 31,
        Format = WrongFormat,
        AmbiguousPath = 32,
        Incompatibility = 33,
        InvalidTypeDefinition = 34,
        NotInterface = 35,
        Profiling = 36,
        WrongModelState = 37,
        semantic_violation = 38,
        /// <summary>
        /// This Error is 39 and has nothing to do with SeverityLevel.Error (5). The two are
        /// separate enum types, and C# does not convert between them without a cast.
        /// </summary>
        Error = 39,
    }

    /// <summary>
    /// Eleven names alias Unchanged (0), among them RemovedLocalAndIncoming and
    /// NoChangesUsingOriginal. A check for Unchanged therefore also matches those outcomes, and 0
    /// is the value of a MergeResult that is never assigned.
    /// </summary>
    public enum MergeResult
    {
        Unchanged = 0,
        NoChange = Unchanged,
        Unmodified = Unchanged,
        NoMergeRequired = Unchanged,
        Clean = Unchanged,
        NoChaneNeeded = Unchanged,
        NothingToMerge = Unchanged,
        NoConflict = Unchanged,
        NoChangesUsingOriginal = Unchanged,
        RemovedLocalAndIncoming = Unchanged,
        Identical = Unchanged,
        OK = 1,
        NoChangeOrConflictsResolved = OK,
        UnAmbiguous = OK,
        MergedUsingLocalAndIncomingChanges = OK,
        Conflict = 2,
        UnresolvedConflicts = Conflict,
        /// <summary>
        /// Merged is an alias of NoBaseMerge (3), not of OK (1).
        /// </summary>
        NoBaseMerge = 3,
        Merged = NoBaseMerge,
        ChangedIncomingToMerged = 4,
        TakeIncoming = ChangedIncomingToMerged,
        UseIncoming = ChangedIncomingToMerged,
        TakeOverIncomingChanges = ChangedIncomingToMerged,
        /// <summary>
        /// NoChangeIncomingChanges is 4, the same as ChangedIncomingToMerged. The similar name
        /// NoChangeNoIncomingChanges further down has its own value, 10.
        /// </summary>
        NoChangeIncomingChanges = ChangedIncomingToMerged,
        ChangedLocalToMerged = 5,
        TakeLocal = ChangedLocalToMerged,
        UseLocal = ChangedLocalToMerged,
        UsedLocalVersion = ChangedLocalToMerged,
        TakeOverLocalChanges = ChangedLocalToMerged,
        Error = 6,
        MergeFailed = Error,
        MergeNotPossible = Error,
        MergeAborted = 7,
        Swapped = 8,
        /// <summary>
        /// NoChangesUsingLocal (9) differs from both Unchanged (0) and ChangedLocalToMerged (5).
        /// </summary>
        NoChangesUsingLocal = 9,
        NoChangeNoIncomingChanges = 10,
        Incompatible = 11,
    }

    /// <summary>
    /// Success is 0, so a result variable that is never assigned reads as Success.
    /// </summary>
    public enum FunctionBusLibraryResult
    {
        Success = 0,
        Failure = 1,
        LoadError = 2,
        IOError = 3,
        ValidationError = 4,
    }

    /// <summary>
    /// Seven names, DefinitionProviderDefaultValue among them, alias None (0). Invalid is a
    /// separate value, 12, so a test for None does not catch Invalid.
    /// </summary>
    public enum DefinitionProvider
    {
        None = 0,
        Undefined = None,
        undefined = None,
        DefinitionProviderUndefined = None,
        DefinitionProviderDefaultValue = None,
        Unknown = None,
        Unspecified = None,
        Core = 1,
        User = 2,
        Derived = 3,
        Persistency = 4,
        DefinitionProviderImporterSemanticFunctionBus = 5,
        MIPP = 6,
        AUTOSARSomeIp = 7,
        /// <summary>
        /// SOMEIPAdapter and AUTOSARSomeIp are the same value, 7.
        /// </summary>
        SOMEIPAdapter = AUTOSARSomeIp,
        DefinitionProviderAutosarImporter = 8,
        Gfm = 9,
        IOExtension = 10,
        ZenraRoUI = 11,
        Invalid = 12,
        SomeIPServiceInterfaceDefinition = 13,
        CanFDDatabase = 14,
        ClientBindingProvided = 15,
        SomeIPBindingProvided = 16,
    }

    /// <summary>
    /// TypeTag holds one of these. The concrete data type constructors set it, for example
    /// IntegerDataTypeImpl to Integer and PDUDefinitionImpl to PDU. Undefined (0), also named Null,
    /// is what a DataTypeImpl reports when no constructor sets it.
    /// </summary>
    public enum DataTypeType
    {
        Undefined = 0,
        Unknown = Undefined,
        DataTypeNone = Undefined,
        Null = Undefined,
        Void = 1,
        DtVoid = Void,
        cVoid = Void,
        cVoidDataType = Void,
        Integer = 2,
        Int = Integer,
        integerType = Integer,
        DataTypeInt = Integer,
        INTEGER = Integer,
        PIIntegerData = Integer,
        cIntegerDataType = Integer,
        /// <summary>
        /// Class_FixedPointDataType aliases Integer, so at run time it cannot be told apart from
        /// Integer.
        /// </summary>
        Class_FixedPointDataType = Integer,
        Float = 3,
        floatingPointType = Float,
        DataTypeFloat = Float,
        cFloatDataType = Float,
        Class_FloatDataType = Float,
        String = 4,
        Str = String,
        Stringx = String,
        asciiStringType = String,
        DataTypeString = String,
        cStringDataType = String,
        Bool = 5,
        booleanType = Bool,
        Enum = 6,
        Enumeration = Enum,
        Array = 7,
        PIArrayData = Array,
        Class_ArrayDataType = Array,
        /// <summary>
        /// List is an alias of Array (7).
        /// </summary>
        List = Array,
        Map = 8,
        PIMapData = Map,
        Struct = 9,
        PIStructData = Struct,
        Class_StructDataType = Struct,
        Union = 10,
        Class_UnionDataType = Union,
        Class = 11,
        FunctionPrototype = 12,
        Method = FunctionPrototype,
        PDU = 13,
        pdu = PDU,
        Class_PduDataType = PDU,
        SignalGroup = 14,
        CommunicationObject = 15,
        Predefined = 16,
        PISemanticData = 17,
        /// <summary>
        /// Uint (18) and Structure (19) are values of their own, not aliases of Integer (2) or
        /// Struct (9).
        /// </summary>
        Uint = 18,
        Structure = 19,
    }

    public enum COType
    {
        undefined = 0,
        Signal = 1,
        signal = Signal,
        PDU = 2,
        pdu = PDU,
        Pdu = PDU,
        Function = 3,
        function = Function,
        Method = Function,
        FunctionType = Function,
        Field = 4,
        field = Field,
        Service = 5,
        service = Service,
        ServiceInterface = Service,
        Event = 6,
        Global = 7,
        cPort = 8,
        eSignal = Signal,
        eFunction = Function,
        eBusMessage = 9,
        eRawBusMessage = 10,
        eAttribute = 11,
        eOther = 12,
    }

    /// <summary>
    /// TransmitOnly is 0, not none (none is 1). An unassigned usage type, such as
    /// CommunicationObjectImpl.UsageType on a new object, therefore reads as TransmitOnly.
    /// </summary>
    public enum COUsageType
    {
        TransmitOnly = 0,
        none = 1,
        used = 2,
        subobject = 3,
        /// <summary>
        /// The five names from implicitlyUsed to ElementType all share 3 with subobject.
        /// </summary>
        implicitlyUsed = subobject,
        Service = subobject,
        Provider = subobject,
        Both = subobject,
        ElementType = subobject,
        HomeBased = 4,
        Semantic = 5,
        root = Semantic,
        UsageTypeEvent = 6,
        UsageTypeInformationElement = 7,
        Information = UsageTypeInformationElement,
        Inport = 8,
        Signal = 9,
        UsageTypeParameter = 10,
        access = 11,
        Application = 12,
        Internal = 13,
        Outport = 14,
        Physical = 15,
        RootExternal = 16,
        RootInternal = 17,
        Runtime = 18,
        Test = 19,
    }

    /// <summary>
    /// none (0), also named Default, is the value of a communication type that is never set.
    /// </summary>
    public enum COCommunicationType
    {
        none = 0,
        Default = none,
        Broadcast = 1,
        Bus = Broadcast,
        confirmed = 2,
        unconfirmed = 3,
        CommunicationTypeSend = 4,
        cSend = CommunicationTypeSend,
        Inport = 5,
        Outport = 6,
        EventTriggered = 7,
        CommunicationTypeInformationElementPdu = 8,
        Signal = 9,
        PointToPoint = 10,
        OnlineDataExchange = 11,
    }

    /// <summary>
    /// Undefined (0), also named Unknown, is the default of BindingImpl.Type.
    /// </summary>
    public enum BindingType
    {
        Undefined = 0,
        Unknown = Undefined,
        Abstract = 1,
        ABSTRACT = Abstract,
        PDUMapping = 2,
        BindingTypeCOPDUMapping = PDUMapping,
        Mapping = PDUMapping,
        AutoNamed = 3,
        CanFD = 4,
        External = 5,
        Immediate = 6,
        SOMEIP = 7,
        SomeIP = SOMEIP,
        ServicePDU = 8,
        MOSTVTT = 9,
    }

    /// <summary>
    /// Five names share 0. Int, UInt and Float64 are aliases of Int32, UInt32 and Double.
    /// </summary>
    public enum VariantType
    {
        Undefined = 0,
        Empty = Undefined,
        None = Undefined,
        Unknown = Undefined,
        Void = Undefined,
        Int32 = 1,
        vtInt32 = Int32,
        Int = Int32,
        UInt32 = 2,
        vtUInt32 = UInt32,
        UInt = UInt32,
        Int64 = 3,
        vtInt64 = Int64,
        UInt64 = 4,
        vtUInt64 = UInt64,
        Double = 5,
        vtDouble = Double,
        Float64 = Double,
        String = 6,
        vtString = String,
        ByteArray = 7,
        Binary = ByteArray,
        Array = 8,
        Structure = 9,
        Error = 10,
    }

    /// <summary>
    /// Undefined (0) is also called None and NotSpecified, and the three UTF-8 spellings share 1.
    /// Undefined is the default of StringDataTypeImpl.Encoding.
    /// </summary>
    public enum StringEncoding
    {
        Undefined = 0,
        None = Undefined,
        NotSpecified = Undefined,
        UTF8 = 1,
        UTF_8 = UTF8,
        StringEncodingUTF8 = UTF8,
        UTF_16 = 2,
        ISO_8859_1 = 3,
        ISO_8859_2 = 4,
        WINDOWS_1252 = 5,
    }

    /// <summary>
    /// DoNotCare (0) is the unset marker. FEPExtensions.Effective falls back to the declared value
    /// when it sees DoNotCare, and every ValueRepresentation property in the model classes starts
    /// as DoNotCare.
    /// </summary>
    public enum ValueRepresentation
    {
        DoNotCare = 0,
        Raw = 1,
        cRawValue = Raw,
        vrRaw = Raw,
    }

    /// <summary>
    /// In (0) is the default, so a parameter whose Direction is never set counts as In.
    /// </summary>
    public enum ParameterDirection
    {
        In = 0,
        ParameterDirectionIn = In,
        eIn = In,
        Out = 1,
        eOut = Out,
        InOut = 2,
        PdInOut = InOut,
        PdImplicitIn = 3,
        PdImplicitOut = 4,
    }

    /// <summary>
    /// Interface (0), not ClassTypeNormal, is the default of ClassImpl.Type.
    /// </summary>
    public enum ClassType
    {
        Interface = 0,
        ClassTypeNormal = 1,
        AssemblyInterface = 2,
        Record = 3,
    }

    /// <summary>
    /// The aliases at the end reuse earlier values: Enabled is Active (2) and Glued is Connected
    /// (3). Unconnected takes 13, after VTT (12), and Unglued and UNCONNECTED share it. None (0) is
    /// the default state of an end point.
    /// </summary>
    public enum FEPState
    {
        None = 0,
        none = None,
        Open = 1,
        Active = 2,
        running = Active,
        Connected = 3,
        Stimulated = 4,
        NotStimulated = 5,
        FEPStateCompatible = 6,
        Common = FEPStateCompatible,
        TestableWithForeignEcu = 7,
        destroy = 8,
        enumerated = 9,
        Real = 10,
        Simulated = 11,
        VTT = 12,
        Enabled = Active,
        Glued = Connected,
        CONNECTED = Connected,
        Unconnected = 13,
        Unglued = Unconnected,
        UNCONNECTED = Unconnected,
    }

    public enum IssueEmitterType
    {
        Core = 0,
        Custom = 1,
    }

    /// <summary>
    /// MaskedEquals (0) is the default of TransmissionModeConditionImpl.DataFilterType.
    /// </summary>
    public enum DataFilterTypeEnum
    {
        MaskedEquals = 0,
        Always = 1,
        Never = 2,
        Mask = 3,
        MaskedNewDifferentSet = 4,
        MaskedNewEqualSet = 5,
        MaskedOldDifferentSet = 6,
        MaskedOldEqualSet = 7,
        OneEveryN = 8,
    }

    /// <summary>
    /// Values rise by one in declaration order from 0 to 6, so comparing them numerically follows
    /// that order.
    /// </summary>
    public enum VisitPhase
    {
        ResetReferences = 0,
        UpdateGlobal = 1,
        DerivablesUpdate = 2,
        CompleteModel = 3,
        Completion = 4,
        VisitValidityAndConsistency = 5,
        Validation = 6,
    }

    /// <summary>
    /// KeepOwnChange (0) is the default.
    /// </summary>
    public enum ConflictResolution
    {
        KeepOwnChange = 0,
        ChangeElement = 1,
        DeleteElement = 2,
        UseAdditionalInfo = 3,
    }

    /// <summary>
    /// ChangeChange (0) is the default.
    /// </summary>
    public enum ConflictType
    {
        ChangeChange = 0,
        AddAdd = 1,
        ChangeRemove = 2,
        RemoveChange = 3,
    }

    public enum LayerType
    {
        Undefined = 0,
        Application = 1,
    }

    /// <summary>
    /// Undefined (0) is the default. The other names run from 1 to 13 with no aliases.
    /// </summary>
    public enum PDUTypeType
    {
        Undefined = 0,
        ContainerIPdu = 1,
        DcmIPdu = 2,
        GeneralPurposeIPdu = 3,
        GeneralPurposePdu = 4,
        ISignalIPdu = 5,
        J1939DcmIPdu = 6,
        MultiplexedIPdu = 7,
        NmPdu = 8,
        NPdu = 9,
        SecuredIPdu = 10,
        UserDefinedIPdu = 11,
        UserDefinedPdu = 12,
        XcpPdu = 13,
    }

}

namespace ZenraRo.FunctionBus.Editing
{
}

