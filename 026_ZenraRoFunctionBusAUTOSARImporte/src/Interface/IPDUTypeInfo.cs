namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
    /// <summary>
    /// Structure to be used in order to communicate which PDU types are enabled for import. The
    /// default implementation assumes the structures a two layer hierarchical collection profile
    /// element type followed by the type specific count of PDU types.
    /// </summary>
	public interface IPDUTypeInfo
    {
        /// <summary>
        /// Short name of the PDU type this entry refers to.
        /// </summary>
        string ShortName { get; }

        /// <summary>
        /// Whether PDUs of this type are included in the import.
        /// </summary>
        bool EnabledForImport { get; set; }
    }
}
