using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Helper class to access HtmlHelp API and force the help windows to open in single window mode.
    /// This circumvents the intrinsic bug of Html Help Library that it does not close the former window
    /// of a certain CHM Help File. The Html Help library does a lazy loading of the window type def
    /// from the file name given by the HtmlHelp structure. By renaming the new window type name each
    /// time if the old window is somewhat closed, the Html Help library will never find the window
    /// type by its stored WindowsHandle. Thus, it will open a new window.
    /// </summary>
    public class HtmlHelpAccess
    {
        #region Constants required by MS HtmlHelp Library

        private const UInt32 HH_DISPLAY_TOPIC = 0x0000;

        private const UInt32 HH_DISPLAY_TOC = 0x0001;

        private const UInt32 HH_DISPLAY_INDEX = 0x0002;

        private const UInt32 HH_DISPLAY_SEARCH = 0x0003;

        private const UInt32 HH_KEYWORD_LOOKUP = 0x000D;

        private const UInt32 HH_HELP_CONTEXT = 0x000F;

        private const UInt32 HH_ALINK_LOOKUP = 0x0013;

        private const UInt32 HH_SET_WIN_TYPE = 0x0004;

        private const UInt32 HH_GET_WIN_TYPE = 0x0005;

        private const Int32 HH_GET_WIN_HANDLE = 0x0006;

        private const Int32 HH_MAX_TABS = 19;

        /// <summary> Member fsWinProperties is valid </summary>
        private const Int32 HHWIN_PARAM_PROPERTIES = 0x0002;

        /// <summary> Members dwStyles, pszCaption, is valid </summary>
        private const Int32 HHWIN_PARAM_STYLES = 0x0004;

        /// <summary> Members dwExStyles, is valid </summary>
        private const Int32 HHWIN_PARAM_EXSTYLES = 0x0008;

        /// <summary> Members rcWindowPos, is valid </summary>
        private const Int32 HHWIN_PARAM_RECT = 0x0010;

        /// <summary> Members iNavWidth, is valid </summary>
        private const Int32 HHWIN_PARAM_NAV_WIDTH = 0x0020;

        /// <summary> Members nShowState, is valid </summary>
        private const Int32 HHWIN_PARAM_SHOWSTATE = 0x0040;

        /// <summary> Members paInfoTypes, is valid (is overriding saved Info Types)</summary>
        private const Int32 HHWIN_PARAM_INFOTYPES = 0x0080;

        /// <summary> Members fsToolBarFlags is valid </summary>
        private const Int32 HHWIN_PARAM_TB_FLAGS = 0x0100;

        /// <summary> Members fNotExpanded is valid </summary>
        private const Int32 HHWIN_PARAM_EXPANSION = 0x0200;

        /// <summary> Members tabpos is valid </summary>
        private const Int32 HHWIN_PARAM_TABPOS = 0x0400;

        /// <summary> Members tabOrder is valid </summary>
        private const Int32 HHWIN_PARAM_TABORDER = 0x0800;

        /// <summary> Members cHistory is valid </summary>
        private const Int32 HHWIN_PARAM_HISTORY_COUNT = 0x1000;

        /// <summary> Members curNavType is valid </summary>
        private const Int32 HHWIN_PARAM_CUR_TAB = 0x2000;

        /// <summary> Tab automatically shown when opened and hidden when closed, overrides saved</summary>
        private const Int32 HHWIN_PROP_TAB_AUTOHIDESHOW = 0x0001;

        /// <summary> At top of zorder overrides saved</summary>
        private const Int32 HHWIN_PROP_ONTOP = 0x0002;

        /// <summary> No title bar visible, overrides saved</summary>
        private const Int32 HHWIN_PROP_NOTITLEBAR = 0x0004;

        /// <summary> Don't use (move or size) default window style, overrides saved</summary>
        private const Int32 HHWIN_PROP_NODEF_STYLES = 0x0008;

        /// <summary> Don't use default extended window style, overrides saved 0.</summary>
        private const Int32 HHWIN_PROP_NODEF_EXSTYLES = 0x0010;

        /// <summary> A triple paned window (nav pane, right top, right bottom)</summary>
        private const Int32 HHWIN_PROP_TRI_PANE = 0x0020;

        /// <summary> Don't show text on toolbar buttons, overrides saved</summary>
        private const Int32 HHWIN_PROP_NOTB_TEXT = 0x0040;

        /// <summary> Post WM_QUIT message when window closes, overrides saved</summary>
        private const Int32 HHWIN_PROP_POST_QUIT = 0x0080;

        /// <summary> Automatically send sync notifications to caller, overrides saved</summary>
        private const Int32 HHWIN_PROP_AUTO_SYNC = 0x0100;

        /// <summary> Send script notifications to caller, no longer supported</summary>
        private const Int32 HHWIN_PROP_TRACKING = 0x0200;

        /// <summary> Show Search tab (alias for TAB series of control flags), overrides saved</summary>
        private const Int32 HHWIN_PROP_TAB_SEARCH = 0x0400;

        /// <summary> Show History tab (alias for TAB series of control flags), overrides saved</summary>
        private const Int32 HHWIN_PROP_TAB_HISTORY = 0x0800;

        /// <summary> Show Favorites tab (alias for TAB series of control flags), overrides saved</summary>
        private const Int32 HHWIN_PROP_TAB_FAVORITES = 0x1000;

        /// <summary> If MS Title sets destination title, change title of window to match this string, no longer supported</summary>
        private const Int32 HHWIN_PROP_CHANGE_TITLE = 0x2000;

        /// <summary> Suppress display of nav bar, override saved</summary>
        private const Int32 HHWIN_PROP_NAV_ONLY_WIN = 0x4000;

        /// <summary> Suppress display of toolbar, overrides saved</summary>
        private const Int32 HHWIN_PROP_NO_TOOLBAR = 0x8000;

        /// <summary> Menu is visible, overrides saved</summary>
        private const Int32 HHWIN_PROP_MENU = 0x10000;

        /// <summary> 32. Show Advanced Search tab, overrides saved</summary>
        private const Int32 HHWIN_PROP_TAB_ADVSEARCH = 0x20000;

        /// <summary> 33. Use HHWIN_DEF_USER_POS, overrides saved</summary>
        private const Int32 HHWIN_PROP_USER_POS = 0x40000;

        /// <summary> 34. Show customizable tab by index</summary>
        private const Int32 HHWIN_PROP_TAB_CUSTOM1 = 0x80000;

        /// <summary> 35. Show customizable tab by index</summary>
        private const Int32 HHWIN_PROP_TAB_CUSTOM2 = 0x00100000;

        /// <summary> 36. Show customizable tab by index</summary>
        private const Int32 HHWIN_PROP_TAB_CUSTOM3 = 0x00200000;

        /// <summary> 37. Show customizable tab by index</summary>
        private const Int32 HHWIN_PROP_TAB_CUSTOM4 = 0x00400000;

        /// <summary> 38. Show customizable tab by index</summary>
        private const Int32 HHWIN_PROP_TAB_CUSTOM5 = 0x00800000;

        /// <summary> 39. Show customizable tab by index</summary>
        private const Int32 HHWIN_PROP_TAB_CUSTOM6 = 0x01000000;

        /// <summary> 40. Show customizable tab by index</summary>
        private const Int32 HHWIN_PROP_TAB_CUSTOM7 = 0x02000000;

        /// <summary> 41. Show customizable tab by index</summary>
        private const Int32 HHWIN_PROP_TAB_CUSTOM8 = 0x04000000;

        /// <summary> 42. Show customizable tab by index</summary>
        private const Int32 HHWIN_PROP_TAB_CUSTOM9 = 0x08000000;

        /// <summary> Margin for toolbar buttons</summary>
        private const Int32 HHWIN_TB_MARGIN = 0x10000000;

        #endregion

        private delegate void ShowHelpHandler(Control control, string chmFilename, string keywordIndex);

        #region Structures required by MS HtmlHelp Library

        /// <summary>
        /// See HTMLHELP.H for documentation.
        /// </summary>
        private struct HH_AKLINK
        {
            public Int32 cbStruct;

            [MarshalAs(UnmanagedType.Bool)]
            public Boolean fReserved;

            [MarshalAs(UnmanagedType.LPStr)]
            public String pszKeywords;

            [MarshalAs(UnmanagedType.LPStr)]
            public String pszUrl;

            [MarshalAs(UnmanagedType.LPStr)]
            public String pszMsgText;

            [MarshalAs(UnmanagedType.LPStr)]
            public String pszMsgTitle;

            [MarshalAs(UnmanagedType.LPStr)]
            public String pszWindow;

            [MarshalAs(UnmanagedType.Bool)]
            public Boolean fIndexOnFail;
        }

        /// <summary>
        /// See HTMLHELP.H for documentation.
        /// </summary>
        private struct HH_FTS_QUERY
        {
            public Int32 cbStruct;

            [MarshalAs(UnmanagedType.Bool)]
            public Boolean fUniCodeStrings; // TRUE if all strings are unicode

            [MarshalAs(UnmanagedType.LPWStr)]
            public String pszSearchQuery; // The query - up to 1024 characters

            public Int32 iProximity;

            [MarshalAs(UnmanagedType.Bool)]
            public Boolean fStemmedSearch; // FALSE for whole-word matching, TRUE for stemmed match.

            [MarshalAs(UnmanagedType.Bool)]
            public Boolean fTitleOnly; // FALSE for title and body search, TRUE for title-only search

            [MarshalAs(UnmanagedType.Bool)]
            public Boolean fExecute; // TRUE to start searching immediately, FALSE otherwise

            [MarshalAs(UnmanagedType.LPWStr)]
            public String pszWindow; // Name of the window to display and/or retrieve search results.
        }

        /// <summary>
        /// Rectangle in screen coordinates.
        /// </summary>
        private struct Rect
        {
            public int left;

            public int top;

            public int right;

            public int bottom;
        }

        /// <summary>
        /// See HTMLHELP.H for documentation.
        /// </summary>
        private struct HH_WINTYPE
        {
            /// <summary> 1. Size of this data structure.</summary>
            public Int32 cbStruct;

            /// <summary> 2. If TRUE, then all strings are Unicode.</summary>
            [MarshalAs(UnmanagedType.Bool)]
            public Boolean fUniCodeStrings;

            /// <summary> 3. Name of the window type defined by this structure.</summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public String pszType;

            /// <summary> 4. Valid data mask</summary>
            public UInt32 fsValidMembers;

            /// <summary> 5. modifications to the window properties.
            /// Window properties define:
            /// dialog vs primary window
            /// available buttons
            /// tab visibility
            /// other property specifications
            /// See “Window Properties and Window Control Settings” </summary>
            public UInt32 fsWinProperties;

            /// <summary> 6. Window caption to display</summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public String pszCaption;

            /// <summary> 7. Window styles flags.
            /// “The dwStyles member of the HH_WINTYPE structure is ignored by the HTML Help Viewer. 
            /// However, an author may provide those styles and use them to create a parent window from its own code. 
            /// In such instances, the author must configure the parent as a separate call to either CreateWindow 
            /// or CreateWindowEx using the configured window styles. Another call to CreateWindow or CreateWindowEx 
            /// would then configure the HTML window as a child of the parent window. 
            /// For code examples see “Viewer Life Cycle and Code Examples”.
            /// </summary>
            public UInt32 dwStyles;

            /// <summary> 8. Extended window styles</summary>
            public UInt32 dwExStyles;

            /// <summary> 9. Requested window position and size, in screen coordinates.
            /// See “Screen Coordinate System and Rectangle” </summary>
            public Rect rcWindowPos;

            /// <summary> 10 CmdShow specification</summary>
            public int nShowState;

            /// <summary> 11 HTML Help window handle</summary>
            public IntPtr hwndHelp;

            /// <summary> 12. Parent window handle to help window</summary>
            public IntPtr hwndCaller;

            /// <summary> 13 </summary>
            /// <summary> List of information types creating a filtered subset of 
            /// the table of contents (TOC).
            /// The list is NULL-terminated. Each entry in the list contains 
            /// a null-terminated string defining an information type. 
            /// Set to NULL if not used. 
            /// See “Information Types in ITSS .chm Files”.</summary>
            public Int32 paInfoTypes;

            /// <summary> 14 hwndToolBar. Handle of the existing toolbar</summary>
            public IntPtr hwndToolBar;

            /// <summary> 15 hwndNavigation. Handle of the current navigation window </summary>
            public IntPtr hwndNavigation;

            /// <summary> 16.  Handle of the existing HTML display window</summary>
            public IntPtr hwndHTML;

            /// <summary> 17.
            /// Width of the hwndNavigation window, in pixels. If the nWidth is -1, 
            /// then the current window width is used.</summary>
            public Int32 iNavWidth;

            /// <summary> 18.
            /// Screen coordinates of the HTML display region in the window
            /// specified by hwndHelp. See “Screen Coordinate System and Rectangle”</summary>
            public Rect rcHTML;

            /// <summary> 19. Location of the .hhc file, relative to the .chm as its base.</summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public String pszToc;

            /// <summary> 20. Location of the .hhk file, relative to the .chm as its base.</summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public String pszIndex;

            /// <summary> 21. File name of the default page displayed when HH_DISPLAY_TOPIC is specified.</summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public String pszFile;

            /// <summary> 22. File name of the default page displayed when clicking the Home toolbar button. </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public String pszHome;

            /// <summary> 23. Flags specifying button visibility and user control of
            /// button visibility</summary>
            public UInt32 fsToolBarFlags;

            /// <summary> 24. when TRUE the navigation pane is not automatically expanded 
            /// to show the currently displayed .htm file</summary>
            [MarshalAs(UnmanagedType.Bool)]
            public Boolean fNotExpanded;

            /// <summary> 25.
            /// Initial tab to display. One of the constants defined by HH_TAB_* as explained 
            /// later in this section.</summary>
            public Int32 curNavType;

            /// <summary> 26.
            /// Position of the tab represented as the position of a column in a vector of column widths. 
            /// This member is not currently implemented.</summary>
            public Int32 tabpos;

            /// <summary> 27. Not used.</summary>
            public Int32 idNotify;

            /// <summary> 28.
            /// Order in which tabs for the constants listed in curNavType in the previous row are 
            /// displayed. A tab cannot be closed if doing so changes the tab order.</summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20, ArraySubType = UnmanagedType.U1)]
            public byte[] tabOrder;

            /// <summary> 29 history.  Number of entires to keep in the history 
            /// (saved in windows .hha files)</summary>
            public Int32 cHistory;

            /// <summary> 30. Text and urls of the jump buttons.</summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public String pszJump1;

            [MarshalAs(UnmanagedType.LPStr)]
            public String pszJump2;

            [MarshalAs(UnmanagedType.LPStr)]
            public String pszUrlJump1;

            [MarshalAs(UnmanagedType.LPStr)]
            public String pszUrlJump2;

            /// <summary> 31.
            /// Minimum size constraints of the window.</summary>
            public Rect rcMinSize;

            /// <summary> 32. Size of the paInfoTypes data structure</summary>
            public Int32 cbInfoTypes;

            /// <summary> 33. Names of the custom tabs.</summary>
            public Int32 pszCustomTabs;
        }

        #endregion

        #region Viewer Communication and Flags

        public enum NavTypes
        {
            /// <summary> 0 The HTML help window will display the Contents tab when opened.</summary>
            HHWIN_NAVTYPE_TOC = 0,

            /// <summary> 1 The HTML help window will display the Index tab when opened.</summary>
            HHWIN_NAVTYPE_INDEX = 1,

            /// <summary> 2 The HTML help window will display the Search tab when opened.</summary>
            HHWIN_NAVTYPE_SEARCH = 2,

            /// <summary> 3 The HTML help window will display the Favorites tab when opened.</summary>
            HHWIN_NAVTYPE_FAVORITES = 3,

            /// <summary> 4 The HTML help window will display the History tab when opened.</summary>
            HHWIN_NAVTYPE_HISTORY = 4,

            /// <summary> 5 The HTML help window will display the Author tab when opened.</summary>
            HHWIN_NAVTYPE_AUTHOR = 5,

            /// <summary> 11 The first HTML help window custom tab will display when opened.</summary>
            HHWIN_NAVTYPE_CUSTOM_FIRST = 11,
        }

        #endregion

        #region Access to HtmlHelp Library

        [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelpA", CharSet = CharSet.Unicode)]
        private static extern int HtmlHelp(
            Int32 caller,
            [MarshalAs(UnmanagedType.LPStr)] String file,
            UInt32 command,
            ref HH_AKLINK akl);

        [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelpW", CharSet = CharSet.Unicode)]
        private static extern int HtmlHelp(
            Int32 caller,
            String file,
            UInt32 command,
            String str);

        /// <summary>old help, use that when navigating to pages with simple syntax.</summary>
        [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelpW", CharSet = CharSet.Unicode)]
        private static extern int HtmlHelp(
            Int32 caller,
            String file,
            UInt32 command,
            UInt32 data);

        /// <summary>Full text search HH_FTS_QUERY.</summary>
        [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelpW", CharSet = CharSet.Unicode)]
        private static extern int HtmlHelp(
            Int32 caller,
            String file,
            UInt32 command,
            ref HH_FTS_QUERY query);

        [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelpW", CharSet = CharSet.Unicode)]
        private static extern int HtmlHelp(
            Int32 caller,
            String file,
            UInt32 command,
            ref HH_WINTYPE wintype);

        [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelpW", CharSet = CharSet.Unicode)]
        private static extern int HtmlHelp(
            Int32 caller,
            String file,
            UInt32 command,
            ref IntPtr ps);

        #endregion

        #region Window API Calls

        [DllImport("user32.dll")]
        private static extern bool CloseWindow(IntPtr hWnd);

        private const UInt32 WM_CLOSE = 0x0010;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

        #endregion

        private static HtmlHelpAccess mHtmlHelpAccess;


        /// <summary>
        /// Fixed for the lifetime of the singleton, so all help requests share one window type
        /// name.
        /// </summary>
        private string TypedWindowName { get; set; }
        private bool SingleWindowMode { get; set; }

        #region Constructor
        private HtmlHelpAccess()
        {
            SingleWindowMode = true;
            TypedWindowName = GetCorrrectAndUniqueWinTypeName();
        }

        #endregion 

        /// <summary>
        /// Returns the singleton instance of this helper class
        /// </summary>
        public static HtmlHelpAccess Instance()
        {
            // The lazy creation has no locking; two threads calling this at once may each create
            // an instance.
            if (mHtmlHelpAccess == null)
                mHtmlHelpAccess = new HtmlHelpAccess();

            return mHtmlHelpAccess;
        }

        public void ShowHelp(Control control, string chmFilename, string keywordIndex)
        {
            if (keywordIndex == null)
                keywordIndex = "";

            keywordIndex = keywordIndex.Trim();

            // BeginInvoke queues the lookup on the control's UI thread and returns at once; the
            // control needs a window handle, and HtmlHelp runs on the thread that owns the help
            // window's parent.
            control.BeginInvoke(new ShowHelpHandler(OpenHelpFileForKeyword), new object[] { control, chmFilename, keywordIndex });
        }

        /// <summary>
        /// Returns a unique window type def name. 
        /// </summary>
        private string GetCorrrectAndUniqueWinTypeName()
        {
            // The seed is only the current millisecond (0 to 999), so at most a thousand distinct
            // names can come out; it is drawn once per instance, in the constructor.
            Random r = new Random(DateTime.Now.Millisecond);

            // Invariant culture keeps the number free of culture-specific formatting, so the name
            // is the same text the library is later given after ">".
            return "$global_" + r.Next().ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Attempts to get the window type from the HtmlHelp Library by the given name.
        /// Returns -1, if window type can not be found, e.g. simply not existing.
        /// </summary>
        private Int32 GetWinType(String winTypeName, String chmHelpFile, out HH_WINTYPE wtGet)
        {
            wtGet = new HH_WINTYPE();

            IntPtr p = new IntPtr(0x00000000);
            // The "file>window" form asks the library for the named window type inside that help
            // file; a positive result is taken as a window handle, and -1 as not found.
            Int32 n = HtmlHelp(0, chmHelpFile + ">" + winTypeName, HH_GET_WIN_TYPE, ref p);

            if (n > 0)
            {
                try
                {
                    // The pointer is owned by the help library; the structure is copied out here,
                    // and a marshalling failure leaves wtGet as an empty default structure.
                    wtGet = (HH_WINTYPE)Marshal.PtrToStructure(p, typeof(HH_WINTYPE));
                }
                catch { }
            }

            return n;
        }

        private void SetWinType(Control control, String winTypeName, String chmHelpFileName)
        {
            HH_WINTYPE wt;
            // n keeps the result of the lookup: a window handle when positive, -1 when the type is
            // not defined yet.
            Int32 n = GetWinType(winTypeName, chmHelpFileName, out wt);

            FileInfo fi = null;
            string fullQualifiedChmHelpFileName = string.Empty;
            if (!string.IsNullOrEmpty(chmHelpFileName))
            {
                // FileInfo resolves a relative name against the current directory, so the rebuilt
                // name below is an absolute path, e.g. "help\a.chm" run from C:\app gives
                // C:\app\help\a.chm.
                fi = new FileInfo(chmHelpFileName);
                if (fi != null)
                {
                    fullQualifiedChmHelpFileName = fi.DirectoryName;
                    // A root directory such as C:\ already ends with the separator, so it is only
                    // appended when missing to avoid a doubled separator.
                    if (!fullQualifiedChmHelpFileName.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        fullQualifiedChmHelpFileName += Path.DirectorySeparatorChar;
                    }
                    fullQualifiedChmHelpFileName += fi.Name;
                }
            }


            // If the existing window type belongs to another help file, the window
            // of that window type is closed, so that a new window type def is set
            // for the requested help file.
            if ((n > 0) && (wt.pszFile != null) && (fi != null) && (!wt.pszFile.EndsWith(fullQualifiedChmHelpFileName)))
            {
                // The handle from GetWinType is passed on as the window to close.
                SendMessage(new IntPtr(n), WM_CLOSE, IntPtr.Zero, IntPtr.Zero); // see above
                // Forcing -1 makes the next block define the window type again for the newly
                // requested file.
                n = -1; // for next if statement, window was closed
            }

            // When the type already exists for the same file, nothing is redefined and the open
            // window is reused.
            if (n == -1)
            {
                ChmFileReader curChm = new ChmFileReader(chmHelpFileName);

                // Defining type of window and a few other properties
                HH_WINTYPE newWindowType = new HH_WINTYPE();
                // cbStruct must hold the marshalled size so the library can tell the structure
                // layout apart.
                newWindowType.cbStruct = Marshal.SizeOf(newWindowType);
                newWindowType.fUniCodeStrings = false;
                newWindowType.pszType = winTypeName;
                newWindowType.pszFile = fullQualifiedChmHelpFileName;
                // The TOC and index are addressed inside the help file with the "file::/entry"
                // syntax; an empty name leaves them unset.
                newWindowType.pszToc = string.IsNullOrEmpty(curChm.TocFileName) ? string.Empty : chmHelpFileName + "::/" + curChm.TocFileName;
                newWindowType.pszIndex = string.IsNullOrEmpty(curChm.IndexFileName) ? string.Empty : chmHelpFileName + "::/" + curChm.IndexFileName;

                // The window opens on the Index tab, matching the keyword lookup that follows.
                newWindowType.curNavType = (int)NavTypes.HHWIN_NAVTYPE_INDEX;

                Screen currentScreen = Screen.FromControl(control);
                // The window takes half the width and height of the screen the control is on,
                // offset 50 pixels from that screen's left edge; on a 1920x1080 screen at x=0 that
                // is 50..1010 by 50..590. Top uses 50 without the screen's top offset.
                newWindowType.rcWindowPos.left = currentScreen.Bounds.Left + 50;
                newWindowType.rcWindowPos.right = newWindowType.rcWindowPos.left + (int)(currentScreen.Bounds.Width * 0.5);
                newWindowType.rcWindowPos.top = 50;
                newWindowType.rcWindowPos.bottom = newWindowType.rcWindowPos.top + (int)(currentScreen.Bounds.Height * 0.5);

                // HHWIN_PROP_USER_POS is needed together with HHWIN_PARAM_RECT for the requested
                // rectangle to be used.
                newWindowType.fsWinProperties =
                    HHWIN_PROP_TRI_PANE |
                    HHWIN_PROP_AUTO_SYNC |
                    HHWIN_PROP_TAB_SEARCH |
                    HHWIN_PROP_TAB_FAVORITES |
                    HHWIN_PROP_NO_TOOLBAR |
                    HHWIN_PROP_TAB_ADVSEARCH |
                    HHWIN_PROP_USER_POS;

                // Only members named in this mask are read by the library; other fields set above
                // that are not covered here may be ignored.
                newWindowType.fsValidMembers =
                            HHWIN_PARAM_PROPERTIES | // we supply window properties
                            HHWIN_PARAM_RECT |       // we supply the window position
                            HHWIN_PARAM_CUR_TAB;     // select the initial tab

                HtmlHelp(0, chmHelpFileName, HH_SET_WIN_TYPE, ref newWindowType);
            }
        }

        private String GetChmFileArgument(Control control, string chmFileName)
        {
            if (SingleWindowMode)
            {
                // The window type is checked or defined before the name is handed out, so the
                // "file>window" argument always refers to a defined type.
                SetWinType(control, TypedWindowName, chmFileName);

                // add news path specification
                return chmFileName + ">" + TypedWindowName;
            }

            return chmFileName;
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke from ShowHelp.
        /// </summary>
        private void OpenHelpFileForKeyword(Control control, String chmHelpFile, string keyword)
        {
            HH_AKLINK hh_aklink;

            hh_aklink = new HH_AKLINK();
            hh_aklink.cbStruct = Marshal.SizeOf(hh_aklink);
            // With fIndexOnFail false, a keyword with no match does not fall back to opening the
            // index.
            hh_aklink.fIndexOnFail = false; // Open topics indexed with the keyword k.  Set to false, so that only keyword K-links that match the keyword being searched for will be returned.
            hh_aklink.pszKeywords = keyword;
            hh_aklink.fReserved = false;
            // In single window mode the lookup is sent to the named window type, so repeated calls
            // land in the same help window.
            hh_aklink.pszWindow = SingleWindowMode ? TypedWindowName : string.Empty;

            // we have to set the window name twice
            HtmlHelp(0, GetChmFileArgument(control, chmHelpFile), HH_DISPLAY_TOC, 0);

            // why you can not open the same .chm Filename in two different
            // HTML Windows by using the window parameter in HH_AKLINK
            // structure or the method call above is a mystery
            HtmlHelp(0, chmHelpFile, HH_KEYWORD_LOOKUP, ref hh_aklink);
        }
    }
}
