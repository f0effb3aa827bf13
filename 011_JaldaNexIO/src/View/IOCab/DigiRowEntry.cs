/*
 * Two mode observers that link pairs of rows: MergedRowObserver moves both rows into a shared mode
 * when either enters it and restores each row's remembered earlier mode when one leaves, while
 * ExclusiveFunctionObserver disables one row when its partner takes a conflicting function. Both
 * react only by writing Mode on the observed rows.
 */
namespace JaldaNex.IO.View.IOCab
{
	internal class MergedRowObserver : IModeObserver
	{
		//-------
		private readonly IOMode mCommonMode;
		private readonly IRowEntry mObservedEntry1;
		private readonly IRowEntry mObservedEntry2;

		private bool mCommonModeActive;

		//Remember old value
		private IOMode mOldMode1 = IOMode.Disabled;
		/// <summary>
		/// Last mode each row held outside the common mode, restored when the pair is split.
		/// </summary>
		private IOMode mOldMode2 = IOMode.Disabled;
		//Implementation

		//c'tor


		public MergedRowObserver (IOMode commonMode, IRowEntry observedEntry1, IRowEntry observedEntry2)
		{
			mObservedEntry1 = observedEntry1;
			mObservedEntry2 = observedEntry2;
			mCommonMode = commonMode;


			//init state.
			OnSetMode (mObservedEntry1.Mode, null);
			OnSetMode (mObservedEntry2.Mode, null);
		}

		//Notification
		public void OnSetMode (IOMode newMode, IRowEntry changedRow)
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
			else
			{
				// Example with common mode Function3: row1 was Function1 and row2 Disabled, both
				// joined at Function3; setting row2 to Function2 puts row1 back to Function1, row2
				// keeps Function2, and with neither in Function3 the link is released.
				if (mCommonModeActive)
				{
					//Entry1 modified?
					if (mObservedEntry1.Mode == mCommonMode)
					{
						mObservedEntry1.Mode = mOldMode1;
					}


					//Entry2 modified?
					if (mObservedEntry2.Mode == mCommonMode)
					{
						mObservedEntry2.Mode = mOldMode2;
					}

					//Disable
					if ((mObservedEntry1.Mode != mCommonMode) && (mObservedEntry2.Mode != mCommonMode))
					{
						mCommonModeActive = false;
					}
				}
			}

			//Store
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

	//Two functions that may not be enabled simultaneously.
	internal class ExclusiveFunctionObserver : IModeObserver
	{
		//-------
		//Member Variables
		//-------
		private readonly IOMode mExclusiveMode1;
		private readonly IOMode mExclusiveMode2;
		private readonly IRowEntry mObservedEntry1;
		private readonly IRowEntry mObservedEntry2;
		//Implementation

		//c'tor
		public ExclusiveFunctionObserver (IOMode exclusiveMode1, IRowEntry observedEntry1, IOMode exclusiveMode2, IRowEntry observedEntry2)
		{
			mObservedEntry1 = observedEntry1;
			mObservedEntry2 = observedEntry2;

			mExclusiveMode1 = exclusiveMode1;
			mExclusiveMode2 = exclusiveMode2;
		}

		//Notification
		public void OnSetMode (IOMode newMode, IRowEntry changedRow)
		{
			//If the row was entry 1 then change entry2 to disabled if we are in our two special modes
			if (changedRow == mObservedEntry1)
			{
				if (newMode == mExclusiveMode1)
				{
					if (mObservedEntry2.Mode == mExclusiveMode2)
					{
						mObservedEntry2.Mode = IOMode.Disabled; //Let nothing happen.
					}
				}
			}
			else
			{
				if (newMode == mExclusiveMode2)
				{
					if (mObservedEntry1.Mode == mExclusiveMode1)
					{
						mObservedEntry1.Mode = IOMode.Disabled; //Let nothing happen.
					}
				}
			}
		}
	}
}
