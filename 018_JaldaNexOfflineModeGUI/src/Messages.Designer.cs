namespace JaldaNex.OfflineMode.GUI
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Messages
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Messages()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    var temp = new ResourceManager("JaldaNex.OfflineMode.GUI.Messages", typeof(Messages).Assembly);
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

        internal static string ChannelMappingsCouldNotBeImported
        {
            get { return ResourceManager.GetString("ChannelMappingsCouldNotBeImported", resourceCulture); }
        }

        internal static string ChannelMappingscouldNotBeExported
        {
            get { return ResourceManager.GetString("ChannelMappingscouldNotBeExported", resourceCulture); }
        }

        internal static string ErrorDestinationConflict
        {
            get { return ResourceManager.GetString("ErrorDestinationConflict", resourceCulture); }
        }

        internal static string ErrorDuplicateChannelMapping
        {
            get { return ResourceManager.GetString("ErrorDuplicateChannelMapping", resourceCulture); }
        }

        internal static string ErrorSourceConflict
        {
            get { return ResourceManager.GetString("ErrorSourceConflict", resourceCulture); }
        }

        internal static string ErrorSourceRange
        {
            get { return ResourceManager.GetString("ErrorSourceRange", resourceCulture); }
        }

        internal static string ErrorUnconfiguredBus
        {
            get { return ResourceManager.GetString("ErrorUnconfiguredBus", resourceCulture); }
        }

        internal static string ErrorUnconfiguredDestination
        {
            get { return ResourceManager.GetString("ErrorUnconfiguredDestination", resourceCulture); }
        }

        internal static string ErrorsInChannelMappings
        {
            get { return ResourceManager.GetString("ErrorsInChannelMappings", resourceCulture); }
        }

        internal static string WarningSourceOverlapPropable
        {
            get { return ResourceManager.GetString("WarningSourceOverlapPropable", resourceCulture); }
        }

        internal static string WarningVideosFromMultipleMeasurements
        {
            get { return ResourceManager.GetString("WarningVideosFromMultipleMeasurements", resourceCulture); }
        }
    }
}
