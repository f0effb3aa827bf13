/*
 * Holds the debugger's state for one program and turns user commands into changes on the program,
 * its files and its breakpoints, then raises events so the views redraw. Setting Program resets
 * every collection, chooses the open tabs, records each file's last write time and builds the flat
 * breakpoints list from the per-file FileBreakpoints sets. After that, a 500 ms timer compares
 * write times to report files edited on disk. Every breakpoint edit goes through the file's
 * FileBreakpoints and is mirrored into the list rows, mostly between BeforeBreakpointsChange and
 * AfterBreakpointsChanged. Commands such as Continue check their matching Is...Enabled guard
 * first, so a call in the wrong state does nothing, and watches are matched by variable Id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using JaldaNex;
using ZenraRo.Debugger.Windows.Breakpoints;
using ZenraRo.Debugger.Windows.Find;

namespace ZenraRo.Debugger
{
    /// <summary>
    /// The debugger's model of one program: the open files, the breakpoints per file and their
    /// list, the watch list, the run state and the window settings that are saved with the
    /// configuration. Views listen to its events.
    /// </summary>
    internal class DebuggerModel
    {
        #region Fields

        /// <summary>
        /// May be null; the constructor and IsRealMode both check it and its Options before use.
        /// </summary>
        private readonly JaldaNex.IApplication mApplication;
        private IProgram mProgram;
        private readonly List<IFile> mOpenedFiles = new List<IFile>();
        /// <summary>
        /// Keyed by file id. Entries are created lazily by GetBreakpointsForFile and dropped when a
        /// new program is set. mBreakpointsList must be kept in step with these sets by every add
        /// or remove.
        /// </summary>
        private readonly Dictionary<int, FileBreakpoints> mFileBreakpoints = new Dictionary<int, FileBreakpoints>();
        /// <summary>
        /// Keyed by file id and not cleared by the Program setter, so scroll positions outlive a
        /// program change.
        /// </summary>
        private readonly Dictionary<int, int> mFirstShownLines = new Dictionary<int, int>();
        /// <summary>
        /// One row per breakpoint. Rows wrap their breakpoint, and removal finds rows by reference
        /// to the wrapped breakpoint.
        /// </summary>
        private readonly List<IBreakpointItem> mBreakpointsList = new List<IBreakpointItem>();
        private readonly List<WatchedVariable> mWatchedVariables = new List<WatchedVariable>();
        private IFile mSelectedFile;
        /// <summary>
        /// UTC last write time per file id. Seeded for all of the program's files when the program
        /// is set, so the watch timer has a baseline to compare against.
        /// </summary>
        private readonly Dictionary<int, DateTime> mFileWriteTimes = new Dictionary<int, DateTime>();
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so the watch handler and the events
        /// it raises run there without locking.
        /// </summary>
        private readonly System.Windows.Forms.Timer mFileWatchTimer = new System.Windows.Forms.Timer();

        #endregion

        public DebuggerModel(JaldaNex.IApplication application)
        {
            mApplication = application;
            // Rectangle.Empty stands for no saved find window position.
            FindWindowRect = Rectangle.Empty;
            // Poll every 500 ms. The timer is only enabled while a program is set, which the
            // Program setter controls.
            mFileWatchTimer.Interval = 500;
            mFileWatchTimer.Tick += FileWatchTimer_Tick;
            if (mApplication != null && mApplication.Options != null)
            {
                // Options changes are only passed on as RealModeChanged; listeners read IsRealMode
                // again themselves.
                mApplication.Options.OptionsChanged += Options_OptionsChanged;
            }
        }

        #region Events

        public event EventHandler<BreakpointEventArgs> BeforeBreakpointsChange;
        public event EventHandler<BreakpointEventArgs> AfterBreakpointsChanged;
        public event EventHandler<BreakpointEventArgs> BreakpointAdded;
        public event EventHandler<BreakpointEventArgs> BreakpointDeleted;
        public event EventHandler<BreakpointEventArgs> BreakpointChanged;
        public event EventHandler<BreakpointEventArgs> BreakpointHaltSimulationChanged;
        public event EventHandler<FileEventArgs> AllBreakpointsDeleted;
        public event EventHandler<FileEventArgs> AllBreakpointsDisabled;
        public event EventHandler<FilesSwappedEventArgs> FilesSwapped;
        public event EventHandler<FileEventArgs> FileOpened;
        public event EventHandler<FileEventArgs> FileChanged;
        public event EventHandler<FileEventArgs> FileClosed;
        public event EventHandler<FileEventArgs> SelectedFileChanged;
        public event EventHandler<ProgramStateEventArgs> ProgramStateChanged;
        public event EventHandler ModelUpdated;
        public event EventHandler DebuggingActiveChanged;
        public event EventHandler RealModeChanged;
        public event EventHandler MeasurementRunningChanged;
        public event EventHandler UpdateButtonStates;
        public event EventHandler BeforeSerialize;
        public event EventHandler Initialized;
        public event EventHandler<VariableListChangedEventArgs> WatchListChanged;

        #endregion

        #region Program and state

        /// <summary>
        /// The program being debugged. Setting it opens its visible files (else its first file),
        /// builds the breakpoint list and raises Initialized and ModelUpdated; while it is set, the
        /// open files are watched for changes on disk.
        /// </summary>
        public IProgram Program
        {
            get { return mProgram; }
            set
            {
                // Detach from the previous program first, so its state events stop reaching this
                // model.
                if (mProgram != null)
                {
                    mProgram.StateChanged -= Program_StateChanged;
                    mProgram.MeasurementRunningChanged -= Program_MeasurementRunningChanged;
                }
                mProgram = value;
                // Everything is cleared before the null check, so assigning null empties the model
                // without raising Initialized or ModelUpdated.
                mOpenedFiles.Clear();
                mFileBreakpoints.Clear();
                mBreakpointsList.Clear();
                mSelectedFile = null;
                mFileWriteTimes.Clear();
                // The file watch runs only while a program is set.
                mFileWatchTimer.Enabled = mProgram != null;
                if (mProgram == null)
                    return;

                mProgram.StateChanged += Program_StateChanged;
                mProgram.MeasurementRunningChanged += Program_MeasurementRunningChanged;
                IList<IFile> files = mProgram.GetAllFiles();
                // All files get a baseline, not just the open ones, so a file opened later is
                // already watched correctly.
                foreach (IFile file in files)
                    mFileWriteTimes[file.FileId] = File.GetLastWriteTimeUtc(file.FilePath);
                mOpenedFiles.AddRange(files.Where(f => f.IsVisible));
                // With no visible files, the first file is opened, so a program with any files
                // always shows at least one tab.
                if (mOpenedFiles.Count == 0 && files.Count > 0)
                {
                    mOpenedFiles.Add(files[0]);
                }
                // The first tab becomes the selection; it stays null when the program has no
                // files.
                mSelectedFile = mOpenedFiles.FirstOrDefault();
                // mFileBreakpoints was just cleared, so this creates a fresh FileBreakpoints for
                // every file and lists whatever each one reports.
                RebuildBreakpointsList();
                // Initialized is raised before ModelUpdated, so listeners can set up before they
                // refresh.
                Initialized?.Invoke(this, EventArgs.Empty);
                ModelUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        public ProgramState State
        {
            // With no program, the state reads as eDisabled, which also makes every breakpoint
            // disabled.
            get { return mProgram != null ? mProgram.State : ProgramState.eDisabled; }
        }

        public bool IsRealMode
        {
            get { return mApplication != null && mApplication.Options != null && mApplication.Options.IsRealMode; }
        }

        public ModeSwitchState DebugModeSwitchState
        {
            get
            {
                // A running measurement takes priority: with both a measurement running and real
                // mode on, this returns eMeasurementActive.
                if (mProgram != null && mProgram.IsMeasurementRunning)
                    return ModeSwitchState.eMeasurementActive;
                if (IsRealMode)
                    return ModeSwitchState.eRealMode;
                return ModeSwitchState.eSwitchAllowed;
            }
        }

        public int NrOfCompilationUnits
        {
            // Count() enumerates the compilation units on each call.
            get { return mProgram != null ? mProgram.GetCompilationUnits().Count() : 0; }
        }

        public void Continue()
        {
            // Each command checks its own guard, so calling it in the wrong state is silently
            // ignored.
            if (IsStartContinueEnabled())
                mProgram.Continue();
        }

        public void StepInto()
        {
            if (IsStepIntoEnabled())
                mProgram.StepInto();
        }

        public void StepOver()
        {
            if (IsStepOverEnabled())
                mProgram.StepOver();
        }

        public void ToggleDebugMode()
        {
            // The mode only flips when no measurement is running and real mode is off.
            if (mProgram == null || DebugModeSwitchState != ModeSwitchState.eSwitchAllowed)
                return;

            mProgram.IsDebuggingActive = !mProgram.IsDebuggingActive;
            DebuggingActiveChanged?.Invoke(this, EventArgs.Empty);
            ModelUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Start needs a running measurement, continue and step a break; all need debug mode on.
        /// </summary>
        public bool IsStartContinueEnabled()
        {
            // For example, with debugging on and a measurement running, both eStopped (start) and
            // eBreakTimeout (continue) enable the command. With debugging off, nothing does.
            return mProgram != null && mProgram.IsDebuggingActive && mProgram.IsMeasurementRunning
                && (State == ProgramState.eStopped || IsAtBreak);
        }

        public bool IsStepIntoEnabled()
        {
            return mProgram != null && mProgram.IsDebuggingActive && IsAtBreak;
        }

        public bool IsStepOverEnabled()
        {
            // Step over uses exactly the same conditions as step into.
            return IsStepIntoEnabled();
        }

        public bool IsVariablesWindowEnabled()
        {
            return mProgram != null;
        }

        public bool IsWatchWindowEnabled()
        {
            return mProgram != null;
        }

        private bool IsAtBreak
        {
            // A break and a break by timeout both count as halted.
            get { return State == ProgramState.eBreak || State == ProgramState.eBreakTimeout; }
        }

        private void Program_StateChanged(object sender, ProgramStateEventArgs e)
        {
            ProgramStateChanged?.Invoke(this, e);
            // UpdateButtonStates follows the state event so the views re-query the Is...Enabled
            // guards.
            UpdateButtonStates?.Invoke(this, EventArgs.Empty);
        }

        private void Program_MeasurementRunningChanged(object sender, EventArgs e)
        {
            MeasurementRunningChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Options_OptionsChanged(object sender, EventArgs e)
        {
            RealModeChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Files

        public IList<IFile> OpenedFiles
        {
            get { return mOpenedFiles; }
        }

        public IFile SelectedFile
        {
            get { return mSelectedFile; }
        }

        /// <summary>
        /// Set by the view when the user selects a tab.
        /// </summary>
        public int SelectedFileID
        {
            get { return mSelectedFile != null ? mSelectedFile.FileId : -1; }
            // An unknown id keeps the current selection. This neither opens the file nor raises
            // SelectedFileChanged.
            set { mSelectedFile = GetFile(value, false, false) ?? mSelectedFile; }
        }

        /// <summary>
        /// A file of the program by id; null if there is none.
        /// </summary>
        public IFile GetFile(int fileId, bool open, bool select)
        {
            if (mProgram == null)
                return null;

            // A linear search over all of the program's files, matched by FileId.
            IFile file = mProgram.GetAllFiles().FirstOrDefault(f => f.FileId == fileId);
            // A missing id returns null without side effects.
            if (file != null && open)
            {
                OpenFile(file, select);
            }
            return file;
        }

        /// <summary>
        /// Opens the file as a tab (if it is not open) and selects it.
        /// </summary>
        public IFile OpenFile(int fileId)
        {
            return GetFile(fileId, true, true);
        }

        /// <summary>
        /// Opens the program's file with the path; null when the program has no such file.
        /// </summary>
        public IFile OpenFile(string filePath, bool select, bool byUser)
        {
            if (mProgram == null)
                return null;

            // Paths are compared case-insensitively, and the file must also exist on disk to be
            // opened.
            IFile file = mProgram.GetAllFiles().FirstOrDefault(f => string.Equals(f.FilePath, filePath, StringComparison.OrdinalIgnoreCase));
            if (file == null || !FileExists(file.FilePath))
                return null;

            OpenFile(file, select);
            return file;
        }

        private void OpenFile(IFile file, bool select)
        {
            // Tabs are matched by FileId rather than by reference.
            IFile opened = mOpenedFiles.FirstOrDefault(f => f.FileId == file.FileId);
            if (opened == null)
            {
                mOpenedFiles.Add(file);
                // FileOpened fires only for a newly added tab and passes on the select flag.
                FileOpened?.Invoke(this, new FileEventArgs(file, select));
            }
            // SelectedFileChanged fires only when the selection really moves to another file.
            if (select && (mSelectedFile == null || mSelectedFile.FileId != file.FileId))
            {
                mSelectedFile = file;
                SelectedFileChanged?.Invoke(this, new FileEventArgs(file, true));
            }
        }

        /// <summary>
        /// Closes the file's tab; false when it is not open.
        /// </summary>
        public bool CloseFile(IFile file, bool byUser)
        {
            // A null file or one that is not open gives false without events.
            IFile opened = file != null ? mOpenedFiles.FirstOrDefault(f => f.FileId == file.FileId) : null;
            if (opened == null)
                return false;

            mOpenedFiles.Remove(opened);
            // FileClosed is raised before the selection moves, so handlers still see the old
            // selection.
            FileClosed?.Invoke(this, new FileEventArgs(opened));
            if (mSelectedFile != null && mSelectedFile.FileId == opened.FileId)
            {
                // The selection falls to the first remaining tab. When no tabs are left, it
                // becomes null and no selection event is raised.
                mSelectedFile = mOpenedFiles.FirstOrDefault();
                if (mSelectedFile != null)
                    SelectedFileChanged?.Invoke(this, new FileEventArgs(mSelectedFile, true));
            }
            return true;
        }

        public void SwapFiles(int index1, int index2)
        {
            // Out-of-range or equal indexes are ignored. For example, SwapFiles(0, 2) with three
            // tabs exchanges the first and last tabs and raises FilesSwapped(0, 2).
            if (index1 == index2 || index1 < 0 || index2 < 0 || index1 >= mOpenedFiles.Count || index2 >= mOpenedFiles.Count)
                return;

            IFile file = mOpenedFiles[index1];
            mOpenedFiles[index1] = mOpenedFiles[index2];
            mOpenedFiles[index2] = file;
            FilesSwapped?.Invoke(this, new FilesSwappedEventArgs(index1, index2));
        }

        /// <summary>
        /// Tells the views that the file's text changed on disk.
        /// </summary>
        public void NotifyFileChanged(IFile file)
        {
            FileChanged?.Invoke(this, new FileEventArgs(file));
        }

        /// <summary>
        /// Watches the open files: a file whose time of last write changed since the last look is
        /// told to the views, which reload it.
        /// </summary>
        private void FileWatchTimer_Tick(object sender, EventArgs e)
        {
            // The loop runs over a copy, so FileChanged handlers that open or close tabs cannot
            // break the enumeration.
            foreach (IFile file in mOpenedFiles.ToList())
            {
                DateTime lastWrite = File.GetLastWriteTimeUtc(file.FilePath);
                DateTime known;
                // A change is reported only against a known baseline. A file without an entry just
                // gets one now and is reported on its next change.
                if (mFileWriteTimes.TryGetValue(file.FileId, out known) && known != lastWrite)
                    NotifyFileChanged(file);
                // The new time is stored in every case, so one edit is reported once rather than
                // on every tick.
                mFileWriteTimes[file.FileId] = lastWrite;
            }
        }

        public bool FileExists(string filePath)
        {
            // A null or empty path gives false without touching the disk.
            return !string.IsNullOrEmpty(filePath) && File.Exists(filePath);
        }

        /// <summary>
        /// False when a compilation unit built from the file has compile errors.
        /// </summary>
        public bool FileCanBeCompiled(IFile file)
        {
            if (mProgram == null || file == null)
                return false;

            // All over an empty sequence is true, so a file that belongs to no compilation unit
            // counts as compilable.
            return mProgram.GetCompilationUnits().Where(u => u.FileIds.Contains(file.FileId)).All(u => u.CanBeCompiled);
        }

        public int GetFirstShownLine(IFile file)
        {
            int line;
            return file != null && mFirstShownLines.TryGetValue(file.FileId, out line) ? line : 0;
        }

        public void SetFirstShownLine(IFile file, int displayLineIndex, int documentLineIndex)
        {
            if (file != null)
                mFirstShownLines[file.FileId] = displayLineIndex;
        }

        public bool IsFileOpenEnabled()
        {
            return mProgram != null;
        }

        public bool IsFileCloseEnabled(IFile file)
        {
            // The last open tab cannot be closed.
            return file != null && mOpenedFiles.Count > 1;
        }

        #endregion

        #region Breakpoints

        /// <summary>
        /// Every breakpoint of the program as a row of the breakpoints window.
        /// </summary>
        public List<IBreakpointItem> BreakpointsList
        {
            get { return mBreakpointsList; }
        }

        public FileBreakpoints GetBreakpointsForFile(IFile file)
        {
            // A null file gives null, which the callers treat as nothing to do.
            if (file == null)
                return null;

            FileBreakpoints breakpoints;
            // A missing set is created and stored here, so even query methods such as
            // IsRemoveAllBreakpointsEnabled add empty entries.
            if (!mFileBreakpoints.TryGetValue(file.FileId, out breakpoints))
            {
                breakpoints = new FileBreakpoints(file);
                mFileBreakpoints[file.FileId] = breakpoints;
            }
            return breakpoints;
        }

        /// <summary>
        /// The breakpoint starting at the 1-based line, else the one whose statement covers it.
        /// </summary>
        public IBreakpoint GetBreakpoint(IFile file, int line)
        {
            FileBreakpoints breakpoints = GetBreakpointsForFile(file);
            if (breakpoints == null)
                return null;

            return breakpoints.GetBreakpointAtLine(line) ?? breakpoints.GetBreakpointForLine(line);
        }

        /// <summary>
        /// Sets a breakpoint on the line, or removes the one there. With activate, a disabled
        /// breakpoint on the line is enabled instead of removed.
        /// </summary>
        public void AddRemoveBreakpoint(IFile file, int line, bool haltSimulation, bool activate)
        {
            // This requires a valid file and a line of 1 or more; otherwise nothing happens and no
            // events fire.
            if (!IsInsertRemoveBreakpointEnabled(file, line))
                return;

            IBreakpoint existing = GetBreakpoint(file, line);
            if (existing != null)
            {
                // For example, with activate set, a disabled breakpoint on the line is re-enabled
                // and kept. An enabled one, or any one when activate is false, is removed.
                if (activate && !existing.Active)
                {
                    existing.Active = true;
                    BreakpointChanged?.Invoke(this, new BreakpointEventArgs(existing, file));
                    return;
                }
                // RemoveBreakpoint raises its own Before/After pair, so it returns here without
                // raising another.
                RemoveBreakpoint(file, existing);
                return;
            }

            // BeforeBreakpointsChange is raised even if AddBreakpoint then returns null, so
            // AfterBreakpointsChanged always follows it.
            BeforeBreakpointsChange?.Invoke(this, new BreakpointEventArgs(null, file));
            IBreakpoint breakpoint = GetBreakpointsForFile(file).AddBreakpoint(line, haltSimulation);
            if (breakpoint != null)
            {
                // A row is added only when FileBreakpoints actually created a breakpoint.
                mBreakpointsList.Add(CreateItem(breakpoint, file));
                BreakpointAdded?.Invoke(this, new BreakpointEventArgs(breakpoint, file));
            }
            AfterBreakpointsChanged?.Invoke(this, new BreakpointEventArgs(null, file));
        }

        public void EnableDisableBreakpoint(IFile file, int line)
        {
            IBreakpoint breakpoint = GetBreakpoint(file, line);
            if (breakpoint != null)
                EnableDisableBreakpoint(breakpoint, file);
        }

        /// <summary>
        /// Toggles the breakpoint (or a breakpoint window row); the file defaults to the row's file.
        /// </summary>
        public void EnableDisableBreakpoint(IBreakpoint breakpoint, IFile file)
        {
            if (breakpoint == null)
                return;

            // A breakpoint window row supplies its own file. A plain breakpoint is looked up by
            // the file id of its statement.
            file = file ?? FileOf(breakpoint);
            // The change is applied to the wrapped breakpoint, and the event carries that
            // breakpoint rather than the row.
            IBreakpoint target = Unwrap(breakpoint);
            target.Active = !target.Active;
            BreakpointChanged?.Invoke(this, new BreakpointEventArgs(target, file));
        }

        public void EnableBreakpoints(List<IBreakpoint> breakpoints, bool enable)
        {
            // Null entries in the list are skipped.
            foreach (IBreakpoint breakpoint in breakpoints.Where(b => b != null))
            {
                IBreakpoint target = Unwrap(breakpoint);
                // Only breakpoints whose state actually changes raise BreakpointChanged.
                if (target.Active != enable)
                {
                    target.Active = enable;
                    BreakpointChanged?.Invoke(this, new BreakpointEventArgs(target, FileOf(breakpoint)));
                }
            }
        }

        public void ToggleBreakProgramSimulation(IFile file, int line)
        {
            IBreakpoint breakpoint = GetBreakpoint(file, line);
            if (breakpoint != null)
                ToggleBreakProgramSimulation(breakpoint, file);
        }

        public void ToggleBreakProgramSimulation(IBreakpoint breakpoint, IFile file)
        {
            // Has no effect on a simulation-independent program. With no program set, the toggle
            // still proceeds.
            if (breakpoint == null || (mProgram != null && mProgram.IsSimulationIndependent))
                return;

            file = file ?? FileOf(breakpoint);
            IBreakpoint target = Unwrap(breakpoint);
            target.HaltSimulation = !target.HaltSimulation;
            BreakpointHaltSimulationChanged?.Invoke(this, new BreakpointEventArgs(target, file));
        }

        public bool DeleteBreakpoint(IBreakpointItem item)
        {
            if (item == null)
                return false;

            // The row provides both the file and the wrapped breakpoint.
            return RemoveBreakpoint(item.File, item.Breakpoint);
        }

        public void DeleteBreakpoints(List<IBreakpoint> breakpoints)
        {
            foreach (IBreakpoint breakpoint in breakpoints.Where(b => b != null))
            {
                // FileOf receives the row before unwrapping, because only the row knows its file
                // directly.
                RemoveBreakpoint(FileOf(breakpoint), Unwrap(breakpoint));
            }
        }

        public void RemoveAllBreakpoints(IFile file, bool byUser)
        {
            FileBreakpoints breakpoints = GetBreakpointsForFile(file);
            if (breakpoints == null)
                return;

            // A null file never gets here, because GetBreakpointsForFile returned null for it
            // above.
            BeforeBreakpointsChange?.Invoke(this, new BreakpointEventArgs(null, file));
            breakpoints.RemoveAllBreakpoints();
            // Rows are removed by file id to match the cleared FileBreakpoints set.
            mBreakpointsList.RemoveAll(i => i.File.FileId == file.FileId);
            AllBreakpointsDeleted?.Invoke(this, new FileEventArgs(file));
            AfterBreakpointsChanged?.Invoke(this, new BreakpointEventArgs(null, file));
        }

        public void DisableAllBreakpoints(IFile file)
        {
            FileBreakpoints breakpoints = GetBreakpointsForFile(file);
            if (breakpoints == null)
                return;

            // Raises a single AllBreakpointsDisabled event, with no per-breakpoint
            // BreakpointChanged and no Before/After pair.
            breakpoints.DisableAllBreakpoints();
            AllBreakpointsDisabled?.Invoke(this, new FileEventArgs(file));
        }

        /// <summary>
        /// Active only when the user enabled it, its statement is valid, debugging is on, its
        /// file compiles and, for a breakpoint that halts the simulation, not in real mode.
        /// </summary>
        public BreakpointState GetBreakpointState(IFile file, IBreakpoint breakpoint)
        {
            // The checks run in order and the first failing one decides. For example, a disabled
            // breakpoint in a file with compile errors reports eBreakpointDisabled_ByUser.
            if (breakpoint == null)
                return BreakpointState.eBreakpointDisabled_UnknownError;
            if (breakpoint.Statement == null || file == null || !file.IsValid)
                return BreakpointState.eBreakpointDisabled_NotValidStatement;
            if (!breakpoint.Active)
                return BreakpointState.eBreakpointDisabled_ByUser;
            if (mProgram == null || mProgram.State == ProgramState.eDisabled)
                return BreakpointState.eBreakpointDisabled_ProgramDisabled;
            if (!mProgram.IsDebuggingActive)
                return BreakpointState.eBreakpointDisabled_DebuggingOff;
            if (!FileCanBeCompiled(file))
                return BreakpointState.eBreakpointDisabled_CompileErrors;
            if (breakpoint.HaltSimulation && IsRealMode)
                return BreakpointState.eBreakpointDisabled_SimBPInRealMode;
            return BreakpointState.eBreakpointActive;
        }

        /// <summary>
        /// Two statements are the same when file and range are the same.
        /// </summary>
        public bool CompareStatemenents(IStatement statement1, IStatement statement2)
        {
            // Two nulls compare equal; exactly one null compares unequal.
            if (statement1 == null || statement2 == null)
                return statement1 == statement2;

            // The fields are compared one by one, so separately created statements covering the
            // same range are equal.
            return statement1.FileId == statement2.FileId
                && statement1.StartLine == statement2.StartLine && statement1.StartColumn == statement2.StartColumn
                && statement1.EndLine == statement2.EndLine && statement1.EndColumn == statement2.EndColumn;
        }

        /// <summary>
        /// The breakpoints window reloads its rows between these two.
        /// </summary>
        public void Notify_StartBreakpointsUpdate()
        {
            // A null breakpoint and a null file mean the whole list may have changed.
            BeforeBreakpointsChange?.Invoke(this, new BreakpointEventArgs(null, null));
        }

        public void Notify_EndBreakpointsUpdate()
        {
            AfterBreakpointsChanged?.Invoke(this, new BreakpointEventArgs(null, null));
        }

        public bool IsInsertRemoveBreakpointEnabled(IFile file, int line)
        {
            return file != null && file.IsValid && line > 0;
        }

        public bool IsEnableDisableBreakpointEnabled(IFile file, int line)
        {
            return GetBreakpoint(file, line) != null;
        }

        public bool IsBreakProgramSimulationEnabled(IFile file, int line)
        {
            return mProgram != null && !mProgram.IsSimulationIndependent && GetBreakpoint(file, line) != null;
        }

        public bool IsRemoveAllBreakpointsEnabled(IFile file, int line)
        {
            FileBreakpoints breakpoints = GetBreakpointsForFile(file);
            // Any() stops at the first breakpoint it finds.
            return breakpoints != null && breakpoints.GetAllBreakpoints().Any();
        }

        public bool IsDisableAllBreakpointsEnabled(IFile file, int line)
        {
            return IsRemoveAllBreakpointsEnabled(file, line);
        }

        private bool RemoveBreakpoint(IFile file, IBreakpoint breakpoint)
        {
            FileBreakpoints breakpoints = GetBreakpointsForFile(file);
            // A statement is required because removal goes by its start line.
            if (breakpoints == null || breakpoint == null || breakpoint.Statement == null)
                return false;

            BeforeBreakpointsChange?.Invoke(this, new BreakpointEventArgs(null, file));
            // BreakpointDeleted fires before removal, so handlers can still find the breakpoint in
            // FileBreakpoints and in the list.
            BreakpointDeleted?.Invoke(this, new BreakpointEventArgs(breakpoint, file));
            // Whatever sits at the statement's start line is removed from the file set.
            bool removed = breakpoints.RemoveBreakpoint(breakpoint.Statement.StartLine);
            // Rows are removed by reference to this breakpoint. The return value reflects only the
            // FileBreakpoints removal.
            mBreakpointsList.RemoveAll(i => i.Breakpoint == breakpoint);
            AfterBreakpointsChanged?.Invoke(this, new BreakpointEventArgs(null, file));
            return removed;
        }

        private void RebuildBreakpointsList()
        {
            mBreakpointsList.Clear();
            // Only called from the Program setter after its null return, so mProgram is set here.
            foreach (IFile file in mProgram.GetAllFiles())
            {
                foreach (IBreakpoint breakpoint in GetBreakpointsForFile(file).GetAllBreakpoints())
                {
                    mBreakpointsList.Add(CreateItem(breakpoint, file));
                }
            }
        }

        private BreakpointItem CreateItem(IBreakpoint breakpoint, IFile file)
        {
            var item = new BreakpointItem(breakpoint, this);
            // The row serves as its own ID.
            item.ID = item;
            item.File = file;
            // The row's line is the statement's start line, so the breakpoint must have a
            // statement here.
            item.Line = breakpoint.Statement.StartLine;
            return item;
        }

        private IFile FileOf(IBreakpoint breakpoint)
        {
            var item = breakpoint as IBreakpointItem;
            if (item != null)
                return item.File;

            // Returns null when the breakpoint has no statement or no program is set.
            return breakpoint.Statement != null ? GetFile(breakpoint.Statement.FileId, false, false) : null;
        }

        private static IBreakpoint Unwrap(IBreakpoint breakpoint)
        {
            var item = breakpoint as IBreakpointItem;
            // Plain breakpoints pass through unchanged.
            return item != null ? item.Breakpoint : breakpoint;
        }

        #endregion

        #region Variables and watches

        /// <summary>
        /// The program's top-level variables; null until a program is set.
        /// </summary>
        public IEnumerable<IVariable> Variables
        {
            // Queries the program on every get.
            get { return mProgram != null ? mProgram.GetVariables() : null; }
        }

        public List<WatchedVariable> WatchedVariables
        {
            get { return mWatchedVariables; }
        }

        public bool ShowOnlyValidVariables { get; set; }

        public bool ShowOnlyValidVariablesWatch { get; set; }

        public IEnumerable<IVariable> GetVariables(FilePosition position, string name)
        {
            return mProgram != null ? mProgram.GetVariables(position, name) : null;
        }

        public void AddWatch(WatchedVariable variable)
        {
            AddWatch(new List<WatchedVariable> { variable });
        }

        /// <summary>
        /// Adds the variables not watched yet (by Id) to the watch list.
        /// </summary>
        public void AddWatch(List<WatchedVariable> variables)
        {
            var added = new List<WatchedVariable>();
            foreach (WatchedVariable variable in variables)
            {
                // Duplicates within the argument are also dropped. For example, [A, A, B] with B
                // already watched adds only A, once.
                if (!mWatchedVariables.Any(w => w.Id == variable.Id) && !added.Any(w => w.Id == variable.Id))
                    added.Add(variable);
            }
            if (added.Count == 0)
                return;

            mWatchedVariables.AddRange(added);
            // The event carries only the newly added variables.
            WatchListChanged?.Invoke(this, new VariableListChangedEventArgs(VariableListChangedEventArgs.EChange.Added, added));
        }

        public void RemoveWatch(IVariable variable)
        {
            // Matched by Id rather than by reference; an unwatched or null variable is ignored.
            WatchedVariable watched = variable != null ? mWatchedVariables.FirstOrDefault(w => w.Id == variable.Id) : null;
            if (watched == null)
                return;

            mWatchedVariables.Remove(watched);
            WatchListChanged?.Invoke(this, new VariableListChangedEventArgs(VariableListChangedEventArgs.EChange.Removed, watched));
        }

        /// <summary>
        /// Watches each variable that is not watched and stops watching the others.
        /// </summary>
        public void SwitchWatch(List<IVariable> variables)
        {
            foreach (IVariable variable in variables)
            {
                // For example, with A watched and B not, SwitchWatch([A, B]) removes A and adds B,
                // raising two WatchListChanged events.
                if (mWatchedVariables.Any(w => w.Id == variable.Id))
                    RemoveWatch(variable);
                else
                    AddWatch(new WatchedVariable(variable));
            }
        }

        /// <summary>
        /// The program's variable with the Id, searched through the sub variables of expanded structures.
        /// </summary>
        public IVariable FindVariable(string id)
        {
            return Find(Variables, id);
        }

        private static IVariable Find(IEnumerable<IVariable> variables, string id)
        {
            if (variables == null)
                return null;

            foreach (IVariable variable in variables)
            {
                if (variable.Id == id)
                    return variable;
                // The search descends only into structures whose Id is a prefix of the sought Id.
                // For example, seeking "AB" enters "A" but skips "C".
                if (variable.HasSubVariables && id.StartsWith(variable.Id))
                {
                    IVariable found = Find(variable.SubVariables, id);
                    if (found != null)
                        return found;
                }
            }
            // Null when no variable matches, and also when there are no variables.
            return null;
        }

        #endregion

        #region Saved settings

        /// <summary>
        /// The dock layout of the tool windows as XML text.
        /// </summary>
        public string WindowLayout { get; set; }

        /// <summary>
        /// Rectangle.Empty until a position is stored.
        /// </summary>
        public Rectangle FindWindowRect { get; set; }

        public LookInComboBoxItem.LookInType FindWindowLookInType { get; set; }

        /// <summary>
        /// Lets the views store their state before the configuration is saved.
        /// </summary>
        public void OnBeforeSerialize()
        {
            // Handlers run synchronously, so the views have written their state back before the
            // caller serializes.
            BeforeSerialize?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }
}
