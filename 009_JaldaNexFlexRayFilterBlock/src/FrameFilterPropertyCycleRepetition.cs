
/*
 * Exposes the owner's cycle repetition as editable text, accepting only writes that parse to an
 * integer in range.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertyCycleRepetition : FrameFilterProperty
    {
        public FrameFilterPropertyCycleRepetition(IConfiguredFrameFilter owner)
            : base(owner)
        {
            mDisplayName = TextResources.TEXT_CYCLE_REPETITION;
            mGroup = TextResources.TEXT_PROP_GROUP_FRAME_OBJECT;
            mReadOnly = false;
        }

        public override string Name
        {
            get { return "CycleRepetition"; }
        }

        public override string Value
        {
            get { return mOwner.CycleRepetition.ToString(); }
            set 
            {
                int cycleRepetition = 1;
                // Accepted range is 1 to 64 inclusive; 0, 65 or non-numeric text leave the stored
                // value unchanged without any error, and TryParse overwrites the initial 1 either
                // way.
                if ((int.TryParse(value, out cycleRepetition) == true) && (cycleRepetition > 0) && (cycleRepetition < 65))
                {
                    mOwner.CycleRepetition = cycleRepetition;
                }
            }
        }
    }
}
