
/*
 * Binds the owner's NF frame flag to a text property in the frame flags group, passing reads and
 * writes through as they are.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertyNF : FrameFilterProperty
    {
        public FrameFilterPropertyNF(IConfiguredFrameFilter owner)
            : base(owner)
        {
            mDisplayName = "NF";
            mGroup = TextResources.TEXT_PROP_GROUP_FRAME_FLAGS;
            mReadOnly = false;
        }

        public override string Name
        {
            get { return "NF"; }
        }

        public override string Value
        {
            get { return mOwner.NF; }
            set
            {
                // No parsing or validation happens here; the owner receives the raw text.
                mOwner.NF = value;
            }
        }
    }
}
