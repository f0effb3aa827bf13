using ZenraRo.FunctionBus.AUTOSARImporter.Interface;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
    /// <summary>
    /// Implements interface <see cref="IPDUTypeInfo"/>
    /// </summary>
    internal class PDUTypeInfo : IPDUTypeInfo
    {
        /// <summary>
        /// Gets or sets the name of the PDU type.
        /// </summary>
        /// <value>
        /// The name of the PDU type.
        /// </value>
        public string ShortName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this PDU type is enabled for import.
        /// </summary>
        /// <value>
        /// <c>true</c> if enabled for import; otherwise, <c>false</c>.
        /// </value>
        public bool EnabledForImport { get; set; }
    }
}
