/*
 * Runs the value-driven trigger system: a set of registered SimpleTriggers is checked against
 * incoming samples, the first one that matches becomes the active trigger, and its action (stop
 * measurement or pause) runs either at once or after a post-delay timer. ProcessValue is the entry
 * point per sample, ExecuteTriggerAction and the timer tick funnel into ExecuteAction, and the
 * reset and setup methods clear the shared active-trigger fields between runs. Each state change
 * builds a new TriggerSystemState and raises TriggerStateChanged with its text so listeners can
 * show the current state.
 */
using System.Windows.Forms;
using JaldaNex.StateMonitor.Component;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Signals;

namespace JaldaNex.StateMonitor.Trigger
{
    using System;
    using System.Collections.Generic;

    internal class TriggerManager : IDisposable
    {
        #region StateType Enum

        /// <summary>
        /// Each value selects one TriggerSystemState subclass in SetTriggerState.
        /// </summary>
        internal enum StateType
        {
            Inactive = 0,
            Armed = 1,
            Triggered = 2,
            Executed = 3,
            Disabled = 4
        }

        #endregion                

        #region TriggerNotificationCallback

        internal delegate void TriggerNotificationCallback(object sender, TriggerNotificationEventArgs e);

        /// <summary>
        /// Custom accessors keep the handler list lock-free: each add or remove builds a new
        /// combined delegate and publishes it only if the field still holds the delegate read at
        /// the start.
        /// </summary>
        internal event TriggerNotificationCallback TriggerStateChanged
        {
            add
            {
                TriggerNotificationCallback oldHandler;
                TriggerNotificationCallback curHandler = mTriggerStateChanged;
                do
                {
                    oldHandler = curHandler;
                    TriggerNotificationCallback newHandler = (TriggerNotificationCallback)System.Delegate.Combine(oldHandler, value);
                    // CompareExchange returns the field's value before the swap; if another thread
                    // changed it in the meantime, the loop retries with that newer delegate so no
                    // subscription is lost.
                    curHandler = System.Threading.Interlocked.CompareExchange<TriggerNotificationCallback>(ref mTriggerStateChanged, newHandler, oldHandler);
                } while ((object)curHandler != (object)oldHandler);
                return;
            }

            remove
            {
                TriggerNotificationCallback oldHandler;
                TriggerNotificationCallback curHandler = mTriggerStateChanged;
                do
                {
                    oldHandler = curHandler;
                    TriggerNotificationCallback newHandler = (TriggerNotificationCallback)System.Delegate.Remove(oldHandler, value);
                    curHandler = System.Threading.Interlocked.CompareExchange<TriggerNotificationCallback>(ref mTriggerStateChanged, newHandler, oldHandler);
                } while ((object)curHandler != (object)oldHandler);
            }
        }

        /// <summary>
        /// Backing delegate for TriggerStateChanged, invoked by OnTriggerConfigurationChanged.
        /// </summary>
        private TriggerNotificationCallback mTriggerStateChanged;

        #endregion

        #region Fields

        private StateMonitorComponent mComponent;
        private IStateMonitor mStateMonitor;
        /// <summary>
        /// The trigger that matched and now owns the action; null while no trigger has fired, which
        /// lets ProcessValue keep testing candidates.
        /// </summary>
        private SimpleTrigger mTrigger;
        /// <summary>
        /// Time and value of the matching sample, kept so ExecuteAction can place the marker even
        /// when it runs later from the timer.
        /// </summary>
        private long mTriggerTime;
        private Value mTriggerValue;
        private bool mShowMarker;
        private List<SimpleTrigger> mRegisteredTriggerList;
        private TriggerSystemState mState;
        /// <summary>
        /// Post-delay timer; while it is enabled, ProcessValue ignores all samples, so only one
        /// action can be pending.
        /// </summary>
        private System.Windows.Forms.Timer mTriggerTimer;

        #endregion

        #region Constructor

        internal TriggerManager(IStateMonitor sm, StateMonitorComponent component)
        {
            mStateMonitor = sm;
            mComponent = component;

            mTriggerTimer = new System.Windows.Forms.Timer();
            mTriggerTimer.Tick += new EventHandler(OnTriggerTimerTick);
            mRegisteredTriggerList = new List<SimpleTrigger>();

            // Sets mState right away, so State is never null after construction.
            this.SetTriggerState(StateType.Inactive);
        }

        #endregion

        #region Properties

        internal SimpleTrigger ActiveTrigger
        {
            get { return mTrigger; }
        }


        internal long TriggerTime
        {
            get { return mTriggerTime; }
        }

        internal bool ShowMarker
        {
            get { return mShowMarker; }
        }

        internal List<SimpleTrigger> RegisteredTriggers
        {
            get { return mRegisteredTriggerList; }
        }

        internal bool Enabled
        {
            get { return !this.mComponent.Paused; }
        }

        internal TriggerSystemState State
        {
            get { return this.mState; }
        }

        /// <summary>
        /// Writes through to the component, so pausing here also makes Enabled false and makes
        /// ProcessValue ignore samples.
        /// </summary>
        public bool Paused
        {
            get { return this.mComponent.Paused; }
            set { this.mComponent.Paused = value; }
        }


        /// <summary>
        /// The post-delay timer is used only when the application reports it is online; otherwise
        /// actions run immediately.
        /// </summary>
        public bool TimersAvailable
        {
            get
            {
                if (this.mStateMonitor.Application.Options.IsOnline)
                    return true;
                else
                    return false;
            }
        }


        /// <summary>
        /// Interval in milliseconds handed to ExecuteTriggerAction; zero or less means no delay.
        /// </summary>
        internal int PostDelay
        {
            get { return mComponent.Configuration.SimpleTriggerPostDelayInterval; }
        }

        #endregion

        #region Dispose (IDisposable)

        private bool _disposed;

        ~TriggerManager()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the timer is released; the finalizer path just sets the flag, and _disposed makes
        /// repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (mTriggerTimer != null)
                    {
                        mTriggerTimer.Stop();
                        mTriggerTimer.Dispose();
                        mTriggerTimer = null;
                    }
                }
                _disposed = true;
            }
        }

        #endregion

        #region TriggerManager Methods

        /// <summary>
        /// Clears the active trigger and reinitializes every registered trigger, then picks a
        /// state: Disabled while paused, Armed if triggers exist and a measurement runs, otherwise
        /// Inactive.
        /// </summary>
        internal void ResetTriggerOnUserPaused()
        {
            ResetActiveTrigger(true);
            ResetRegisteredTriggers(true);
            
            if (mComponent.Paused)
                SetTriggerState(StateType.Disabled);
            else
            {
                if (mRegisteredTriggerList.Count > 0 && mStateMonitor.MeasurementRunning)
                    SetTriggerState(StateType.Armed);
                else
                    SetTriggerState(StateType.Inactive);
            }
        }

        /// <summary>
        /// Does nothing unless a trigger has fired; otherwise it writes a message naming the
        /// trigger's signal to the write window before stopping the measurement.
        /// </summary>
        internal void StopMeasurement()
        {
            if (mTrigger != null)
            {
                // messages on trigger action
                String show = " (Signal/Variable: " + mTrigger.Signal.DisplayName + ")";
                mStateMonitor.Application.WriteWindow.Write(51u,
                                                            1u,
                                                            new string[] { show });

                // stop measurement
                mStateMonitor.Application.StopMeasurement();
            }
        }

        /// <summary>
        /// A new state object is created on every call, even when the state does not change, and
        /// listeners are always notified.
        /// </summary>
        internal void SetTriggerState(StateType state)
        {
            switch (state)
            {
                case StateType.Armed:
                    mState = new TriggerSystemStateArmed();
                    break;
                case StateType.Inactive:
                    mState = new TriggerSystemStateInactive();
                    break;
                case StateType.Triggered:
                    mState = new TriggerSystemStateTrigged();
                    break;
                case StateType.Executed:
                    mState = new TriggerSystemStateExecuted();
                    break;
                case StateType.Disabled:
                    mState = new TriggerSystemStateDisabled();
                    break;
                // Reached only for values outside the enum, such as an integer cast to StateType.
                default:
                    mState = new TriggerSystemStateInactive();
                    break;
            }

            // tell state to the GUI
            OnTriggerConfigurationChanged(mState.ToString());
        }

        /// <summary>
        /// Prepares for a new run: every registered trigger is reinitialized, the active trigger
        /// and any pending timer are cleared, and the system is Armed as soon as at least one
        /// trigger is registered.
        /// </summary>
        internal void SetupOnMeasurementStart()
        {
            foreach (SimpleTrigger st in this.mRegisteredTriggerList)
            {
                st.ProcessedData.Initialize();
                st.OnResetted();
            }

            mTrigger = null;
            mTriggerTime = 0;
            mTriggerValue = new Value();
            mTriggerTimer.Stop();

            if (mRegisteredTriggerList.Count > 0)
                SetTriggerState(StateType.Armed);
            else
                SetTriggerState(StateType.Inactive);            
        }

        /// <summary>
        /// Stopping the timer first drops any pending post-delayed action; the state is not changed
        /// here, so callers set it afterwards.
        /// </summary>
        internal void ResetActiveTrigger(bool initData)
        {
            this.mTriggerTimer.Stop();
            this.mTriggerTime = 0;
            this.mTriggerValue = new Value();
            this.mShowMarker = false;

            // initData chooses between Initialize and Reset on the fired trigger's data before it
            // is notified and detached.
            if (mTrigger != null)
            {
                if (initData)
                    mTrigger.ProcessedData.Initialize();
                else
                    mTrigger.ProcessedData.Reset();

                mTrigger.OnResetted();
            }
            this.mTrigger = null;
        }

        internal void ResetRegisteredTriggers(bool initData)
        {
            foreach (SimpleTrigger st in this.mRegisteredTriggerList)
            {
                if (initData)
                    st.ProcessedData.Initialize();
                else
                    st.ProcessedData.Reset();

                st.OnResetted();
            }

        }

        /// <summary>
        /// Unknown triggers are ignored; after a removal the state is recomputed, dropping to
        /// Inactive when the list becomes empty or no measurement runs.
        /// </summary>
        internal void RemoveTrigger(SimpleTrigger st)
        {
            if (this.mRegisteredTriggerList.IndexOf(st) != -1)
            {
                this.mRegisteredTriggerList.Remove(st);

                if (mRegisteredTriggerList.Count > 0 && mStateMonitor.MeasurementRunning)
                    SetTriggerState(StateType.Armed);
                else
                    SetTriggerState(StateType.Inactive);
            }
        }

        /// <summary>
        /// Duplicates are ignored; after an add the count is at least one, so the new state depends
        /// only on whether a measurement is running.
        /// </summary>
        internal void AddTrigger(SimpleTrigger st)
        {
            if (this.mRegisteredTriggerList.IndexOf(st) == -1)
            {
                this.mRegisteredTriggerList.Add(st);
                if (this.mRegisteredTriggerList.Count > 0 && this.mStateMonitor.MeasurementRunning)
                    SetTriggerState(StateType.Armed);
                else
                    SetTriggerState(StateType.Inactive);
            }
        }

        #endregion


        #region Internal Methods

        /// <summary>
        /// Handlers run synchronously on the caller's thread with the state text.
        /// </summary>
        internal void OnTriggerConfigurationChanged(String text)
        {
            if (mTriggerStateChanged != null)
            {
                TriggerNotificationEventArgs e = new TriggerNotificationEventArgs(text);
                mTriggerStateChanged(this, e);
            }
        }



        /// <summary>
        /// The guards run in order: paused, action set to none, a post delay pending, or a trigger
        /// already fired. Any of them drops the sample before the trigger's data is updated.
        /// </summary>
        internal void ProcessValue(SimpleTrigger simpleTrigger, Value samplingValue, long time)
        {
            // do nothing if component is paused
            if (this.Paused)
                return;

            // state NO Action of selected to this trigger
            if (simpleTrigger.Action == SimpleTriggerAction.ActionNoAction)
                return;

            // Post Delay set and trigger still active (i.e. NO second action by this or another trigger until the delay time ran out)
            if (mTriggerTimer.Enabled == true)
                return;

            // another trigger fired already before by value or time
            if (mTrigger != null && mTrigger.IsTrigged == true)
                return;

            // The sample is stored in the trigger's data first, so the condition check sees the
            // current and previous values.
            bool signalMatched = simpleTrigger.ProcessedData.SetValue(samplingValue, time);

            // On a match, this trigger becomes the active one, its time and value are kept, and
            // the state moves to Triggered before the action is scheduled.
            if (signalMatched && simpleTrigger.Signal.ValueDescription.MatchesValue(
                                                                                    simpleTrigger.ProcessedData.Value,
                                                                                    simpleTrigger.ProcessedData.LastValue,
                                                                                    simpleTrigger.Condition,
                                                                                    simpleTrigger.Value))
            {
                mTrigger = simpleTrigger;
                mTriggerTime = time;
                mTriggerValue = samplingValue;
                SetTriggerState(StateType.Triggered);
                mTrigger.OnTrigged();

                ExecuteTriggerAction(this.PostDelay);
            }
        }


        /// <summary>
        /// Example: online with a post delay of 500 gives Triggered now and, 500 ms later, Executed
        /// plus the action; offline or with a delay of 0, the action runs at once.
        /// </summary>
        internal void ExecuteTriggerAction(int intervalMS)
        {
            //  activate trigger timer, if measurement with timers is available and post delay is >0
            if (TimersAvailable && intervalMS > 0)
            {
                mTriggerTimer.Interval = intervalMS;
                mTriggerTimer.Start();
            }
            else
            {
                ExecuteAction();
            }
        }

        private void OnTriggerTimerTick(Object sender, EventArgs e)
        {
            // Stopped before acting, so the delayed action runs only once per trigger.
            mTriggerTimer.Stop();
            ExecuteAction();
        }

        private void ExecuteAction()
        {
            // Guards against the active trigger having been cleared before the action ran.
            if (mTrigger == null)
                return;

            // show marker and change system state
            mShowMarker = true;
            // Executed is set and the marker is moved before the action, so listeners see the
            // final state even if the action stops the measurement.
            SetTriggerState(StateType.Executed);

            // move marker to active trigger position
            mComponent.TriggerMarker.SetPosition(mTriggerTime, mTriggerValue, mTrigger.Signal);

            switch (mTrigger.Action)
            {
                case SimpleTriggerAction.ActionMeasurementStop:
                    StopMeasurement();
                    break;
                case SimpleTriggerAction.ActionPause:
                    // Goes through the Paused property, so the component pauses and later samples
                    // are ignored.
                    Paused = true;
                    break;
                case SimpleTriggerAction.ActionNoAction:                    
                    break;
            }
        }

        /// <summary>
        /// A trigger whose action is set to none is removed from the registered list, so changing a
        /// trigger's action to none unregisters it.
        /// </summary>
        internal void RegisterTrigger(SimpleTrigger simpleTrigger)
        {
            if (simpleTrigger.Action != SimpleTriggerAction.ActionNoAction)
            {
                AddTrigger(simpleTrigger);
            }
            else
            {
                RemoveTrigger(simpleTrigger);
            }
        }

        #endregion
    }
}
