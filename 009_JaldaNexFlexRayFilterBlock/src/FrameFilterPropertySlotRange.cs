
/*
 * Edits a slot range filter as "first-last" text, and holds ActivationFlagPresenter, which wraps
 * an ActivationFlag for display and sorting by its resource text.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertySlotRange : FrameFilterProperty
    {
        /// <summary>
        /// Same object as mOwner, typed as SlotRangeFilter for SlotID2 and NotifyPropertyChanged.
        /// </summary>
        private SlotRangeFilter mFilter;
        public FrameFilterPropertySlotRange(SlotRangeFilter owner)
            : base(owner)
        {
            mFilter = owner;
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
                // For SlotID1 3 and SlotID2 7 this yields "3-7".
                return string.Format("{0}-{1}", mFilter.SlotID1.ToString(), mFilter.SlotID2.ToString());
            }
            set
            {
                System.Text.RegularExpressions.Regex regex1 = new System.Text.RegularExpressions.Regex("-");

                // Splitting on '-' must give exactly two parts: "5-10" passes, while "5",
                // "5-10-12" or a leading minus as in "-5-10" are ignored.
                string[] split = regex1.Split(value);
                if (split.Length != 2)
                {
                    return;
                }

                int slotID1 = 1;
                int slotID2 = 2;
                bool firstValid = false;
                bool secondValid = false;

                firstValid = (int.TryParse(split[0], out slotID1) == true) && (slotID1 > 0) && (slotID1 < 2048);
                // The second ID must also exceed the first, so "7-7" and "9-4" are rejected and
                // nothing is written.
                secondValid = (int.TryParse(split[1], out slotID2) == true) && (slotID2 > 0) && (slotID2 < 2048) && (slotID1 < slotID2);

                if (firstValid == true)
                {
                    if (secondValid == true)
                    {
                        // The write order keeps SlotID1 below SlotID2 at each step: from 3-7 to
                        // 10-20, SlotID2 goes first (3-20, then 10-20); from 3-7 to 1-5, SlotID1
                        // goes first (1-7, then 1-5).
                        if (slotID1 >= mFilter.SlotID2)
                        {
                            mFilter.SlotID2 = slotID2;
                            mFilter.SlotID1 = slotID1;  //for repaint assume this is a change
                        }
                        else
                        {
                            mFilter.SlotID1 = slotID1;
                            mFilter.SlotID2 = slotID2;  //for repaint assume this is a change
                        }

                        // One notification, named SlotID1, is raised after both writes, even when
                        // the new range equals the old one.
                        mFilter.NotifyPropertyChanged("SlotID1");
                    }
                }
            }
        }
    }

    /// <summary>
    /// ActivationFlagPresenter presents an ActivationFlag value.
    /// </summary>
    internal class ActivationFlagPresenter : System.IComparable
    {
        private ActivationFlag mFlag;

        public ActivationFlagPresenter(ActivationFlag flag)
        {
            mFlag = flag;
        }

        public ActivationFlag Value
        {
            get { return mFlag; }
        }

        /// <summary>
        /// Maps each flag to its resource text; values outside the three known flags show as an
        /// empty string.
        /// </summary>
        public override string ToString()
        {
            switch (mFlag)
            {
                case ActivationFlag.Disabled:
                    return TextResources.TEXT_PROP_ACTIVATION_DISABLED;

                case ActivationFlag.Enabled:
                    return TextResources.TEXT_PROP_ACTIVATION_ENABLED;

                case ActivationFlag.Ignored:
                    return TextResources.TEXT_PROP_ACTIVATION_IGNORED;

                default:
                    return string.Empty;
            }
        }


        /// <summary>
        /// Orders by display text rather than by enum value; null or non-presenter arguments
        /// compare as equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            ActivationFlagPresenter presenter = obj as ActivationFlagPresenter;

            if (presenter != null)
            {
                return this.ToString().CompareTo(presenter.ToString());
            }
            return 0;
        }
    }
}
