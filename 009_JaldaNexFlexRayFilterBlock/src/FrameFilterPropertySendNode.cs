
/*
 * Shows the owner's send node text in the network group; only the getter is overridden, so edits
 * hit the inherited empty setter and are discarded.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertySendNode : FrameFilterProperty
    {
        public FrameFilterPropertySendNode(IConfiguredFrameFilter owner)
            : base(owner)
        {
            mDisplayName = TextResources.TEXT_PROP_NAME_SEND_NODE;
            mGroup = TextResources.TEXT_PROP_GROUP_NETWORK;
        }

        public override string Name
        {
            get { return "SendNode"; }
        }

        public override string Value
        {
            get { return mOwner.SendNode; } 
        }
    }
}
