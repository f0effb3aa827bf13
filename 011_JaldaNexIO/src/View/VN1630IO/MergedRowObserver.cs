/*
 * Couples the modes of two rows around one shared mode. When either row is set to the common mode
 * the other row follows it, and when one row leaves the common mode the other returns to the mode
 * it had before. Each row's last mode outside the common mode is remembered, and the constructor
 * runs OnSetMode with both starting modes so the pair begins in sync.
 */
namespace JaldaNex.IO.View.VN1630IO
{
    internal class MergedRowObserver : IModeObserver
    {
        private readonly IOMode mCommonMode;
        private bool mCommonModeActive;
        private readonly IRowEntry mObservedEntry1;
        private readonly IRowEntry mObservedEntry2;
        /// <summary>
        /// Used as the restore mode when a row has not yet been seen outside the common mode.
        /// </summary>
        private IOMode mOldMode1 = IOMode.Disabled;
        private IOMode mOldMode2 = IOMode.Disabled;

        public MergedRowObserver(IOMode commonMode, IRowEntry observedEntry1, IRowEntry observedEntry2)
        {
            mObservedEntry1 = observedEntry1;
            mObservedEntry2 = observedEntry2;
            mCommonMode = commonMode;
            OnSetMode(mObservedEntry1.Mode);
            OnSetMode(mObservedEntry2.Mode);
        }

        /// <summary>
        /// Example with common mode Function3, row 1 at Function1 and row 2 at Function2: setting
        /// Function3 moves both rows to Function3; setting row 2 to Function1 afterwards returns
        /// row 1 to Function1, both rows are then outside the common mode, and the link ends.
        /// </summary>
        public void OnSetMode(IOMode newMode)
        {
            if (newMode == mCommonMode)
            {
                // Assigning only when the mode differs stops repeated writes if a row's setter
                // calls back into this observer.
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
            // Saved modes change only while a row is outside the common mode, so the mode from
            // before the link is kept for the restore.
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
