using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.TestTrace
{
  /// <summary>
  /// Used for the ControlCommandExecuting and ControlCommandExecuted event.
  /// </summary>
  public class ControlCommandEventArgs : EventArgs
  {
    private ControlCommand mCommand;
    private int mItemID;

    /// <summary>
    /// No sub-item is given, so ItemID stays at -1, which marks a command that does not refer to an
    /// item.
    /// </summary>
    internal ControlCommandEventArgs( ControlCommand cmd )
    {
      mCommand = cmd;
      mItemID = -1;
    }

    /// <summary>
    /// Used for commands aimed at one entry, such as a predefined filter, whose ID travels in
    /// ItemID.
    /// </summary>
    internal ControlCommandEventArgs( ControlCommand cmd, int subItemID )
    {
      mCommand = cmd;
      mItemID = subItemID;
    }

    /// <summary>
    /// ControlCommand, e.g. ControlCommand.Information.
    /// </summary>
    public ControlCommand ControlCommand 
    {
      get { return mCommand; }
    }

    /// <summary>
    /// ItemID, e.g. filter ID of predefined filter.
    /// </summary>
    public int ItemID
    {
      get { return mItemID; }
    }
  }

  /// <summary>
  /// Used in the UpdateCommandUI event.
  /// </summary>
  public class CommandUI
  {
    /// <summary>
    /// Checked starts false; Enabled and Visible start true, so a handler only needs to set the
    /// states that differ.
    /// </summary>
    private ControlCommand mCommand;
    private bool mChecked;
    /// <summary>
    /// Defaults to true so that a command nobody answers for still stays usable.
    /// </summary>
    private bool mEnabled = true;
    private bool mVisible = true;

    internal CommandUI( ControlCommand cmd )
    {
      mCommand = cmd;
    }

    /// <summary>
    /// The ControlCommand.
    /// </summary>
    public ControlCommand ControlCommand 
    {
      get { return mCommand; }
    }

    /// <summary>
    /// State of the specific checkmark, default is 'false'. If only two states are available, 
    /// a button changes the status of the same.
    /// </summary>
    public bool Checked 
    {
      get { return mChecked; }
      set { mChecked = value; }
    }

    /// <summary>
    /// Toggle the status of the specified menu or tool button area, default is 'true'.
    /// </summary>
    public bool Enabled
    {
      get { return mEnabled; }
      set { mEnabled = value; }
    }

    /// <summary>
    /// Toggle the status of the specified menu, default is 'true'.
    /// </summary>
    public bool Visible
    {
      get { return mVisible; }
      set { mVisible = value; }
    }
  }

  /// <summary>
  /// The control sends this event for updating the UI in the context of the connected application.
  /// Use this event for enabling/disabling menu or tool buttons or for setting their checkmarks.
  /// </summary>
  public class UIUpdateInfoArgs : EventArgs
  {
    /// <summary>
    /// The field initializers already hold these values, so the parameterless constructor repeats
    /// them without changing the result.
    /// </summary>
    ControlCommand mCommand = ControlCommand.Undefined;
    UIUpdateElement mUIElement = UIUpdateElement.eUndefined;
    bool mMainView = true;

    /// <summary>
    /// Constructor
    /// </summary>
    public UIUpdateInfoArgs()
    {
      mCommand = ControlCommand.Undefined;
      mUIElement = UIUpdateElement.eUndefined;
      mMainView = true;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="element">UI element to be updated.</param>
    public UIUpdateInfoArgs( UIUpdateElement element )
    {
      // Command stays Undefined and the main view flag stays true, because the field initializers
      // run before this constructor body.
      mUIElement = element;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="element">UI element to be updated.</param>
    /// <param name="command">ControlCommand to be updated in case of container controls, e.g. ToolStrip.</param>
    public UIUpdateInfoArgs( UIUpdateElement element, ControlCommand command ) : this( element )
    {
      mCommand = command;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="element">UI element to be updated.</param>
    /// <param name="command">ControlCommand to be updated in case of container controls, e.g. ToolStrip.</param>
    /// <param name="mainView">
    /// Allows to specify which of the two views in the same window is affected.
    /// In a Trace window, for example, the updated menu or button can refer to the main output or to the measurement setup output view.
    /// </param>
    public UIUpdateInfoArgs( UIUpdateElement element, ControlCommand command, bool mainView ) : this( element )
    {
      mCommand = command;
      mMainView = mainView;
    }

    /// <summary>
    /// Element which has be updated. This is not necessarily a menu or tool 
    /// button, it may also be a line style or any kind of special output. For example, a marker may 
    /// change its style, so the line will look differently, even if the user didn't perform any mouse
    /// or keyboard action.
    /// </summary>
    public UIUpdateElement UIElement
    {
      get { return mUIElement; }
    }

    /// <summary>
    /// ControlCommand to be updated in case of container controls, e.g. ToolStrip. In the context of a Trace window,
    /// the relationship between ControlCommand and UIElement is as follows:
    /// UIElement = UIUpdateElement.eProcessingModeMenu - ControlCommand determines which item in the menu needs to be updated
    /// UIElement = UIUpdateElement.eSortMenu - ControlCommand determines which item in the menu needs update
    /// UIElement = UIUpdateElement.eContextMenu - ControlCommand determines which item in the menu needs update
    /// UIElement = UIUpdateElement.eProcessingCategories - ControlCommand determines which processing filter category 
    /// (not filter group) needs update
    /// UIElement = UIUpdateElement.eEditUndoButton - ControlCommand determines which undo item in the undo button document menu
    /// needs update
    /// UIElement = UIUpdateElement.eEditRedoButton - ControlCommand determines which redo item in the redo button document menu
    /// needs update
    /// UIElement = UIUpdateElement.eProcessingModeButton - ControlCommand is undefined
    /// UIElement = UIUpdateElement.eSortButton - ControlCommand is undefined
    /// </summary>
    public ControlCommand ControlCommand
    {
      get { return mCommand; }
    }

    /// <summary>
    /// The control may reference the trace data of its main view (the buffer rows in the output views, ref. .first and .second) 
    /// or the data in the measurement setup view (buffer channels in the output views, ref. .first[#] and .second[#]). 
    /// </summary>
    public bool MainViewBuffer
    {
      get { return mMainView; }
    }
  }

  /// <summary>
  /// Used for the UpdateCommandUI event.
  /// </summary>
  public class UpdateCommandUIArgs : EventArgs
  {
    private List<CommandUI> mCommandUIs;

    /// <summary>
    /// Builds one CommandUI per command, in the same order as the array. An empty array gives an
    /// empty list; a null array throws on commands.Length.
    /// </summary>
    internal UpdateCommandUIArgs( params ControlCommand[] commands )
    {
      // The capacity is set to the command count, so filling the list never has to reallocate.
      mCommandUIs = new List<CommandUI>( commands.Length );

      foreach ( ControlCommand c in commands )
        mCommandUIs.Add( new CommandUI( c ) );
    }

    /// <summary>
    /// List of CommandUI elements.
    /// </summary>
    public IList<CommandUI> CommandUIs
    {
      get { return mCommandUIs; }
    }
  }

  /// <summary>
  /// Used for the event ContextMenuPos
  /// </summary>
  public class ContextMenuPosArgs : EventArgs
  {
    private Point mStartPoint;
    private HitTestPart mHitTestTracePart;
    private ControlCommand mCommand;
    private bool mAdaptColumnWidthAllowed;
    private bool mMainOutputView;

    /// <summary>
    /// The hit-test part starts at the main output and column adaption starts as allowed. A handler
    /// changes these through their setters.
    /// </summary>
    internal ContextMenuPosArgs( Point startPoint, ControlCommand command, bool mainView )
    {
      mStartPoint = startPoint;
      mCommand = command;
      mHitTestTracePart = HitTestPart.eOutput;
      mAdaptColumnWidthAllowed = true;
      mMainOutputView = mainView;
    }

    /// <summary>
    /// X coordinate (relative to the upper left corner of the control) at which the context menu should be opened.
    /// </summary>
    public int PosX
    {
      get { return mStartPoint.X; }
    }

    /// <summary>
    /// Y coordinate (relative to the upper left corner of the control) at which the context menu should be opened.
    /// </summary>
    public int PosY
    {
      get { return mStartPoint.Y; }
    }

    /// <summary>
    /// Flag, which indicates whether the position mouse button is on the main output view; 
    /// in trace window, e. g. the flag is set to false, if the mouse button is on the CAPL function call tree view.
    /// </summary>
    public bool MainOutputView
    {
      get { return mMainOutputView; }
    }
    
    /// <summary>
    /// In which trace part did the context link happen? By default it's the main output.
    /// The event should be handled, if you want to show a context menu for the statistic or the filter explorer.
    /// </summary>
    public HitTestPart HitTestTracePart
    {
      get { return mHitTestTracePart; }
      set { mHitTestTracePart = value; }
    }

    /// <summary>
    /// Flag, which enables or disables the column adaption for the output. By default, adapting this column is allowed. If your 
    /// application doesn't make things more readable to the user, you may want to disable this.
    /// </summary>
    public bool AdaptColumnWidthAllowed
    {
      get { return mAdaptColumnWidthAllowed; }
      set { mAdaptColumnWidthAllowed = value; }
    }

    /// <summary>
    /// Specification of to the ControlCommand, for which the context menu has to be opened.
    /// </summary>
    public ControlCommand ControlCommand
    {
      get { return mCommand; }
    }
  }

  /// <summary>
  /// Used to get the global Trace settings (for all views).
  /// </summary>
  public class GlobalTraceSettingsArgs : EventArgs
  {
    /// <summary>
    /// The default of 3 decimal places is the millisecond resolution described below; handlers may
    /// overwrite it.
    /// </summary>
    private int mDecimalPlacesTime = 3;

    internal GlobalTraceSettingsArgs()
    {
    }

    #region public members

    /// <summary>
    /// Defines how detailed the timestamp shall be on a generic setting. The default value is 
    /// 3, i. e. the timestamp is shown with a unit of 'milliseconds'.
    /// </summary>
    public int DecimalPlacesTime
    {
      get { return mDecimalPlacesTime; }
      set { mDecimalPlacesTime = value; }
    }

    #endregion public members
  }

  /// <summary>
  /// Base for the buffer events. MainViewBuffer starts true, so the main view buffer is meant
  /// unless a handler says otherwise.
  /// </summary>
  public class BufferEventArgs : EventArgs
  {
    bool mMainView;

    internal BufferEventArgs()
    {
      mMainView = true;
    }

    /// <summary>
    /// The control may reference the trace data of its main view (the buffer rows in the output views, ref. BufferType.First and BufferType.Second) 
    /// or the data in the measurement setup view (buffer channels in the output views, ref. BufferType.First[#] and BufferType.Second[#]). 
    /// </summary>
    public bool MainViewBuffer
    {
      get { return mMainView; }
      set { mMainView = value; }
    }
  }

  public class BufferRangeEventArgs : BufferEventArgs
  {
    /// <summary>
    /// Both bounds are in nanoseconds and start at 0 until they are set.
    /// </summary>
    long mOldestTimestampNS;
    long mNewestTimestampNS;

    internal BufferRangeEventArgs()
    {
    }

    /// <summary>
    /// Oldest timestamp [ns] currently in the buffer.
    /// </summary>
    public long OldestTimestampNS
    {
      get { return mOldestTimestampNS; }
      set { mOldestTimestampNS = value; }
    }

    /// <summary>
    /// Newest timestamp [ns] currently in the buffer.
    /// </summary>
    public long NewestTimestampNS
    {
      get { return mNewestTimestampNS; }
      set { mNewestTimestampNS = value; }
    }
  }

  public class BufferRefillStatusEventArgs : BufferEventArgs
  {
    RefillStatus mRefillStatus;

    internal BufferRefillStatusEventArgs()
    {
    }

    /// <summary>
    /// Reason, why the refill task has been stopped.
    /// </summary>
    public RefillStatus RefillStatus
    {
      get { return mRefillStatus; }
      set { mRefillStatus = value; }
    }
  }

  /// <summary>
  /// Used for specifying the navigation target
  /// </summary>
  public class NavigationEventArgs : CancelEventArgs
  {
    NavigatonTarget mNavigationTarget;
    long mTargetTimeNS;

    /// <summary>
    /// Navigation target defines the exact target position, e.g. 'Begin'.
    /// </summary>
    public NavigatonTarget NavigationTarget
    {
      get { return mNavigationTarget; }
    }

    /// <summary>
    /// If NavigationTarget is 'Time', the desired time is stored here.
    /// </summary>
    public long TargetTimeNS
    {
      get { return mTargetTimeNS; }
    }

    /// <summary>
    /// The control may reference the trace data of its main view (the buffer rows in the output views, ref. BufferType.First and BufferType.Second) 
    /// or the data in the measurement setup view (buffer channels in the output views, ref. BufferType.First[#] and BufferType.Second[#]). 
    /// </summary>
    public bool MainViewBuffer
    {
      get { return mMainView; }
      set { mMainView = value; }
    }

    /// <summary>
    /// Declared after the properties but still initialized to true before the constructor body
    /// runs.
    /// </summary>
    private bool mMainView = true;

    /// <summary>
    /// Passing false makes Cancel start as false, so the navigation goes ahead unless a handler
    /// cancels it.
    /// </summary>
    internal NavigationEventArgs( NavigatonTarget target, long time ) : base( false )
    {
      mNavigationTarget = target;
      mTargetTimeNS = time;
    }
  }
}
