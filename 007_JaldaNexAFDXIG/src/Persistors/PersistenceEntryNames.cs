/*
 * Central table of the key strings used by the persistor classes' GetObjectData methods and
 * serialization constructors, so the writer and reader of each field share one name. Changing a
 * value prevents loading data saved under the old key.
 */
namespace JaldaNex.AFDX.IG.Persistors
{
    public static class PersistenceEntryNames
    {
        public static readonly string SerializationVersion = "SerializationVersion";

        public static readonly string SigDataToken = "#AXS1";
        /// <summary>
        /// Composite format for a signal: the offset as four uppercase hex digits, the type as two,
        /// then the value text; AFDXSignalPersistor parses it back by those same widths.
        /// </summary>
        public static readonly string SigFormatToken = "{0:X4}{1:X2}{2}";

        public static readonly string FSAddress = "#FSA1";
        public static readonly string FSSignalCount = "#FSC1";
        /// <summary>
        /// Entry keys like this one are prefixes; callers append the child index, giving #FSE10,
        /// #FSE11 and so on.
        /// </summary>
        public static readonly string FSSignalEntry = "#FSE1";

        public static readonly string FDSAddress = "#FDA1";
        public static readonly string FDSFSCount = "#FDC1";
        public static readonly string FDSFSEntry = "#FDE1";

        public static readonly string PacketChannel = "#PCH1";
        public static readonly string PacketDeclarationChannel = "#PCD1";
        public static readonly string PacketSignalUpdate = "#PSU1";
        public static readonly string PacketLine = "PLN1";
        public static readonly string PacketDescription = "#PDS1";
        public static readonly string PacketKeyUID = "#PGI1";
        public static readonly string PacketID = "#PID1";
        public static readonly string PacketFDSCount = "#PFC1";
	    public static readonly string PacketFDSEntry = "#PFE1";
	    public static readonly string PacketTransmit = "#PFT1";

        public static readonly string ConfigPacketsCount = "#CPC1";
        public static readonly string ConfigPacketEntry = "#CPE1";
        public static readonly string ConfigBlockDefaultScrIP = "#CBD1";
        public static readonly string ConfigBlockOverrideSrcIP = "#CBR";

        public static readonly string AXCFileFormatVersion = "AFDXIGAXCFileVersion";
        public static readonly string AFDXIGBlockConfiguration = "AFDXIGBlockConfiguration";
        public static readonly string Application = "Application";
    }
}
