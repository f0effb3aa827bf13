/*
 * Describes a diagnostic parameter by the chain that locates it: ECU, variant, service, primitive
 * and parameter path, ending in the parameter name. The qualified name joins that chain in order,
 * outermost level first. Qualifier slots 2 to 6 expose one level each under a fixed caption.
 */
namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// A parameter of a diagnostic service primitive of an ECU (variant).
    /// </summary>
    public class DiagnosticParameterConfiguration : SymbolConfiguration
    {
        public DiagnosticParameterConfiguration(string parameterName, string ecuQualifier, string variantQualifier, string serviceQualifier, string primitiveQualifier, string parameterPath, SymbolDataTypes symbolDataType, string methodType)
            : base(SymbolTypes.DiagnosticParameter, parameterName, symbolDataType, methodType)
        {
            // Null qualifiers become empty strings, so QualifiedName and the qualifier getters
            // never pass null on.
            EcuQualifier = ecuQualifier ?? "";
            VariantQualifier = variantQualifier ?? "";
            ServiceQualifier = serviceQualifier ?? "";
            PrimitiveQualifier = primitiveQualifier ?? "";
            ParameterPath = parameterPath ?? "";
        }

        public string EcuQualifier { get; private set; }
        public string VariantQualifier { get; private set; }
        public string ServiceQualifier { get; private set; }
        public string PrimitiveQualifier { get; private set; }
        public string ParameterPath { get; private set; }

        public override string QualifiedName
        {
            // The parameter name comes last, after the parameter path.
            get { return Join(EcuQualifier, VariantQualifier, ServiceQualifier, PrimitiveQualifier, ParameterPath, SymbolName); }
        }

        /// <summary>
        /// Each slot has a caption getter and a value getter. Slot 1 is not overridden here.
        /// </summary>
        public override string SymbolQualifier2Name { get { return "ECU"; } }
        public override string SymbolQualifier2 { get { return EcuQualifier; } }
        public override string SymbolQualifier3Name { get { return "Variant"; } }
        public override string SymbolQualifier3 { get { return VariantQualifier; } }
        public override string SymbolQualifier4Name { get { return "Service"; } }
        public override string SymbolQualifier4 { get { return ServiceQualifier; } }
        public override string SymbolQualifier5Name { get { return "Primitive"; } }
        public override string SymbolQualifier5 { get { return PrimitiveQualifier; } }
        public override string SymbolQualifier6Name { get { return "Parameter path"; } }
        public override string SymbolQualifier6 { get { return ParameterPath; } }
    }
}
