namespace JaldaNex.OfflineMode.GUI.Resources
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class DoNotTranslate
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal DoNotTranslate()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    var temp = new ResourceManager("JaldaNex.OfflineMode.GUI.Resources.DoNotTranslate", typeof(DoNotTranslate).Assembly);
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

        internal static string DestinationChannelLegacyGermanZeroSerialization
        {
            get { return ResourceManager.GetString("DestinationChannelLegacyGermanZeroSerialization", resourceCulture); }
        }

        internal static string DestinationChannelLegacyJapaneseZeroSerialization
        {
            get { return ResourceManager.GetString("DestinationChannelLegacyJapaneseZeroSerialization", resourceCulture); }
        }

        internal static string DestinationChannelZeroSerialization
        {
            get { return ResourceManager.GetString("DestinationChannelZeroSerialization", resourceCulture); }
        }
    }
}
