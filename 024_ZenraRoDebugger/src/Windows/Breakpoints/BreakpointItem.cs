using System.IO;
using System.Text;
using ZenraRo.Debugger;

namespace ZenraRo.Debugger.Windows.Breakpoints
{
    /// <summary>
    /// Provides a breakpoint entry that holds reference to the associated <see cref="IBreakpoint"/>
    /// object and other necessary data (only) needed for treeview control display.
    /// </summary>
    internal class BreakpointItem : IBreakpointItem, IBreakpoint
    {
        /// <summary>
        /// Holds the associated breakpoint object.
        /// </summary>
        private IBreakpoint mBreakpoint;

        /// <summary>
        /// Holds the file the breakpoint is placed in.
        /// </summary>
        private IFile mFile;

        /// <summary>
        /// Holds the file name of the file the breakpoint is placed in.
        /// </summary>
        private string mFileName;

        /// <summary>
        /// Holds the debugger model the active setting of the breakpoint is managed in.
        /// </summary>
        private DebuggerModel mModel;

        /// <summary>
        /// Default constructor.
        /// </summary>
        internal BreakpointItem(IBreakpoint breakpoint, DebuggerModel model)
        {
            // The item is its own ID for the tree display.
            ID = this;
            mBreakpoint = breakpoint;
            mModel = model;
        }

        #region IBreakpointItem

        /// <summary>
        /// Gets the associated breakpoint object.
        /// </summary>
        public IBreakpoint Breakpoint
        {
            get { return mBreakpoint; }
        }

        /// <summary>
        /// Gets or sets the file the breakpoint is placed in.
        /// </summary>
        public IFile File
        {
            get { return mFile; }
            set 
            { 
                mFile = value;
                // Reads the path through the getter, so the file must be assigned first; a null
                // file throws here.
                FileInfo aFileInfo = new FileInfo(File.FilePath);
                mFileName = aFileInfo.Name;
            }
        }
        /// <summary>
        /// Gets the file name of the file the breakpoint is placed in.
        /// </summary>
        public string FileName
        {
            get { return mFileName; }
            set { mFileName = value;}
        }
        /// <summary>
        /// Gets the name description of the breakpoint used for display in treeview control.
        /// </summary>
        public string Name
        {
            get
            {
                // Construct the text for display.
                StringBuilder keyStr = new StringBuilder(mFileName);
                // Display text is the file name, the localized line label and the line number,
                // e.g. "main.can, Line 12".
                keyStr.Append(", ").Append(Resources.Line).Append(" ").Append(Line);

                return keyStr.ToString();
            }
        }


        /// <summary>
        /// Gets or sets the line number the breakpoint is placed.
        /// </summary>
        public int Line { get; set; }

        /// <summary>
        /// Gets if the breakpoint is enabled (active) or not (inactive).
        /// </summary>
        public bool Enabled 
        {
            get
            {                
                // The enabled state is always taken from the model, so the setter ignores
                // assignments.
                return (mModel.GetBreakpointState(File, this) == BreakpointState.eBreakpointActive);
            }
            set
            { }        
        }        

        #endregion

        #region IBreakpoint Implementation

        /// <summary>
        /// The ID
        /// </summary>
        public IBreakpointItem ID { get; set; }

        /// <summary>
        /// The ParentID
        /// </summary>
        public IBreakpointItem ParentID { get; set; }

        /// <summary>
        /// Determines whether this breakpoint is active.
        /// </summary>
        public bool Active 
        { 
            // Active and halt state pass straight through to the wrapped breakpoint, so changes
            // here affect it directly.
            get { return mBreakpoint.Active; }
            set { mBreakpoint.Active = value; }
        }

        /// <summary>
        /// Determines whether this breakpoint is a simulation or Trace breakpoint. A simulation breakpoint stops the simulation if active 
        /// and executed. 
        /// </summary>
        public bool HaltSimulation { 
            get { return mBreakpoint.HaltSimulation; }
            set { mBreakpoint.HaltSimulation = value; }
        }

        /// <summary>
        /// Returns the corresponding statement for the breakpoint
        /// </summary>
        public IStatement Statement { get { return mBreakpoint.Statement; } }

        #endregion
    } //class BreakpointItem
}
