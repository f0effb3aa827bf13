
/*
 * Binds the owner's PP frame flag to a text property in the frame flags group, passing reads and
 * writes through as they are.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertyPP : FrameFilterProperty
    {
        public FrameFilterPropertyPP(IConfiguredFrameFilter owner)
            : base(owner)
        {
            mDisplayName = "PP";
            mGroup = TextResources.TEXT_PROP_GROUP_FRAME_FLAGS;
            mReadOnly = false;
        }

        public override string Name
        {
            get { return "PP"; }
        }

        public override string Value
        {
            get { return mOwner.PP; }
            set
            {
                // No parsing or validation happens here; the owner receives the raw text.
                mOwner.PP = value;
            }
        }
    }
}
