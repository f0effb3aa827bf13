
/*
 * Shows the long name of the owner's configured FlexRay frame; only the getter is overridden, so
 * the inherited setter discards writes.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertyLongName : FrameFilterProperty
    {
        public FrameFilterPropertyLongName(IConfiguredFrameFilter owner)
            : base(owner)
        {
            mDisplayName = TextResources.TEXT_LONG_NAME;
            mGroup = TextResources.TEXT_PROP_GROUP_NETWORK;
        }

        public override string Name
        {
            get { return "LongName"; }
        }

        public override string Value
        {
            get
            {
                IConfiguredFlexRayFrame frameConfig = (mOwner.ConfigEvent as IConfiguredFlexRayFrame);

                // Frames without a database connection show an empty string instead of LongName.
                if (frameConfig.HasDBConnection == false)
                {
                    return "";
                }

                return frameConfig.LongName;
            }
        }
    }
}
