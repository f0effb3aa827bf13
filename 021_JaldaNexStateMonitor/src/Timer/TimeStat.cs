using System.Runtime.InteropServices;
using System.Security;

namespace JaldaNex.StateMonitor.Timer
{
	/// <summary>
	/// Static realization of a high performance times stamp.
	/// </summary>
	public sealed class TimeStat
	{
		static bool mIsAvailable;
		static long mTicksPerSecond;
		static long mLastFrame;
		static long mCurrentFrame;
		static long mElapsedTime;
		
        /// <summary>
        /// Win32 function to query the system ticks per second.
        /// </summary>
        /// <param name="PerformanceFrequency">OUT: ticks per seconds the Win32 API supports.</param>
        /// <returns>True in success else false.</returns>
		[DllImport("kernel32")]
		[SuppressUnmanagedCodeSecurity]
		static extern bool QueryPerformanceFrequency(ref long PerformanceFrequency);

		/// <summary>
		/// Win32 function to query the current system time.
		/// </summary>
		/// <param name="PerformanceCount">OUT: the system's current time.</param>
		/// <returns>True in success else false.</returns>
		[DllImport("kernel32")]
		[SuppressUnmanagedCodeSecurity]
		static extern bool QueryPerformanceCounter(ref long PerformanceCount);

		/// Dummy construtor - object not needed. All methods are static.
		private TimeStat(){}

		///.......................................................
		/// <summary>Initializes static memebers on first access.</summary>
		static TimeStat()
		{
			// When no performance counter is available, the frequency stays 0 and the counter
			// values stay unset.
			mIsAvailable = QueryPerformanceFrequency(ref mTicksPerSecond);
			if (!mIsAvailable)
				return;
			QueryPerformanceCounter(ref mCurrentFrame);
		}
	
		/// <summary>
		/// Update the timer. This function must be called periodically.
		/// </summary>
		public static void   Update()
		{
			// The previous reading must be saved before it is overwritten, so the difference
			// covers exactly one update interval.
			mLastFrame = mCurrentFrame;
			QueryPerformanceCounter(ref mCurrentFrame);
			// The difference is in counter ticks, not milliseconds.
			mElapsedTime = (mCurrentFrame - mLastFrame);
		}

		/// <summary>
		/// Signalise the availability of the high performance timer.
		/// </summary>
		public static bool IsAvailable
		{
			get { return mIsAvailable; }
		}

		/// <summary>
		/// Yields  the ticks since last update to the timer.
		/// </summary>
		public static long ElapsedTimeInMS
		{
			// The value returned is raw ticks, even though the name says milliseconds.
			get { return mElapsedTime; }
		}

		/// <summary>
		/// Yields the seconds since last update to the timer. 
		/// </summary>
		public static float ElapsedTimeInSeconds
		{
			// Ticks are divided by the frequency to give seconds; with no counter the frequency is
			// 0.
			get { return ((float)mElapsedTime / (float)mTicksPerSecond); }
		}

		/// <summary>
		/// Returns the current time as micro seconds.
		/// </summary>
		public static  long TimeMicroSec
		{
			get
			{
				long time = 0;
				if (QueryPerformanceCounter(ref time))
				{
					// Whole seconds and the remainder are scaled separately so that time * 1000000
					// cannot overflow. For example, at 10,000,000 ticks per second, 25,000,000
					// ticks gives 2*1000000 + 5000000*1000000/10000000 = 2,500,000 µs.
					return (time / mTicksPerSecond) * 1000000
						+ ((time % mTicksPerSecond) * 1000000) / mTicksPerSecond;
				}
				// A failed counter query gives 0.
				return 0;
			}
		}
	}

}
