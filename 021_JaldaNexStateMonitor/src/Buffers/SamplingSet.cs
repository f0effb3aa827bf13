/*
 * Keeps the recent samples of one monitored signal in a circular buffer. On pause it can copy a
 * sorted snapshot into a pinned collection, so readers see fixed data. The constructor registers
 * the set as the signal's local buffer. Samples arrive one at a time through AddRuntimeValue and
 * UpdateRuntimeValue, or in bulk from a system buffer through ReadSystemBufferData. Each path
 * refreshes the cached oldest, newest and last times. Readers get either collection, depending on
 * pinned mode or the component's Paused flag. MeasurementStart resets the buffer and allows
 * overflow, and MeasurementStop switches it to linear order and recomputes the times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Linq;
using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Utils;
using JaldaNex.StateMonitorServices;

namespace JaldaNex.StateMonitor.Buffers
{
	internal class SamplingSet
	{
		/// <summary> The internal values buffer. </summary>
		private CircularListCollection<SamplingValue> mValues;
		/// <summary>
		/// Snapshot filled by SetBufferForPausedMode; Samplings and GetValuesByTime read it instead
		/// of mValues while mPinnedMode is set.
		/// </summary>
		private PinnedCollection<SamplingValue> mPinnedValues;

		/// <summary>
		/// Capacity handed to the circular buffer; changing it alone does not resize anything until
		/// Reset(int) passes it to mValues.Reset.
		/// </summary>
		private int mMaxBufferSize;
		private SamplingValue mLastSample;
		private bool mValueChanged;
        /// <summary>
        /// Cached bounds of the circular buffer, refreshed after every add, update, stop or bulk
        /// read, and zero after Clear or Reset.
        /// </summary>
        private long mOldestTime;
        private long mNewestTime;

		internal SamplingSet(IMonitoredSignal confItem, StateMonitorComponent smc, int maxBufferSize)
		{
            mConfItem = confItem;
			mMaxBufferSize = maxBufferSize;
			mSMComponent = smc;
            mValues = new CircularListCollection<SamplingValue>(maxBufferSize, true);
            mPinnedValues = new PinnedCollection<SamplingValue>(maxBufferSize);
			mLastSample = null;

			// Registering here lets the signal reach its own buffer, so a SamplingSet should exist
			// once per signal.
			mConfItem.LocalSignalBuffer = this;

			mNewestTime = 0L;
			mOldestTime = 0L;
			mLastTime = 0L;
			mValueChanged = false;
		}

		internal IMonitoredSignal ConfiguredSignal
		{
			get
			{
				return mConfItem;
			}
		}

		public bool FakedUpdateStateRequired
		{
			get
			{
				return mUpdateStateRequired;
			}
			set
			{
				mUpdateStateRequired =  value;
			}
		}

        public ISamplingCollection<SamplingValue> Samplings
        {
            get
            {
                // The choice follows mPinnedMode, whereas OldestTime and NewestTime follow the
                // component's Paused flag.
                return mPinnedMode ? (ISamplingCollection<SamplingValue>)mPinnedValues : (ISamplingCollection<SamplingValue>)mValues;
            }
        }

		internal int MaxLength
		{
			get
			{
				return mMaxBufferSize;
			}
			// Ignored while a measurement runs; a value set before that takes effect on the next
			// Reset().
			set
			{
				// resize not supported when NOT in configMode
				if (mSMComponent.mStateMonitor.MeasurementRunning)
				{
					return;
				}
				mMaxBufferSize = value;
			}
		}

		internal SamplingValue LastSampling
		{
			get
			{
				return mLastSample;
			}
		}

		internal bool ValueChanged
		{
			get
			{
				return mValueChanged;
			}
			set
			{
				mValueChanged = value;
			}
		}

		/// <summary> While paused, the time is taken from the pinned collection, so that elements overwritten in the circular collection are not used. </summary>
		public long OldestTime
		{
			get
			{
				if (mSMComponent.Paused)
				{
					if (mPinnedValues.Elements.Count > 0)
					{
						return mPinnedValues.Elements[0].Time;
					}
				}
				// Falls back to the circular buffer's cached time when not paused or when the
				// snapshot is empty.
				return mOldestTime;
			}
		}

		/// <summary> While paused, the time is taken from the pinned collection, so that elements overwritten in the circular collection are not used. </summary>
		public long NewestTime
		{
			get
			{
				if (mSMComponent.Paused)
				{
					if (mPinnedValues.Elements.Count > 0)
					{
						return mPinnedValues.Elements[mPinnedValues.Elements.Count - 1].Time;
					}
				}
				return mNewestTime;
			}
		}

		/// <summary>
		/// Unlike Reset, keeps the current buffer capacity.
		/// </summary>
		internal void Clear()
		{
			mValues.Clear();
			mPinnedValues.Clear();
			mLastSample = null;

			mValues.Clear();
			mNewestTime = 0;
			mOldestTime = 0;
			mLastTime = 0;
			mValueChanged = false;
		}

		internal void Reset(int maxSize)
		{
			mMaxBufferSize = maxSize;
			mValues.Clear();
			mPinnedValues.Clear();
			mLastSample = null;

			mValues.Reset(mMaxBufferSize);
			mNewestTime = 0;
			mOldestTime = 0;
			mLastTime = 0;
			mValueChanged = false;
		}

		/// <summary>
		/// Returns the item the buffer reports as deleted once it is Full, else null, so the caller
		/// learns which sample dropped out.
		/// </summary>
		internal SamplingValue AddRuntimeValue(SamplingValue val)
		{
			mLastTime = val.Time;
			mValues.Add(val);

			mNewestTime = mValues.NewestElement.Time;
			mOldestTime = mValues.OldestElement.Time;
			mLastSample = val;
			return mValues.Full ? mValues.DeletedItem : null;
		}

		/// <summary>
		/// Replaces the newest sample instead of appending, so the count stays the same and nothing
		/// is reported as deleted.
		/// </summary>
		internal void UpdateRuntimeValue(SamplingValue val)
		{
			mLastTime = val.Time;
			mValues.ReplaceLastItem(val);

			mNewestTime = mValues.NewestElement.Time;
			mOldestTime = mValues.OldestElement.Time;
			mLastSample = val;
		}

		internal void SetBufferForPausedMode()
		{
			// Clearing first matters: otherwise an earlier pause's snapshot would stay in front of
			// the new one.
			mPinnedMode = true;
			mPinnedValues.Clear();
			mPinnedValues.AddRange(mValues.CreateSortedList());
		}

		internal void SetBufferForNormalMode()
		{
			mPinnedMode = false;
		}

		public long GetLastSamplingTime()
		{
			return mLastTime;
		}

		[Pure]
		public int GetNumSamples()
		{
			return mValues.Count;
		}

        [Pure]
        public List<SamplingValue> GetValuesByTime(long startTime, long endTime)
        {
            // A negative end yields an empty list, and a negative start is clamped to 0.
            if (endTime < 0)
            {
                return new List<SamplingValue>();
            }
            if (startTime < 0)
            {
                startTime = 0;
            }
            if (!mPinnedMode)
            {
                //shortcut when start/end are outside and the collection isn't overflowed
                if (!mValues.Overflowed && startTime <= mOldestTime && endTime >= mNewestTime)
                {
                    return mValues.Elements;
                }
                // The probe values carry only a time; SamplingTimeComparer matches on that to
                // bound the search.
                return mValues.SearchElements(new SamplingValue(startTime, 0, 0, 0), new SamplingValue(endTime, 0, 0, 0), new SamplingTimeComparer());
            }
            else
            {
                // Count is checked first because FirstElement and LastElement are read next.
                if (mPinnedValues.Count > 0 && startTime <= mPinnedValues.FirstElement.Time && endTime >= mPinnedValues.LastElement.Time)
                {
                    return mPinnedValues.Elements;
                }
                return mPinnedValues.SearchElements(new SamplingValue(startTime, 0, 0, 0), new SamplingValue(endTime, 0, 0, 0), new SamplingTimeComparer());
            }
        }
        
		public long GetFirstSamplingTime()
		{
			// Returns 0 for an empty buffer and ignores the pinned snapshot.
			return mValues.Count > 0 ? mValues.OldestElement.Time : 0;
		}

		internal void Reset()
		{
			Reset(mMaxBufferSize);
		}

		internal void MeasurementStart(ComponentConfiguration componentConfiguration)
		{
			// Capacity comes from the configuration, and overflow lets the circular buffer
			// overwrite old samples during the run.
			Reset(componentConfiguration.CalculateSamplingsCount());
			mValues.AllowOverflow = true;
		}

		internal void MeasurementStop()
		{
			// After the switch, index 0 is read as the oldest sample and the last index as the
			// newest.
			mValues.SwitchToLinearMode();
            if (mValues.Count > 0)
            {
                mNewestTime = mValues[mValues.Count - 1].Time;
                mOldestTime = mValues[0].Time;
            }
            else
            {
                mNewestTime = 0;
                mOldestTime = 0;
            }
			mLastTime = mNewestTime;
			// After the run the buffer no longer overwrites, so bulk reads through AddWithResult
			// stop when it is full.
			mValues.AllowOverflow = false;
		}

		internal void ReadSystemBufferData(IStateMonitorBuffer buffer, IHostValueObject valueObject, long tStart, long tEnd, bool forward, BackgroundWorker bw)
		{
            if (bw.CancellationPending)
            {
                return;
            }
            if (forward)
            {
                ReadSystemBufferDataForward(buffer, valueObject, tStart, tEnd, bw);
            }
            else
            {
                // Backward reading gets the bounds swapped, so its iterator starts at tEnd and
                // walks back toward tStart.
                ReadSystemBufferDataBackward(buffer, valueObject, tEnd, tStart, bw);
            }
			// With a null iterator nothing was reset, so the old data and times stay; after a
			// Reset with no samples the times remain 0.
			if(mValues.Count>0)
			{
				mNewestTime = mValues.NewestElement.Time;
				mOldestTime = mValues.OldestElement.Time;
				mLastTime = mNewestTime;
			}
		}

        private void ReadSystemBufferDataBackward(IStateMonitorBuffer buffer, IHostValueObject valueObject, long tStart, long tEnd, BackgroundWorker bw)
        {
            if (bw.CancellationPending)
            {
                return;
            }
            // The buffer is reset only once an iterator exists, so a failed iterator keeps the old
            // contents.
            using (IValueIterator valueIterator = buffer.CreateSystemBufferValueIterator(valueObject, tStart, false, true))
            {
                if (valueIterator != null)
                {
                    Reset();
                    if (bw.CancellationPending)
                    {
                        return;
                    }
                    while (valueIterator.Next())
                    {
                        if (bw.CancellationPending)
                        {
                            break;
                        }
                        SamplingValue value = valueIterator.Current();
                        if (value != null)
                        {
                            // Here tEnd holds the caller's start: the first sample older than it
                            // is kept as one point before the window, then reading stops.
                            if (value.Time < tEnd)
                            {
                                mValues.AddWithResult(value);
                                break;
                            }
                            // A false result means the buffer took no more, so reading ends early.
                            if (!mValues.AddWithResult(value))
                            {
                                break;
                            }
                        }
                    }
                    // Samples were collected newest first; reversing restores ascending time
                    // order, also after a cancel.
                    mValues.Reverse();
                }
            }
        }

        internal void ReadSystemBufferDataForward(IStateMonitorBuffer buffer, IHostValueObject valueObject, long tStart, long tEnd, BackgroundWorker bw)
		{
            if (bw.CancellationPending)
            {
                return;
            }
            using (IValueIterator valueIterator = buffer.CreateSystemBufferValueIterator(valueObject, tStart, true, true))
            {
                if (valueIterator == null)
                {
                    return;
                }
                Reset();
                if (bw.CancellationPending)
                {
                    return;
                }
                while (valueIterator.Next())
                {
                    if (bw.CancellationPending)
                    {
                        break;
                    }
                    SamplingValue value = valueIterator.Current();
                    if (value != null)
                    {
                        // The first sample past tEnd is kept as one point beyond the window before
                        // stopping.
                        if (tEnd < value.Time)
                        {
                            mValues.AddWithResult(value);
                            break;
                        }
                        if (!mValues.AddWithResult(value))
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether the cached samples cover a request or the main buffer must be read
        /// again. With a cache spanning 100..500, a request for 200..400 returns false. If 500 is
        /// also the main buffer's newest time, a request for 200..600 returns false. Requests
        /// reaching before 100 return true unless the cache already matches the main buffer's
        /// oldest and newest times.
        /// </summary>
        public bool MustLoadFromMainBuffer(IHostValueObject sigObj, long tStart, long tEnd)
		{
			if (sigObj == null)
			{
				return false;
			}
			if (!sigObj.HasMainBufferData())
			{
				return false;
			}
			// Main buffer data exists but nothing is cached, so loading is needed.
			if (mValues.Count == 0)
			{
				return true;
			}
			if (sigObj.GetNumberOfMainBufferValues() == 0)
			{
				return false;
			}
			if (tStart < 0)
			{
				tStart = 0;
			}
            // if the new data are within the already buffered data...
			if (tStart > mOldestTime && tEnd < mNewestTime)
			{
				return false; // ... take it
			}
            // if buffered data end with the last sample in the main buffer and the data to be read "extend" the buffered data
			if (mNewestTime == sigObj.GetNewestMainBufferTimestamp() && tStart > mOldestTime && mNewestTime <= tEnd)
			{
				return false;
			}
            // if the buffered data contain all data from the main buffer
			if (tStart <= mOldestTime && mOldestTime == sigObj.GetOldestMainBufferTimestamp() && tEnd >= mNewestTime && mNewestTime == sigObj.GetNewestMainBufferTimestamp())
			{
				return false;
			}
			return true;
		}

		private IMonitoredSignal mConfItem;
		private long mLastTime;
		/// <summary>
		/// Only stored and returned through FakedUpdateStateRequired.
		/// </summary>
		private bool mUpdateStateRequired;
		/// <summary>
		/// Toggled by SetBufferForPausedMode and SetBufferForNormalMode.
		/// </summary>
		private bool mPinnedMode;
		private StateMonitorComponent mSMComponent;
	}
}
