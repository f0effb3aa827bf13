using ZenraRo.XCPConfigurator.Persistency;
using JaldaNex.Serialization;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Model
{
	/// <summary>
	/// The time stamp settings of a XCPConfigurator device
	/// </summary>
	class VTimestampSettings
	{
		// Note:
		// The enum definition and order must match the tag definitions in the device configuration.
		// Do not change enum element positions!
		internal enum SampleUnit
		{
			/// <summary>
			/// Values are matched by position against the device configuration tags, so an element
			/// must never be inserted, removed or reordered. The list runs upward in powers of ten
			/// from 1 ps to 1 s.
			/// </summary>
			kSampleUnit1ps,
			kSampleUnit10ps,
			kSampleUnit100ps,
			kSampleUnit1ns,
			kSampleUnit10ns,
			kSampleUnit100ns,
			kSampleUnit1us,
			kSampleUnit10us,
			kSampleUnit100us,
			kSampleUnit1ms,
			kSampleUnit10ms,
			kSampleUnit100ms,
			kSampleUnit1s
		};

		// the timestamping mode
		private TimestampMode mTimeStampMode;
		// the default due to the a2l for the timestamping mode
		private TimestampMode mDefaultTimeStampMode;

		// the timestamp ticks operator. "*" if false, "/" if true
		private bool        mTimeStampOperatorDiv;
		// the default timestamp operator due to the a2l. "*" if false, "/" if true
		private bool        mDefaultTimeStampOperatorDiv;
		// the timestamp clock rate
		private ushort      mTimeStampTicks;
		// the timestamp unit (e.g. 10 ms)
		private SampleUnit  mTimeStampUnit;
		// the ticks changed to 1 because they were 0 in the database. Must be set into the device
		bool ticksChangedTo1;

		//E_SINGLE_TIMESTAMP
		private byte mTimeSyncResponseDelay;
		/// <summary>
		/// The default value for SAE XCP Rev.1.2.0
		/// </summary>
		private byte mDefaultTimeSyncResponseDelay;

		//E_MULTI_TIMESTAMP
		// is drift compensation enabled
		private bool mEnableDriftCompensation;
		/// <summary>
		/// The default value for SAE XCP Rev.1.2.0
		/// </summary>
		private bool mDefaultEnableDriftCompensation;

		//both stamp modes
		// is any timestamping supported?
		private bool mTimeStampSupported; // device says if timestamping at all is supported
		//E_PIDOFF
		private bool mPIDoffSupported;
		// the identifier of the appropriate configured DAQ list
		private int mIdentifier;
		/// <summary>
		/// The fixed size of the DAQ list id and its timestamp
		/// </summary>
		private uint mSize;

		/// <summary>
		/// Starts with timestamping unused, one tick per unit, "*" as the operator and a 1 s unit.
		/// Every a2l default field keeps its type's zero value until a caller sets it.
		/// </summary>
		public VTimestampSettings()
		{
			mTimeStampMode = TimestampMode.Unused;
			mTimeStampTicks = 1;
			mTimeStampOperatorDiv = false;
			mTimeStampUnit = SampleUnit.kSampleUnit1s;
			ticksChangedTo1 = false;
			// 50 lies inside the 1..100 range that the TimeSyncResponseDelay setter accepts.
			mTimeSyncResponseDelay = 50; // The default value for SAE_XCP_REV.1.2.0
			mEnableDriftCompensation = true;  // The default value for SAE_XCP_REV.1.2.0
			mTimeStampSupported = false;
			mPIDoffSupported = false;
			mIdentifier = 0;
			mSize = 0;
		}

		/// <summary>
		/// Have the ticks been changed to 1?
		/// </summary>
		public bool TicksChangedTo1
		{
			get { return ticksChangedTo1; }
		}

		/// <summary>
		/// The timestamping mode
		/// </summary>
		public TimestampMode TimeStampMode
		{
			get { return mTimeStampMode; }
			set { mTimeStampMode = value; }
		}

		/// <summary>
		/// The default mode (from the a2l)
		/// </summary>
		public TimestampMode DefaultTimeStampMode
		{
			get { return mDefaultTimeStampMode; }
			set { mDefaultTimeStampMode = value; }
		}

		/// <summary>
		/// The Operator mode of the timesampling should be 
		/// displayed in the gui
		/// </summary>
		public bool TimeStampOperatorDiv
		{
			get { return mTimeStampOperatorDiv; }
			set { mTimeStampOperatorDiv = value; }
		}

		/// <summary>
		/// The default timestamp operator
		/// </summary>
		public bool DefaultTimeStampOperatorDiv
		{
			get { return mDefaultTimeStampOperatorDiv; }
			set { mDefaultTimeStampOperatorDiv = value; }
		}

		/// <summary>
		/// Gets/Sets TimeSyncResposeDelay for E_SINGLE_TIMESTAMP
		/// </summary>
		public byte TimeSyncResponseDelay
		{
			get { return mTimeSyncResponseDelay; }
			set
			{
				// Values outside 1..100 are ignored without any error, so the previous delay stays
				// in place.
				if (value >= 1 && value <= 100)
					mTimeSyncResponseDelay = value;
			}
		}

		/// <summary>
		/// The default for TimeSyncResponsDelay
		/// </summary>
		public byte DefaultTimeSyncResponseDelay
		{
			get { return mDefaultTimeSyncResponseDelay; }
			set { mDefaultTimeSyncResponseDelay = value; }
		}

		/// <summary>
		/// Set or get value for DriftCompensation
		/// </summary>
		public bool EnableDriftCompensation
		{
			get { return mEnableDriftCompensation; }
			set { mEnableDriftCompensation = value; }
		}

		/// <summary>
		/// The default for EnableDriftCompensation
		/// </summary>
		public bool DefaultEnableDriftCompensation
		{
			get { return mDefaultEnableDriftCompensation; }
			set { mDefaultEnableDriftCompensation = value; }
		}

		/// <summary>
		/// Is Time Stamment at all supported
		/// </summary>
		public bool TimeStampSupported
		{
			get { return mTimeStampSupported; }
			set { mTimeStampSupported = value; }
		}

		/// <summary>
		/// Is E_PIDOFF Timestamping supported?
		/// </summary>
		public bool PIDoffSupported
		{
			get { return mPIDoffSupported; }
			set { mPIDoffSupported = value; }
		}

		/// <summary>
		/// The Identifier of the associated DAQ list
		/// </summary>
		public int Identifier
		{
			get { return mIdentifier; }
			set { mIdentifier = value; }
		}

		/// <summary>
		/// The size of the DAQ list identifier and its timestamp
		/// </summary>
		public uint Size
		{
			get { return mSize; }
			set { mSize = value; }
		}

		/// <summary>
		/// The Time Stamp Ticks
		/// The Time stamp ticks may only be a non zero value.
		/// If value is zero, it is set to 1
		/// </summary>
		public ushort TimeStampTicks
		{
			get { return mTimeStampTicks; }
			set
			{
				// A tick count of zero cannot be used. It is replaced by 1, and the replacement is
				// recorded so that the corrected value gets written back to the device.
				if (value == 0)
				{
					value = 1;
					// Nothing in this class clears the flag again, so once set it stays set even
					// if a nonzero value is assigned later.
					ticksChangedTo1 = true;
				}
				mTimeStampTicks = value;
			}
		}


		/// <summary>
		/// The unit of the timestamp e.g. 1 ms 
		/// </summary>
		public SampleUnit TimeStampUnit
		{
			get { return mTimeStampUnit; }
			set { mTimeStampUnit = value; }
		}

		/// <summary>
		/// Returns the number element of unit e.g. 10 for 10 ms where ms is the unit and 10 the number.
		/// </summary>
		/// <returns></returns>
		public int GetUnitNumber()
		{
			// Pairs with GetUnitString. For example, kSampleUnit100us gives 100 here and "us"
			// there, which reads as "100 us". The units 1ps, 1ns, 1us, 1ms and 1s all give 1.
			int retValue = 1;
			switch (mTimeStampUnit)
			{
				case SampleUnit.kSampleUnit1ps:
					retValue = 1;
					break;
				case SampleUnit.kSampleUnit10ps:
					retValue = 10;
					break;
				case SampleUnit.kSampleUnit100ps:
					retValue = 100;
					break;
				case SampleUnit.kSampleUnit1ns:
					retValue = 1;
					break;
				case SampleUnit.kSampleUnit10ns:
					retValue = 10;
					break;
				case SampleUnit.kSampleUnit100ns:
					retValue = 100;
					break;
				case SampleUnit.kSampleUnit1us:
					retValue = 1;
					break;
				case SampleUnit.kSampleUnit10us:
					retValue = 10;
					break;
				case SampleUnit.kSampleUnit100us:
					retValue = 100;
					break;
				case SampleUnit.kSampleUnit1ms:
					retValue = 1;
					break;
				case SampleUnit.kSampleUnit10ms:
					retValue = 10;
					break;
				case SampleUnit.kSampleUnit100ms:
					retValue = 100;
					break;
				case SampleUnit.kSampleUnit1s:
					retValue = 1;
					break;
			};
			return retValue;
		}

		/// <summary>
		/// Returns the unit string e.g. ms for 10 ms where ms is the unit and 10 the number.
		/// </summary>
		/// <returns></returns>
		public string GetUnitString()
		{
			// "s" is used as the fallback if the enum holds a value without a case. GetUnitNumber
			// falls back to 1, so together they read as "1 s".
			string retValue = "s";
			switch (mTimeStampUnit)
			{
				case SampleUnit.kSampleUnit1ps:
					retValue = "ps";
					break;
				case SampleUnit.kSampleUnit10ps:
					retValue = "ps";
					break;
				case SampleUnit.kSampleUnit100ps:
					retValue = "ps";
					break;
				case SampleUnit.kSampleUnit1ns:
					retValue = "ns";
					break;
				case SampleUnit.kSampleUnit10ns:
					retValue = "ns";
					break;
				case SampleUnit.kSampleUnit100ns:
					retValue = "ns";
					break;
				case SampleUnit.kSampleUnit1us:
					retValue = "us";
					break;
				case SampleUnit.kSampleUnit10us:
					retValue = "us";
					break;
				case SampleUnit.kSampleUnit100us:
					retValue = "us";
					break;
				case SampleUnit.kSampleUnit1ms:
					retValue = "ms";
					break;
				case SampleUnit.kSampleUnit10ms:
					retValue = "ms";
					break;
				case SampleUnit.kSampleUnit100ms:
					retValue = "ms";
					break;
				case SampleUnit.kSampleUnit1s:
					retValue = "s";
					break;
			};
			return retValue;
		}

	}
}
