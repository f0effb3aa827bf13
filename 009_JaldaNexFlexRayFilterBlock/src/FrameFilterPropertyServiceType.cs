
/*
 * Shows the owner's service type as text in the network group, formatted with ToString; edits go
 * to the inherited empty setter and are discarded.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertyServiceType : FrameFilterProperty
    {
        public FrameFilterPropertyServiceType(IConfiguredFrameFilter owner)
            : base(owner)
        {
            mDisplayName = TextResources.TEXT_PROP_NAME_SERVICETYPE;
            mGroup = TextResources.TEXT_PROP_GROUP_NETWORK;
        }

        public override string Name
        {
            get { return "ServiceType"; }
        }

        public override string Value
        {
            get { return mOwner.ServiceType.ToString(); }
        }
    }
}
