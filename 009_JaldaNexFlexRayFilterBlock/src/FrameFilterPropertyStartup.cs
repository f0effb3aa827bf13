
/*
 * Binds the owner's Startup frame flag to a text property in the frame flags group, passing reads
 * and writes through as they are.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertyStartup : FrameFilterProperty
    {
        public FrameFilterPropertyStartup(IConfiguredFrameFilter owner)
            : base(owner)
        {
            mDisplayName = "Startup";
            mGroup = TextResources.TEXT_PROP_GROUP_FRAME_FLAGS;
            mReadOnly = false;
        }

        public override string Name
        {
            get { return "Startup"; }
        }

        public override string Value
        {
            get { return mOwner.Startup; }
            set
            {
                // No parsing or validation happens here; the owner receives the raw text.
                mOwner.Startup = value;
            }
        }
    }
}
