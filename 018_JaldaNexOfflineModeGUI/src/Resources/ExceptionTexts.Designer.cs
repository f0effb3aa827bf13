namespace JaldaNex.OfflineMode.GUI.Resources
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class ExceptionTexts
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal ExceptionTexts()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    var temp = new ResourceManager("JaldaNex.OfflineMode.GUI.Resources.ExceptionTexts", typeof(ExceptionTexts).Assembly);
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

        internal static string AmbiguousReferenceToLocalizedString
        {
            get { return ResourceManager.GetString("AmbiguousReferenceToLocalizedString", resourceCulture); }
        }

        internal static string CancelOperationFailed
        {
            get { return ResourceManager.GetString("CancelOperationFailed", resourceCulture); }
        }

        internal static string CannotReadMetadata
        {
            get { return ResourceManager.GetString("CannotReadMetadata", resourceCulture); }
        }

        internal static string CouldNotDereferenceLocalizedString
        {
            get { return ResourceManager.GetString("CouldNotDereferenceLocalizedString", resourceCulture); }
        }

        internal static string CouldNotDeserializeChannelMapping
        {
            get { return ResourceManager.GetString("CouldNotDeserializeChannelMapping", resourceCulture); }
        }

        internal static string CouldNotFindEnumMemberWithTheSpecifiedUnlocalizedMappedString
        {
            get { return ResourceManager.GetString("CouldNotFindEnumMemberWithTheSpecifiedUnlocalizedMappedString", resourceCulture); }
        }

        internal static string CouldNotOpenFile
        {
            get { return ResourceManager.GetString("CouldNotOpenFile", resourceCulture); }
        }

        internal static string CouldNotReadFromFile
        {
            get { return ResourceManager.GetString("CouldNotReadFromFile", resourceCulture); }
        }

        internal static string CouldNotResolveSourcePropertyForBinding
        {
            get { return ResourceManager.GetString("CouldNotResolveSourcePropertyForBinding", resourceCulture); }
        }

        internal static string CouldNotResolveTargetPropertyForBinding
        {
            get { return ResourceManager.GetString("CouldNotResolveTargetPropertyForBinding", resourceCulture); }
        }

        internal static string DirectoryDoesNotExist
        {
            get { return ResourceManager.GetString("DirectoryDoesNotExist", resourceCulture); }
        }

        internal static string DirectoryNotSpecified
        {
            get { return ResourceManager.GetString("DirectoryNotSpecified", resourceCulture); }
        }

        internal static string DtoIncompatibleType
        {
            get { return ResourceManager.GetString("DtoIncompatibleType", resourceCulture); }
        }

        internal static string EnumMemberNotMappedToAString
        {
            get { return ResourceManager.GetString("EnumMemberNotMappedToAString", resourceCulture); }
        }

        internal static string ErrorClosingSpecifiedLogFile
        {
            get { return ResourceManager.GetString("ErrorClosingSpecifiedLogFile", resourceCulture); }
        }

        internal static string ErrorParsingChannelMappingExportFormat
        {
            get { return ResourceManager.GetString("ErrorParsingChannelMappingExportFormat", resourceCulture); }
        }

        internal static string ExtensionNotSpecified
        {
            get { return ResourceManager.GetString("ExtensionNotSpecified", resourceCulture); }
        }

        internal static string FactoryIncompatible
        {
            get { return ResourceManager.GetString("FactoryIncompatible", resourceCulture); }
        }

        internal static string FileDoesNotExist
        {
            get { return ResourceManager.GetString("FileDoesNotExist", resourceCulture); }
        }

        internal static string FileExtensionNotSpecified
        {
            get { return ResourceManager.GetString("FileExtensionNotSpecified", resourceCulture); }
        }

        internal static string FileNameNotSpecified
        {
            get { return ResourceManager.GetString("FileNameNotSpecified", resourceCulture); }
        }

        internal static string InadequateSynchronizationContext
        {
            get { return ResourceManager.GetString("InadequateSynchronizationContext", resourceCulture); }
        }

        internal static string InconsistentMeasurementDateTime
        {
            get { return ResourceManager.GetString("InconsistentMeasurementDateTime", resourceCulture); }
        }

        internal static string InconsistentTimeValues
        {
            get { return ResourceManager.GetString("InconsistentTimeValues", resourceCulture); }
        }

        internal static string InvalidBindingPath
        {
            get { return ResourceManager.GetString("InvalidBindingPath", resourceCulture); }
        }

        internal static string InvalidExpressionForPropertyName
        {
            get { return ResourceManager.GetString("InvalidExpressionForPropertyName", resourceCulture); }
        }

        internal static string InvalidFileFormat
        {
            get { return ResourceManager.GetString("InvalidFileFormat", resourceCulture); }
        }

        internal static string InvalidFileHandle
        {
            get { return ResourceManager.GetString("InvalidFileHandle", resourceCulture); }
        }

        internal static string InvalidLogFile
        {
            get { return ResourceManager.GetString("InvalidLogFile", resourceCulture); }
        }

        internal static string InvalidOfflineConfigModel
        {
            get { return ResourceManager.GetString("InvalidOfflineConfigModel", resourceCulture); }
        }

        internal static string InvalidPath
        {
            get { return ResourceManager.GetString("InvalidPath", resourceCulture); }
        }

        internal static string InvalidReferenceToLocalizedString
        {
            get { return ResourceManager.GetString("InvalidReferenceToLocalizedString", resourceCulture); }
        }

        internal static string ListCannotBeEmpty
        {
            get { return ResourceManager.GetString("ListCannotBeEmpty", resourceCulture); }
        }

        internal static string MissingEvent
        {
            get { return ResourceManager.GetString("MissingEvent", resourceCulture); }
        }

        internal static string ModelDoesNotImplementNotifyPropertyChanged
        {
            get { return ResourceManager.GetString("ModelDoesNotImplementNotifyPropertyChanged", resourceCulture); }
        }

        internal static string MultiValueConverterDidNotProvideSufficientValues
        {
            get { return ResourceManager.GetString("MultiValueConverterDidNotProvideSufficientValues", resourceCulture); }
        }

        internal static string NoMultiBindingSourcesSpecified
        {
            get { return ResourceManager.GetString("NoMultiBindingSourcesSpecified", resourceCulture); }
        }

        internal static string OfflineSourceHandlerUnsupportedFormat
        {
            get { return ResourceManager.GetString("OfflineSourceHandlerUnsupportedFormat", resourceCulture); }
        }

        internal static string OfflineSourceIncompatible
        {
            get { return ResourceManager.GetString("OfflineSourceIncompatible", resourceCulture); }
        }

        internal static string OperationNotAllowedForThisMeasurementDateTime
        {
            get { return ResourceManager.GetString("OperationNotAllowedForThisMeasurementDateTime", resourceCulture); }
        }

        internal static string PropertyNotFound
        {
            get { return ResourceManager.GetString("PropertyNotFound", resourceCulture); }
        }

        internal static string ProviderNotFound
        {
            get { return ResourceManager.GetString("ProviderNotFound", resourceCulture); }
        }

        internal static string ReferenceDoesNotPointToString
        {
            get { return ResourceManager.GetString("ReferenceDoesNotPointToString", resourceCulture); }
        }

        internal static string ServiceAlreadyInitialized
        {
            get { return ResourceManager.GetString("ServiceAlreadyInitialized", resourceCulture); }
        }

        internal static string ServiceCannotBeNull
        {
            get { return ResourceManager.GetString("ServiceCannotBeNull", resourceCulture); }
        }

        internal static string ServicesNotInitialized
        {
            get { return ResourceManager.GetString("ServicesNotInitialized", resourceCulture); }
        }

        internal static string SourceAlreadyWatched
        {
            get { return ResourceManager.GetString("SourceAlreadyWatched", resourceCulture); }
        }

        internal static string SourcesAndSourcePropertyNamesMayNotBeNull
        {
            get { return ResourceManager.GetString("SourcesAndSourcePropertyNamesMayNotBeNull", resourceCulture); }
        }

        internal static string SpecifiedFileCouldNotBeRead
        {
            get { return ResourceManager.GetString("SpecifiedFileCouldNotBeRead", resourceCulture); }
        }

        internal static string SpecifiedFileCouldNotBeWritten
        {
            get { return ResourceManager.GetString("SpecifiedFileCouldNotBeWritten", resourceCulture); }
        }

        internal static string SpecifiedFileIsNotOfExpectedFormat
        {
            get { return ResourceManager.GetString("SpecifiedFileIsNotOfExpectedFormat", resourceCulture); }
        }

        internal static string SpecifiedTypeIsNotEnum
        {
            get { return ResourceManager.GetString("SpecifiedTypeIsNotEnum", resourceCulture); }
        }

        internal static string StringCannotBeEmpty
        {
            get { return ResourceManager.GetString("StringCannotBeEmpty", resourceCulture); }
        }

        internal static string SupportedTypesCannotBeNull
        {
            get { return ResourceManager.GetString("SupportedTypesCannotBeNull", resourceCulture); }
        }

        internal static string UnableToGetMetadataFromSpecifiedLogFile
        {
            get { return ResourceManager.GetString("UnableToGetMetadataFromSpecifiedLogFile", resourceCulture); }
        }

        internal static string UnableToOpenSpecifiedLogFile
        {
            get { return ResourceManager.GetString("UnableToOpenSpecifiedLogFile", resourceCulture); }
        }

        internal static string UnexpectedFileFormat
        {
            get { return ResourceManager.GetString("UnexpectedFileFormat", resourceCulture); }
        }

        internal static string UnexpectedSourceFormat
        {
            get { return ResourceManager.GetString("UnexpectedSourceFormat", resourceCulture); }
        }
    }
}
