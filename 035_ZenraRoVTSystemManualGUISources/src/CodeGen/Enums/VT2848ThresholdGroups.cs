/*
 * Lists six threshold groups whose member names step through channels in blocks of eight, from 1
 * up to 48, with implicit values 0 to 5 in declaration order. Each member is tagged with a
 * DotNetName string equal to its name and a CaplName string with an eVTS prefix, and
 * ICommandReceiver.SetThreshold takes one as its group.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.CodeGen.Enums
{    
    // Threshold groups of the VT2848 module used for code gen.
    public enum VT2848ThresholdGroups
    {
        [DotNetName("ThresholdGroupChannels1To8")]
        [CaplName("eVTSThresholdGroupChannels1To8")]
        ThresholdGroupChannels1To8,
        [DotNetName("ThresholdGroupChannels9To16")]
        [CaplName("eVTSThresholdGroupChannels9To16")]
        ThresholdGroupChannels9To16,
        [DotNetName("ThresholdGroupChannels17To24")]
        [CaplName("eVTSThresholdGroupChannels17To24")]
        ThresholdGroupChannels17To24,
        [DotNetName("ThresholdGroupChannels25To32")]
        [CaplName("eVTSThresholdGroupChannels25To32")]
        ThresholdGroupChannels25To32,
        [DotNetName("ThresholdGroupChannels33To40")]
        [CaplName("eVTSThresholdGroupChannels33To40")]
        ThresholdGroupChannels33To40,
        [DotNetName("ThresholdGroupChannels41To48")]
        [CaplName("eVTSThresholdGroupChannels41To48")]
        ThresholdGroupChannels41To48
    }
}
