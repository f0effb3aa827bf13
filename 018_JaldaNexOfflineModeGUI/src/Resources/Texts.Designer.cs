namespace JaldaNex.OfflineMode.GUI.Resources
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Texts
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Texts()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    var temp = new ResourceManager("JaldaNex.OfflineMode.GUI.Resources.Texts", typeof(Texts).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AddOfflineSourceMenuItem
        {
            get { return ResourceManager.GetString("AddOfflineSourceMenuItem", resourceCulture); }
        }

        internal static string AllLogFiles
        {
            get { return ResourceManager.GetString("AllLogFiles", resourceCulture); }
        }

        internal static string AllVideoFiles
        {
            get { return ResourceManager.GetString("AllVideoFiles", resourceCulture); }
        }

        internal static string AppVersionSuffixPattern
        {
            get { return ResourceManager.GetString("AppVersionSuffixPattern", resourceCulture); }
        }

        internal static string AsciiExtension
        {
            get { return ResourceManager.GetString("AsciiExtension", resourceCulture); }
        }

        internal static string AsciiFormatName
        {
            get { return ResourceManager.GetString("AsciiFormatName", resourceCulture); }
        }

        internal static string BlfExtension
        {
            get { return ResourceManager.GetString("BlfExtension", resourceCulture); }
        }

        internal static string BlfFormatName
        {
            get { return ResourceManager.GetString("BlfFormatName", resourceCulture); }
        }

        internal static string BreakConditionConfigViewTitle
        {
            get { return ResourceManager.GetString("BreakConditionConfigViewTitle", resourceCulture); }
        }

        internal static string BreakOnAbsoluteTimestamp
        {
            get { return ResourceManager.GetString("BreakOnAbsoluteTimestamp", resourceCulture); }
        }

        internal static string BreakOnRelativeTimestamp
        {
            get { return ResourceManager.GetString("BreakOnRelativeTimestamp", resourceCulture); }
        }

        internal static string BreakPointsActive
        {
            get { return ResourceManager.GetString("BreakPointsActive", resourceCulture); }
        }

        internal static string ByMeasurementTimeListItem
        {
            get { return ResourceManager.GetString("ByMeasurementTimeListItem", resourceCulture); }
        }

        internal static string ByWallClockTimeListItem
        {
            get { return ResourceManager.GetString("ByWallClockTimeListItem", resourceCulture); }
        }

        internal static string ChannelMappingChooserFileFormatsPattern
        {
            get { return ResourceManager.GetString("ChannelMappingChooserFileFormatsPattern", resourceCulture); }
        }

        internal static string ChannelMappingConfigViewTitle
        {
            get { return ResourceManager.GetString("ChannelMappingConfigViewTitle", resourceCulture); }
        }

        internal static string ChannelMappingIgnore
        {
            get { return ResourceManager.GetString("ChannelMappingIgnore", resourceCulture); }
        }

        internal static string ChannelMappingsActive
        {
            get { return ResourceManager.GetString("ChannelMappingsActive", resourceCulture); }
        }

        internal static string ComponentTitle
        {
            get { return ResourceManager.GetString("ComponentTitle", resourceCulture); }
        }

        internal static string CreatorAppCanalyzerWithVersion
        {
            get { return ResourceManager.GetString("CreatorAppCanalyzerWithVersion", resourceCulture); }
        }

        internal static string CreatorAppCanapeWithVersion
        {
            get { return ResourceManager.GetString("CreatorAppCanapeWithVersion", resourceCulture); }
        }

        internal static string CreatorAppCanCaseXLLogWithVersion
        {
            get { return ResourceManager.GetString("CreatorAppCanCaseXLLogWithVersion", resourceCulture); }
        }

        internal static string CreatorAppCanLogWithVersion
        {
            get { return ResourceManager.GetString("CreatorAppCanLogWithVersion", resourceCulture); }
        }

        internal static string CreatorAppCanoeWithVersion
        {
            get { return ResourceManager.GetString("CreatorAppCanoeWithVersion", resourceCulture); }
        }

        internal static string CreatorAppCanStressWithVersion
        {
            get { return ResourceManager.GetString("CreatorAppCanStressWithVersion", resourceCulture); }
        }

        internal static string CreatorAppPorscheLoggerWithVersion
        {
            get { return ResourceManager.GetString("CreatorAppPorscheLoggerWithVersion", resourceCulture); }
        }

        internal static string CreatorAppUnknown
        {
            get { return ResourceManager.GetString("CreatorAppUnknown", resourceCulture); }
        }

        internal static string CreatorAppVLConfigWithVersion
        {
            get { return ResourceManager.GetString("CreatorAppVLConfigWithVersion", resourceCulture); }
        }

        internal static string EntireTimeRangeListItem
        {
            get { return ResourceManager.GetString("EntireTimeRangeListItem", resourceCulture); }
        }

        internal static string ExportChannelMappingTitle
        {
            get { return ResourceManager.GetString("ExportChannelMappingTitle", resourceCulture); }
        }

        internal static string FileHasAttachements
        {
            get { return ResourceManager.GetString("FileHasAttachements", resourceCulture); }
        }

        internal static string FilesOfSpecifiedTypePattern
        {
            get { return ResourceManager.GetString("FilesOfSpecifiedTypePattern", resourceCulture); }
        }

        internal static string FirstSourceString
        {
            get { return ResourceManager.GetString("FirstSourceString", resourceCulture); }
        }

        internal static string FlowControlConfigViewTitle
        {
            get { return ResourceManager.GetString("FlowControlConfigViewTitle", resourceCulture); }
        }

        internal static string GinFormatName
        {
            get { return ResourceManager.GetString("GinFormatName", resourceCulture); }
        }

        internal static string GinRawFormatName
        {
            get { return ResourceManager.GetString("GinRawFormatName", resourceCulture); }
        }

        internal static string HideColumn
        {
            get { return ResourceManager.GetString("HideColumn", resourceCulture); }
        }

        internal static string ImageSequenceFormatName
        {
            get { return ResourceManager.GetString("ImageSequenceFormatName", resourceCulture); }
        }

        internal static string ImportChannelMappingTitle
        {
            get { return ResourceManager.GetString("ImportChannelMappingTitle", resourceCulture); }
        }

        internal static string IntervalString
        {
            get { return ResourceManager.GetString("IntervalString", resourceCulture); }
        }

        internal static string IntrepidFormatName
        {
            get { return ResourceManager.GetString("IntrepidFormatName", resourceCulture); }
        }

        internal static string InvalidLogFileToolTip
        {
            get { return ResourceManager.GetString("InvalidLogFileToolTip", resourceCulture); }
        }

        internal static string InvalidTimeRangeString
        {
            get { return ResourceManager.GetString("InvalidTimeRangeString", resourceCulture); }
        }

        internal static string KmeFormatName
        {
            get { return ResourceManager.GetString("KmeFormatName", resourceCulture); }
        }

        internal static string LastSourceString
        {
            get { return ResourceManager.GetString("LastSourceString", resourceCulture); }
        }

        internal static string LogFileChooserAllLogFilesFormatsName
        {
            get { return ResourceManager.GetString("LogFileChooserAllLogFilesFormatsName", resourceCulture); }
        }

        internal static string LogFileChooserSingleFilterPattern
        {
            get { return ResourceManager.GetString("LogFileChooserSingleFilterPattern", resourceCulture); }
        }

        internal static string LogFileChooserTitle
        {
            get { return ResourceManager.GetString("LogFileChooserTitle", resourceCulture); }
        }

        internal static string Measurement
        {
            get { return ResourceManager.GetString("Measurement", resourceCulture); }
        }

        internal static string MeasurementEndString
        {
            get { return ResourceManager.GetString("MeasurementEndString", resourceCulture); }
        }

        internal static string MeasurementStartString
        {
            get { return ResourceManager.GetString("MeasurementStartString", resourceCulture); }
        }

        internal static string Mf4Extension
        {
            get { return ResourceManager.GetString("Mf4Extension", resourceCulture); }
        }

        internal static string Mf4FormatName
        {
            get { return ResourceManager.GetString("Mf4FormatName", resourceCulture); }
        }

        internal static string MostCcoFormatName
        {
            get { return ResourceManager.GetString("MostCcoFormatName", resourceCulture); }
        }

        internal static string MostImgFormatName
        {
            get { return ResourceManager.GetString("MostImgFormatName", resourceCulture); }
        }

        internal static string MostOp2FormatName
        {
            get { return ResourceManager.GetString("MostOp2FormatName", resourceCulture); }
        }

        internal static string OpenContainingFolderMenuItem
        {
            get { return ResourceManager.GetString("OpenContainingFolderMenuItem", resourceCulture); }
        }

        internal static string OpenFileDialogDefaultTitle
        {
            get { return ResourceManager.GetString("OpenFileDialogDefaultTitle", resourceCulture); }
        }

        internal static string PcapEthernetFormatName
        {
            get { return ResourceManager.GetString("PcapEthernetFormatName", resourceCulture); }
        }

        internal static string PcapNgEthernetFormatName
        {
            get { return ResourceManager.GetString("PcapNgEthernetFormatName", resourceCulture); }
        }

        internal static string RelativeTime
        {
            get { return ResourceManager.GetString("RelativeTime", resourceCulture); }
        }

        internal static string RemoveAllChannelMappingsMenuItem
        {
            get { return ResourceManager.GetString("RemoveAllChannelMappingsMenuItem", resourceCulture); }
        }

        internal static string RemoveAllOfflineSourcesMenuItem
        {
            get { return ResourceManager.GetString("RemoveAllOfflineSourcesMenuItem", resourceCulture); }
        }

        internal static string RemoveChannelMappingMenuItem
        {
            get { return ResourceManager.GetString("RemoveChannelMappingMenuItem", resourceCulture); }
        }

        internal static string RemoveOfflineSourceMenuItem
        {
            get { return ResourceManager.GetString("RemoveOfflineSourceMenuItem", resourceCulture); }
        }

        internal static string ReplaceAllOfflineSourcesMenuItem
        {
            get { return ResourceManager.GetString("ReplaceAllOfflineSourcesMenuItem", resourceCulture); }
        }

        internal static string SaveFileDialogDefaultTitle
        {
            get { return ResourceManager.GetString("SaveFileDialogDefaultTitle", resourceCulture); }
        }

        internal static string TimeRangeSpecifiedByWallclockTimeListItem
        {
            get { return ResourceManager.GetString("TimeRangeSpecifiedByWallclockTimeListItem", resourceCulture); }
        }

        internal static string TimeRangeSpecifiedInDaysHoursMinutesAndSecondsListItem
        {
            get { return ResourceManager.GetString("TimeRangeSpecifiedInDaysHoursMinutesAndSecondsListItem", resourceCulture); }
        }

        internal static string TimeRangeSpecifiedInSecondsListItem
        {
            get { return ResourceManager.GetString("TimeRangeSpecifiedInSecondsListItem", resourceCulture); }
        }

        internal static string TransmissionModeReceive
        {
            get { return ResourceManager.GetString("TransmissionModeReceive", resourceCulture); }
        }

        internal static string TransmissionModeSend
        {
            get { return ResourceManager.GetString("TransmissionModeSend", resourceCulture); }
        }

        internal static string TransmissionModeSendAndReceive
        {
            get { return ResourceManager.GetString("TransmissionModeSendAndReceive", resourceCulture); }
        }

        internal static string TransmissionModeUnspecified
        {
            get { return ResourceManager.GetString("TransmissionModeUnspecified", resourceCulture); }
        }

        internal static string TTTechFormatName
        {
            get { return ResourceManager.GetString("TTTechFormatName", resourceCulture); }
        }

        internal static string UnknownFormatName
        {
            get { return ResourceManager.GetString("UnknownFormatName", resourceCulture); }
        }

        internal static string UnknownOfflineSource
        {
            get { return ResourceManager.GetString("UnknownOfflineSource", resourceCulture); }
        }

        internal static string UnsupportedLogFileExtension
        {
            get { return ResourceManager.GetString("UnsupportedLogFileExtension", resourceCulture); }
        }

        internal static string VideoSyncExtension
        {
            get { return ResourceManager.GetString("VideoSyncExtension", resourceCulture); }
        }

        internal static string WallClockTime
        {
            get { return ResourceManager.GetString("WallClockTime", resourceCulture); }
        }

        internal static string Yes
        {
            get { return ResourceManager.GetString("Yes", resourceCulture); }
        }
    }
}
