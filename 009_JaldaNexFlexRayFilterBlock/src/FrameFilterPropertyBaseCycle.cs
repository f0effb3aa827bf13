
/*
 * Exposes the owning frame filter's base cycle as editable text in the frame object group, parsing
 * each write and keeping only valid values.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertyBaseCycle : FrameFilterProperty
    {
        public FrameFilterPropertyBaseCycle(IConfiguredFrameFilter owner)
            : base(owner)
        {
            mDisplayName = TextResources.TEXT_BASE_CYCLE;
            mGroup = TextResources.TEXT_PROP_GROUP_FRAME_OBJECT;
            mReadOnly = false;
        }

        public override string Name
        {
            get { return "BaseCycle"; }
        }

        public override string Value
        {
            get { return mOwner.BaseCycle.ToString(); }
            set 
            {
                int baseCycle = 1;
                // Only integers 0 to 63 are stored; anything else, such as 64 or "abc", is dropped
                // silently and the old value stays.
                if ((int.TryParse(value, out baseCycle) == true) && (baseCycle >= 0) && (baseCycle < 64))
                {
                    mOwner.BaseCycle = baseCycle;
                }

            }
        }
    }
}
