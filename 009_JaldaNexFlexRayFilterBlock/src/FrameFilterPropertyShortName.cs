
/*
 * Shows the short name of the owner's configured FlexRay frame in the network group; writes reach
 * the inherited empty setter and are discarded.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertyShortName : FrameFilterProperty
    {
        public FrameFilterPropertyShortName(IConfiguredFrameFilter owner)
            : base(owner)
        {
            mDisplayName = TextResources.TEXT_SHORT_NAME;
            mGroup = TextResources.TEXT_PROP_GROUP_NETWORK;
        }

        public override string Name
        {
            get { return "ShortName"; }
        }

        public override string Value
        {
            get
            {
                IConfiguredFlexRayFrame frameConfig = (mOwner.ConfigEvent as IConfiguredFlexRayFrame);
                // Without a database connection an empty string is shown; otherwise the frame's
                // Name, which this property labels as its short name.
                if (frameConfig.HasDBConnection == false)
                {
                    return "";
                }

                return frameConfig.Name;
            }
        }
    }
}
