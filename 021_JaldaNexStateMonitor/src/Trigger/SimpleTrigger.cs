using System;
using System.Diagnostics;
using JaldaNex;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Signals;
using JaldaNex.Serialization;
using System.Runtime.Serialization;

namespace JaldaNex.StateMonitor.Trigger
{
	[ Serializable ]
	[ Versionable( 1, 0, 0 ) ]
	internal class SimpleTrigger : ISerializable
	{
		internal event EventHandler                 Trigged;
		internal event EventHandler                 Resetted; 

		private IMonitoredSignal					mOwner;
		private SimpleTriggerAction					mAction;
		private SimpleTriggerCondition				mCondition;
		private ValueField							mValue;
		private ProcessedValue						mRecValue;
		private TriggerManager						mTriggerManager;
		internal bool								mTrigged;
		
		internal SimpleTrigger(IMonitoredSignal	owner, TriggerManager dispatcher)
		{
			mRecValue		= new ProcessedValue();
			mOwner			= owner;
			mTriggerManager = dispatcher;
			mAction			= SimpleTriggerAction.ActionNoAction;
			mValue			= new ValueField();
			mCondition		= SimpleTriggerCondition.CondEquals;
		}

		internal	SimpleTriggerAction			Action
		{
			get { return mAction;}
			set
			{
				// The trigger is registered with the manager only when the action really changes.
				if (mAction != value)
				{
					mAction = value;
					mTriggerManager.RegisterTrigger(this);
				}
			}
		}

		internal	SimpleTriggerCondition		Condition
		{
			get { return mCondition; }
			set { mCondition = value;}
		}

		internal	ValueField					Value
		{
			get { return mValue; }
			set { mValue = value; }
		}

		internal ProcessedValue ProcessedData
		{
			get { return mRecValue; }
		}

		internal IMonitoredSignal       Signal
		{
			get { return mOwner; }
		}

		internal bool					IsTrigged
		{
			get 	{ return mTrigged; }
		}

		/// ......................................................
		/// <summary> Process the incoming value for evaluation. 
		/// This methods takes care about the timestamp correctness 
		/// (e.g sorts out multiple processed values with the same timestamp)
		/// </summary>
		/// <param name="samplingValue"></param>
		/// <param name="time"></param>
		internal void Process(Value samplingValue, Int64 time)
		{
			// The manager does the evaluation and decides whether OnTrigged or OnResetted is
			// raised.
			mTriggerManager.ProcessValue(this, samplingValue, time);
		}

		internal void OnTrigged()
		{
			mTrigged = true;
			if (this.Trigged != null)
				this.Trigged(this, EventArgs.Empty);
		}

		internal void OnResetted()
		{
			mTrigged = false;
			if (this.Resetted != null)
				this.Resetted(this, EventArgs.Empty);
		}

		#region ISerializable

		/// <summary>
		/// Writes class data according to the serialization mechanism.
		/// </summary>
		/// <param name="info">This is the Control context for the Serialization operation</param>
		/// <param name="context">the Streaming context parameter contains context information 
		/// about the source or destination of a given serialized stream and provides an additional
		/// caller-defined context.
		/// </param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("mAction",			mAction);
			info.AddValue("mValueLowerLimit",	mValue.LowerLimit);
			info.AddValue("mValueUpperLimit",	mValue.UpperLimit);
			// The streaming context must carry a SerializationVersion, or the cast throws.
			SerializationVersion version = (SerializationVersion)context.Context;
			// new values added in 4.10
			if (version.IsGreaterOrEqualTo(4, 10, 0))
			{
				info.AddValue("mCondition", Convert.ToInt32(mCondition));
			}
			else // do not write invalid values into the configuration file
			{
				int condVal = Convert.ToInt32(mCondition);
				// Targets older than 4.10 cannot hold condition values from 9 upwards, so such
				// values are written as 0 (CondEquals).
				const int kUnknown = 9;
				if (condVal >= kUnknown)
				{
					condVal = 0;
				}
				info.AddValue("mCondition", condVal); // default: CondEquals
			}
		}

		/// <summary>
		/// The explicit serialization constructor; used during deserialization. See comment 
		/// to <c>GetObjectData</c>.
		/// </summary>
		protected SimpleTrigger( SerializationInfo	info,
								 StreamingContext	context ) 
		{
			// Defaults are set before reading, so if a field is missing the fields not yet read
			// keep these values.
			mAction					= SimpleTriggerAction.ActionNoAction;
			mValue					= new ValueField();
			mCondition				= SimpleTriggerCondition.CondEquals;
			try
			{
				mAction				= ( SimpleTriggerAction)info.GetValue("mAction", typeof(SimpleTriggerAction));
				mValue.LowerLimit	= info.GetDouble("mValueLowerLimit");
				mValue.UpperLimit	= info.GetDouble("mValueUpperLimit");
				mCondition			= ( SimpleTriggerCondition)info.GetInt32("mCondition");
			}
			catch (Exception ex)
			{
				// A read failure is shown to the user but not rethrown, so the trigger is still
				// created with partial settings.
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			}
		}
 
		#endregion

        /// <summary>
		/// Initialization after deserialization (non virtual).
		/// </summary>
		/// <param name="owner">The MonitoredSignal object, it needs.</param>
		internal void InitAfterReload(IMonitoredSignal owner, TriggerManager tm)
		{
			// Fields that are not serialized are restored here; the trigger cannot be processed
			// until this has been called.
			mOwner			= owner;
			mRecValue		= new ProcessedValue(); 
			mTriggerManager	= tm;
			// Registration happens on every reload, even when the action is ActionNoAction.
			mTriggerManager.RegisterTrigger(this);
		}	
	}
}
