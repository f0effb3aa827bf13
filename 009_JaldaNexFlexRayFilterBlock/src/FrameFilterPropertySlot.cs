
/*
 * Edits the slot IDs of a FrameFilter: reads show either the single slot or a comma list of the
 * configured slots, and a valid write switches the frame to one slot.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertySlot : FrameFilterProperty
    {
        /// <summary>
        /// Same object as mOwner, typed as FrameFilter.
        /// </summary>
        private FrameFilter mFramePresenter;

        public FrameFilterPropertySlot(FrameFilter owner)
            : base(owner)
        {
            mFramePresenter = owner;
            mDisplayName = TextResources.TEXT_SLOT_IDS;
            mGroup = TextResources.TEXT_PROP_GROUP_FRAME_OBJECT;
            mReadOnly = false;
        }

        public override string Name
        {
            get { return "SlotIDs"; }
        }

        public override string Value
        {
            get
            {
                IConfiguredFlexRayFrame frameconfig = (mFramePresenter.ConfigEvent as IConfiguredFlexRayFrame);
                // A single-slot frame, or one with an empty Slots list, shows SlotID1; the empty
                // check also keeps the two-character trim below off an empty builder.
                if (frameconfig.SingleSlot || frameconfig.Slots.Count == 0)
                {
                    return mFramePresenter.SlotID1.ToString();
                }
                else
                {
                    // Slots {5, 12} build "5, 12, " and become "5, 12" after the trim.
                    System.Text.StringBuilder sBuild = new System.Text.StringBuilder();
                    foreach (int i in frameconfig.Slots)
                    {
                        sBuild.Append(i);
                        sBuild.Append(", ");
                    }

                    //forget last 2 local chars = ", "
                    sBuild.Length -= 2;
                    return sBuild.ToString();
                }
            }
            set 
            {
                int slotID = 1;
                // Only 1 to 2047 is accepted, and then SingleSlot is set so the getter shows
                // SlotID1 instead of the Slots list; other text changes nothing.
                if ((int.TryParse(value, out slotID) == true) && (slotID > 0) && (slotID < 2048))
                {
                    IConfiguredFlexRayFrame frameconfig = (mOwner.ConfigEvent as IConfiguredFlexRayFrame);
                    frameconfig.SingleSlot = true;
                    mOwner.SlotID1 = slotID;
                }
            }
        }
    }
}
