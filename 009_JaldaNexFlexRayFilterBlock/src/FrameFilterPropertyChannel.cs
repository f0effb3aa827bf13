
/*
 * Exposes the owner's channel number as editable text, formatting reads with ToString and parsing
 * writes straight back to the owner.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertyChannel : FrameFilterProperty
    {
        public FrameFilterPropertyChannel(IConfiguredFrameFilter owner)
            : base(owner)
        {
            mDisplayName = TextResources.TEXT_CHANNEL;
            mGroup = TextResources.TEXT_PROP_GROUP_FRAME_OBJECT;
            mReadOnly = false;
        }

        public override string Name
        {
            get { return "Channel"; }
        }

        public override string Value
        {
            get { return mOwner.Channel.ToString(); }
            set 
            {
                // Any integer is stored as given; int.Parse throws on null or non-integer text
                // rather than ignoring it.
                mOwner.Channel = int.Parse(value);
            }
        }
    }
}
