using System;
using System.Linq;
using JaldaNex.StateMonitor.Signals;

namespace JaldaNex.StateMonitor.Trigger
{
	internal class ProcessedValue
	{
		/// <summary>
		/// Since there can only exist one state (single value, multiple values) they are 
		/// Mutually exclusive
		/// </summary>
		private enum StateFlag
		{
			InitState,			// Invalid State
	
			SingleValue,		// data for mValue is valid
			MultipleValues,		// data for mLastValue and mValue valid

            Resetted,           // means we have no value
		}

		private Value		mLastValue;
		private Int64		mLastValueTime;
		private Value		mValue;
		private Int64		mValueTime;
    	private StateFlag   mState;
		
		internal ProcessedValue()
        {
            mState = StateFlag.InitState;
            mLastValue = new Value();
            mLastValueTime = 0;
            mValue = new Value();
            mValueTime = 0;
		}

        internal ProcessedValue(Value val, Int64 time)
		{
            SetValue(val, time);
        }

        /// <summary>
        /// A shallow copy: the Value references are shared with the other object.
        /// </summary>
        internal ProcessedValue (ProcessedValue other)
        {
            mState = other.mState;
            mLastValue = other.mLastValue;
            mLastValueTime = other.mLastValueTime;
            mValue = other.mValue; 
            mValueTime = other.mValueTime;
        }

        
        internal void Reset()
        {
            // Resetted differs from InitState: the next value is evaluated only if it differs from
            // the cleared previous value.
            mState = StateFlag.Resetted;
            mLastValue = new Value();
            mLastValueTime = 0;
            mValue = new Value();
            mValueTime = 0;
        }

        internal void Initialize()
        {
            mState = StateFlag.InitState;
            mLastValue = new Value();
            mLastValueTime = 0;
            mValue = new Value();
            mValueTime = 0;
        }

        internal Value LastValue
		{
			get { return mLastValue;}
			private set{mLastValue=value;}
		}

		internal Int64  LastValueTime
		{
			get {return mLastValueTime;}
			private set {mLastValueTime=value;}
		}

		internal Value Value
		{
			get { return mValue;}
			private set { mValue = value;}
		}

		internal Int64 ValueTime
		{
			get { return mValueTime; }
			private set { mValueTime = value; }
		}

         /// ......................................................
         /// <summary> Set the value in the array
         /// The semantic of the value/time array is
         /// 
         /// Rest:   Nothing received or nothing after a reset
         /// 
         ///   - xxx      LHS Values
         /// 
         /// 
         /// Init:   First Value received no reset;
         /// 
         ///         xxx|       RHS values
         /// 
         /// Single: One Value received the index will be 0;
         /// 
         ///        xxx| xxx      Right hand side (RHS) yields newest valid lastValue         
         /// 
         /// Multiple: Once the index reaches 1 overwrite the index1 value/time with the values from 
         ///        xxx| xxx      The thirst entry is always the newest timestamp
         ///        
         ///        xxx| xxx|    4
         ///        xxx| xxx|    5
         ///        xxx| xxx|    The last entry is the newest timestamp 
         ///        
         /// </summary>
         /// <param name="val">Value containing the monitored value</param>
         /// <param name="time">The CAN stack timestamp which refers to the given monitored value</param>
         /// <returns> false if the values has been declined, true if the values are valid for evaluation</returns>
         internal bool SetValue(Value val, Int64 time)
		{
			// Returns true when the value should be evaluated; a value repeated unchanged returns
			// false.
			switch (mState)
			{
			case StateFlag.InitState:
			{
				mValue		= val;
				mValueTime	= time;
                mState = StateFlag.SingleValue;
				return true; 
			}
            case StateFlag.Resetted:
                {
                    mValue = val;
                    mValueTime = time;
                    mState = StateFlag.SingleValue;

                    //...................................................................
                    // if the new value is different to the old one then it is eligible for 
                    // evaluation, else the system has been reset while the value stayed constant. 
                    if (mLastValue != mValue)
                        return true;
                    return false;
                }
			case StateFlag.SingleValue:
			case StateFlag.MultipleValues:
			{
                // The current value moves to the previous slot before the new one is stored, so
                // only the two newest values are kept.
                mLastValue = mValue;
                mLastValueTime = mValueTime;
                mValue = val;
                mValueTime = time;
                mState = StateFlag.MultipleValues;

                //...................................................................
                // if the new value is different to the old one then it is eligible for 
                // evaluation, else the system has been receiving the same value contin- 
                // ously. 
                if (mLastValue != mValue)
                   return true;
                return false;
			}
			}
			// Reached only for a state not listed above.
			return false; 
		}

        internal bool ValueChanged()
        {
            // Before any value has arrived, the value counts as changed.
            if (mState == StateFlag.InitState)
                return true; 
            // A single value after a reset counts as unchanged here.
            if (mState == StateFlag.MultipleValues)
            {
                if (mLastValue != mValue)
                    return true;
            }
            return false; 
        }
	}
}
