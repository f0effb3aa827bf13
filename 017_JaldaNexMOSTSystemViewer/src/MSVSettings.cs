/*
 * Holds the viewer's display and permission settings as properties, and each property records
 * whether an assignment actually changed its value. Changes build up in one shared flag. A caller
 * sets one or more properties and then calls Fire_Changed, which raises Changed once if anything
 * differed and then clears the flag. AutoSaveRingInfo and CanPerformScan call Fire_Changed
 * themselves, so assigning either one also reports changes still pending from other setters.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.MOST.SystemViewer
{
	/// <summary>
	/// This class stores the settings for the system viewer.
	/// </summary>
	internal class MSVSettings
	{
		private bool mChanged;
		private bool mShowRingView;
		private bool mShowStatisticView;
		private int mSplitterPos;
		private bool mFit;
		private float mZoom;
		private bool mAutomaticAddrScan;
		private bool mAutoSaveRingInfo;
		private bool mCanPerformScan;
		private bool mCanOpenRegisterEditor;
		private bool mCanOpenStressWindow;

		#region Get/Set
		/// <summary>
		/// Each setter marks mChanged when its own value differed, and the mark stays until
		/// Fire_Changed clears it.
		/// </summary>
		public bool ShowRingView { get { return mShowRingView; } set { mChanged |= (mShowRingView != value); mShowRingView = value; } }
		public bool ShowStatisticView { get { return mShowStatisticView; } set { mChanged |= (mShowStatisticView != value); mShowStatisticView = value; } }
		public int SplitterPos { get { return mSplitterPos; } set { mChanged |= (mSplitterPos != value); mSplitterPos = value; } }
		public bool Fit { get { return mFit; } set { mChanged |= (mFit != value); mFit = value; } }
		public float Zoom { get { return mZoom; } set { mChanged |= (mZoom != value); mZoom = value; } }
		public bool AutomaticAddrScan { get { return mAutomaticAddrScan; } set { mChanged |= (mAutomaticAddrScan != value); mAutomaticAddrScan = value; } }
		public bool AutoSaveRingInfo { get { return mAutoSaveRingInfo; } set { mChanged |= (mAutoSaveRingInfo != value); mAutoSaveRingInfo = value; Fire_Changed(); } }
		public bool CanPerformScan { get { return mCanPerformScan; } set { mChanged |= (mCanPerformScan != value); mCanPerformScan= value; Fire_Changed(); } }
		public bool CanOpenRegisterEditor { get { return mCanOpenRegisterEditor; } set { mChanged |= (mCanOpenRegisterEditor != value); mCanOpenRegisterEditor = value; } }
		public bool CanOpenStressWindow { get { return mCanOpenStressWindow; } set { mChanged |= (mCanOpenStressWindow != value); mCanOpenStressWindow = value; } } 
		#endregion

		public MSVSettings()
		{
			// Init goes through the setters, so most assignments mark mChanged, but its last step,
			// AutoSaveRingInfo, calls Fire_Changed. No handler can be subscribed yet, so the flag
			// is simply cleared and the new object starts unchanged. The three Can properties are
			// not set and stay false.
			Init();
		}

		private void Init()
		{
			ShowRingView = true;
			ShowStatisticView = true;
			SplitterPos = 246;
			Fit = false;
			Zoom = 1.0f;
			AutomaticAddrScan = false;
			AutoSaveRingInfo = false;
		}

		private EventHandler mEvent;
		public event EventHandler Changed
		{
			add
			{
				EventHandler OldEventHandler;
				EventHandler NewEventHandler;
				// Lock-free update: the combine is retried until CompareExchange finds mEvent
				// still holding the value read, so concurrent add and remove calls are not lost.
				do
				{
					OldEventHandler = mEvent;
					NewEventHandler = (EventHandler)Delegate.Combine(OldEventHandler, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref mEvent, NewEventHandler, OldEventHandler) != OldEventHandler);
			}
			remove
			{
				EventHandler OldEventHandler;
				EventHandler NewEventHandler;
				do
				{
					OldEventHandler = mEvent;
					NewEventHandler = (EventHandler)Delegate.Remove(OldEventHandler, value);
				}
				while (System.Threading.Interlocked.CompareExchange(ref mEvent, NewEventHandler, OldEventHandler) != OldEventHandler);
			}
		}
		public void Fire_Changed()
		{
			// The flag is cleared even with no subscribers, so those changes are never reported
			// later. Handlers receive null event args.
			if (mChanged)
				if (mEvent != null)
					mEvent(this, null);
			mChanged = false;
		}
	}
}
