using System.Collections.Generic;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
    /// <summary>
    /// Kind of software component. A Composition can contain child SWCs in Children, while an
    /// Application is a leaf.
    /// </summary>
    public enum SWCType
    {
        Undefined,
        Composition,
        Application
    }

    /// <summary>
    /// Node in the SWC tree. GetParent and GetDepth navigate upward from this node, and Children
    /// holds the nodes below it.
    /// </summary>
    public interface ISWCInfo
    {
        /// <summary>
        /// Flag that indicates if this SWC is enabled for import.
        /// </summary>
        bool EnabledForImport { get; set; }
        /// <summary>
        /// The short name of the SWC. ARXML short names must be unique so a short name is sufficiant
        /// for unique identification of a SWC in an AUTOSAR system
        /// </summary>
        string ShortName { get; }

        /// <summary>
        /// The short name of the ECU the SWC is mapped to by means of an ECU mapping. SWC orphans
        /// are not supported therefore, every SWC needs to be mapped to an ECU in the AUTOSAR system
        /// </summary>
        string EcuName { get; }

        /// <summary>
        /// The name of the prototype of the current SWC. The SWC might be instantiated multiple times
        /// within the system.
        /// </summary>
        string PrototypeName { get; set; }

        /// <summary>
        /// Decides whether Children is expected to hold nested components.
        /// </summary>
        SWCType Type { get; set; }
        List<ISWCInfo> Children { get; set; }

        /// <summary>
        /// The path is stored separately from ShortName. Because a SWC can be instantiated several
        /// times, the path can tell those instances apart.
        /// </summary>
        string GetSwcPath();
        void SetSwcPath(string value);
        /// <summary>
        /// Depth of this node in the SWC tree, counted through the parent chain.
        /// </summary>
        ushort GetDepth();
        ISWCInfo GetParent();
    }
}
