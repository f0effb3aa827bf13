using System;
using System.Collections.Generic;
using System.Drawing;

namespace JaldaNex.Trace
{
    /// <summary>
    /// Command notice from a control. ItemID is -1 when the command does not refer to a sub-item.
    /// </summary>
    public class ControlCommandEventArgs : EventArgs
    {
        internal ControlCommandEventArgs(ControlCommand cmd)
        {
            mCommand = cmd;
            // -1 marks "no sub-item"; a real sub-item id from the other constructor is never
            // replaced by it.
            mItemID = -1;
        }

        internal ControlCommandEventArgs(ControlCommand cmd, int subItemID)
        {
            mCommand = cmd;
            mItemID = subItemID;
        }

        public ControlCommand ControlCommand { get { return mCommand; } }
        public int ItemID { get { return mItemID; } }

        ControlCommand mCommand;
        int mItemID;
    }


    /// <summary>
    /// Mutable UI state of one command. It starts enabled, visible and unchecked, and handlers
    /// change it while the event is raised.
    /// </summary>
    public class CommandUI
    {
        internal CommandUI(ControlCommand cmd)
        {
            mCommand = cmd;
        }

        public ControlCommand ControlCommand { get { return mCommand; } }        
        public bool Checked { get { return mChecked; } set { mChecked = value; } }
        public bool Enabled { get { return mEnabled; } set { mEnabled = value; } }
        public bool Visible { get { return mVisible; } set { mVisible = value; } }
        
        ControlCommand mCommand;
        bool mChecked = false;
        bool mEnabled = true;
        bool mVisible = true;
    }

    // Event argument used to notify UI about state changes that might cause the toolstate or content of several tool elements to 
    // change. In particular you may use the UpdateElement to decide with elements you want to update.
    // This event is used to update the UinfoToolstate of all toolstate items (and at the moment of the buffernavigator entries)
    // and/or ask the UI for requesting information about updates of parts of the (GUI) content of the trace window.
    // In detail the following information is available:
    // The UpdateElement describes the GUI element which is up-to-date at the moment this event is sent.
    // The ControlCommand describes the command which caused this event and in the case of update the buffernavigator entries could be 
    // used to refine what entry is actually required to be update.
    // The MainView flag can be used to decide whether the UI event is related to the main view or not.
    // If this flag is not important simply ignore it.
    public class UIUpdateInfoArgs : EventArgs
    {
        /// <summary>
        /// With no arguments the element and command stay undefined and the notice refers to the
        /// main view.
        /// </summary>
        public UIUpdateInfoArgs()
        {            
        }

        public UIUpdateInfoArgs(UIUpdateElement element)
        {
            mUIElement = element;
        }

        public UIUpdateInfoArgs(UIUpdateElement element, ControlCommand command)
        {
            mUIElement = element;
            mCommand = command;            
        }

        public UIUpdateInfoArgs(UIUpdateElement element, ControlCommand command, bool mainView)
        {
            mUIElement = element;
            mCommand = command;            
            mMainView = mainView;
        }

        public UIUpdateElement UIElement { get { return mUIElement; } }
        public ControlCommand ControlCommand { get { return mCommand; } }
        public bool MainViewBuffer { get { return mMainView; } }

        ControlCommand mCommand = ControlCommand.Undefined;
        UIUpdateElement mUIElement = UIUpdateElement.eUndefined;
        /// <summary>
        /// The main view is assumed unless a constructor passes false.
        /// </summary>
        bool mMainView = true;
    }

    /// <summary>
    /// One CommandUI is built per requested command, in array order, so handlers can set each
    /// command's state in place. A null array throws here.
    /// </summary>
    public class UpdateCommandUIArgs : EventArgs
    {
        internal UpdateCommandUIArgs(params ControlCommand[] commands)
        {
            mCommandUIs = new List<CommandUI>(commands.Length);
            foreach (ControlCommand c in commands)
            {
                mCommandUIs.Add(new CommandUI(c));
            }
        }

        public IList<CommandUI> CommandUIs { get { return mCommandUIs; } }

        List<CommandUI> mCommandUIs;

    }

    /// <summary>
    /// Where a context menu was requested. The hit-test part starts as eOutput with column-width
    /// adapting allowed, and handlers may override both.
    /// </summary>
    public class ContextMenuPosArgs : EventArgs
    {
        internal ContextMenuPosArgs(Point startPoint, ControlCommand command, bool mainView)
        {
            mStartPoint = startPoint;
            mCommand = command;
            mHitTestTracePart = HitTestPart.eOutput;
            mAdaptColumnWidthAllowed = true;
            mMainOutputView = mainView;
        }
        public int PosX { get { return mStartPoint.X; } }
        public int PosY { get { return mStartPoint.Y; } }
        public bool MainOutputView { get { return mMainOutputView; } }

        public HitTestPart HitTestTracePart { get { return mHitTestTracePart; } set { mHitTestTracePart = value; } }
        public bool AdaptColumnWidthAllowed { get { return mAdaptColumnWidthAllowed; } set { mAdaptColumnWidthAllowed = value; } }
        public ControlCommand ControlCommand { get { return mCommand; } }

        Point mStartPoint;
        HitTestPart mHitTestTracePart;
        ControlCommand mCommand;
        bool mAdaptColumnWidthAllowed;
        bool mMainOutputView;
    }

    // Event argument used to read configuration parameters of the trace history
    // Actually only one configuration parameter is supported re digits after the comma.
    public class GlobalTraceSettingsArgs : EventArgs
    {
        internal GlobalTraceSettingsArgs()
        {
        }
        public int DecimalPlacesTime { get { return mDecimalPlacesTime; } set { mDecimalPlacesTime = value; } }
        int mDecimalPlacesTime = 3;
    }

    // Event argument used to notify about updates in the trace history buffer.
    // This event argument is always used in combination with a trace event.
    public class BufferEventArgs : EventArgs
    {
        internal BufferEventArgs()
        {
        }

        public bool MainViewBuffer { get { return mMainView; } set { mMainView = value; } }

        bool mMainView = true;
    }

    // Event argument used to notify about change sin the trace configuration and boundaries.
    // This event argument is always used in combination with a trace event.
    public class BufferRangeEventArgs : BufferEventArgs
    {
        internal BufferRangeEventArgs()
        {
        }

        public long OldestTimestampNS { get { return mOldestTimestampNS; } set { mOldestTimestampNS = value; } }
        public long NewestTimestampNS { get { return mNewestTimestampNS; } set { mNewestTimestampNS = value; } }

        long mOldestTimestampNS;
        long mNewestTimestampNS;
    }   

    /// <summary>
    /// Carries the refill status for the buffer of the view named by MainViewBuffer.
    /// </summary>
    public class BufferRefillStatusEventArgs : BufferEventArgs
    {
        internal BufferRefillStatusEventArgs()
        {
        }

        public RefillStatus RefillStatus { get { return mRefillStatus; } set { mRefillStatus = value; } }

        RefillStatus mRefillStatus;
    }   

    /// <summary>
    /// Cancelable request to move to a target. It starts uncancelled, so a handler must set Cancel
    /// to stop the navigation.
    /// </summary>
    public class NavigationEventArgs : System.ComponentModel.CancelEventArgs
    {
        public NavigatonTarget NavigationTarget { get { return mNavigationTarget; } }
        /// <summary>
        /// Target time in nanoseconds, fixed when the request is created.
        /// </summary>
        public long TargetTimeNS { get { return mTargetTimeNS; } }

        public bool MainViewBuffer { get { return mMainView; } set { mMainView = value; } }

        internal NavigationEventArgs(NavigatonTarget target, long time) : base (false)
        {
            mNavigationTarget = target;
            mTargetTimeNS = time;
        }

        NavigatonTarget mNavigationTarget;
        long mTargetTimeNS;
        bool mMainView = true;
    }

    /// <summary>
    /// Menu entry that carries a numeric id and an image id. ImageID is -1 when no image was given.
    /// </summary>
    public class TraceMenuItem : System.Windows.Forms.ToolStripMenuItem
    {
        public TraceMenuItem(int id, string itemText, string itemDescription) : base(itemText)
        {
            this.ToolTipText = itemDescription;
            mItemID = id;
            mImageID = -1;
        }

        public TraceMenuItem(int id, string itemText, string itemDescription, int imageID)
            : this(id, itemText, itemDescription)
        {
            mImageID = imageID;
        }

        /// <summary>
        /// Chains to the image constructor first, so the id, tooltip and image are set before the
        /// state flags and shortcut.
        /// </summary>
        public TraceMenuItem(int id, string itemText, string itemDescription, bool itemEnabled, bool itemChecked, bool itemVisible, int imageID, System.Windows.Forms.Keys vKey)
            : this(id, itemText, itemDescription, imageID) 
        {
            Enabled = itemEnabled;
            Checked = itemChecked;
            Visible = itemVisible;
            ShortcutKeys = vKey;
        }

        public int ItemID { get { return mItemID; } }
        public int ImageID { get { return mImageID; } }

        int mItemID;
        int mImageID;
    }

    /// <summary>
    /// Handlers fill MenuItems for the given command; the list starts empty.
    /// </summary>
    public class UpdateMenuItemsUIArgs : EventArgs
    {
        internal UpdateMenuItemsUIArgs(ControlCommand command)
        {
            mCommand = command;
            mMenuItems = new List<TraceMenuItem>();
        }

        public ControlCommand Command { get { return mCommand; } }

        public IList<TraceMenuItem> MenuItems { get { return mMenuItems; } }

        ControlCommand mCommand;
        List<TraceMenuItem> mMenuItems;
    }

    public class SearchStateChangedArgs : EventArgs
    {
        bool mSearchInProgress;

        public bool SearchInProgress { get { return mSearchInProgress; } set { mSearchInProgress = value; } }

        public SearchStateChangedArgs() { }

    }

    /// <summary>
    /// Tells listeners whether an additional view may be opened. It defaults to false until set.
    /// </summary>
    public class AdditionalViewStateChangedArgs : EventArgs
    {
        bool mAllowed;

        public bool AdditionalViewAllowed { get { return mAllowed; } set { mAllowed = value; } }

        public AdditionalViewStateChangedArgs() { }

    }
}
