
/*
 * Shows the filter's own name under the key FilterName; writes reach the inherited empty setter
 * and are discarded.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertyName : FrameFilterProperty
    {
        public FrameFilterPropertyName(IConfiguredFrameFilter owner)
            : base(owner)
        {
            mDisplayName = TextResources.TEXT_PROP_NAME;
            mGroup = TextResources.TEXT_PROP_GROUP_FRAME_OBJECT;
        }

        public override string Name
        {
            get { return "FilterName"; }
        }

        public override string Value
        {
            // Read from the owner on every access, so a rename shows on the next read.
            get { return mOwner.Name; }
        }
    }
}
