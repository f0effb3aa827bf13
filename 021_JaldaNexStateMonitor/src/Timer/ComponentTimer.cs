using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;

using JaldaNex;

using SystemTimer = System.Timers.Timer;
using WinFormsTimer = System.Windows.Forms.Timer;
using ElapsedTimerEventArgs = System.Timers.ElapsedEventArgs;

namespace JaldaNex.StateMonitor.Timer
{
  /// <summary>
  /// <list type="">
  /// <item>ComponentTimer</item>
  /// </list>
  /// </summary>
  public class ComponentTimer : IDisposable
  {
    #region Public Properties
    #region SynchronizingObject - Object used to marshal the event handler calls that are issued as a result of a timer event on the thread
    /// <summary>
    /// Gets or sets the <see cref="ISynchronizeInvoke"/> object used to marshal
    /// the event handler calls that are issued as a result of a timer event on
    /// the application's thread.
    /// 
    /// <para>
    /// <value>
    /// An <see cref="ISynchronizeInvoke"/> that represents the object used to
    /// marshal the event handler calls that are issued when an interval has
    /// elapsed. The default is null.
    /// </value>
    /// </para>
    /// </summary>
    public ISynchronizeInvoke SynchronizingObject
    {
      get;
      set;
    }
    #endregion SynchronizingObject - Object used to marshal the event handler calls that are issued as a result of a timer event on the thread

    #region Synchronize - Is the current instance of the timer synchronized (Multithreading)
    /// <summary>
    /// Gets a value indicating whether the <see cref="ComponentTimer"/>'s
    /// <see cref="TimerElapsed"/> event is synchronized with the runtime
    /// thread or Windows UI thread in which its component is running.
    /// <para>
    /// <value>
    /// a <see cref="bool"/>, that flags whether the <see cref="ComponentTimer"/>'s
    /// <see cref="TimerElapsed"/> event is synchronized, or not
    /// </value>
    /// </para>
    /// </summary>
    public bool Synchronize
    {
      get;
      private set;
    }
    #endregion Synchronize - Is the current instance of the timer synchronized (Multithreading)

    #region Interval - Property that sets the timer's current interval
    /// <summary>
    /// Gets or sets the Timer's Intervall
    /// <para>
    /// <value> A <see cref="Int32"/>, that sets the timer's intervall </value>
    /// </para>
    /// </summary>
    public int Interval
    {
      get;
      set;
    }
    #endregion Interval - Property that sets the timer's current interval

    #region AutoReset - Flags whether the timer executes once, or repeatedly (Default==true)
    /// <summary>
    /// Gets or sets a Boolean value indicating whether the Timer
    /// raises the Elapsed event repeatedly (true, the default), or only once
    /// (false).
    /// <para>
    /// <value> A <see cref="bool"/>, that flags whether the timer executes once, or repeatedly </value>
    /// </para>
    /// </summary>
    public bool AutoReset
    {
      get;
      set;
    }
    #endregion AutoReset - Flags whether the timer executes once, or repeatedly (Default==true)

    #region EventRaiser - the event raiser method that communicates internally w/ the application's thread context for cross-thread access
    /// <summary>
    /// One EventArgs parameter, so it can target TimerEventProcessor(object) through parameter
    /// contravariance.
    /// </summary>
    private delegate void EventRaiser(EventArgs e);
    #endregion EventRaiser - the event raiser method that communicates internally w/ the application's thread context for cross-thread access
    #endregion Public Properties

    #region Public Events
    #region TimerElapsed - Event that fires the type of timer that triggers the event when elapsed
    /// <summary>
    /// Occurs when the interval elapses.
    /// </summary>
    public event EventHandler<EventArgs> TimerElapsed;
    #endregion TimerElapsed - Event that fires the type of timer that triggers the event when elapsed
    #endregion Public Events

    #region Constructors
    /// <summary>
    /// Constructor for a timer of the given <see cref="TimerType"/>
    /// without a host application.
    /// </summary>
    public ComponentTimer(TimerType type, bool synchronize) : this(null, type, synchronize) { }

    /// <summary>
    /// Constructor for a timer of the given <see cref="TimerType"/>
    /// created within the given host application.
    /// </summary>
    public ComponentTimer(IApplication hostApp, TimerType type, bool synchronize)
    {
      // Application Host Reference
      // -- This is required to create the host application's own timer types
      mHostApp = hostApp;

      // init. properties
      AutoReset = true;
      // Interval is in milliseconds and is read only by Start, so a change takes effect at the
      // next Start. The default of 1000 gives one tick per second.
      Interval = 1000;
      mAsyncOp = null;
      SynchronizingObject = null;

      Type = type;
      Synchronize = synchronize;
      // CreateOperation captures the SynchronizationContext current on the constructing thread, or
      // a default one that posts to the thread pool when there is none. A synchronized system
      // timer later posts its ticks there. So construct on the thread that should receive them.
      if (synchronize)
      {
        // SendOrPostCallback takes one object, so this binds to the one-argument
        // TimerEventProcessor overload.
        CallbackTimerDelegate = new SendOrPostCallback(TimerEventProcessor);
        mAsyncOp = AsyncOperationManager.CreateOperation(null);
      }
      // EventRaiser has a single parameter, so this also binds to the one-argument overload. It is
      // what SynchronizingObject.BeginInvoke runs in the system timer path.
      TimerElapsedEventRaiser = new EventRaiser(TimerEventProcessor);

      // create the timer
      CreateTimer();
    }
    #endregion Constructors

    #region Private members and methods
    #region disposed - indicates flag that the timer has been disposed
    private bool _disposed = false;
    #endregion disposed - indicates flag that the timer has been disposed

    #region mAsyncOp - Element that provides concurrency and synchronization for a thread-safe operation
    private AsyncOperation mAsyncOp;
    #endregion mAsyncOp - Element that provides concurrency and synchronization for a thread-safe operation

    #region mCallbackTimerDelegate - The delegate for the asynchronous message routine that corresponds to the methods the thread executes
    /// <summary>
    /// Declare a delegate for the asynchronous message routine that
    /// corresponds to the methods the thread executes.
    /// </summary>
    private SendOrPostCallback CallbackTimerDelegate;
    #endregion mCallbackTimerDelegate - The delegate for the asynchronous message routine that corresponds to the methods the thread executes
   
    #region TimerElapsedEventRaiser - the event raiser method that communicates internally w/ the application's thread context for cross-thread access
    /// <summary>
    /// Occurs when the asynchronous operation of the timer is completed.
    /// </summary>
    private EventRaiser TimerElapsedEventRaiser;
    #endregion TimerElapsedEventRaiser - the event raiser method that communicates internally w/ the application's thread context for cross-thread access
    
    #region SystemTimer - System Process Timer that enables for synchronized use within the implementing container
    /// <summary>
    /// if assigned, contains a reference to the system process timer
    /// <para>
    /// <value> a null-capable semi-constant reference to a System.Timers.Timer<see cref="SystemTimer"/> (<see href="System.Timers.Timer"/>) </value>
    /// </para>
    /// </summary>
    private SystemTimer mSystemTimer = null;
    #endregion SystemTimer - System Process Timer that enables both (synchornous and asynchronous) timer support

    #region WinFormsTimer - Windows Thread-based Timer
    /// <summary>
    /// if assigned, contains a reference to the windows form timer
    /// <para>
    /// <value> a null-capable semi-constant reference to a System.Windows.Forms.Timer<see cref="WinFormsTimer"/> (<see href="System.Windows.Forms.Timer"/>) </value>
    /// </para>
    /// </summary>
    private WinFormsTimer mWindowsTimer = null;
    #endregion WinFormsTimer - Windows Thread-based Timer

    #region MultimediaTimer - High precision, multithread-based Timer
    /// <summary>
    /// if assigned, contains a reference to the multimedia timer
    /// <para>
    /// <value> a null-capable semi-constant reference to a <see cref="MultimediaTimer"/> </value>
    /// </para>
    /// </summary>
    private MultimediaTimer mMultimediaTimer = null;
    #endregion MultimediaTimer - High precision, multithread-based Timer

    #region m_CANwinTimer - the host application's own timer object
    /// <summary>
    /// Shared by both CANwin timer types; which host factory filled it is known only from Type.
    /// </summary>
    private ITimer mCANwinTimer = null;
    #endregion m_CANwinTimer - the host application's own timer object
    #endregion Private members and methods

    #region TimerType enum
    /// <summary>
    /// <list type="logic">
    /// <item>WindowsTimer</item>
    /// <item>CANwinAnlyzTimer</item>
    /// <item>SystemTimer</item>
    /// <item>MultimediaTimer</item>
    /// <item>CANwinGUITimer</item>
    /// <item>WPFDispatcherTimer</item>
    /// </list>
    /// </summary>
    public enum TimerType
    {
      WindowsTimer,
      CANwinAnlyzTimer,
      SystemTimer,
      MultimediaTimer,
      CANwinGUITimer,
      WPFDispatcherTimer
    }
    #endregion TimerType enum

    #region mType - Timer type
    /// <summary>
    /// Gets the <see cref="TimerType"/> of the <see cref="ComponentTimer"/>
    /// <para>
    /// <value> A <see cref="TimerType"/>, that provides the type of timer this component instance represents </value>
    /// </para>
    /// </summary>
    public TimerType Type
    {
      // Type is fixed after construction. Start, Stop and Dispose switch on it to reach the only
      // timer field that is non-null.
      private set;
      get;
    }
    #endregion mType - Timer type

    #region m_mHostApp - Host Application Implementation Reference
    /// <summary>
    /// Contains a reference to the <see cref="IApplication"/> object responsible to
    /// use/create the actual timer object.
    /// </summary>
    private  IApplication mHostApp = null;
    #endregion m_mHostApp - Host Application Implementation Reference

    #region private elements
    /// <summary>
    /// implementation of the Event to forward the corresponding Timer's Elapsed event to
    /// other (client) parties indicating that the <see cref="ComponentTimer"/>
    /// has fired its processing routine.
    /// </summary>
    /// <param name="arg"> an <see cref="EventArgs"/> object containing information about the state of the
    /// <see cref="ComponentTimer"/> that fired the <see cref="TimerElapsed"/> Event</param>
    private void TimerEventProcessor(object arg)
    {
      // The handler is copied so an unsubscribe between the null check and the call cannot leave a
      // null delegate.
      var handler = TimerElapsed;

      if (handler != null)
      {
        // The cast throws InvalidCastException for anything but EventArgs. Arrivals are
        // ElapsedEventArgs from BeginInvoke and EventArgs.Empty from Post.
        handler(this, (EventArgs)arg);
      }
    }

    /// <summary>
    /// implementation of the Event to forward the corresponding Timer's Elapsed event to
    /// other (client) parties indicating that the <see cref="ComponentTimer"/>
    /// has fired its processing routine.
    /// </summary>
    /// <param name="sender"> the timer object generating the event. </param>
    /// <param name="arg"> an <see cref="EventArgs"/> object containing information about the state of the
    /// <see cref="ComponentTimer"/> that fired the <see cref="TimerElapsed"/> Event</param>
    private void TimerEventProcessor(object sender, EventArgs arg)
    {
			var handler = TimerElapsed;
			if (handler != null)
      {
        handler(this, arg);
      }
    }

    /// <summary>
    /// implementation of the event that will be fired by the high precision, multithread-based <see cref="MultimediaTimer"/> object contained
    /// within the <see cref="ComponentTimer"/> component implementation instance.
    /// </summary>
    /// <param name="sender"> the object generating the event.
    /// Actually this must be equal to the current instance of the MultimediaTimer contained within the <see cref="ComponentTimer"/> component. </param>
    /// <param name="arg"> an <see cref="EventArgs"/> object containing information about the state of the
    /// <see cref="ComponentTimer"/> that fired the <see cref="TimerElapsed"/> Event</param>
    private void MultimediaTimerEventProcessor(object sender, EventArgs arg)
    {
			var handler = TimerElapsed;
			if (handler != null)
      {
        handler(this, arg);
      }
    }

    /// <summary>
    /// implementation of the event that will be fired by the .NET <see cref="SystemTimer"/> object contained
    /// within the <see cref="ComponentTimer"/> component implementation instance.
    /// </summary>
    /// <param name="sender"> the object generating the event.
    /// Actually this must be equal to the current instance of the SystemTimer contained within the <see cref="ComponentTimer"/> component. </param>
    /// <param name="arg"> an <see cref="ElapsedTimerEventArgs"/> object containing information about the state of the
    /// <see cref="ComponentTimer"/> that fired the <see cref="TimerElapsed"/> Event</param>
    private void SystemTimerEventProcessor(object sender, ElapsedTimerEventArgs arg)
    {
			var handler = TimerElapsed;
			if (handler != null)
      {
        // Synchronize is consulted only for the system timer; every other type raises TimerElapsed
        // on whatever thread its own timer uses.
        if (Synchronize)
        {
          if (SynchronizingObject != null)
          {
            // If the timer is declared in a Windows Form, synchronize with it.
            var synchronizingObject = SynchronizingObject;
            // The local copy guards against SynchronizingObject being set to null after the outer
            // check.
            if (synchronizingObject != null)
              synchronizingObject.BeginInvoke(TimerElapsedEventRaiser,
                                              new object[] { arg });
          }
          else // If there is no synchronizing object, synchronize with the thread pool.
            mAsyncOp.Post(CallbackTimerDelegate, EventArgs.Empty);
        }
        else // No synchronization is applied
          handler(this, EventArgs.Empty);
      }
    }
    #endregion private elements

    #region private methods
    #region CreateTimer
    /// <summary>
    /// Method that creates the type of timer object defined by the component's corresponding intance member, e.g. WinFormsTimer, SystemTimer, ...
    /// </summary>
    private void CreateTimer()
    {
      switch (Type)
      {
        case TimerType.WindowsTimer:
          {
            mWindowsTimer = new WinFormsTimer();
            // Tick is an EventHandler, so this binds to the two-argument overload. A Windows Forms
            // timer raises Tick only on a thread that pumps messages.
            mWindowsTimer.Tick += TimerEventProcessor;
            break;
          }
        case TimerType.SystemTimer:
          {
            mSystemTimer = new SystemTimer();
            mSystemTimer.Elapsed += SystemTimerEventProcessor;
            break;
          }
        case TimerType.MultimediaTimer:
          {
            // Elapsed is attached once here and detached only in Dispose; Start and Stop do not
            // touch the subscription.
            mMultimediaTimer = new MultimediaTimer(true);
            mMultimediaTimer.Elapsed += MultimediaTimerEventProcessor;
            break;
          }
        case TimerType.CANwinAnlyzTimer:
          {
            if (mHostApp != null)
            {
              mCANwinTimer = mHostApp.CreateAnlyzTimer();
              mCANwinTimer.Elapsed += TimerEventProcessor;
            }
            else
            {
              throw new System.ApplicationException("CANwin Timer cannot be used outside of an IApplication.");
            }
            break;
          }
        case TimerType.CANwinGUITimer:
          {
            if (mHostApp != null)
            {
              mCANwinTimer = mHostApp.CreateGUITimer();

              mCANwinTimer.Elapsed += TimerEventProcessor;
            }
            else
            {
              throw new System.ApplicationException("CANwin Timer cannot be used outside of an IApplication.");
            }
            break;
          }
        case TimerType.WPFDispatcherTimer:
          {
            // A DispatcherTimer belongs to Dispatcher.CurrentDispatcher of the constructing
            // thread, so Tick runs on that thread at Render priority.
            mWPFDispatcherTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Render); // WPFDispatcherTimer
            mWPFDispatcherTimer.Tick += TimerEventProcessor;
            break;
          }
      }
    }
    #endregion CreateTimer

    #region mWPFDispatcherTimer - The WPFDispatcherTimer that has been created to enable WPF-realtim-presentations
    private DispatcherTimer mWPFDispatcherTimer;
    #endregion mWPFDispatcherTimer - The WPFDispatcherTimer that has been created to enable WPF-realtim-presentations
    #endregion private methods

    #region public methods
    #region Start - triggers to start (enable/arm) the timer
    /// <summary>
    /// Function that triggers to start (enable/arm) the timer
    /// </summary>
    public void Start()
    {
      // Must not be called after Dispose, which sets the timer field to null. AutoReset reaches
      // only the system and multimedia timers; the other types are started without it.
      switch (Type)
      {
        case TimerType.WindowsTimer:
          {
            // Windows Forms and System.Timers timers reject an Interval below 1 with
            // ArgumentOutOfRangeException.
            mWindowsTimer.Interval = Interval;
            mWindowsTimer.Start();
            break;
          }
        case TimerType.SystemTimer:
          {
            mSystemTimer.Interval = Interval;
            mSystemTimer.AutoReset = AutoReset;
            mSystemTimer.SynchronizingObject = SynchronizingObject;
            mSystemTimer.Start();
            break;
          }
        case TimerType.MultimediaTimer:
          {
            mMultimediaTimer.AutoReset = AutoReset;
            mMultimediaTimer.Intervall = Interval;
            mMultimediaTimer.Resolution = 5;
            mMultimediaTimer.SynchronizingObject = SynchronizingObject;
            mMultimediaTimer.Start();
            break;
          }
        case TimerType.CANwinAnlyzTimer:
        case TimerType.CANwinGUITimer:
          {
            // Convert.ToUInt32 throws OverflowException for a negative Interval.
            mCANwinTimer.Intervall = Convert.ToUInt32(Interval);
            mCANwinTimer.Start();
            break;
          }
        case TimerType.WPFDispatcherTimer: // WPFDispatcherTimer
          {
            // The fifth argument is milliseconds, so an Interval of 250 gives a 0.25 s tick. The
            // DispatcherTimer rejects a negative span.
            mWPFDispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0,Interval);
            mWPFDispatcherTimer.Start();
            break;
          }
      };
    }
    #endregion Start - triggers to start (enable/arm) the timer

    #region Stop - triggers to stop (or disable/disarm) the timer
    /// <summary>
    /// Function that triggers to stop (or disable/disarm) the timer
    /// </summary>
    public void Stop()
    {
      // Stop has the same precondition as Start: the timer field for Type must still be set.
      switch (Type)
      {
        case TimerType.WindowsTimer:
          {
            mWindowsTimer.Stop();
            break;
          } 
        case TimerType.SystemTimer:
          {
            mSystemTimer.Stop();
            break;
          } 
        case TimerType.MultimediaTimer:
          {
            mMultimediaTimer.Stop();
            break;
          } 
        case TimerType.CANwinAnlyzTimer:
        case TimerType.CANwinGUITimer:
          {
            mCANwinTimer.Stop();
            break;
          } 
        case TimerType.WPFDispatcherTimer:
          {
            mWPFDispatcherTimer.Stop();
            break;
          }
      };
    }
    #endregion Stop - triggers to stop (or disable/disarm) the timer
    #endregion public methods
    
    #region Dispose Implementations
    /// <summary>
    /// Stops the timer and releases it.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// When disposing is false, only the flag is set, because managed timers may already be
    /// finalized.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      // The flag makes repeated Dispose calls no-ops, so the null timer fields are never
      // dereferenced a second time.
      if (!_disposed)
      {
        if (disposing)
        {
          // dispose of the managed objects
          Stop();
          switch (Type)
          {
            case TimerType.WindowsTimer:
              {
                // Handlers are detached before Dispose so an event already queued cannot reach
                // this instance afterwards.
                mWindowsTimer.Tick -= TimerEventProcessor;
                mWindowsTimer.Dispose();
                mWindowsTimer = null;
                break;
              }
            case TimerType.SystemTimer:
              {
                mSystemTimer.Elapsed -= SystemTimerEventProcessor;
                mSystemTimer.Dispose();
                mSystemTimer = null;
                break;
              }
            case TimerType.MultimediaTimer:
              {
                mMultimediaTimer.Elapsed -= MultimediaTimerEventProcessor;
                mMultimediaTimer.Dispose();
                mMultimediaTimer = null;
                break;
              }
            case TimerType.CANwinAnlyzTimer:
            case TimerType.CANwinGUITimer:
              {
                mCANwinTimer.Elapsed -= TimerEventProcessor;
                ((IDisposable)mCANwinTimer).Dispose();
                mCANwinTimer = null;
                break;
              }
            case TimerType.WPFDispatcherTimer:
              {
                // DispatcherTimer is not IDisposable; it was stopped above and is only detached
                // and dropped.
                mWPFDispatcherTimer.Tick -= TimerEventProcessor;
                mWPFDispatcherTimer = null;
                break;
              }
          }
        }

        _disposed = true;
      }
    }

    /// <summary>
    /// The finalizer runs only if Dispose was never called, since Dispose suppresses finalization.
    /// </summary>
    ~ComponentTimer()
    {
      Dispose(false);
    }
    #endregion Dispose Implementations
  }
}
