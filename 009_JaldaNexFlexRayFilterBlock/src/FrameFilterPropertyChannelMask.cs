
/*
 * Exposes the owner's channel mask as editable text, converting in both directions through the
 * ChannelMask type.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertyChannelMask : FrameFilterProperty
    {
        public FrameFilterPropertyChannelMask(IConfiguredFrameFilter owner)
            : base(owner)
        {
            mDisplayName = TextResources.TEXT_CHANNEL_MASK;
            mGroup = TextResources.TEXT_PROP_GROUP_FRAME_OBJECT;
            mReadOnly = false;
        }

        public override string Name
        {
            get { return "ChannelMask"; }
        }

        public override string Value
        {
            get { return mOwner.ChannelMask.ToString(); }
            set
            {
                // A temporary ChannelMask seeded with AB parses the text, and its resulting Mask
                // is written to the owner; how unrecognised text is handled rests with
                // ChannelMask.Text.
                ChannelMask channelMask = new ChannelMask(ChannelMaskFlag.AB);
                channelMask.Text = value;
                mOwner.ChannelMask = channelMask.Mask;
            }
        }
    }
}
