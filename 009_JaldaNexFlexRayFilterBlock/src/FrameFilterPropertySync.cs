
/*
 * Binds the owner's Sync frame flag to a text property in the frame flags group, passing reads and
 * writes through as they are.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertySync : FrameFilterProperty
    {
        public FrameFilterPropertySync(IConfiguredFrameFilter owner)
            : base(owner)
        {
            mDisplayName = "Sync";
            mGroup = TextResources.TEXT_PROP_GROUP_FRAME_FLAGS;
            mReadOnly = false;
        }

        public override string Name
        {
            get { return "Sync"; }
        }

        public override string Value
        {
            get { return mOwner.Sync; }
            set
            {
                // No parsing or validation happens here; the owner receives the raw text.
                mOwner.Sync = value;
            }
        }
    }
}
