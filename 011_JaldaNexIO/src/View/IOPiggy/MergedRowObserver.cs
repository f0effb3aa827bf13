/*
 * Keeps two row entries in a shared mode. When either entry reports the common mode, both are
 * switched to it. When one leaves it, the other returns to the last mode it had outside the common
 * mode.
 */
namespace JaldaNex.IO.View.IOPiggy
{
    internal class MergedRowObserver : IModeObserver
    {
        private readonly IOMode mCommonMode;
        private readonly IRowEntry mObservedEntry1;
        private readonly IRowEntry mObservedEntry2;
        private bool mCommonModeActive;
        private IOMode mOldMode1;
        private IOMode mOldMode2;

        /// <summary>
        /// The old modes start as Disabled. If an entry is already in the common mode here, the
        /// other entry is pulled in and its earlier mode is not recorded, so leaving the common
        /// mode later restores Disabled.
        /// </summary>
        public MergedRowObserver(IOMode commonMode, IRowEntry observedEntry1, IRowEntry observedEntry2)
        {
            mOldMode1 = IOMode.Disabled;
            mOldMode2 = IOMode.Disabled;

            mObservedEntry1 = observedEntry1;
            mObservedEntry2 = observedEntry2;
            mCommonMode = commonMode;

            this.OnSetMode(mObservedEntry1.Mode);
            this.OnSetMode(mObservedEntry2.Mode);
        }

        public void OnSetMode(IOMode newMode)
        {
            if (newMode == mCommonMode)
            {
                if (mObservedEntry1.Mode != newMode)
                {
                    mObservedEntry1.Mode = newMode;
                }

                if (mObservedEntry2.Mode != newMode)
                {
                    mObservedEntry2.Mode = newMode;
                }

                mCommonModeActive = true;
            }
            else if (mCommonModeActive)
            {
                if (mObservedEntry1.Mode == mCommonMode)
                {
                    mObservedEntry1.Mode = mOldMode1;
                }

                if (mObservedEntry2.Mode == mCommonMode)
                {
                    mObservedEntry2.Mode = mOldMode2;
                }

                if (mObservedEntry1.Mode != mCommonMode && mObservedEntry2.Mode != mCommonMode)
                {
                    mCommonModeActive = false;
                }
            }

            if (mObservedEntry1.Mode != mCommonMode)
            {
                mOldMode1 = mObservedEntry1.Mode;
            }

            if (mObservedEntry2.Mode != mCommonMode)
            {
                mOldMode2 = mObservedEntry2.Mode;
            }
        }
    }
}
