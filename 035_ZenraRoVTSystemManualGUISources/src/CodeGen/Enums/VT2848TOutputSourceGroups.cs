/*
 * Lists twelve output-source groups whose member names step through channels in blocks of four,
 * from 1 up to 48. Each member carries a DotNetName string equal to its own name and a CaplName
 * string with the same name behind an eVTS prefix. ICommandReceiver.SetOutputSource takes a member
 * of this enum as its group, while IVTSFunctionInterface.SetOutputSource takes a plain int group.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.CodeGen.Enums
{    
    // This is a one-off enum. For OutputSources more than one group exists and this is the only one needed for code gen.
    public enum VT2848TOutputSourceGroups
    {
        /// <summary>
        /// Members have no explicit values, so they number from 0 in declaration order: this member
        /// is 0 and OutputSourceGroupChannels45To48 is 11. Inserting or reordering members shifts
        /// every later number.
        /// </summary>
        [DotNetName("OutputSourceGroupChannels1To4")]
        [CaplName("eVTSOutputSourceGroupChannels1To4")]
        OutputSourceGroupChannels1To4,
        /// <summary>
        /// The attribute strings are written out by hand for each member, so renaming a member
        /// leaves them unchanged.
        /// </summary>
        [DotNetName("OutputSourceGroupChannels5To8")]
        [CaplName("eVTSOutputSourceGroupChannels5To8")]
        OutputSourceGroupChannels5To8,
        [DotNetName("OutputSourceGroupChannels9To12")]
        [CaplName("eVTSOutputSourceGroupChannels9To12")]
        OutputSourceGroupChannels9To12,
        [DotNetName("OutputSourceGroupChannels13To16")]
        [CaplName("eVTSOutputSourceGroupChannels13To16")]
        OutputSourceGroupChannels13To16,
        [DotNetName("OutputSourceGroupChannels17To20")]
        [CaplName("eVTSOutputSourceGroupChannels17To20")]
        OutputSourceGroupChannels17To20,
        [DotNetName("OutputSourceGroupChannels21To24")]
        [CaplName("eVTSOutputSourceGroupChannels21To24")]
        OutputSourceGroupChannels21To24,
        [DotNetName("OutputSourceGroupChannels25To28")]
        [CaplName("eVTSOutputSourceGroupChannels25To28")]
        OutputSourceGroupChannels25To28,
        [DotNetName("OutputSourceGroupChannels29To32")]
        [CaplName("eVTSOutputSourceGroupChannels29To32")]
        OutputSourceGroupChannels29To32,
        [DotNetName("OutputSourceGroupChannels33To36")]
        [CaplName("eVTSOutputSourceGroupChannels33To36")]
        OutputSourceGroupChannels33To36,
        [DotNetName("OutputSourceGroupChannels37To40")]
        [CaplName("eVTSOutputSourceGroupChannels37To40")]
        OutputSourceGroupChannels37To40,
        [DotNetName("OutputSourceGroupChannels41To44")]
        [CaplName("eVTSOutputSourceGroupChannels41To44")]
        OutputSourceGroupChannels41To44,
        [DotNetName("OutputSourceGroupChannels45To48")]
        [CaplName("eVTSOutputSourceGroupChannels45To48")]
        OutputSourceGroupChannels45To48
    }
}
