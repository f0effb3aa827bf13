using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using JaldaNex;
using JaldaNex.Serialization;
using ZenraRo.Debugger.Windows.Breakpoints;
using ZenraRo.Debugger.Windows.Find;

namespace ZenraRo.Debugger
{
    /// <summary>
    /// The debugger as the host creates it: it owns the model of the debugged program, creates the
    /// debugger window and offers it to the host, passes keys and help to the host, and saves the
    /// dock layout, the watch list and the find window settings with the configuration.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    public class DebuggerComponent : IDebuggerComponent, IControlProvider, ISerializable, IDisposable
    {
        /// <summary>
        /// The help page id of the debugger is not in the sources; the host is asked for page 0.
        /// </summary>
        private const uint cHelpId = 0;

        [NonSerialized]
        private JaldaNex.IApplication mApplication;
        [NonSerialized]
        private DebuggerModel mModel;
        [NonSerialized]
        private DebuggerControl mControl;
        [NonSerialized]
        private List<WatchedVariable> mLoadedWatches;

        /// <summary>
        /// Creates the debugger for the host application.
        /// </summary>
        public DebuggerComponent(JaldaNex.IApplication application)
        {
            mApplication = application;
            mModel = new DebuggerModel(application);
        }

        /// <summary>
        /// Loads the debugger with the configuration; the host hands the application with Attach.
        /// </summary>
        protected DebuggerComponent(SerializationInfo info, StreamingContext context)
        {
            mModel = new DebuggerModel(null);
            mModel.WindowLayout = info.GetString("WindowLayout");
            mModel.FindWindowRect = (Rectangle)info.GetValue("FindWindowRect", typeof(Rectangle));
            mModel.FindWindowLookInType = (LookInComboBoxItem.LookInType)info.GetInt32("FindWindowLookInType");
            mModel.ShowOnlyValidVariables = info.GetBoolean("ShowOnlyValidVariables");
            mModel.ShowOnlyValidVariablesWatch = info.GetBoolean("ShowOnlyValidVariablesWatch");
            // the list is filled when the whole configuration is read, so it is taken over in Attach
            mLoadedWatches = (List<WatchedVariable>)info.GetValue("WatchedVariables", typeof(List<WatchedVariable>));
        }

        /// <summary>
        /// Hands a loaded debugger the host application.
        /// </summary>
        public void Attach(JaldaNex.IApplication application)
        {
            if (mApplication != null)
                return;

            mApplication = application;
            DebuggerModel loaded = mModel;
            mModel = new DebuggerModel(application);
            mModel.WindowLayout = loaded.WindowLayout;
            mModel.FindWindowRect = loaded.FindWindowRect;
            mModel.FindWindowLookInType = loaded.FindWindowLookInType;
            mModel.ShowOnlyValidVariables = loaded.ShowOnlyValidVariables;
            mModel.ShowOnlyValidVariablesWatch = loaded.ShowOnlyValidVariablesWatch;
            mModel.WatchedVariables.AddRange(mLoadedWatches ?? loaded.WatchedVariables);
            mLoadedWatches = null;
        }

        /// <summary>
        /// The program the debugger shows; the host sets it when the user opens the debugger on it.
        /// </summary>
        public IProgram Program
        {
            get { return mModel.Program; }
            set
            {
                mModel.Program = value;
                if (mControl != null)
                    mControl.UpdateAll();
            }
        }

        /// <summary>
        /// The debugger window; created on first use.
        /// </summary>
        public Control Control
        {
            get
            {
                if (mControl == null)
                {
                    mControl = new DebuggerControl(this);
                    mControl.Model = mModel;
                    mControl.UpdateAll();
                }
                return mControl;
            }
        }

        internal DebuggerModel Model
        {
            get { return mModel; }
        }

        #region IDebuggerComponent

        public JaldaNex.IApplication Application
        {
            get { return mApplication; }
        }

        public void DebuggerComponent_KeyDown(object sender, KeyEventArgs e)
        {
            if (mApplication != null && !e.Handled)
                mApplication.KeyDown(sender, e);
        }

        public void DebuggerComponent_KeyUp(object sender, KeyEventArgs e)
        {
            if (mApplication != null && !e.Handled)
                mApplication.KeyUp(sender, e);
        }

        public void DebugggerComponent_ShowHelp()
        {
            if (mApplication != null)
                mApplication.ShowHelp(cHelpId);
        }

        public void NavigateToVariable(IVariable oVariable)
        {
            if (mControl != null && oVariable != null && oVariable.Position != null)
                mControl.NavigateToVariable(oVariable.Position, oVariable.Name, oVariable.IsParameter);
        }

        public void NavigateToBreakpoint(IBreakpointItem breakpoint)
        {
            if (mControl != null && breakpoint != null)
                mControl.NavigateToBreakpoint(breakpoint);
        }

        #endregion

        /// <summary>
        /// The window stores its layout and find window settings in the model first.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            mModel.OnBeforeSerialize();
            if (mControl != null)
                mControl.SaveState();
            info.AddValue("WindowLayout", mModel.WindowLayout ?? "");
            info.AddValue("FindWindowRect", mModel.FindWindowRect);
            info.AddValue("FindWindowLookInType", (int)mModel.FindWindowLookInType);
            info.AddValue("ShowOnlyValidVariables", mModel.ShowOnlyValidVariables);
            info.AddValue("ShowOnlyValidVariablesWatch", mModel.ShowOnlyValidVariablesWatch);
            info.AddValue("WatchedVariables", new List<WatchedVariable>(mModel.WatchedVariables));
        }

        public void Dispose()
        {
            if (mControl != null)
            {
                mControl.Dispose();
                mControl = null;
            }
            mModel.Program = null;
        }
    }
}
