/*
 * Holds the string keys for the property load actions. InterfaceInformation gives one name per
 * model interface, and PropertyKeyInformation nests one class per interface listing its property
 * names. A lookup pairs a constant from InterfaceInformation with one from the matching nested
 * class. Many property names repeat across the nested classes, so only the pair picks out a single
 * entry. No code runs here: every member is a compile-time string constant.
 */
namespace ZenraRo.FunctionBus.Persistency.Internal
{
    /// <summary>
    /// Names of the model interfaces, the first key of the property load actions.
    /// </summary>
    internal static class InterfaceInformation
    {
        /// <summary>
        /// Each value spells its constant's own name, so X and nameof(X) give the same text. Being
        /// const strings, they are fixed at compile time and can serve as switch case labels or
        /// attribute arguments.
        /// </summary>
        public const string IBitFieldElement = "IBitFieldElement";
        public const string IClass = "IClass";
        public const string IEncodings = "IEncodings";
        public const string ILinearEncoding = "ILinearEncoding";
        public const string ILinearEncodings = "ILinearEncodings";
        public const string IMemberPDU = "IMemberPDU";
        public const string IMethod = "IMethod";
        public const string INumericProperties = "INumericProperties";
        public const string IPDUDefinition = "IPDUDefinition";
        public const string IPDUFEP = "IPDUFEP";
        public const string ISemanticDataType = "ISemanticDataType";
        public const string ISignalGroupDefinition = "ISignalGroupDefinition";
        public const string ITextualEncoding = "ITextualEncoding";
        public const string ITextualEncodings = "ITextualEncodings";
    }

    /// <summary>
    /// Names of the properties of each model interface: the second key of the property load
    /// actions and the XML attribute or element names.
    /// </summary>
    internal static class PropertyKeyInformation
    {
        /// <summary>
        /// Apart from IFBModelObjectProperties, each nested class is named after an
        /// InterfaceInformation entry plus the suffix Properties: INumericProperties, for example,
        /// gives INumericPropertiesProperties. Inside each class the constants run in alphabetical
        /// order, and that order has no effect on their values.
        /// </summary>
        internal static class IBitFieldElementProperties
        {
            public const string DisplayValue = "DisplayValue";
            public const string Mask = "Mask";
            public const string TextualValue = "TextualValue";
            public const string Value = "Value";
        }

        internal static class IClassProperties
        {
            /// <summary>
            /// Bitcount, Bytecount, Fields, HasFixedBinaryLayout, HasMotorolaByteOrder, Namespace,
            /// RawBitcount, RawBytecount and TypeTag recur with identical text in
            /// IPDUDefinitionProperties and ISignalGroupDefinitionProperties. Changing one string
            /// here does not change the other two classes.
            /// </summary>
            public const string Bitcount = "Bitcount";
            public const string Bytecount = "Bytecount";
            public const string Fields = "Fields";
            public const string HasFixedBinaryLayout = "HasFixedBinaryLayout";
            public const string HasMotorolaByteOrder = "HasMotorolaByteOrder";
            public const string Methods = "Methods";
            public const string Namespace = "Namespace";
            public const string PDUs = "PDUs";
            public const string Properties = "Properties";
            public const string RawBitcount = "RawBitcount";
            public const string RawBytecount = "RawBytecount";
            public const string Type = "Type";
            public const string TypeTag = "TypeTag";
        }

        internal static class IEncodingsProperties
        {
            public const string LinearEncodings = "LinearEncodings";
            public const string TextualEncodings = "TextualEncodings";
        }

        /// <summary>
        /// IFBModelObjectProperties has no matching entry in InterfaceInformation, and Comment and
        /// Name appear in no other nested class.
        /// </summary>
        internal static class IFBModelObjectProperties
        {
            public const string Comment = "Comment";
            public const string Name = "Name";
        }

        internal static class ILinearEncodingProperties
        {
            /// <summary>
            /// LowerBound, LowerBoundType, UpperBound and UpperBoundType have the same text in
            /// ITextualEncodingProperties. Each bound and its Type companion are separate keys.
            /// </summary>
            public const string Factor = "Factor";
            public const string LowerBound = "LowerBound";
            public const string LowerBoundType = "LowerBoundType";
            public const string Offset = "Offset";
            public const string Unit = "Unit";
            public const string UpperBound = "UpperBound";
            public const string UpperBoundType = "UpperBoundType";
        }

        internal static class ILinearEncodingsProperties
        {
            /// <summary>
            /// These are the same two names as in ITextualEncodingsProperties. Namespace also
            /// occurs in the class, PDU definition and signal group key sets.
            /// </summary>
            public const string Encodings = "Encodings";
            public const string Namespace = "Namespace";
        }

        internal static class IMemberPDUProperties
        {
            /// <summary>
            /// AdditionalInfo and Class also name IMethodProperties keys, and AdditionalInfo also
            /// names an IPDUFEPProperties key.
            /// </summary>
            public const string AdditionalInfo = "AdditionalInfo";
            public const string Class = "Class";
            public const string Definition = "Definition";
        }

        internal static class IMethodProperties
        {
            public const string AdditionalInfo = "AdditionalInfo";
            public const string Class = "Class";
            public const string Prototype = "Prototype";
        }

        internal static class INumericPropertiesProperties
        {
            public const string BitFieldElements = "BitFieldElements";
            public const string ImplToPhysEncodings = "ImplToPhysEncodings";
            public const string IsBoolean = "IsBoolean";
            /// <summary>
            /// MaxValue and MinValue each have a separate Type key, as the encoding bounds do.
            /// </summary>
            public const string MaxValue = "MaxValue";
            public const string MaxValueType = "MaxValueType";
            public const string MinValue = "MinValue";
            public const string MinValueType = "MinValueType";
            public const string RawToPhysEncodings = "RawToPhysEncodings";
        }

        internal static class IPDUDefinitionProperties
        {
            public const string Bitcount = "Bitcount";
            public const string Bytecount = "Bytecount";
            public const string Fields = "Fields";
            public const string HasFixedBinaryLayout = "HasFixedBinaryLayout";
            public const string HasMotorolaByteOrder = "HasMotorolaByteOrder";
            public const string Namespace = "Namespace";
            public const string RawBitcount = "RawBitcount";
            public const string RawBytecount = "RawBytecount";
            /// <summary>
            /// SignalGroups occurs only here, just as PDUDefinition occurs only in
            /// ISignalGroupDefinitionProperties. Apart from those, both sets equal the
            /// IClassProperties keys minus Methods, PDUs, Properties and Type.
            /// </summary>
            public const string SignalGroups = "SignalGroups";
            public const string TypeTag = "TypeTag";
        }

        internal static class IPDUFEPProperties
        {
            /// <summary>
            /// DataType also names an ISemanticDataTypeProperties key.
            /// </summary>
            public const string AdditionalInfo = "AdditionalInfo";
            public const string CommunicationObject = "CommunicationObject";
            public const string DataType = "DataType";
            public const string FEPIndex = "FEPIndex";
            public const string InitialValues = "InitialValues";
            public const string IsActive = "IsActive";
            public const string IsInTool = "IsInTool";
            public const string IsSourceFEP = "IsSourceFEP";
            public const string ParentFEP = "ParentFEP";
            public const string Participants = "Participants";
            public const string Provider = "Provider";
            public const string SignalTxValueRepresentation = "SignalTxValueRepresentation";
            public const string State = "State";
        }

        internal static class ISemanticDataTypeProperties
        {
            public const string DataType = "DataType";
            public const string NumericProperties = "NumericProperties";
            public const string PhysValueDataType = "PhysValueDataType";
            public const string RawValueDataType = "RawValueDataType";
        }

        internal static class ISignalGroupDefinitionProperties
        {
            public const string Bitcount = "Bitcount";
            public const string Bytecount = "Bytecount";
            public const string Fields = "Fields";
            public const string HasFixedBinaryLayout = "HasFixedBinaryLayout";
            public const string HasMotorolaByteOrder = "HasMotorolaByteOrder";
            public const string Namespace = "Namespace";
            public const string PDUDefinition = "PDUDefinition";
            public const string RawBitcount = "RawBitcount";
            public const string RawBytecount = "RawBytecount";
            public const string TypeTag = "TypeTag";
        }

        internal static class ITextualEncodingProperties
        {
            /// <summary>
            /// DisplayValue and TextualValue also name IBitFieldElementProperties keys.
            /// </summary>
            public const string DisplayValue = "DisplayValue";
            public const string LowerBound = "LowerBound";
            public const string LowerBoundType = "LowerBoundType";
            public const string TextualValue = "TextualValue";
            public const string UpperBound = "UpperBound";
            public const string UpperBoundType = "UpperBoundType";
        }

        internal static class ITextualEncodingsProperties
        {
            public const string Encodings = "Encodings";
            public const string Namespace = "Namespace";
        }
    }
}
