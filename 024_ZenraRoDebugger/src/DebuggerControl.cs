/*
 * Hosts the debugger's user interface: one tab per opened source file, each holding a read-only
 * syntax editor, plus a toolbar, two context menus and three dockable tool windows for variables,
 * watches and breakpoints. The DebuggerModel assigned through Model holds the state: user actions
 * call into it, and its events (files opened, closed, changed or swapped, breakpoints changed,
 * program state changed) come back to handlers that rebuild tabs, indicators, captions and button
 * states. Breakpoints and the current statement are drawn as span indicators on two named layers
 * per document, placed by converting the model's 1-based statement positions into editor offsets.
 * Hover, drag and the watch command find the expression under the mouse or caret by scanning the
 * raw text buffer and ask the model for matching variables. Most handlers read mModel without a
 * null check, so Model has to be set before the control is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using ActiproSoftware.ComponentModel;
using ActiproSoftware.Products.Docking;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.CSharp;
using ActiproSoftware.SyntaxEditor.Commands;
using ActiproSoftware.UIStudio.Dock;
using ZenraRo.Debugger.CAPL;
using ZenraRo.Debugger.Windows.Breakpoints;
using ZenraRo.Debugger.Windows.FileSelectionDialog;
using ZenraRo.TraceAnalysisLib;
using ZenraRo.Debugger.Windows.Find;
using System.Globalization;



namespace ZenraRo.Debugger
{
    internal partial class DebuggerControl : UserControl
    {
        #region Properties

        /// <summary>
        /// Replacing the model first detaches every handler from the old model, so a replaced
        /// model's events no longer reach this control. The three tool windows are created on the
        /// first assignment and only rebound to the new model on later ones, and then the new
        /// model's events are attached. Assigning the same instance again does nothing.
        /// </summary>
        public DebuggerModel Model
        {
            get
            {
                 return mModel;
            }

            set
            {
                if (mModel != value)
                {
                    UnregisterDebuggerModelEvents();

                    mModel = value;
                    CreateVariableWindow(mModel);
                    CreateWatchWindow(mModel);
                    InstantiateBreakpointsWindow(mModel);
                    
                    RegisterDebuggerModelEvents();

                    // A stored layout string, as written by SaveState, is parsed as XML and handed
                    // to the dock manager; a null or empty string keeps the current docking
                    // arrangement.
                    if (!string.IsNullOrEmpty(mModel.WindowLayout))
                    {
                        var window_layout = new XmlDocument();
                        window_layout.Load(new StringReader(mModel.WindowLayout));
                        mDockManager.ToolWindowLayoutData = window_layout;

                        // Captions are assigned again from resources once the layout has been
                        // applied, so the three windows end up with the resource texts whatever
                        // that step did to them.
                        if (mVariablesToolWindow != null)
                        {
                            mVariablesToolWindow.Text = Resources.VariableWindowCaption;
                        }
                        if (mWatchListToolWindow != null)
                        {
                            mWatchListToolWindow.Text = Resources.WatchWindowCaption;
                        }
                        if (mBreakpointsToolWindow != null)
                        {
                            mBreakpointsToolWindow.Text = Resources.BreakpointsWindowCaption;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every page of this tab control carries its IFile in Tag and a single SyntaxEditor among
        /// its child controls; all the lookup helpers below rely on that structure.
        /// </summary>
        public TabControl TabControl
        {
            get
            {
                return mTabControl;
            }
        }

        #endregion
        #region Private fields

        private DebuggerModel mModel;
        private IDebuggerComponent mDebuggerComponent;
        /// <summary>
        /// Document line index (0-based) last resolved from a mouse down or a hover in the
        /// indicator margin; -1 until then or when the position maps to no line.
        /// </summary>
        private int mCurrentLineIndex;
        /// <summary>
        /// Runs for the system double-click time after a first left click in the indicator margin;
        /// its tick re-arms mIsFirstClick so the next click counts as a new first click.
        /// </summary>
        private Timer mDoubleClickTimer;
        /// <summary>
        /// Where the first margin click landed; the second click is compared against a double-click
        /// rectangle centred on this point.
        /// </summary>
        private Point mClickPoint;
        /// <summary>
        /// True when the next left click in the margin is treated as a first click; false while the
        /// double-click timer is running.
        /// </summary>
        private bool mIsFirstClick;
        /// <summary>
        /// Set on every mouse down in an editor view; the editor context menu's Opening handler
        /// reads it to show either the breakpoint items only or the full menu.
        /// </summary>
        private bool mIndicatorMarginClicked;
        /// <summary>
        /// Set by ShowCurrentStatement; HideCurrentStatement does nothing unless it is set, so
        /// consecutive non-break states remove the highlight only once.
        /// </summary>
        private bool mCurrentStatementHighlighted;
        /// <summary>
        /// Raised while ReadOpenedFiles bulk-loads the first set of tabs so that
        /// SelectedIndexChanged does not push each intermediate selection to the model.
        /// </summary>
        private bool mInitializingTabs;
        /// <summary>
        /// Once true, ReadOpenedFiles no longer rebuilds all tabs but adds missing ones and
        /// refreshes existing ones.
        /// </summary>
        private bool mTabsInitialized;
        private ToolWindow mVariablesToolWindow;
        private ToolWindow mWatchListToolWindow;
        private ToolWindow mBreakpointsToolWindow;
        private VariableListControl mVariablesListControl;
        private VariableListControl mWatchListControl;
        private BreakpointsListControl mBreakpointsListControl;
        /// <summary>
        /// Shared by every instance and created on the first C# file loaded, so all C# documents
        /// use one language object.
        /// </summary>
        private static CSharpSyntaxLanguage sCSharpSyntaxLanguage;
        /// <summary>
        /// Namespaces named in the using directives of each C# file, minus the system ones;
        /// GetVariablesAtOffset prefixes them to a name the model did not resolve directly.
        /// </summary>
        private Dictionary<IFile, List<string>> mNamespaceUsings = new Dictionary<IFile, List<string>>();

        #endregion

        #region Constructors

        /// <summary>
        /// Runs once before the first instance and replaces the dock library's built-in command and
        /// menu texts with this assembly's resource strings, so docked windows show localized
        /// captions and menu items.
        /// </summary>
        static DebuggerControl()
        {
            SR.SetCustomString("Dock_Command_AutoHide_Text", Resources.Dock_Command_AutoHide_Text);
            SR.SetCustomString("Dock_Command_Close_Text", Resources.Dock_Command_Close_Text);
            SR.SetCustomString("Dock_Command_Options_Text", Resources.Dock_Command_Options_Text);
            SR.SetCustomString("Dock_MenuItem_AutoHide", Resources.Dock_MenuItem_AutoHide);
            SR.SetCustomString("Dock_MenuItem_Close", Resources.Dock_MenuItem_Close);
            SR.SetCustomString("Dock_MenuItem_Dockable", Resources.Dock_MenuItem_Dockable);
            SR.SetCustomString("Dock_MenuItem_Floating", Resources.Dock_MenuItem_Floating);
            SR.SetCustomString("Dock_MenuItem_Hide", Resources.Dock_MenuItem_Hide);
        }

        /// <summary>
        /// The component is stored before InitializeComponent so the key and help handlers can use
        /// it. Images come from resources, and the dock manager is set so tool windows show on
        /// mouse hover when auto-hidden, hide again on mouse leave, and can neither float nor
        /// become documents.
        /// </summary>
        public DebuggerControl(IDebuggerComponent debuggerComponent)
        {
            mDebuggerComponent = debuggerComponent;
            InitializeComponent();
            
            // -1 marks that no margin line has been resolved yet.
            mCurrentLineIndex = -1;

            mDoubleClickTimer = new Timer();
            // Using the system double-click time makes the margin's own double-click detection
            // follow the user's setting.
            mDoubleClickTimer.Interval = SystemInformation.DoubleClickTime;
            mDoubleClickTimer.Tick += new EventHandler(mDoubleClickTimer_Tick);
            mIsFirstClick = true;
            mIndicatorMarginClicked = false;
            mCurrentStatementHighlighted = false;
            mInitializingTabs = false;
            mTabsInitialized = false;

            mStartContinueToolStripButton.Image = Resources.StartContinue;
            mStepIntoToolStripButton.Image = Resources.StepInto;
            mStepOverToolStripButton.Image = Resources.StepOver;
            mVariablesToolStripButton.Image = Resources.Variables;
            mWatchToolStripButton.Image = Resources.Watch;
            mOpenEditorToolStripButton.Image = Resources.Edit;
            mOpenTEDToolStripButton.Image = Resources.TAE;
            mDebugModeToolStripButton.Image = Resources.DebugMode;
            mOpenToolStripButton.Image = Resources.AvailableFiles;
            mFindToolStripButton.Image = Resources.Find;

            mEditStartContinueToolStripMenuItem.Image = Resources.StartContinue;
            mEditStepIntoToolStripMenuItem.Image = Resources.StepInto;
            mEditStepOverToolStripMenuItem.Image = Resources.StepOver;
            mEditEditToolStripMenuItem.Image = Resources.Edit;
            mEditOpenTEDToolStripMenuItem.Image = Resources.TAE;
            mEditOpenToolStripMenuItem.Image = Resources.AvailableFiles;
            mEditDisableAllBreakpointsToolStripMenuItem.Image = Resources.DisableBreakPointCriteria2;
            mEditRemoveAllBreakpointsToolStripMenuItem.Image = Resources.DelAllBreakPointCriteria;

            mDockManager.AutoHideShowOnMouseHover = true;
            mDockManager.HideUnfocusedAutoHideToolWindowsOnMouseLeave = true;
            mDockManager.ToolWindowsCanBecomeDocuments = false;
            mDockManager.ToolWindowsCanFloat = false;
        }

        #endregion
        #region Model events

        /// <summary>
        /// Attaches one handler per model event; each handler just forwards to a method of this
        /// control. The list must stay symmetric with UnregisterDebuggerModelEvents, or a replaced
        /// or disposed control keeps receiving events.
        /// </summary>
        private void RegisterDebuggerModelEvents()
        {
            if (mModel != null)
            {
                mModel.AfterBreakpointsChanged += model_AfterBreakpointsChanged;
                mModel.BreakpointAdded += model_BreakpointAdded;
                mModel.BreakpointDeleted += model_BreakpointDeleted;
                mModel.BreakpointChanged += model_BreakpointChanged;
                mModel.BreakpointHaltSimulationChanged += model_BreakpointHaltSimulationChanged;
                mModel.AllBreakpointsDeleted += model_AllBreakpointsDeleted;
                mModel.AllBreakpointsDisabled += model_AllBreakpointsDisabled;
                mModel.FilesSwapped += model_FilesSwapped;
                mModel.FileOpened += model_FileOpened;
                mModel.FileChanged += model_FileChanged;
                mModel.FileClosed += model_FileClosed;
                mModel.SelectedFileChanged += model_SelectedFileChanged;
                mModel.ProgramStateChanged += model_ProgramStateChanged;
                mModel.ModelUpdated += model_ModelUpdated;
                mModel.DebuggingActiveChanged += model_DebuggingActiveChanged;
                mModel.RealModeChanged += model_RealModeChanged;
                mModel.MeasurementRunningChanged += model_MeasurementRunningChanged;
                mModel.UpdateButtonStates += model_UpdateButtonStates;
                Model.BeforeSerialize += model_BeforeSerialize;
            }
        }

        /// <summary>
        /// Detaches exactly the handlers RegisterDebuggerModelEvents attached; used both when the
        /// model is replaced and on Dispose.
        /// </summary>
        protected void UnregisterDebuggerModelEvents()
        {
            if (mModel != null)
            {
                mModel.AfterBreakpointsChanged -= model_AfterBreakpointsChanged;
                mModel.BreakpointAdded -= model_BreakpointAdded;
                mModel.BreakpointDeleted -= model_BreakpointDeleted;
                mModel.BreakpointChanged -= model_BreakpointChanged;
                mModel.BreakpointHaltSimulationChanged -= model_BreakpointHaltSimulationChanged;
                mModel.AllBreakpointsDeleted -= model_AllBreakpointsDeleted;
                mModel.AllBreakpointsDisabled -= model_AllBreakpointsDisabled;
                mModel.FilesSwapped -= model_FilesSwapped;
                mModel.FileOpened -= model_FileOpened;
                mModel.FileChanged -= model_FileChanged;
                mModel.FileClosed -= model_FileClosed;
                mModel.SelectedFileChanged -= model_SelectedFileChanged;
                mModel.ProgramStateChanged -= model_ProgramStateChanged;
                mModel.ModelUpdated -= model_ModelUpdated;
                mModel.DebuggingActiveChanged -= model_DebuggingActiveChanged;
                mModel.RealModeChanged -= model_RealModeChanged;
                mModel.MeasurementRunningChanged -= model_MeasurementRunningChanged;
                mModel.UpdateButtonStates -= model_UpdateButtonStates;
                Model.BeforeSerialize -= model_BeforeSerialize;
            }
        }

        /// <summary>
        /// Redraws the indicator of one breakpoint; add, change and halt-simulation changes all use
        /// the same path because UpdateBreakpointIndicator removes any old indicator at the
        /// statement first.
        /// </summary>
        private void model_AfterBreakpointsChanged(object sender, BreakpointEventArgs e)
        {
            UpdateBreakpointIndicator(e.File, e.Breakpoint);
        }

        private void model_BreakpointAdded(object sender, BreakpointEventArgs e)
        {
            UpdateBreakpointIndicator(e.File, e.Breakpoint);
        }

        /// <summary>
        /// A deleted breakpoint only needs its indicators removed from the file's breakpoint layer.
        /// </summary>
        private void model_BreakpointDeleted(object sender, BreakpointEventArgs e)
        {
            RemoveIndicatorForBreakpoint(e.File, e.Breakpoint.Statement);
        }

        private void model_BreakpointChanged(object sender, BreakpointEventArgs e)
        {
            UpdateBreakpointIndicator(e.File, e.Breakpoint);
        }

        private void model_BreakpointHaltSimulationChanged(object sender, BreakpointEventArgs e)
        {
            UpdateBreakpointIndicator(e.File, e.Breakpoint);
        }

        /// <summary>
        /// Every breakpoint of the file changed, so the whole breakpoint layer of that file is
        /// rebuilt.
        /// </summary>
        private void model_AllBreakpointsDeleted(object sender, FileEventArgs e)
        {
            UpdateBreakpoints(e.File);
        }

        private void model_AllBreakpointsDisabled(object sender, FileEventArgs e)
        {
            UpdateBreakpoints(e.File);
        }

        /// <summary>
        /// Tabs are reordered only here, when the model reports a swap; the drag handler asks the
        /// model instead of moving tabs itself.
        /// </summary>
        private void model_FilesSwapped(object sender, FilesSwappedEventArgs e)
        {
            SwapFiles(e.FileIndex1, e.FileIndex2);
        }

        private void model_FileOpened(object sender, FileEventArgs e)
        {
            // e.Selected decides whether the new tab becomes the selected one.
            LoadFile(e.File, e.Selected);
        }

        private void model_FileChanged(object sender, FileEventArgs e)
        {
            ReloadFile(e.File);
        }

        private void model_FileClosed(object sender, FileEventArgs e)
        {
            CloseFile(e.File);
        }

        private void model_SelectedFileChanged(object sender, FileEventArgs e)
        {
            ChangeSelectedFile(e.File);
        }

        private void model_ProgramStateChanged(object sender, ProgramStateEventArgs e)
        {
            ChangeState();
        }

        private void model_ModelUpdated(object sender, EventArgs e)
        {
            UpdateAll();
        }

        private void model_DebuggingActiveChanged(object sender, EventArgs e)
        {
            ChangeDebuggingActive();
        }

        private void model_RealModeChanged(object sender, EventArgs e)
        {
            ChangeIsRealMode();
        }

        private void model_MeasurementRunningChanged(object sender, EventArgs e)
        {
            ChangeIsMeasurementRunning();
        }

        private void model_UpdateButtonStates(object sender, EventArgs e)
        {
            UpdateToolbarButtons();
        }

        private void model_BeforeSerialize(object sender, EventArgs e)
        {
            // Before the model is serialized, the find dialog's bounds and look-in choice are
            // copied into it.
            UpdateFindDialogPersistance();
        }
        #endregion

        /// <summary>
        /// Counterpart of the Model setter: serializes the dock manager's layout to indented XML
        /// with \n line breaks and stores it in mModel.WindowLayout, which the setter reads back on
        /// the next assignment. Does nothing without a model.
        /// </summary>
        public void SaveState()
        {
            if (mModel != null)
            {
                // Create window layout string for model
                var builder = new StringBuilder();
                XmlDocument data = mDockManager.ToolWindowLayoutData;
                var writer = XmlWriter.Create(builder, new XmlWriterSettings { Indent = true, NewLineChars = "\n" });
                data.Save(writer);

                mModel.WindowLayout = builder.ToString();
            }
        }

        /// <summary>
        /// Builds the variables list and its tool window on the first call and only rebinds the
        /// model afterwards, so the window and its docking position outlive a model change. The
        /// toolbar button is checked to match the newly created window.
        /// </summary>
        private VariableListControl CreateVariableWindow(DebuggerModel model)
        {
            if (mVariablesListControl != null)
            {
                mVariablesListControl.Model = model;
            }
            else
            {
                mVariablesListControl = new VariableListControl(mDebuggerComponent);
                mVariablesListControl.Model = model;
                mVariablesToolWindow = new ToolWindow(mDockManager, "Variables", Resources.VariableWindowCaption, null, mVariablesListControl);
                mVariablesToolWindow.CanBecomeDocument = DefaultableBoolean.False;
                mVariablesToolWindow.CanFloat = DefaultableBoolean.False;
                mVariablesToolWindow.StateChanged += mVariablesToolWindow_StateChanged;
                mVariablesToolStripButton.Checked = true;
                mVariablesToolWindow.Closed += mVariablesToolWindow_Closed;
            }
            return mVariablesListControl;
        }

        private VariableListControl CreateWatchWindow(DebuggerModel model)
        {
            if (mWatchListControl != null)
            {
                mWatchListControl.Model = model;
            }
            else
            {
                // Built like the variables list except for the extra true constructor argument;
                // both windows share VariableListControl.
                mWatchListControl = new VariableListControl(mDebuggerComponent, true);
                mWatchListControl.Model = model;
                mWatchListToolWindow = new ToolWindow(mDockManager, "Watch", Resources.WatchWindowCaption, null, mWatchListControl);
                mWatchListToolWindow.CanBecomeDocument = DefaultableBoolean.False;
                mWatchListToolWindow.CanFloat = DefaultableBoolean.False;
                // All three tool windows share the StateChanged handler of the variables window,
                // which only refreshes the toolbar button states.
                mWatchListToolWindow.StateChanged += mVariablesToolWindow_StateChanged;
                mWatchToolStripButton.Checked = true;
                mWatchListToolWindow.Closed += mWatchListToolWindow_Closed;
            }
            return mWatchListControl;
        }

        /// <summary>
        /// Same create-once, rebind-later pattern as the two list windows, but the model is passed
        /// to the constructor on creation.
        /// </summary>
        private BreakpointsListControl InstantiateBreakpointsWindow(DebuggerModel model)
        {
            if (mBreakpointsListControl != null)
            {
                mBreakpointsListControl.Model = model;
            }
            else
            {
                mBreakpointsListControl = new BreakpointsListControl(mDebuggerComponent, model);
                mBreakpointsToolWindow = new ToolWindow(mDockManager, "Breakpoints", Resources.BreakpointsWindowCaption, null, mBreakpointsListControl);
                mBreakpointsToolWindow.CanBecomeDocument = DefaultableBoolean.False;
                mBreakpointsToolWindow.CanFloat = DefaultableBoolean.False;
                mBreakpointsToolWindow.StateChanged += mVariablesToolWindow_StateChanged;
                mBreakpointsToolStripButton.Checked = true;
                mBreakpointsToolWindow.Closed += mBreakpointsToolWindow_Closed;
            }
            return mBreakpointsListControl;
        }

        /// <summary>
        /// Releases the find dialog tied to this control, detaches the model, tool window and timer
        /// handlers so no callback reaches a disposed control, and then disposes the designer
        /// components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                FindDialog.Dispose(this);

                UnregisterDebuggerModelEvents();
                if (mVariablesToolWindow != null)
                {
                    mVariablesToolWindow.StateChanged -= mVariablesToolWindow_StateChanged;
                    mVariablesToolWindow.Closed -= mVariablesToolWindow_Closed;
                }
                if (mWatchListToolWindow != null)
                {
                    mWatchListToolWindow.StateChanged -= mVariablesToolWindow_StateChanged;
                    mWatchListToolWindow.Closed -= mWatchListToolWindow_Closed;
                }
                if (mBreakpointsToolWindow != null)
                {
                    mBreakpointsToolWindow.StateChanged -= mVariablesToolWindow_StateChanged;
                    mBreakpointsToolWindow.Closed -= mBreakpointsToolWindow_Closed;
                }
                
                mDoubleClickTimer.Tick -= mDoubleClickTimer_Tick;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Full refresh when the model reports an update; nothing happens until a program is
        /// attached. Tabs are read before ChangeState so the current statement and breakpoint
        /// indicators have editors to draw into, and the selected file is restored afterwards.
        /// </summary>
        public void UpdateAll()
        {
            if (Model.Program == null)
                return;

            SetToolbarButtonsVisible();
            Text = CaptionText();

            ReadOpenedFiles();
            ChangeState();
            ChangeSelectedFile(Model.SelectedFile);
            CreateVariableWindow(Model);
            CreateWatchWindow(Model);
            InstantiateBreakpointsWindow(Model);
        }

        /// <summary>
        /// The external editor button is hidden for the C environment, and the test execution
        /// dialog button shows only for test modules and the C environment; the editor context menu
        /// applies the same rules.
        /// </summary>
        private void SetToolbarButtonsVisible()
        {
            mOpenEditorToolStripButton.Visible = (Model.Program.GetRuntimeEnvironment() != RuntimeEnvironment.eCEnvironment);
            mOpenTEDToolStripButton.Visible = (Model.Program.GetRuntimeEnvironment() == RuntimeEnvironment.eTestModule
                                    || Model.Program.GetRuntimeEnvironment() == RuntimeEnvironment.eCEnvironment);
        }

        #region Files & tabs

        /// <summary>
        /// Detaches the four editor handlers attached in LoadFile before the tab goes away, and
        /// clears the file's IsVisible flag, the flag OpenAvailableFiles compares with existing
        /// tabs. A file without a tab is ignored.
        /// </summary>
        private void CloseFile(IFile file)
        {
            TabControl.TabPageCollection tabs = mTabControl.TabPages;
            TabPage tab = GetTabForFile(file);
            if (tab == null)
                return;

            SyntaxEditor editor = GetEditorForTab(tab);
            editor.ViewMouseDown -= editor_ViewMouseDown;
            editor.ViewVerticalScroll -= editor_ViewVerticalScroll;
            editor.ViewMouseHover -= editor_ViewMouseHover;
            editor.CutCopyDrag -= editor_CutCopyDrag;
            file.IsVisible = false;
            tabs.Remove(tab);
        }

        /// <summary>
        /// Tabs are matched by FileId rather than by reference, so a different IFile object for the
        /// same file still finds its tab; the first visible line stored through
        /// editor_ViewVerticalScroll is restored.
        /// </summary>
        private void ChangeSelectedFile(IFile selectedFile)
        {
            if (selectedFile == null)
                return;

            foreach (TabPage tab in mTabControl.TabPages)
            {
                if (((IFile)tab.Tag).FileId == selectedFile.FileId)
                {
                    mTabControl.SelectedTab = tab;
                    SyntaxEditor editor = GetEditorForTab(tab);
                    int firstShownLine = mModel.GetFirstShownLine(selectedFile);
                    editor.SelectedView.FirstVisibleDisplayLineIndex = firstShownLine;
                    break;
                }
            }
        }

        /// <summary>
        /// Both indexes are tab positions; after the two pages trade places, Refresh repaints the
        /// headers in their new order.
        /// </summary>
        private void SwapFiles(int index1, int index2)
        {
            TabPage tab1 = mTabControl.TabPages[index1];
            TabPage tab2 = mTabControl.TabPages[index2];
            mTabControl.TabPages[index1] = tab2;
            mTabControl.TabPages[index2] = tab1;
            mTabControl.Refresh();
        }

        /// <summary>
        /// Puts the changed IFile into the tab and reloads the text from disk with painting
        /// suspended; the stored first visible line is restored only when this file is the selected
        /// one. Namespace usings and breakpoint indicators are recomputed afterwards, also when
        /// loading failed.
        /// </summary>
        private void ReloadFile(IFile file)
        {
            if (file == null)
                return;

            TabPage tab = GetTabForFile(file);
            if (tab == null)
                return;

            tab.Tag = file;
            SyntaxEditor editor = GetEditorForTab(tab);
            if (editor == null || editor.Document == null)
                return;

            editor.SuspendPainting();
            try
            {
                try
                {
                    editor.Document.Text = "";
                    Encoding encoding = GetEncoding(file.FilePath);
                    editor.Document.LoadFile(file.FilePath, encoding);
                    IFile currentFile = GetCurrentFile();
                    if (currentFile != null && file.FileId == currentFile.FileId)
                    {
                        int firstShownLine = mModel.GetFirstShownLine(file);
                        editor.SelectedView.FirstVisibleDisplayLineIndex = firstShownLine;
                    }
                }
                catch (IOException ex)
                {
                    // A file that cannot be read shows the formatted FileLoadError text in place
                    // of its contents; only IOException is caught here.
                    editor.Document.Text = string.Format(Resources.FileLoadError, ex.Message);
                }
            }
            finally
            {
                editor.ResumePainting();
            }
            UpdateNamespaceUsings(editor, file);
            UpdateBreakpoints(file);
        }

        /// <summary>
        /// The first call clears all tabs and creates one per opened file in the model's order,
        /// with mInitializingTabs suppressing selection events meanwhile. Later calls keep existing
        /// tabs, add tabs for newly opened files, and refresh each existing tab's title, status
        /// icon and tooltip before reloading its text.
        /// </summary>
        private void ReadOpenedFiles()
        {
            if (!mTabsInitialized)
            {
                mTabsInitialized = true;
                mInitializingTabs = true;
                mTabControl.TabPages.Clear();
                // Iterating a copy keeps the loop independent of changes made to
                // mModel.OpenedFiles while files load.
                var files = new List<IFile>(mModel.OpenedFiles);
                foreach (IFile file in files)
                {
                    LoadFile(file, true);
                }
                mInitializingTabs = false;
                return;
            }

            var openedFiles = new List<IFile>(mModel.OpenedFiles);
            foreach (IFile file in openedFiles)
            {
                TabPage tab = GetTabForFile(file);
                if (tab == null)
                {
                    LoadFile(file, true);
                }
                else
                {
                    tab.Text = GetTabTitle(file);
                    // Status icon priority: an invalid file gets image 0 (State_Invalid.png);
                    // debugging off or compile errors get image 1 (CanNotBeCompiled.png) with
                    // different tooltips; otherwise -1 shows no image. LoadFile applies the same
                    // rules to new tabs.
                    if (!file.IsValid)
                    {
                        tab.ImageIndex = 0;
                        tab.ToolTipText = Resources.TabTooltipText_FileNotValid;
                    }
                    else if (!mModel.Program.IsDebuggingActive)
                    {
                        tab.ImageIndex = 1;
                        tab.ToolTipText = Resources.TabTooltipText_DebugModeOff;
                    }
                    else if (!mModel.FileCanBeCompiled(file))
                    {
                        tab.ImageIndex = 1;
                        tab.ToolTipText = Resources.TabTooltipText_CompileErrors;
                    }
                    else
                    {
                        tab.ImageIndex = -1;
                        tab.ToolTipText = "";
                    }
                    ReloadFile(file);
                }
            }
        }

        /// <summary>
        /// Creates a tab with a read-only syntax editor for the file and appends it; a file the
        /// model reports as missing gets no tab. The language is chosen by extension before the
        /// text is loaded, and namespace usings and breakpoint indicators are computed last because
        /// both need the loaded text.
        /// </summary>
        private void LoadFile(IFile file, bool selectFile)
        {
            if (!mModel.FileExists(file.FilePath))
                return;

            // The tab count before adding becomes the name suffix, e.g. the editor of the third
            // tab is named editor2.
            int index = mTabControl.TabCount;
            var document = new Document();
            SyntaxLanguageDefaults.Instance.InitDocument(document);
            var editor = new SyntaxEditor();
            SyntaxLanguageDefaults.Instance.InitEditor(editor);
            document.Outlining.Mode = OutliningMode.Automatic;
            // The debugger only displays source; changes go through EditSelectedTab to an external
            // editor.
            document.ReadOnly = true;
            editor.BracketHighlightingVisible = true;
            editor.Dock = DockStyle.Fill;
            editor.Document = document;
            editor.IntelliPrompt.SmartTag.ClearOnDocumentModification = true;
            editor.IntelliPrompt.SmartTag.MultipleSmartTagsEnabled = false;
            editor.LineNumberMarginVisible = true;
            editor.Name = "editor" + index.ToString();
            // The built-in menu is switched off so right clicks show mEditorContextMenu, whose
            // Opening handler adapts it to margin or text clicks.
            editor.DefaultContextMenuEnabled = false;
            editor.ContextMenuStrip = mEditorContextMenu;
            editor.ViewMouseDown += editor_ViewMouseDown;
            editor.ViewVerticalScroll += editor_ViewVerticalScroll;
            editor.ViewMouseHover += editor_ViewMouseHover;

            SuspendLayout();
            var tabPage = new TabPage();
            tabPage.SuspendLayout();
            tabPage.Controls.Add(editor);
            tabPage.Name = tabPage + index.ToString();
            tabPage.Padding = new Padding(3);
            tabPage.Text = GetTabTitle(file);
            tabPage.UseVisualStyleBackColor = true;
            tabPage.Tag = file;
            file.IsVisible = true;
            if (!file.IsValid)
            {
                tabPage.ImageIndex = 0;
                tabPage.ToolTipText = Resources.TabTooltipText_FileNotValid;
            }
            else if (!mModel.Program.IsDebuggingActive)
            {
                tabPage.ImageIndex = 1;
                tabPage.ToolTipText = Resources.TabTooltipText_DebugModeOff;
            }
            else if (!mModel.FileCanBeCompiled(file))
            {
                tabPage.ImageIndex = 1;
                tabPage.ToolTipText = Resources.TabTooltipText_CompileErrors;
            }
            else
            {
                tabPage.ImageIndex = -1;
                tabPage.ToolTipText = "";
            }
            // Adding a page can change the selected tab, so the old index is captured first and
            // put back when the file should not be selected.
            int selectedIndex = mTabControl.SelectedIndex;
            mTabControl.Controls.Add(tabPage);
            if (!selectFile)
            {
                mTabControl.SelectedIndex = selectedIndex;
            }
            tabPage.ResumeLayout();
            ResumeLayout();

            // A .cs extension in any letter case selects the shared C# language, created and
            // initialized once; every other file is treated as CAPL.
            if (file.FilePath.EndsWith(".cs", StringComparison.InvariantCultureIgnoreCase))
            {
                if (sCSharpSyntaxLanguage == null)
                {
                    sCSharpSyntaxLanguage = new CSharpSyntaxLanguage();
                    SyntaxLanguageDefaults.Instance.InitSyntaxLanguage(sCSharpSyntaxLanguage);
                }
                editor.Document.Language = sCSharpSyntaxLanguage;
            }
            else
            {
                editor.Document.Language = CaplSyntaxLanguage.Instance;
            }
            // The encoding is chosen from the file's leading bytes by GetEncoding before the text
            // is loaded.
            Encoding encoding = GetEncoding(file.FilePath);
            editor.Document.LoadFile(file.FilePath, encoding);
            editor.AllowDrag = true;
            editor.CutCopyDrag += editor_CutCopyDrag;
            UpdateNamespaceUsings(editor, file);
            UpdateBreakpoints(file);
        }

        /// <summary>
        /// Returns the text after the last backslash, e.g. "src\node.can" gives "node.can"; a path
        /// without any backslash gives an empty string.
        /// </summary>
        private static string GetFileName(IFile file)
        {
            string path = file.FilePath;
            int index = path.LastIndexOf("\\");
            if (index < 0 || index > path.Length)
                return "";

            return path.Substring(index + 1);
        }

        /// <summary>
        /// Prefixes the client name when there is one, e.g. ClientName "Node1" and file "test.can"
        /// give "Node1: test.can"; without a client name the title is just the file name.
        /// </summary>
        public static string GetTabTitle(IFile file)
        {
            if (string.IsNullOrEmpty(file.ClientName))
                return GetFileName(file);

            string title = file.ClientName;
            if (!string.IsNullOrEmpty(title))
            {
                title += ": ";
            }
            title += GetFileName(file);
            return title;
        }

        /// <summary>
        /// Linear search by FileId over the tab pages; every tab's Tag is cast to IFile. A null
        /// file returns null.
        /// </summary>
        private TabPage GetTabForFile(IFile file)
        {
            TabPage result = null;
            if (file == null)
                return result;

            foreach (TabPage tab in mTabControl.TabPages)
            {
                if (((IFile)tab.Tag).FileId == file.FileId)
                {
                    result = tab;
                    break;
                }
            }
            return result;
        }

        public SyntaxEditor GetCurrentEditor()
        {
            return GetEditorForTab(mTabControl.SelectedTab);
        }

        /// <summary>
        /// Returns the first SyntaxEditor among the tab's child controls, or null for a null tab or
        /// a tab without one.
        /// </summary>
        public SyntaxEditor GetEditorForTab(TabPage tab)
        {
            SyntaxEditor editor = null;
            if (tab == null)
                return editor;

            Control.ControlCollection controls = tab.Controls;
            if (controls == null || controls.Count == 0)
                return editor;

            foreach (Control control in controls)
            {
                editor = control as SyntaxEditor;
                if (editor != null)
                    break;
            }
            return editor;
        }

        /// <summary>
        /// Null when no tab is selected, e.g. after every tab has been closed.
        /// </summary>
        private IFile GetCurrentFile()
        {
            TabPage tab = mTabControl.SelectedTab;
            if (tab == null)
                return null;

            return (IFile)tab.Tag;
        }

        /// <summary>
        /// Uses the live cursor position converted to tab control coordinates rather than event
        /// arguments, so DragOver can use it too; -1 when the cursor is over no tab header.
        /// </summary>
        private int GetHoverTabIndex()
        {
            for (int i = 0; i < mTabControl.TabPages.Count; i++)
            {
                if (mTabControl.GetTabRect(i).Contains(mTabControl.PointToClient(Cursor.Position)))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Reads the first four bytes and picks Encoding.Unicode when they match any of the four
        /// listed marker patterns, otherwise Encoding.Default. A file shorter than four bytes
        /// leaves the rest of the array zero, so a two-byte file can still match a two-byte
        /// pattern. Read errors and streams that cannot seek fall back to Encoding.Default; the
        /// file is opened read-only with read sharing.
        /// </summary>
        public static Encoding GetEncoding(string filePath)
        {
            Encoding encoding;
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                if (stream.CanSeek)
                {
                    try
                    {
                        var bom = new byte[4];
                        stream.Read(bom, 0, 4);
                        if ((bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF)
                            || (bom[0] == 0xFF && bom[1] == 0xFE)
                            || (bom[0] == 0xFE && bom[1] == 0xFF)
                            || (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xFE && bom[3] == 0xFF))
                        {
                            encoding = Encoding.Unicode;
                        }
                        else
                        {
                            encoding = Encoding.Default;
                        }
                        stream.Seek(0, SeekOrigin.Begin);
                    }
                    catch
                    {
                        encoding = Encoding.Default;
                    }
                }
                else
                {
                    encoding = Encoding.Default;
                }
            }
            return encoding;
        }

        /// <summary>
        /// For C# documents, collects the namespace of each using directive outside comments, e.g.
        /// "using Foo . Bar ;" yields "Foo.Bar"; System and names starting with one of the three
        /// listed prefixes are left out. The result replaces the file's entry; for other languages
        /// an existing list is just emptied.
        /// </summary>
        private void UpdateNamespaceUsings(SyntaxEditor editor, IFile file)
        {
            if (mNamespaceUsings.ContainsKey(file))
            {
                mNamespaceUsings[file].Clear();
            }

            if (editor.Document.Language is CSharpSyntaxLanguage)
            {
                var usings = new List<string>();
                // Group 1 is the first identifier and group 2 holds one capture per further dotted
                // part, so one match carries every segment of the name.
                MatchCollection matches = Regex.Matches(editor.Document.Text, @"using\s+(\w+)(?:\s*\.\s*(\w+))*\s*;", RegexOptions.Singleline);
                foreach (Match match in matches)
                {
                    if (editor.Document.Tokens != null)
                    {
                        // A match whose first character lies in a comment token is skipped; only
                        // that start offset is checked.
                        IToken token = editor.Document.Tokens.GetTokenAtOffset(match.Index);
                        if (token != null && token.IsComment)
                            continue;
                    }

                    string ns = match.Groups[1].Value;
                    // Group 2 is the only group past group 1, but its captures are appended one by
                    // one in order, rebuilding the dotted name without whitespace.
                    for (int i = 2; i < match.Groups.Count; i++)
                    {
                        foreach (Capture capture in match.Groups[i].Captures)
                        {
                            ns = ns + "." + capture.Value;
                        }
                    }

                    if (ns != "System" && !ns.StartsWith("System.") && !ns.StartsWith("Vector.") && !ns.StartsWith("Microsoft."))
                    {
                        usings.Add(ns);
                    }
                }
                mNamespaceUsings[file] = usings;
            }
        }

        #endregion

        #region Navigation

        /// <summary>
        /// Puts the caret at offset, selects the token's full range, scrolls it into view and
        /// focuses the editor and its view.
        /// </summary>
        private static void SelectToken(SyntaxEditor editor, int offset, IToken token)
        {
            editor.Caret.Offset = offset;
            editor.SelectedView.Selection.TextRange = token.TextRange;
            editor.SelectedView.ScrollToCaret();
            editor.Focus();
            editor.SelectedView.Focus();
        }

        /// <summary>
        /// Walks tokens forward from startOffset in the current editor. A token with ID 157 ends
        /// the search with false; the first token with ID 7 whose text is a prefix of variableName
        /// is selected, e.g. token "sig" for the name "sig.value". Offsets with no token advance
        /// one character, otherwise the scan jumps past the token's end.
        /// </summary>
        private bool MoveToCAPLVariable(int startOffset, string variableName)
        {
            SyntaxEditor editor = GetCurrentEditor();
            while (startOffset < editor.Document.Length)
            {
                IToken token = editor.Document.Tokens.GetTokenAtOffset(startOffset);
                if (token == null)
                {
                    startOffset++;
                    continue;
                }

                if (token.ID == 157)
                    return false;

                if (token.ID == 7 && variableName.StartsWith(editor.Document.GetTokenText(token)))
                {
                    SelectToken(editor, startOffset, token);
                    return true;
                }
                startOffset = token.EndOffset + 1;
            }
            return false;
        }

        /// <summary>
        /// With isParameter the scan walks backwards and stops with false at a token with ID 125;
        /// otherwise it walks forward and stops at ID 122. Either way the first token with ID 17
        /// whose text is a prefix of variableName is selected. Offsets without a token move one
        /// character in the scan direction, and the backward scan ends at offset 0.
        /// </summary>
        private bool MoveToCSharpVariable(int startOffset, string variableName, bool isParameter)
        {
            SyntaxEditor editor = GetCurrentEditor();
            if (isParameter)
            {
                while (startOffset > 0)
                {
                    IToken token = editor.Document.Tokens.GetTokenAtOffset(startOffset);
                    if (token == null)
                    {
                        startOffset--;
                        continue;
                    }

                    if (token.ID == 125)
                        return false;

                    if (token.ID == 17 && variableName.StartsWith(editor.Document.GetTokenText(token)))
                    {
                        SelectToken(editor, startOffset, token);
                        return true;
                    }
                    startOffset = token.StartOffset - 1;
                }
                return false;
            }

            while (startOffset < editor.Document.Length)
            {
                IToken token = editor.Document.Tokens.GetTokenAtOffset(startOffset);
                if (token == null)
                {
                    startOffset++;
                    continue;
                }

                if (token.ID == 122)
                    return false;

                if (token.ID == 17 && variableName.StartsWith(editor.Document.GetTokenText(token)))
                {
                    SelectToken(editor, startOffset, token);
                    return true;
                }
                startOffset = token.EndOffset + 1;
            }
            return false;
        }

        /// <summary>
        /// Opens and selects the breakpoint's file, then selects the statement: its 1-based start
        /// line becomes a 0-based line at column 0, and the selection ends on the 0-based end line
        /// at EndColumn.
        /// </summary>
        public void NavigateToBreakpoint(IBreakpointItem breakpoint)
        {
            Model.OpenFile(breakpoint.File.FileId);
            ChangeSelectedFile(breakpoint.File);
            SyntaxEditor editor = GetCurrentEditor();
            editor.SelectedView.Selection.StartEditPosition = new EditPosition(breakpoint.Statement.StartLine - 1, 0);
            editor.SelectedView.Selection.EndEditPosition = new EditPosition(breakpoint.Statement.EndLine - 1, breakpoint.Statement.EndColumn);
            editor.SelectedView.Focus();
        }

        /// <summary>
        /// Opens the position's file and tries to select the variable's token near it. A position
        /// with a line uses line and column; otherwise Position is the offset, and -1 for both
        /// means there is nowhere to go. When no token is found the caret is just placed at the
        /// offset and scrolled into view.
        /// </summary>
        public void NavigateToVariable(FilePosition pos, string variableName, bool isParameter)
        {
            mModel.OpenFile(pos.FileId);
            SyntaxEditor editor = GetCurrentEditor();
            IFile file = GetCurrentFile();
            if (editor == null || file == null)
                return;

            int offset = pos.Position;
            if (pos.Line != -1)
            {
                offset = editor.SelectedView.PositionToOffset(new EditPosition(pos.Line, pos.Column));
            }
            else if (pos.Position == -1)
            {
                return;
            }

            bool found = false;
            if (editor.Document.Language is CSharpSyntaxLanguage)
            {
                // For C#, "this" is left alone and nothing moves.
                if (variableName == "this")
                    return;

                if (MoveToCSharpVariable(offset, variableName, isParameter))
                    found = true;
            }
            else if (editor.Document.Language is CaplSyntaxLanguage && MoveToCAPLVariable(offset, variableName))
            {
                found = true;
            }

            if (!found)
            {
                editor.Caret.Offset = offset;
                editor.SelectedView.ScrollToCaret();
                editor.SelectedView.Focus();
            }
        }

        #endregion

        #region State

        /// <summary>
        /// Updates caption and buttons, then shows the current-statement highlight for the two
        /// break states and hides it for stopped, running and disabled; the requested-transition
        /// states leave it as it is. Breakpoint indicators of all open files are redrawn last
        /// because their enabled state is taken from the model's breakpoint state.
        /// </summary>
        private void ChangeState()
        {
            Text = CaptionText();
            UpdateToolbarButtons();

            switch (mModel.State)
            {
                case ProgramState.eStopped:
                    HideCurrentStatement();
                    break;
                case ProgramState.eRunning:
                    HideCurrentStatement();
                    break;
                case ProgramState.eBreakTimeout:
                    ShowCurrentStatement();
                    break;
                case ProgramState.eBreak:
                    ShowCurrentStatement();
                    break;
                case ProgramState.eDisabled:
                    HideCurrentStatement();
                    break;
            }
            UpdateAllBreakpointsOfOpenFiles();
        }

        /// <summary>
        /// A running measurement affects both button enabling and breakpoint state, so both are
        /// refreshed.
        /// </summary>
        private void ChangeIsMeasurementRunning()
        {
            UpdateToolbarButtons();
            UpdateAllBreakpointsOfOpenFiles();
        }

        /// <summary>
        /// Only the debug mode button and the caption reflect this change directly.
        /// </summary>
        private void ChangeDebuggingActive()
        {
            mDebugModeToolStripButton.Checked = Model.Program.IsDebuggingActive;
            Text = CaptionText();
        }

        private void ChangeIsRealMode()
        {
            UpdateToolbarButtons();
        }

        /// <summary>
        /// Takes every button's enabled and checked state from the model and the tool windows;
        /// returns at once without a model or program. The three tool window buttons show checked
        /// only while their window is active.
        /// </summary>
        private void UpdateToolbarButtons()
        {
            if (Model == null || Model.Program == null)
                return;

            mStartContinueToolStripButton.Enabled = Model.IsStartContinueEnabled();
            mStepIntoToolStripButton.Enabled = Model.IsStepIntoEnabled();
            mStepOverToolStripButton.Enabled = Model.IsStepOverEnabled();
            mVariablesToolStripButton.Enabled = Model.IsVariablesWindowEnabled();
            mWatchToolStripButton.Enabled = Model.IsWatchWindowEnabled();
            IFile file = GetCurrentFile();
            mOpenEditorToolStripButton.Enabled = (file != null && file.IsValid);

            // Each blocking mode-switch state disables the debug mode button with its own
            // explanatory tooltip; any other state enables it with the default tooltip.
            switch (Model.DebugModeSwitchState)
            {
                case ModeSwitchState.eMeasurementActive:
                    mDebugModeToolStripButton.Enabled = false;
                    mDebugModeToolStripButton.ToolTipText = Resources.NoModeSwitchMeasurementActive;
                    break;
                case ModeSwitchState.eRealMode:
                    mDebugModeToolStripButton.Enabled = false;
                    mDebugModeToolStripButton.ToolTipText = Resources.NoModeSwitchRealMode;
                    break;
                case ModeSwitchState.eVSActive:
                    mDebugModeToolStripButton.Enabled = false;
                    mDebugModeToolStripButton.ToolTipText = Resources.NoModeSwitchVSActive;
                    break;
                case ModeSwitchState.eProfilerActive:
                    mDebugModeToolStripButton.Enabled = false;
                    mDebugModeToolStripButton.ToolTipText = Resources.NoModeSwitchProfilerActive;
                    break;
                default:
                    mDebugModeToolStripButton.Enabled = true;
                    mDebugModeToolStripButton.ToolTipText = Resources.DefaultModeSwitchTooltip;
                    break;
            }

            mOpenToolStripButton.Enabled = Model.IsFileOpenEnabled();
            mDebugModeToolStripButton.Checked = Model.Program.IsDebuggingActive;
            mVariablesToolStripButton.Checked = (mVariablesToolWindow != null && mVariablesToolWindow.Active);
            mWatchToolStripButton.Checked = (mWatchListToolWindow != null && mWatchListToolWindow.Active);
            mBreakpointsToolStripButton.Checked = (mBreakpointsToolWindow != null && mBreakpointsToolWindow.Active);
        }

        /// <summary>
        /// Marks the highlight as shown, opens the statement's file, scrolls the statement's start
        /// into view and adds a current-statement indicator over its range on a layer of its own.
        /// The flag is set before the null checks, so a later HideCurrentStatement still attempts
        /// its removal.
        /// </summary>
        private void ShowCurrentStatement()
        {
            mCurrentStatementHighlighted = true;
            IStatement statement = mModel.Program.CurrentStatement;
            if (statement == null)
                return;

            mModel.OpenFile(statement.FileId);
            SyntaxEditor editor = GetCurrentEditor();
            IFile file = GetCurrentFile();
            if (editor == null || file == null)
                return;

            SpanIndicatorLayer layer = GetCurrentStatementLayerForFile(file);
            if (layer == null)
                return;

            TextRange range = GetTextRangeForStatement(file, statement);
            editor.SelectedView.EnsureVisible(range.StartOffset, true);
            var indicator = new CurrentStatementSpanIndicator();
            TextRange extendedRange = ExtendEmptyRange(range);
            // The overlap test uses the widened range, e.g. a zero-length range at 40 is tested as
            // 39..41, so repeated break notifications do not stack highlights on the same
            // statement.
            if (!layer.OverlapsWith(extendedRange))
            {
                layer.Add(indicator, range);
            }
        }

        /// <summary>
        /// Removes the highlight by reusing RemoveIndicatorForBreakpoint with the current-statement
        /// layer; runs once per ShowCurrentStatement and reads the statement from the program
        /// again, removing whatever indicator on that layer covers it now.
        /// </summary>
        public void HideCurrentStatement()
        {
            if (!mCurrentStatementHighlighted)
                return;

            mCurrentStatementHighlighted = false;
            IStatement statement = mModel.Program.CurrentStatement;
            if (statement == null)
                return;

            mModel.OpenFile(statement.FileId);
            IFile file = GetCurrentFile();
            SpanIndicatorLayer layer = GetCurrentStatementLayerForFile(file);
            RemoveIndicatorForBreakpoint(file, statement, layer);
        }

        /// <summary>
        /// Copies the find dialog's bounds and look-in choice into the model when a dialog is
        /// returned; Instance is called with false here and with true where the dialog is shown.
        /// </summary>
        public void UpdateFindDialogPersistance()
        {
            FindDialog dialog = FindDialog.Instance(this, false);
            if (dialog != null)
            {
                Model.FindWindowRect = new Rectangle(dialog.Location.X, dialog.Location.Y, dialog.Size.Width, dialog.Size.Height);
                Model.FindWindowLookInType = dialog.GetSelectedLookInType();
            }
        }

        /// <summary>
        /// Builds e.g. "DebuggerCaption - DebuggerCaption_TestModule Name
        /// [DebuggerNotActiveCaption] - ProgramStateRunning" from resources: the environment kind,
        /// the program name, a marker when debugging is off, and a suffix per program state;
        /// stopped adds no suffix. Empty without a program.
        /// </summary>
        private string CaptionText()
        {
            if (Model.Program == null)
                return "";

            string caption = Resources.DebuggerCaption + " - ";
            if (Model.Program.GetRuntimeEnvironment() == RuntimeEnvironment.eCEnvironment)
            {
                caption += Resources.DebuggerCaption_Testconfiguration;
            }
            else if (Model.Program.GetRuntimeEnvironment() == RuntimeEnvironment.eTestModule)
            {
                caption += Resources.DebuggerCaption_TestModule;
            }
            else
            {
                caption += Resources.DebuggerCaption_Program;
            }
            caption = caption + " " + Model.Program.Name;

            if (!Model.Program.IsDebuggingActive)
            {
                caption = caption + " [" + Resources.DebuggerNotActiveCaption + "]";
            }

            switch (mModel.State)
            {
                case ProgramState.eRunning:
                    caption = caption + " - " + Resources.ProgramStateRunning;
                    break;
                case ProgramState.eBreakTimeout:
                    caption = caption + " - " + Resources.ProgramStateBreakWithSimulationHalt;
                    break;
                case ProgramState.eBreak:
                    caption = caption + " - " + Resources.ProgramStateBreakWithoutSimulationHalt;
                    break;
                case ProgramState.eBreakRequested:
                case ProgramState.eStopRequested:
                    caption = caption + " - " + Resources.ProgramStateBreakOrStopRequested;
                    break;
                case ProgramState.eContinueRequested:
                    caption = caption + " - " + Resources.ProgramStateContinueRequested;
                    break;
                case ProgramState.eDisabled:
                    caption = caption + " - " + Resources.ProgramStateDisabled;
                    break;
            }
            return caption;
        }

        /// <summary>
        /// The caret's line goes through the same conversion, so a line outside the document
        /// becomes -1.
        /// </summary>
        private int GetCurrentDocumentLineIndex()
        {
            return GetDocumentLineIndex(GetCurrentEditor().Caret.DocumentPosition.Line);
        }

        /// <summary>
        /// Maps a display line of the current view to a document line through the text offset at
        /// its start, so collapsed outlining regions are taken into account. Returns -1 for input
        /// -1 or a result outside 0..Lines.Count-1.
        /// </summary>
        private int GetDocumentLineIndex(int visibleLineIndex)
        {
            if (visibleLineIndex == -1)
                return -1;

            SyntaxEditor editor = GetCurrentEditor();
            int lineCount = editor.Document.Lines.Count;
            int offset = editor.SelectedView.PositionToOffset(new EditPosition(visibleLineIndex, 0));
            int lineIndex = editor.Document.OffsetToPosition(offset).Line;
            if (lineIndex < 0 || lineIndex >= lineCount)
                return -1;

            return lineIndex;
        }

        #endregion

        #region Breakpoint indicators

        /// <summary>
        /// Removes every indicator on the layer that lies in the statement's range, widened by one
        /// character each way when empty. Without a layer argument the file's breakpoint layer is
        /// used; HideCurrentStatement passes the current-statement layer instead.
        /// </summary>
        private void RemoveIndicatorForBreakpoint(IFile file, IStatement statement, SpanIndicatorLayer layer = null)
        {
            if (statement == null)
                return;

            layer = layer ?? GetBreakpointLayerForFile(file);
            if (layer == null)
                return;

            TextRange range = GetTextRangeForStatement(file, statement);
            range = ExtendEmptyRange(range);
            SpanIndicator[] indicators = layer.GetIndicatorsForTextRange(range);
            foreach (SpanIndicator indicator in indicators)
            {
                layer.Remove(indicator);
            }
        }

        /// <summary>
        /// Redraws the indicators of each opened file between the model's start and end
        /// notifications, iterating a copy of OpenedFiles.
        /// </summary>
        private void UpdateAllBreakpointsOfOpenFiles()
        {
            Model.Notify_StartBreakpointsUpdate();
            var files = new List<IFile>(mModel.OpenedFiles);
            foreach (IFile file in files)
            {
                UpdateBreakpoints(file);
            }
            Model.Notify_EndBreakpointsUpdate();
        }

        /// <summary>
        /// Clears the file's breakpoint layer and adds one indicator per non-null breakpoint; a
        /// file without breakpoint data or without an open editor is skipped.
        /// </summary>
        private void UpdateBreakpoints(IFile file)
        {
            FileBreakpoints breakpoints = mModel.GetBreakpointsForFile(file);
            if (breakpoints == null)
                return;

            SpanIndicatorLayer layer = GetBreakpointLayerForFile(file);
            if (layer == null)
                return;

            layer.Clear();
            foreach (IBreakpoint bp in breakpoints.GetAllBreakpoints())
            {
                if (bp != null)
                {
                    UpdateBreakpointIndicator(file, bp, layer);
                }
            }
        }

        /// <summary>
        /// Removes any indicator at the statement before adding one built from the breakpoint's
        /// current state, so repeated calls replace rather than duplicate. The new indicator is
        /// skipped when its widened range still overlaps another indicator on the layer.
        /// </summary>
        private void UpdateBreakpointIndicator(IFile file, IBreakpoint bp, SpanIndicatorLayer layer = null)
        {
            if (layer == null)
            {
                layer = GetBreakpointLayerForFile(file);
            }
            if (layer == null || bp == null)
                return;

            RemoveIndicatorForBreakpoint(file, bp.Statement, layer);
            TextRange range = GetTextRangeForStatement(file, bp.Statement);
            TextRange extendedRange = ExtendEmptyRange(range);
            VBreakpointSpanIndicator indicator = CreateIndicatorForBreakpoint(file, bp);
            if (!layer.OverlapsWith(extendedRange))
            {
                layer.Add(indicator, range);
            }
        }

        /// <summary>
        /// Breakpoints that do not halt the simulation are drawn orange; the indicator is enabled
        /// only when the model reports the breakpoint as active.
        /// </summary>
        private VBreakpointSpanIndicator CreateIndicatorForBreakpoint(IFile file, IBreakpoint bp)
        {
            var indicator = new VBreakpointSpanIndicator();
            if (!bp.HaltSimulation)
            {
                indicator.BackColor = Color.Orange;
            }
            indicator.Enabled = (mModel.GetBreakpointState(file, bp) == BreakpointState.eBreakpointActive);
            return indicator;
        }

        /// <summary>
        /// Returns the document's layer keyed "Breakpoint", creating it with the value 200 on first
        /// use; null when the file has no tab.
        /// </summary>
        private SpanIndicatorLayer GetBreakpointLayerForFile(IFile file)
        {
            SyntaxEditor editor = GetEditorForTab(GetTabForFile(file));
            if (editor == null)
                return null;

            SpanIndicatorLayer layer = editor.Document.SpanIndicatorLayers["Breakpoint"];
            if (layer == null)
            {
                layer = new SpanIndicatorLayer("Breakpoint", 200);
                editor.Document.SpanIndicatorLayers.Add(layer);
            }
            return layer;
        }

        /// <summary>
        /// Same as the breakpoint layer but keyed "Current statement" with 300; keeping the two
        /// apart lets the highlight come and go without touching breakpoint indicators.
        /// </summary>
        private SpanIndicatorLayer GetCurrentStatementLayerForFile(IFile file)
        {
            SyntaxEditor editor = GetEditorForTab(GetTabForFile(file));
            if (editor == null)
                return null;

            SpanIndicatorLayer layer = editor.Document.SpanIndicatorLayers["Current statement"];
            if (layer == null)
            {
                layer = new SpanIndicatorLayer("Current statement", 300);
                editor.Document.SpanIndicatorLayers.Add(layer);
            }
            return layer;
        }

        private bool IsStatementValidForBreakpoint(IStatement statement)
        {
            if (statement == null
                || statement.StartColumn < 0 || statement.StartLine < 0
                || statement.EndColumn < 0 || statement.EndLine < 0
                || statement.StartLine > statement.EndLine
                || (statement.StartLine == statement.EndLine && statement.StartColumn > statement.EndColumn))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Zero-length ranges are widened by one character on each side, e.g. 40..40 becomes
        /// 39..41; non-empty ranges pass through unchanged.
        /// </summary>
        private TextRange ExtendEmptyRange(TextRange range)
        {
            if (!range.IsZeroLength)
                return range;

            return new TextRange(range.StartOffset - 1, range.EndOffset + 1);
        }

        private TextRange GetTextRangeForStatement(IFile file, IStatement statement)
        {
            var emptyRange = new TextRange(0, 0);
            if (!IsStatementValidForBreakpoint(statement))
                return emptyRange;

            SyntaxEditor editor = GetEditorForTab(GetTabForFile(file));
            if (editor == null)
                return emptyRange;

            int startLine = Math.Max(statement.StartLine - 1, 0);
            startLine = Math.Min(startLine, editor.Document.Lines.Count - 1);
            int endLine = Math.Max(statement.EndLine - 1, 0);
            endLine = Math.Min(endLine, editor.Document.Lines.Count - 1);
            int startColumn = Math.Max(statement.StartColumn - 1, 0);
            int endColumn = Math.Max(statement.EndColumn - 1, 0);

            int startOffset = editor.Document.PositionToOffset(new DocumentPosition(startLine, startColumn));
            int endOffset = editor.Document.PositionToOffset(new DocumentPosition(endLine, endColumn));
            if (startOffset > endOffset)
                return emptyRange;

            return new TextRange(startOffset, endOffset);
        }

        private IBreakpoint GetCurrentBreakpoint(IFile file, int lineIndex)
        {
            if (lineIndex < 0)
                return null;

            lineIndex++;
            if (file == null)
                return null;

            return Model.GetBreakpoint(file, lineIndex);
        }

        /// <summary>
        /// Tooltip for the indicator margin: empty without a file or a breakpoint on the line,
        /// otherwise the resource text for the breakpoint's state; active breakpoints differ by
        /// whether they halt the simulation.
        /// </summary>
        private string GetCurrentEditorTooltipText(int lineIndex)
        {
            IFile file = GetCurrentFile();
            if (file == null)
                return "";

            IBreakpoint bp = GetCurrentBreakpoint(file, lineIndex);
            if (bp == null)
                return "";

            switch (Model.GetBreakpointState(file, bp))
            {
                case BreakpointState.eBreakpointActive:
                    if (bp.HaltSimulation)
                        return Resources.BreakpointStateTooltipText_BreakSimulation;
                    return Resources.BreakpointStateTooltipText_BreakProgram;
                case BreakpointState.eBreakpointDisabled_ByUser:
                    return Resources.BreakpointStateTooltipText_DisabledByUser;
                case BreakpointState.eBreakpointDisabled_NotValidStatement:
                    return Resources.BreakpointStateTooltipText_NoValidStatement;
                case BreakpointState.eBreakpointDisabled_CompileErrors:
                    return Resources.BreakpointStateTooltipText_CompileErrors;
                case BreakpointState.eBreakpointDisabled_DebuggingOff:
                    return Resources.BreakpointStateTooltipText_DebuggingOff;
                case BreakpointState.eBreakpointDisabled_ProgramNotRunning:
                    return Resources.BreakpointStateTooltipText_ProgramNotRunning;
                case BreakpointState.eBreakpointDisabled_SimBPInRealMode:
                    return Resources.BreakpointStateTooltipText_SimBPInRealMode;
                case BreakpointState.eBreakpointDisabled_ProgramDisabled:
                    return Resources.BreakpointStateTooltipText_ProgramDisabled;
                default:
                    return Resources.BreakpointStateTooltipText_Default;
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Shows the file selection dialog with all program files and every compilation unit's
        /// warnings. After OK, each file's IsVisible flag is compared with its tab: visible without
        /// a tab is opened, invisible with a tab is closed, and the flag is reset when the model
        /// refuses either request. If no tab ends up selected, the first one is.
        /// </summary>
        private void OpenAvailableFiles()
        {
            if (!Model.IsFileOpenEnabled())
                return;

            var warnings = new List<string>();
            foreach (ICompilationUnit unit in Model.Program.GetCompilationUnits())
            {
                warnings.AddRange(unit.GetWarningMessages());
            }

            IList<IFile> allFiles = Model.Program.GetAllFiles();
            var dialog = new FileSelectionDialog(allFiles, warnings);
            dialog.ShowDialog(this);
            if (dialog.DialogResult == DialogResult.OK)
            {
                foreach (IFile file in allFiles)
                {
                    TabPage tab = GetTabForFile(file);
                    if (file.IsVisible && tab == null)
                    {
                        if (Model.OpenFile(file.FilePath, false, true) == null)
                        {
                            file.IsVisible = false;
                        }
                    }
                    else if (!file.IsVisible && tab != null && !Model.CloseFile(file, true))
                    {
                        file.IsVisible = true;
                    }
                }

                if (mTabControl.SelectedTab == null && mTabControl.TabCount > 0)
                {
                    mTabControl.SelectedTab = mTabControl.TabPages[0];
                }
            }
        }

        /// <summary>
        /// The last remaining tab cannot be closed this way. The model is asked to close the file;
        /// the tab itself is removed by CloseFile when the model raises FileClosed.
        /// </summary>
        private void CloseSelectedTab()
        {
            if (mTabControl.TabCount <= 1)
                return;

            TabPage tab = mTabControl.SelectedTab;
            if (tab == null)
                return;

            IFile file = (IFile)tab.Tag;
            if (file != null)
            {
                Model.CloseFile(file, true);
            }
        }

        /// <summary>
        /// Asks the model to close every file except the one in the selected tab.
        /// </summary>
        private void CloseAllButSelectedTab()
        {
            foreach (TabPage tab in mTabControl.TabPages)
            {
                if (tab != mTabControl.SelectedTab)
                {
                    IFile file = (IFile)tab.Tag;
                    if (file != null)
                    {
                        Model.CloseFile(file, true);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the external editor at the document offset where the first visible line starts, so
        /// it opens near the shown text; without an editor it opens at offset 0. Invalid files are
        /// ignored.
        /// </summary>
        private void EditSelectedTab()
        {
            IFile file = GetCurrentFile();
            if (file != null && file.IsValid)
            {
                SyntaxEditor editor = GetCurrentEditor();
                if (editor != null)
                {
                    int offset = editor.SelectedView.DisplayLines[editor.SelectedView.FirstVisibleDisplayLineIndex].DocumentLine.StartOffset;
                    file.OpenEditor(offset);
                    return;
                }
                file.OpenEditor(0);
            }
        }

        private void CopyText()
        {
            SyntaxEditor editor = GetCurrentEditor();
            if (editor == null)
                return;

            editor.SelectedView.CopyToClipboard();
        }

        /// <summary>
        /// Selects the whole document by running SelectAllCommand on the current view's selection.
        /// </summary>
        private void SelectAllText()
        {
            SyntaxEditor editor = GetCurrentEditor();
            if (editor == null)
                return;

            var context = new EditCommandContext(editor.SelectedView.Selection, false);
            EditCommand command = new SelectAllCommand();
            command.Execute(context);
        }

        /// <summary>
        /// Margin clicks pass activate true and the context menu passes false; the model receives
        /// the 1-based line, and the breakpoint halts the simulation unless the program is
        /// simulation independent.
        /// </summary>
        private void AddRemoveBreakpoint(bool activate, int lineIndex)
        {
            if (lineIndex < 0)
                return;

            IFile file = GetCurrentFile();
            if (file == null)
                return;

            bool haltSimulation = !Model.Program.IsSimulationIndependent;
            Model.AddRemoveBreakpoint(file, lineIndex + 1, haltSimulation, activate);
        }

        /// <summary>
        /// Converts to the model's 1-based line before toggling; a negative line or no selected
        /// file does nothing.
        /// </summary>
        private void EnableDisableBreakpoint(int lineIndex)
        {
            if (lineIndex < 0)
                return;

            lineIndex++;
            IFile file = GetCurrentFile();
            if (file == null)
                return;

            Model.EnableDisableBreakpoint(file, lineIndex);
        }

        /// <summary>
        /// Same conversion as EnableDisableBreakpoint, then lets the model switch between breaking
        /// the program and halting the simulation.
        /// </summary>
        private void ToggleBreakProgramSimulation(int lineIndex)
        {
            if (lineIndex < 0)
                return;

            lineIndex++;
            IFile file = GetCurrentFile();
            if (file == null)
                return;

            Model.ToggleBreakProgramSimulation(file, lineIndex);
        }

        /// <summary>
        /// Asks for confirmation with No as the default button, then removes the breakpoints of the
        /// selected file only.
        /// </summary>
        private void RemoveAllBreakpoints()
        {
            if (DialogResult.Yes == MessageBox.Show(Resources.ConfirmDeleteBreakpoints, Resources.TitleDeleteAllBreakpoints,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                IFile file = GetCurrentFile();
                if (file == null)
                    return;

                Model.RemoveAllBreakpoints(file, true);
            }
        }

        /// <summary>
        /// Applies to the selected file only.
        /// </summary>
        private void DisableAllBreakpoints()
        {
            IFile file = GetCurrentFile();
            if (file == null)
                return;

            Model.DisableAllBreakpoints(file);
        }

        /// <summary>
        /// Start and continue are the same model call; the context menu only relabels it by program
        /// state.
        /// </summary>
        private void StartContinue()
        {
            Model.Continue();
        }

        private void StepInto()
        {
            Model.StepInto();
        }

        private void StepOver()
        {
            Model.StepOver();
        }

        private void OpenTestExecutionDialog()
        {
            if (Model.Program == null)
                return;

            Model.Program.OpenTestExecutionDialog();
        }

        private void ToggleDebugMode()
        {
            Model.ToggleDebugMode();
        }

        #endregion

        #region Variables at offset

        private static bool IsAPossibleIdentifierCharacter(char oCharacter)
        {
            return char.IsLetterOrDigit(oCharacter) || oCharacter == '_';
        }

        /// <summary>
        /// Characters that may occur inside a dotted, indexed expression such as a.b[3].
        /// </summary>
        private static bool IsAPossibleQualifierWithIndexerCharacter(char oCharacter)
        {
            return IsAPossibleIdentifierCharacter(oCharacter) || oCharacter == '.' || oCharacter == '[' || oCharacter == ']';
        }

        /// <summary>
        /// Moves left past whitespace, stopping at offset 0 even when that is whitespace.
        /// </summary>
        private static int NonWhiteSpaceOffsetLeft(StringBuilder nStringBuilderBuffer, int nCurrentOffset)
        {
            while (nCurrentOffset > 0 && char.IsWhiteSpace(nStringBuilderBuffer[nCurrentOffset]))
            {
                nCurrentOffset--;
            }
            return nCurrentOffset;
        }

        /// <summary>
        /// Moves right past whitespace, stopping at the last character.
        /// </summary>
        private static int NonWhiteSpaceOffsetRight(StringBuilder nStringBuilderBuffer, int nCurrentOffset)
        {
            while (nCurrentOffset < nStringBuilderBuffer.Length - 1 && char.IsWhiteSpace(nStringBuilderBuffer[nCurrentOffset]))
            {
                nCurrentOffset++;
            }
            return nCurrentOffset;
        }

        /// <summary>
        /// Finds the expression around nOffset in the current document and asks the model for
        /// matching variables, returning the expression's start through nVariableStartOffset (-1
        /// when nothing is found). It scans both ways over identifier characters, dots and
        /// brackets, strips whitespace and accessor suffixes, decides whether the offset is on the
        /// last indexer or its base, converts hex indices, then tries the plain name, the name
        /// behind each using namespace, and finally a member of this.
        /// </summary>
        private List<IVariable> GetVariablesAtOffset(int nOffset, out int nVariableStartOffset)
        {
            SyntaxEditor editor = GetCurrentEditor();
            StringBuilder buffer = editor.Document.GetCoreTextBuffer();

            // An offset just past the end of a word, e.g. right after "count" in "count;", is
            // moved back onto the word's last character.
            if (1 < nOffset && nOffset < buffer.Length && char.IsLetterOrDigit(buffer[nOffset - 1]) && !char.IsLetterOrDigit(buffer[nOffset]))
            {
                nOffset--;
            }

            if (0 < nOffset && nOffset < buffer.Length)
            {
                int left = NonWhiteSpaceOffsetLeft(buffer, nOffset);
                int right = NonWhiteSpaceOffsetRight(buffer, nOffset);
                // Whitespace scanning that runs off the right end means there is no expression:
                // empty result with -1.
                if (right >= buffer.Length)
                {
                    Trace.WriteLine("No mans land");
                    nVariableStartOffset = -1;
                    return new List<IVariable>();
                }

                // The offset sits in whitespace that no dot or bracket on either side connects,
                // e.g. between two separate words, so there is no expression.
                if (char.IsWhiteSpace(buffer[nOffset])
                    && buffer[left] != '.' && buffer[right] != '.'
                    && buffer[left] != '[' && buffer[right] != '['
                    && buffer[left] != ']' && buffer[right] != ']')
                {
                    Trace.WriteLine("No mans land");
                    nVariableStartOffset = -1;
                    return new List<IVariable>();
                }

                var openBrackets = new List<int>();
                var closeBrackets = new List<int>();

                // Search the start of the expression
                nVariableStartOffset = left;
                int previous = nVariableStartOffset;
                // Walks left over expression characters, recording bracket positions. After
                // crossing whitespace it stops when the next character is an identifier character
                // or ']' and the one just passed was no dot or bracket, so "int a.b" yields "a.b"
                // while "a . b" stays joined.
                while (nVariableStartOffset > 0 && IsAPossibleQualifierWithIndexerCharacter(buffer[nVariableStartOffset]))
                {
                    if (buffer[nVariableStartOffset] == '[')
                        openBrackets.Add(nVariableStartOffset);
                    if (buffer[nVariableStartOffset] == ']')
                        closeBrackets.Add(nVariableStartOffset);

                    previous = nVariableStartOffset;
                    nVariableStartOffset--;
                    if (char.IsWhiteSpace(buffer[nVariableStartOffset]))
                    {
                        nVariableStartOffset = NonWhiteSpaceOffsetLeft(buffer, nVariableStartOffset);
                        if ((IsAPossibleIdentifierCharacter(buffer[nVariableStartOffset]) || buffer[nVariableStartOffset] == ']')
                            && buffer[previous] != '.' && buffer[previous] != '[' && buffer[previous] != ']')
                        {
                            break;
                        }
                    }
                }
                // The loop ends on the first character outside the expression, so step forward and
                // past any whitespace onto the expression's first character.
                nVariableStartOffset++;
                while (nVariableStartOffset < buffer.Length && char.IsWhiteSpace(buffer[nVariableStartOffset]))
                {
                    nVariableStartOffset++;
                }

                // Search the end of the expression
                int endOffset = right;
                previous = endOffset;
                // Same walk to the right, breaking at whitespace followed by an identifier
                // character unless the character just passed was a dot or bracket. Trailing
                // whitespace is trimmed afterwards, leaving endOffset one past the expression.
                while (endOffset < buffer.Length - 1 && IsAPossibleQualifierWithIndexerCharacter(buffer[endOffset]))
                {
                    if (buffer[endOffset] == '[')
                        openBrackets.Add(endOffset);
                    if (buffer[endOffset] == ']')
                        closeBrackets.Add(endOffset);

                    previous = endOffset;
                    endOffset++;
                    if (char.IsWhiteSpace(buffer[endOffset]))
                    {
                        endOffset = NonWhiteSpaceOffsetRight(buffer, endOffset);
                        if (IsAPossibleIdentifierCharacter(buffer[endOffset])
                            && buffer[previous] != '.' && buffer[previous] != '[' && buffer[previous] != ']')
                        {
                            break;
                        }
                    }
                }
                while (endOffset > 0 && char.IsWhiteSpace(buffer[endOffset - 1]))
                {
                    endOffset--;
                }

                int length = endOffset - nVariableStartOffset;
                // Example: in "x = a.b[3];" with nOffset 6 (on b), the walks give start 4 and end
                // 10, so length 6 covers "a.b[3]" and 4 <= 6 < 10 holds.
                if (length > 0 && nVariableStartOffset <= nOffset && nOffset < endOffset)
                {
                    // Whitespace and the accessor suffixes .Instance, .TypedValue, .Value,
                    // .RawValue and .Elements are removed, so "sig . Value" is looked up as "sig".
                    string expression = Regex.Replace(editor.Document.GetSubstring(nVariableStartOffset, length),
                        @"\s+|\.\s*Instance|\.\s*TypedValue|\.\s*Value|\.\s*RawValue|\.\s*Elements", "");
                    int expressionOffset = nVariableStartOffset;
                    string variableName;

                    // For a trailing indexer, index walks back to the '[' that opens it, counting
                    // nested brackets; in "a.b[3]" that is position 3, giving the base "a.b". The
                    // buffer offset of that '[' comes from the sorted bracket list: at nOffset 6,
                    // before the '[' at 7, the base "a.b" is looked up; at 8, on the 3, the whole
                    // "a.b[3]" is, positioned at the bracket.
                    if (expression.EndsWith("]"))
                    {
                        // Find the bracket that opens the last indexer
                        int index = expression.Length - 2;
                        int closing = 1;
                        int opening = 0;
                        while (closing > opening && index > 0)
                        {
                            if (expression[index] == '[')
                                opening++;
                            else if (expression[index] == ']')
                                closing++;

                            if (closing > opening)
                                index--;
                        }

                        string baseExpression = expression.Substring(0, index);
                        openBrackets.Sort();
                        // opening counts the '[' met, so the matching bracket is that many places
                        // from the end of the sorted list; with fewer recorded brackets the value
                        // is -1, which makes any offset count as on the indexer.
                        int bracketOffset = opening > openBrackets.Count ? -1 : openBrackets[openBrackets.Count - opening];
                        if (nOffset >= bracketOffset)
                        {
                            expressionOffset = bracketOffset;
                            variableName = expression;
                        }
                        else
                        {
                            variableName = baseExpression;
                        }
                    }
                    else
                    {
                        variableName = expression;
                    }

                    // Replace hexadecimal indices by decimal ones
                    MatchCollection hexIndices = Regex.Matches(variableName, @"\[(\s*0[xX][\da-fA-F]+\s*)\]");
                    if (hexIndices.Count > 0)
                    {
                        var converted = new StringBuilder();
                        converted.Append(variableName.Substring(0, hexIndices[0].Groups[1].Index));
                        for (int i = 0; i < hexIndices.Count; i++)
                        {
                            Match hexIndex = hexIndices[i];
                            uint value;
                            if (uint.TryParse(hexIndex.Groups[1].Value.Trim().Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value))
                            {
                                converted.AppendFormat(CultureInfo.InvariantCulture, "{0}", value);
                            }
                            else
                            {
                                converted.Append(hexIndex.Groups[1].Value);
                            }

                            int groupEnd = hexIndex.Groups[1].Index + hexIndex.Groups[1].Length;
                            if (i + 1 < hexIndices.Count)
                            {
                                converted.Append(variableName.Substring(groupEnd, hexIndices[i + 1].Groups[1].Index - groupEnd));
                            }
                            else
                            {
                                converted.Append(variableName.Substring(groupEnd));
                            }
                        }
                        variableName = converted.ToString();
                    }

                    // The model receives the offset together with its line and character.
                    DocumentPosition position = editor.Document.OffsetToPosition(expressionOffset);
                    int fileId = GetCurrentFile().FileId;
                    // Names starting with "this." skip the direct lookup and go on to the
                    // namespace and member searches.
                    IEnumerable<IVariable> variables = variableName.StartsWith("this.")
                        ? null
                        : mModel.GetVariables(new FilePosition(fileId, expressionOffset, position.Line, position.Character), variableName);

                    // When the direct lookup finds nothing, each using namespace of the file is
                    // tried as a prefix, e.g. "Config.limit" with namespace "Tests" is looked up
                    // as "Tests.Config.limit"; the first non-empty answer ends the loop.
                    if (variables == null || !variables.Any())
                    {
                        IFile file = GetCurrentFile();
                        var filePosition = new FilePosition(fileId, expressionOffset, position.Line, position.Character);
                        if (mNamespaceUsings.ContainsKey(file))
                        {
                            foreach (string ns in mNamespaceUsings[file])
                            {
                                variables = mModel.GetVariables(filePosition, ns + "." + variableName);
                                if (variables != null && variables.Any())
                                    break;
                            }
                        }
                    }

                    var result = new List<IVariable>();
                    // Any non-null result is returned here, an empty one included; only a null
                    // result reaches the search among members of this.
                    if (variables != null)
                    {
                        result.AddRange(variables);
                        return result;
                    }

                    // Look for a member of "this"
                    variables = mModel.GetVariables(
                        new FilePosition(fileId,
                            nVariableStartOffset > 0 ? nVariableStartOffset - 1 : 0,
                            position.Character > 0 ? position.Line : (position.Line > 0 ? position.Line - 1 : 0),
                            position.Character > 0 ? position.Character - 1 : 0),
                        "this");
                    if (variables == null || !variables.Any())
                        return new List<IVariable>();

                    // With several candidates for this, a single one in scope is used, the first
                    // one when none is in scope, and all of them when more than one is.
                    IVariable inScopeVariable = null;
                    int inScopeCount = 0;
                    foreach (IVariable variable in variables)
                    {
                        if (variable.IsInScope)
                        {
                            inScopeCount++;
                            inScopeVariable = variable;
                        }
                    }
                    if (inScopeCount == 1)
                    {
                        variables = new List<IVariable> { inScopeVariable };
                    }
                    else if (inScopeCount == 0)
                    {
                        variables = new List<IVariable> { variables.First() };
                    }

                    // Only the first identifier of the name, after an optional "this.", is matched
                    // against each candidate's direct sub-variables, e.g. "this.count.x" yields
                    // the member named count. Processing stops at the first candidate without such
                    // a member.
                    foreach (IVariable thisVariable in variables)
                    {
                        IVariable member = thisVariable;
                        Match match = Regex.Match(variableName, variableName.StartsWith("this.") ? @"^this\.(\w+)" : @"^(\w+)");
                        bool found = false;
                        if (match.Success)
                        {
                            string memberName = variableName.Substring(match.Groups[1].Index, match.Groups[1].Length);
                            foreach (IVariable subVariable in member.SubVariables)
                            {
                                if (subVariable.Name == memberName)
                                {
                                    found = true;
                                    member = subVariable;
                                    break;
                                }
                            }
                        }

                        if (!found)
                            break;

                        if (member != null)
                        {
                            result.Add(member);
                        }
                    }
                    return result;
                }
            }

            nVariableStartOffset = -1;
            return new List<IVariable>();
        }

        #endregion

        #region Tab & Editor events

        /// <summary>
        /// When text is dragged out of an editor, the variables at the last selected character are
        /// attached to the drag data under the type List&lt;IVariable&gt;; with no variables
        /// nothing is attached.
        /// </summary>
        private void editor_CutCopyDrag(object sender, CutCopyDragEventArgs e)
        {
            if (e.Source == CutCopyDragSource.DragDrop)
            {
                int variableStartOffset;
                var editor = sender as SyntaxEditor;
                var offset = editor.SelectedView.Selection.LastOffset - 1;
                List<IVariable> variables = GetVariablesAtOffset(offset, out variableStartOffset);
                if (variables.Count == 0)
                {
                    return;
                }
                e.DataObject.SetData(typeof(List<IVariable>), variables);
            }
        }

        /// <summary>
        /// In the indicator margin the tooltip is the breakpoint state of the hovered line, or
        /// none. Over text it lists each variable as LongName: value, joined by &lt;br /&gt; with
        /// &lt; and &gt; escaped because the text is read as markup; a variable is marked with the
        /// Invalid resource when out of scope or when the program is not at a break. The tooltip is
        /// anchored at the expression's start.
        /// </summary>
        private void editor_ViewMouseHover(object sender, EditorViewMouseEventArgs e)
        {
            if (e.HitTestResult.Target == SyntaxEditorHitTestTarget.IndicatorMargin)
            {
                mCurrentLineIndex = GetDocumentLineIndex(e.HitTestResult.DisplayLineIndex);
                string currentTooltip = GetCurrentEditorTooltipText(mCurrentLineIndex);
                if (currentTooltip.Length > 0)
                {
                    e.ToolTipText = currentTooltip;
                }
                else
                {
                    e.ToolTipText = null;
                }
            }
            else if (e.HitTestResult.Target == SyntaxEditorHitTestTarget.Text)
            {
                int offset = e.HitTestResult.Offset;
                if (offset == -1) return;
                int variableStartOffset = 0;
                var variablesString = new StringBuilder();
                List<IVariable> variables = GetVariablesAtOffset(offset, out variableStartOffset);

                foreach (IVariable variable in variables)
                {
                    if (variablesString.Length > 0)
                    {
                        variablesString.Append(@"<br />");
                    }

                    variablesString.Append(variable.LongName);
                    variablesString.Append(": ");

                    var val = string.IsNullOrEmpty(variable.Value) ? string.Empty : variable.Value;
                    val = val.Replace("<", "&lt;");
                    val = val.Replace(">", "&gt;");

                    variablesString.Append(val);

                    if (!variable.IsInScope || (mModel.State != ProgramState.eBreak && mModel.State != ProgramState.eBreakTimeout))
                    {
                        variablesString.Append(" ");
                        variablesString.Append(Resources.Invalid);
                    }
                }
                if (variablesString.Length > 0)
                {
                    e.ToolTipTargetOffset = variableStartOffset;
                    e.ToolTipText = variablesString.ToString();
                }
            }
        }

        /// <summary>
        /// Every mouse down records the line and whether the margin was hit, for the context menu's
        /// Opening handler. A right click resets the double-click state. A first left click in the
        /// margin toggles a breakpoint at once and starts the timer; a second click before the tick
        /// is ignored inside the double-click rectangle around the first, so a double-click toggles
        /// once, and toggles again elsewhere.
        /// </summary>
        private void editor_ViewMouseDown(object sender, EditorViewMouseEventArgs e)
        {
            mCurrentLineIndex = GetDocumentLineIndex(e.HitTestResult.DisplayLineIndex);
            mIndicatorMarginClicked = (e.HitTestResult.Target == SyntaxEditorHitTestTarget.IndicatorMargin);

            if (e.Button == MouseButtons.Right)
            {
                mIsFirstClick = true;
            }
            else if (e.Button == MouseButtons.Left && e.HitTestResult.Target == SyntaxEditorHitTestTarget.IndicatorMargin)
            {
                if (mIsFirstClick)
                {
                    mIsFirstClick = false;
                    mClickPoint = e.HitTestResult.Point;
                    AddRemoveBreakpoint(true, mCurrentLineIndex);
                    mDoubleClickTimer.Start();
                }
                else
                {
                    mIsFirstClick = true;
                    mDoubleClickTimer.Stop();
                    // Example: with a 4x4 double-click size and a first click at (10, 50), the
                    // rectangle covers x 8..11 and y 48..51.
                    var area = new Rectangle(mClickPoint.X - SystemInformation.DoubleClickSize.Width / 2
                        , mClickPoint.Y - SystemInformation.DoubleClickSize.Height / 2
                        , SystemInformation.DoubleClickSize.Width
                        , SystemInformation.DoubleClickSize.Height);
                    if (area.Contains(e.HitTestResult.Point)) return;

                    AddRemoveBreakpoint(true, mCurrentLineIndex);
                }

            }
        }

        /// <summary>
        /// The double-click window has passed, so the next margin click starts a new pair.
        /// </summary>
        private void mDoubleClickTimer_Tick(object sender, EventArgs e)
        {
            mIsFirstClick = true;
            mDoubleClickTimer.Stop();
        }

        /// <summary>
        /// Hands both the display-line index and the matching document line of the selected file to
        /// the model; ChangeSelectedFile and ReloadFile restore the view from the model's
        /// GetFirstShownLine.
        /// </summary>
        private void editor_ViewVerticalScroll(object sender, EditorViewEventArgs e)
        {
            int first_visible_line_index = e.View.FirstVisibleDisplayLineIndex;
            int first_visible_doc_line_index = GetDocumentLineIndex(first_visible_line_index);
            IFile file = GetCurrentFile();
            if (file == null) return;

            mModel.SetFirstShownLine(file, first_visible_line_index, first_visible_doc_line_index);
        }

        #endregion
        #region Context menu

        /// <summary>
        /// Each item acts on the selected tab.
        /// </summary>
        private void mTabContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == mOpenToolStripMenuItem)
            {
                OpenAvailableFiles();
            }
            else if (e.ClickedItem == mCloseToolStripMenuItem)
            {
                CloseSelectedTab();
            }
            else if (e.ClickedItem == mCloseAllButThisToolStripMenuItem)
            {
                CloseAllButSelectedTab();
            }
            else if (e.ClickedItem == mEditToolStripMenuItem)
            {
                EditSelectedTab();
            }
        }

        /// <summary>
        /// Breakpoint items use the caret's line, not the line that was last clicked.
        /// </summary>
        private void mEditorContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == mEditOpenToolStripMenuItem)
            {
                OpenAvailableFiles();
            }
            else if (e.ClickedItem == mEditCloseToolStripMenuItem)
            {
                CloseSelectedTab();
            }
            else if (e.ClickedItem == mEditCloseAllButThisToolStripMenuItem)
            {
                CloseAllButSelectedTab();
            }
            else if (e.ClickedItem == mEditEditToolStripMenuItem)
            {
                EditSelectedTab();
            }
            else if (e.ClickedItem == mEditOpenTEDToolStripMenuItem)
            {
                OpenTestExecutionDialog();
            }

            else if (e.ClickedItem == mEditCopyToolStripMenuItem)
            {
                CopyText();
            }
            else if (e.ClickedItem == mEditSelectAllToolStripMenuItem)
            {
                SelectAllText();
            }
            else if (e.ClickedItem == mEditInsertRemoveBreakpointToolStripMenuItem)
            {
                AddRemoveBreakpoint(false, GetCurrentDocumentLineIndex());
            }
            else if (e.ClickedItem == mEditEnableDisableBreakpointToolStripMenuItem)
            {
                EnableDisableBreakpoint(GetCurrentDocumentLineIndex());
            }
            else if (e.ClickedItem == mEditBreakProgramSimulationToolStripMenuItem)
            {
                ToggleBreakProgramSimulation(GetCurrentDocumentLineIndex());
            }
            else if (e.ClickedItem == mEditRemoveAllBreakpointsToolStripMenuItem)
            {
                RemoveAllBreakpoints();
            }
            else if (e.ClickedItem == mEditDisableAllBreakpointsToolStripMenuItem)
            {
                DisableAllBreakpoints();
            }
            else if (e.ClickedItem == mEditStartContinueToolStripMenuItem)
            {
                StartContinue();
            }
            else if (e.ClickedItem == mEditStepIntoToolStripMenuItem)
            {
                StepInto();
            }
            else if (e.ClickedItem == mEditStepOverToolStripMenuItem)
            {
                StepOver();
            }
        }

        #endregion
        #region Toolbar button events

        private void mStartContinueToolStripButton_Click(object sender, EventArgs e)
        {
            StartContinue();
        }

        private void mStepIntoToolStripButton_Click(object sender, EventArgs e)
        {
            StepInto();
        }

        private void mStepOverToolStripButton_Click(object sender, EventArgs e)
        {
            StepOver();
        }

        /// <summary>
        /// With CheckOnClick the button's Checked state has already flipped when Click runs, so a
        /// checked button opens the window and an unchecked one closes it.
        /// </summary>
        private void mWatchToolStripButton_Click(object sender, EventArgs e)
        {
            if (mWatchToolStripButton.Checked)
                OpenToolWindow(mWatchListToolWindow);
            else
                mWatchListToolWindow.Close();
        }

        private void mVariablesToolStripButton_Click(object sender, EventArgs e)
        {
            if (mVariablesToolStripButton.Checked)
                OpenToolWindow(mVariablesToolWindow);
            else
                mVariablesToolWindow.Close();
        }

        private void mBreakpointsToolStripButton_Click(object sender, EventArgs e)
        {
            if (mBreakpointsToolStripButton.Checked)
                OpenToolWindow(mBreakpointsToolWindow);
            else
                mBreakpointsToolWindow.Close();
        }

        /// <summary>
        /// Docks the window as a tab after the first active tool window found in the order
        /// variables, watch, breakpoints, or at the outer bottom of the host when none is active,
        /// then activates it. A null window is ignored.
        /// </summary>
        private void OpenToolWindow(ToolWindow windowToOpen)
        {
            if (windowToOpen == null)
                return;

            ToolWindow currentActiveWindow = null;
            if (windowToOpen != mVariablesToolWindow
                && mVariablesToolWindow.Active)
                currentActiveWindow = mVariablesToolWindow;
            else if (windowToOpen != mWatchListToolWindow
                && mWatchListToolWindow.Active)
                currentActiveWindow = mWatchListToolWindow;
            else if (windowToOpen != mBreakpointsToolWindow
                && mBreakpointsToolWindow.Active)
                currentActiveWindow = mBreakpointsToolWindow;

            if (currentActiveWindow == null)
            {
                windowToOpen.DockTo(mDockManager, DockOperationType.BottomOuter);
            }
            else
            {
                windowToOpen.DockTo(currentActiveWindow, DockOperationType.InsideAfter);
            }
            windowToOpen.Activate();
        }

        private void mOpenEditorToolStripButton_Click(object sender, EventArgs e)
        {
            EditSelectedTab();
        }

        private void mOpenTEDToolStripButton_Click(object sender, EventArgs e)
        {
            OpenTestExecutionDialog();
        }

        private void mDebugModeToolStripButton_Click(object sender, EventArgs e)
        {
            ToggleDebugMode();
        }

        private void mOpenToolStripButton_Click(object sender, EventArgs e)
        {
            OpenAvailableFiles();
        }

        #endregion

        #region Other events

        /// <summary>
        /// A margin click shows only the five breakpoint items; a text click shows every item and
        /// enables the watch item only when variables are found at the caret. Breakpoint items are
        /// enabled by the model for the caret's 1-based line, and Start/Continue is relabelled by
        /// whether the program is at a break.
        /// </summary>
        private void mEditorContextMenu_Opening(object sender, CancelEventArgs e)
        {
            if (mIndicatorMarginClicked)
            {
                mEditInsertRemoveBreakpointToolStripMenuItem.Visible = true;
                mEditEnableDisableBreakpointToolStripMenuItem.Visible = true;
                mEditBreakProgramSimulationToolStripMenuItem.Visible = true;
                mEditRemoveAllBreakpointsToolStripMenuItem.Visible = true;
                mEditDisableAllBreakpointsToolStripMenuItem.Visible = true;
                mEditOpenToolStripMenuItem.Visible = false;
                mEditCloseToolStripMenuItem.Visible = false;
                mEditCloseAllButThisToolStripMenuItem.Visible = false;
                mEditStartContinueToolStripMenuItem.Visible = false;
                mEditStepIntoToolStripMenuItem.Visible = false;
                mEditStepOverToolStripMenuItem.Visible = false;
                mEditEditToolStripMenuItem.Visible = false;
                mEditOpenTEDToolStripMenuItem.Visible = false;
                mEditCopyToolStripMenuItem.Visible = false;
                mEditSelectAllToolStripMenuItem.Visible = false;
                mEditToolStripSeparator1.Visible = false;
                mEditToolStripSeparator2.Visible = false;
                mEditToolStripSeparator3.Visible = false;
                mEditToolStripSeparator4.Visible = false;
                mEditToolStripSeparator5.Visible = false;
                mAddRemoveWatchItem.Visible = false;

                IFile file = GetCurrentFile();
                // Context = current line + 1
                int context = GetCurrentDocumentLineIndex() + 1;

                mEditInsertRemoveBreakpointToolStripMenuItem.Enabled = mModel.IsInsertRemoveBreakpointEnabled(file, context);
                mEditEnableDisableBreakpointToolStripMenuItem.Enabled = mModel.IsEnableDisableBreakpointEnabled(file, context);
                mEditBreakProgramSimulationToolStripMenuItem.Enabled = mModel.IsBreakProgramSimulationEnabled(file, context);
                mEditRemoveAllBreakpointsToolStripMenuItem.Enabled = mModel.IsRemoveAllBreakpointsEnabled(file, context);
                mEditDisableAllBreakpointsToolStripMenuItem.Enabled = mModel.IsDisableAllBreakpointsEnabled(file, context);
            }
            else
            {
                // Editor right clicked
                mEditInsertRemoveBreakpointToolStripMenuItem.Visible = true;
                mEditEnableDisableBreakpointToolStripMenuItem.Visible = true;
                mEditBreakProgramSimulationToolStripMenuItem.Visible = true;
                mEditRemoveAllBreakpointsToolStripMenuItem.Visible = true;
                mEditDisableAllBreakpointsToolStripMenuItem.Visible = true;
                mEditOpenToolStripMenuItem.Visible = true;
                mEditCloseToolStripMenuItem.Visible = true;
                mEditCloseAllButThisToolStripMenuItem.Visible = true;
                mEditStartContinueToolStripMenuItem.Visible = true;
                mEditStepIntoToolStripMenuItem.Visible = true;
                mEditStepOverToolStripMenuItem.Visible = true;
                mEditEditToolStripMenuItem.Visible = true;
                mEditOpenTEDToolStripMenuItem.Visible = true;
                mEditCopyToolStripMenuItem.Visible = true;
                mEditSelectAllToolStripMenuItem.Visible = true;
                mEditToolStripSeparator1.Visible = true;
                mEditToolStripSeparator2.Visible = true;
                mEditToolStripSeparator3.Visible = true;
                mEditToolStripSeparator4.Visible = true;
                mEditToolStripSeparator5.Visible = true;
                mAddRemoveWatchItem.Visible = true;

                int state_variable_id_offset;
                mAddRemoveWatchItem.Enabled = (GetVariablesAtOffset(GetCurrentEditor().Caret.Offset, out state_variable_id_offset).Count > 0);
                IFile file = GetCurrentFile();
                // Context = current line + 1
                int context = GetCurrentDocumentLineIndex() + 1;

                mEditInsertRemoveBreakpointToolStripMenuItem.Enabled = mModel.IsInsertRemoveBreakpointEnabled(file, context);
                mEditEnableDisableBreakpointToolStripMenuItem.Enabled = mModel.IsEnableDisableBreakpointEnabled(file, context);
                mEditBreakProgramSimulationToolStripMenuItem.Enabled = mModel.IsBreakProgramSimulationEnabled(file, context);
                mEditRemoveAllBreakpointsToolStripMenuItem.Enabled = mModel.IsRemoveAllBreakpointsEnabled(file, context);
                mEditDisableAllBreakpointsToolStripMenuItem.Enabled = mModel.IsDisableAllBreakpointsEnabled(file, context);

                mEditStartContinueToolStripMenuItem.Enabled = mModel.IsStartContinueEnabled();
                if (mModel.Program.State == ProgramState.eBreak
                    || mModel.Program.State == ProgramState.eBreakTimeout)
                {
                    mEditStartContinueToolStripMenuItem.Text = Resources.ContextMenuContinue;
                }
                else
                {
                    mEditStartContinueToolStripMenuItem.Text = Resources.ContextMenuStart;
                }
                mEditStepIntoToolStripMenuItem.Enabled = mModel.IsStepIntoEnabled();
                mEditStepOverToolStripMenuItem.Enabled = mModel.IsStepOverEnabled();

                mEditOpenToolStripMenuItem.Enabled = mModel.IsFileOpenEnabled();
                mEditCloseToolStripMenuItem.Enabled = mModel.IsFileCloseEnabled(file);
                mEditEditToolStripMenuItem.Enabled = (file != null && file.IsValid);

                // Edit is hidden for the C environment and the test execution item stays visible
                // only for test modules and the C environment, matching the toolbar.
                if (Model.Program.GetRuntimeEnvironment() == RuntimeEnvironment.eCEnvironment)
                {
                    mEditEditToolStripMenuItem.Visible = false;
                }
                else if (Model.Program.GetRuntimeEnvironment() != RuntimeEnvironment.eTestModule)
                {
                    mEditOpenTEDToolStripMenuItem.Visible = false;
                }
            }

        }

        /// <summary>
        /// Hides the Edit item and its separator for the C environment; enablement follows the
        /// model and the selected file.
        /// </summary>
        private void mTabContextMenu_Opening(object sender, CancelEventArgs e)
        {
            IFile file = GetCurrentFile();

            if (Model.Program.GetRuntimeEnvironment() == RuntimeEnvironment.eCEnvironment)
            {
                mEditToolStripMenuItem.Visible = false;
                toolStripSeparator1.Visible = false;
            }
            mOpenToolStripMenuItem.Enabled = mModel.IsFileOpenEnabled();
            mCloseToolStripMenuItem.Enabled = mModel.IsFileCloseEnabled(file);
            mEditToolStripMenuItem.Enabled = (file != null && file.IsValid);
        }

        /// <summary>
        /// Pushes user tab changes to the model as the selected file, except during
        /// ReadOpenedFiles' bulk load, then refreshes the buttons that depend on the selected file.
        /// </summary>
        private void mTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mInitializingTabs)
                return;

            IFile file = GetCurrentFile();
            if (file != null)
            {
                mModel.SelectedFileID = file.FileId;
            }

            UpdateToolbarButtons();
        }

        #endregion

        #region Tab Drag&Drop

        /// <summary>
        /// The tab under the cursor at mouse down is parked in the tab control's Tag; MouseMove
        /// starts a drag with it while the left button is held, and MouseUp clears it.
        /// </summary>
        private void mTabControl_MouseDown(object sender, MouseEventArgs e)
        {
            int hover_index = GetHoverTabIndex();
            if (hover_index >= 0)
                mTabControl.Tag = mTabControl.TabPages[hover_index];
        }

        private void mTabControl_MouseUp(object sender, MouseEventArgs e)
        {
            mTabControl.Tag = null;
        }

        private void mTabControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || mTabControl.Tag == null)
                return;

            TabPage dragTab = (TabPage)mTabControl.Tag;
            mTabControl.DoDragDrop(dragTab, DragDropEffects.All);
        }

        /// <summary>
        /// While a tab is dragged over the headers, the model is asked to swap it with the hovered
        /// one. A narrower dragged tab swaps only once the cursor passes the point it would occupy
        /// afterwards, so the pair does not trade back: a 60-wide tab at 0 over a 100-wide tab at
        /// 60 swaps past x 100, where it lands. The dragged tab stays selected at its new index.
        /// </summary>
        private void mTabControl_DragOver(object sender, DragEventArgs e)
        {
            TabPage dragTab = (TabPage)e.Data.GetData(typeof(TabPage));
            if (dragTab == null)
                return;

            int dragTabIdx = mTabControl.TabPages.IndexOf(dragTab);
            int hoverTabIdx = GetHoverTabIndex();
            if (hoverTabIdx < 0)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            TabPage hoverTab = mTabControl.TabPages[hoverTabIdx];
            e.Effect = DragDropEffects.Move;

            if (dragTab == hoverTab)
                return;

            Rectangle dragTabRect = mTabControl.GetTabRect(dragTabIdx);
            Rectangle hoverTabRect = mTabControl.GetTabRect(hoverTabIdx);

            if (dragTabRect.Width < hoverTabRect.Width)
            {
                Point tcOrigin = mTabControl.PointToScreen(mTabControl.Location);
                if (dragTabIdx < hoverTabIdx)
                {
                    if ((e.X - tcOrigin.X) > (hoverTabRect.X + hoverTabRect.Width - dragTabRect.Width))
                        Model.SwapFiles(dragTabIdx, hoverTabIdx);
                }
                else if (dragTabIdx > hoverTabIdx)
                {
                    if ((e.X - tcOrigin.X) < (hoverTabRect.X + dragTabRect.Width))
                        Model.SwapFiles(dragTabIdx, hoverTabIdx);
                }
            }
            else
            {
                Model.SwapFiles(dragTabIdx, hoverTabIdx);
            }

            mTabControl.SelectedIndex = mTabControl.TabPages.IndexOf(dragTab);
        }

        #endregion

        #region ToolWindow events
        
        private void mVariablesToolWindow_StateChanged(object sender, TabbedMdiWindowEventArgs e)
        {
            UpdateToolbarButtons();
        }

        /// <summary>
        /// Closing the window unchecks and enables its button, unless the window is already
        /// disposed.
        /// </summary>
        private void mVariablesToolWindow_Closed(object sender, TabbedMdiWindowEventArgs e)
        {
            if (mVariablesToolWindow != null && !mVariablesToolWindow.IsDisposed)
            {
                mVariablesToolStripButton.Checked = false;
                mVariablesToolStripButton.Enabled = true;
            }
        }

        private void mWatchListToolWindow_Closed(object sender, TabbedMdiWindowEventArgs e)
        {
            if (mWatchListToolWindow != null && !mWatchListToolWindow.IsDisposed)
            {
                mWatchToolStripButton.Checked = false;
                mWatchToolStripButton.Enabled = true;
            }
        }

        private void mBreakpointsToolWindow_Closed(object sender, TabbedMdiWindowEventArgs e)
        {
            if (mBreakpointsToolWindow != null && !mBreakpointsToolWindow.IsDisposed)
            {
                mBreakpointsToolStripButton.Checked = false;
                mBreakpointsToolStripButton.Enabled = true;
            }
        }

        /// <summary>
        /// Forwards key events to the hosting component when one was given.
        /// </summary>
        private void DebuggerControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (mDebuggerComponent != null)
                mDebuggerComponent.DebuggerComponent_KeyDown(sender, e);
        }

        private void DebuggerControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (mDebuggerComponent != null)
                mDebuggerComponent.DebuggerComponent_KeyUp(sender, e);
        }

        /// <summary>
        /// Keys also go to the hosting component; in addition Ctrl+F shows the find dialog and
        /// Ctrl+G opens the go-to-line dialog on the current editor.
        /// </summary>
        private void mTabControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (mDebuggerComponent != null)
                mDebuggerComponent.DebuggerComponent_KeyDown(sender, e);
            
            if (e.KeyData == (Keys.F | Keys.Control))
            {
                FindDialog.Instance(this, true).Show();
            }
            else if (e.KeyData == (Keys.G | Keys.Control))
            {
                SyntaxEditor editor = GetCurrentEditor();
                if (editor != null)
                {
                    GotToLineDialog d = new GotToLineDialog(editor, this.ParentForm);
                    d.ShowDialog(this);
                }
            }
        }

        private void mTabControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (mDebuggerComponent != null)
                mDebuggerComponent.DebuggerComponent_KeyUp(sender, e);
        }
        #endregion

        /// <summary>
        /// Help requests are passed to the hosting component when one was given.
        /// </summary>
        private void DebuggerControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if(mDebuggerComponent != null)
                mDebuggerComponent.DebugggerComponent_ShowHelp();
        }

        /// <summary>
        /// Toggles watches for the variables at the caret, the same lookup the context menu used to
        /// enable this item.
        /// </summary>
        private void addRemoveWatch_Click(object sender, EventArgs e)
        {
            int variableStartOffset;
            List<IVariable> variables = GetVariablesAtOffset(GetCurrentEditor().Caret.Offset, out variableStartOffset);
            Model.SwitchWatch(variables);
        }

        private void mFindToolStripButton_Click(object sender, EventArgs e)
        {
            FindDialog.Instance(this, true).Show();
        }
    }
}
