/*
 * Runs one find dialog per DebuggerControl. The static Instance method hands out the live dialog
 * for a control and builds a new one when the old one is missing or disposed, and the static
 * Dispose removes it. Checkbox, combo and text events copy the user's choices into one
 * FindReplaceOptions object. The Find next button passes that object to the SyntaxEditor find
 * engine, either for the current editor or for each tab in turn. The search history and the three
 * "show again" flags are static, so every dialog shares them, and outcome messages go through
 * SuppressableDialog.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using System.Diagnostics;

namespace ZenraRo.Debugger.Windows.Find
{
    internal partial class FindDialog : Form
    {

        #region private attributes
        /// <summary>
        /// One dialog per debugger control; an entry is replaced when found disposed and removed by
        /// the static Dispose.
        /// </summary>
        private static Dictionary<DebuggerControl, FindDialog> msInstances = new Dictionary<DebuggerControl, FindDialog>();
        /// <summary>
        /// Search history shared by every dialog as its find combo's data source; the find button
        /// keeps the latest phrase first without duplicating it.
        /// </summary>
        private static BindingList<string> moUsedFindWhatPhrases = new BindingList<string>();
        private DebuggerControl moDebuggerControl;
        /// <summary>
        /// Kept in step with the find text, the checkboxes and the mode combo by the event handlers
        /// below, so a search always uses what the controls show.
        /// </summary>
        private FindReplaceOptions moFindReplaceOptions = new FindReplaceOptions();
        /// <summary>
        /// These flags are static: once the user ticks the do-not-show-again box for a message in
        /// any dialog, that message stays hidden for every dialog from then on.
        /// </summary>
        private static bool mbShowStartingPointReachedDialogAgain = true;
        private static bool mbShowEndOfDocumentReachedDialogAgain = true;
        private static bool mbShowNotFoundDialogAgain = true;
        /// <summary>
        /// Backs the look-in combo; the constructor binds its items' Value and Text properties by
        /// name.
        /// </summary>
        private List<LookInComboBoxItem> mLookInItems = new List<LookInComboBoxItem>();
        #endregion

        #region public methods

        /// <summary>
        /// a helper function to access the singleton class FindDialog
        /// </summary>
        /// <param name="createIfNotExists">with this flag you can control if FindDialog.Instance( x ) does automatically create an instance</param>
        /// <returns>returns the single instance of this class, or null if it does not exists and createIfNotExist is not set</returns>
        public static FindDialog Instance( DebuggerControl oDebuggerControl, bool createIfNotExists = true )
        {
            // The shared history gets a single empty entry the first time a call may create a
            // dialog.
            if ( moUsedFindWhatPhrases.Count == 0 )
            {
                if ( createIfNotExists )
                {
                    moUsedFindWhatPhrases.Add( string.Empty );
                }
            }

            // A disposed dialog counts as missing, and closing a modeless form disposes it, so the
            // next call after a close builds a fresh dialog.
            if( !msInstances.ContainsKey( oDebuggerControl ) || msInstances[ oDebuggerControl ].IsDisposed)
            {
                if ( createIfNotExists )
                {
                    msInstances[ oDebuggerControl ] = new FindDialog( oDebuggerControl );
                }
                else
                {
                    // With createIfNotExists false the caller gets null instead of a new dialog,
                    // and the history seeding above is skipped as well.
                    return null;
                }
            }

            return msInstances[ oDebuggerControl ];
        }

        /// <summary>
        /// Disposes the control's dialog and drops it from the map; does nothing if none was
        /// registered.
        /// </summary>
        public static void Dispose( DebuggerControl debuggerControl )
        {
            if ( msInstances.ContainsKey( debuggerControl ) )
            {
                msInstances[debuggerControl].Dispose();
                msInstances.Remove( debuggerControl );
            }
        }

        #endregion

        #region constructors
        /// <summary>
        /// Private, so dialogs come only from Instance. InitializeComponent must run first because
        /// it creates the controls that are bound below.
        /// </summary>
        private FindDialog( DebuggerControl oDebuggerControl )
        {
            moDebuggerControl = oDebuggerControl;

            InitializeComponent();

            // Binding to the shared static list means every dialog's combo shows the same history.
            comboBoxFindWhat.DataSource = moUsedFindWhatPhrases;

            // The order matters: comboBoxMode_SelectedIndexChanged maps index 1 to regular
            // expression, 2 to wildcard and anything else to normal.
            comboBoxMode.Items.Add( Resources.StrFindReplaceSearchTypeNormal );
            comboBoxMode.Items.Add(Resources.StrFindReplaceSearchTypeRegularExpression);
            comboBoxMode.Items.Add(Resources.StrFindReplaceSearchTypeWildcard);

            // Enter in any field triggers Find next.
            AcceptButton = buttonFindNext;

            //init CobBox SearchIn items
            mLookInItems.Add(new LookInComboBoxItem(LookInComboBoxItem.LookInType.CurrentDocument, Resources.StringCurrentDocument));
            mLookInItems.Add(new LookInComboBoxItem(LookInComboBoxItem.LookInType.AllOpenDocuments, Resources.StringAllOpenDocuments));
            // ValueMember "Value" makes SelectedValue the LookInType, which GetSelectedLookInType
            // casts back and FindDialog_Load sets.
            mCobLookIn.DataSource = mLookInItems;
            mCobLookIn.ValueMember = "Value";
            mCobLookIn.DisplayMember = "Text";

            if ( moDebuggerControl != null )
            {
                // The title becomes the Find label, a colon and the control's text.
                Text = string.Format("{0}: {1}", Resources.StringFind, moDebuggerControl.Text);
            }

        }
        #endregion

        #region public methods

        /// <summary>
        /// Falls back to searching the current document when nothing is selected in the look-in
        /// combo.
        /// </summary>
        public LookInComboBoxItem.LookInType GetSelectedLookInType()
        {
            if (mCobLookIn.SelectedValue != null)
            {
                return (LookInComboBoxItem.LookInType)mCobLookIn.SelectedValue;
            }
            else
            {
                return LookInComboBoxItem.LookInType.CurrentDocument;
            }
        }

        /// <summary>
        /// Hides Form.Show so the dialog is shown owned by its debugger control, and does nothing
        /// if it is already visible. Clearing the text also clears FindText through the TextChanged
        /// handler.
        /// </summary>
        public new void Show()
        {
            if ( !Visible )
            {
                base.Show( moDebuggerControl );
                comboBoxFindWhat.Focus();
                
                comboBoxFindWhat.Text = string.Empty;
            }
        }

        /// <summary>
        /// Marked obsolete with error set, so a call to this overload on a FindDialog does not
        /// compile.
        /// </summary>
        [Obsolete("Do not use this Show( IWin32Window owner ) use Show() instead!", true)]
        public new void Show( IWin32Window owner )
        {
            base.Show( owner );
        }
        #endregion

        #region event handlers
        private void comboBoxFindWhat_TextChanged( object sender, EventArgs e )
        {
            moFindReplaceOptions.FindText = comboBoxFindWhat.Text;
        }

        private void checkBoxMatchCase_CheckedChanged( object sender, EventArgs e )
        {
            moFindReplaceOptions.MatchCase = checkBoxMatchCase.Checked;
        }

        private void checkBoxMatchWholeWord_CheckedChanged( object sender, EventArgs e )
        {
            moFindReplaceOptions.MatchWholeWord = checkBoxMatchWholeWord.Checked;
        }

        private void checkBoxSearchUp_CheckedChanged( object sender, EventArgs e )
        {
            moFindReplaceOptions.SearchUp = checkBoxSearchUp.Checked;
        }

        /// <summary>
        /// Maps by position in the items the constructor added; -1, meaning no selection, falls to
        /// Normal.
        /// </summary>
        private void comboBoxMode_SelectedIndexChanged( object sender, System.EventArgs e )
        {
            switch ( comboBoxMode.SelectedIndex )
            {
                case 1: moFindReplaceOptions.SearchType = FindReplaceSearchType.RegularExpression; break;
                case 2: moFindReplaceOptions.SearchType = FindReplaceSearchType.Wildcard; break;
                default: moFindReplaceOptions.SearchType = FindReplaceSearchType.Normal; break;
            }
        }

        private void buttonFindWhat_Click( object sender, EventArgs e )
        {
            // Null or empty find text does nothing: no history change and no search.
            if ( string.IsNullOrEmpty( moFindReplaceOptions.FindText ) )
            {
                return;
            }
            //is it a new phrase?
            if ( moFindReplaceOptions.Modified )
            {
                // Removing before inserting at the front moves a known phrase to the top instead
                // of duplicating it; for example, history [b, a] searched with "a" becomes [a, b].
                moUsedFindWhatPhrases.Remove( moFindReplaceOptions.FindText );
                moUsedFindWhatPhrases.Insert( 0, moFindReplaceOptions.FindText );
                // Selecting the new top entry keeps the combo text equal to the searched phrase,
                // and SelectAll highlights it.
                comboBoxFindWhat.SelectedIndex = 0;
                comboBoxFindWhat.SelectAll();
            }

            LookInComboBoxItem.LookInType lookInType = GetSelectedLookInType();

            // Dispatches on the look-in choice; any other value does nothing.
            if (lookInType == LookInComboBoxItem.LookInType.CurrentDocument)
            {
                FindOnlyInCurrentEditor();
            }
            else if (lookInType == LookInComboBoxItem.LookInType.AllOpenDocuments)
            {
                FindInAllOpenDocuments();
            }
        }

        /// <summary>
        /// Find only in current editor.
        /// </summary>
        private void FindOnlyInCurrentEditor()
        {
            // Having no current editor is reported as not found.
            SyntaxEditor oSyntaxEditor = moDebuggerControl.GetCurrentEditor();
            if (oSyntaxEditor == null)
            {
                HandleSuppressableDialog(ref mbShowNotFoundDialogAgain,
                                             Resources.FindTextNotFound,
                                             RectangleToScreen(ClientRectangle));
                return;
            }

            Trace.TraceInformation(moFindReplaceOptions.FindText);

            // The flags on the result set decide which message, if any, follows.
            FindReplaceResultSet oFindReplaceResultSet = oSyntaxEditor.SelectedView.FindReplace.Find(moFindReplaceOptions);
            // check for passing the end of the document - if this happened, repeat at the document start
            if (oFindReplaceResultSet.PastSearchStartOffset)
            {
                // When the search wrapped past where it started, Find runs a second time with the
                // same options; its result is discarded and the starting-point message follows.
                oSyntaxEditor.SelectedView.FindReplace.Find(moFindReplaceOptions);

                HandleSuppressableDialog(ref mbShowStartingPointReachedDialogAgain,
                                             Resources.FindReachedStartingPoint,
                                             RectangleToScreen(ClientRectangle));
            }
            // check for empty set
            if (!oFindReplaceResultSet.PastSearchStartOffset && oFindReplaceResultSet.Count == 0)
            {
                // Not found is reported only when the search did not wrap and matched nothing; a
                // wrapped search goes on to the end-of-document check.
                HandleSuppressableDialog(ref mbShowNotFoundDialogAgain,
                                             Resources.FindTextNotFound,
                                             RectangleToScreen(ClientRectangle));
                return;
            }
            if (oFindReplaceResultSet.PastDocumentEnd)
            {
                // This check runs last, so the end-of-document message can follow a match or a
                // wrap.
                HandleSuppressableDialog(ref mbShowEndOfDocumentReachedDialogAgain,
                                             Resources.FindEndOfDocumentReached,
                                             RectangleToScreen(ClientRectangle));
            }
        }

        /// <summary>
        /// Search will be in all open documents.
        /// </summary>
        private void FindInAllOpenDocuments()
        {
            // The selected tab is both where the search begins and the stop point for the
            // wrap-around; an index of -1 means no tab is selected.
            int iStartTabIndex = moDebuggerControl.TabControl.SelectedIndex;
            int iNextTabIndex = iStartTabIndex;

            SyntaxEditor oSyntaxEditor = null;
            FindReplaceResultSet oFindReplaceResultSet = null;

            bool bIsNotFound = true;
            bool bStopSearch = false;

            if(iNextTabIndex == -1)
            {
                HandleSuppressableDialog(ref mbShowNotFoundDialogAgain,
                                             Resources.FindTextNotFound,
                                             RectangleToScreen(ClientRectangle));
                return;
            }

            Trace.TraceInformation(moFindReplaceOptions.FindText);

            do
            {
                // A tab with no editor ends the search with no message.
                oSyntaxEditor = moDebuggerControl.GetEditorForTab(moDebuggerControl.TabControl.TabPages[iNextTabIndex]);

                if (oSyntaxEditor == null)
                {
                    return;
                }

                oFindReplaceResultSet = oSyntaxEditor.SelectedView.FindReplace.Find(moFindReplaceOptions);

                if (oFindReplaceResultSet.Count > 0)
                {
                    // On a match the tab is brought to the front if needed, and clearing
                    // bIsNotFound ends the loop.
                    if (moDebuggerControl.TabControl.SelectedIndex != iNextTabIndex)
                        moDebuggerControl.TabControl.SelectedIndex = iNextTabIndex;

                    bIsNotFound = false;
        
                }

                // stop search, if all open documents have been searched
                // if stop flag is already true and the not found flag is true, than break the loop
                if(bStopSearch)
                {
                    // The stop flag is set one pass earlier, when the next index wrapped back to
                    // the start, so the starting tab is searched a second time before giving up.
                    // For example, with three tabs, starting at 1 and searching down, the order is
                    // 1, 2, 0, 1, then break.
                    if(bIsNotFound)
                    {
                        break;
                    }
                }

                // The index moves on only when the search wrapped past its start or reached the
                // document end without a match; otherwise the same tab is searched again on the
                // next pass.
                if (oFindReplaceResultSet.PastSearchStartOffset)
                {
                    //is the document end reached?
                    iNextTabIndex = NextTabIndex(iNextTabIndex, oSyntaxEditor);

                    // if the index of the next tab is the same as the starting index, don't stop
                    // if the result is found for the other tab
                    if (iNextTabIndex == iStartTabIndex)
                    {
                        // stop the search, because there are no open document left
                        bStopSearch = true;
                    }
                }
                else if (oFindReplaceResultSet.PastDocumentEnd && oFindReplaceResultSet.Count == 0)
                {
                    iNextTabIndex = NextTabIndex(iNextTabIndex, oSyntaxEditor);

                    // if the index of the next tab is the same as the starting index, don't stop
                    // if the result is found for the other tab
                    if (iNextTabIndex == iStartTabIndex)
                    {
                        // stop the search, because there are no open document
                        bStopSearch = true;
                    }
                }

            } while (bIsNotFound);


            // Reached only after the loop broke with no match in any tab.
            if (bIsNotFound)
            {
                HandleSuppressableDialog(ref mbShowNotFoundDialogAgain,
                                             Resources.FindTextNotFound,
                                             RectangleToScreen(ClientRectangle));
                return;
            }

        }

        /// <summary>
        /// Calculate the index of the next tab.
        /// </summary>
        /// <param name="currentTabIndex">the index of the current tab</param>
        /// <param name="syntaxEditor">the SyntaxEditor to process</param>
        /// <returns>the index of the next tab</returns>
        private int NextTabIndex(int currentTabIndex, SyntaxEditor syntaxEditor)
        {
            // Tabs wrap around: with three tabs, going down from 2 gives 0 and going up from 0
            // gives 2.
            int iNextTabIndex = currentTabIndex;
            if (moFindReplaceOptions.SearchUp)
            {
                // the tab is not empty. We need to add 1, because the last
                // line is only the end line of the doument
                if (syntaxEditor.SelectedView.DisplayLines.Count > 0)
                    syntaxEditor.SelectedView.GoToLine(syntaxEditor.SelectedView.DisplayLines.Count - 1);

                // the current tab is the first in the list -> skip to the last one
                if (iNextTabIndex == 0)
                    iNextTabIndex = moDebuggerControl.TabControl.TabCount - 1;
                else
                    iNextTabIndex--;
            }
            else
            {
                // the tab is not empty
                if (syntaxEditor.SelectedView.DisplayLines.Count > 0)
                    syntaxEditor.SelectedView.GoToLine(0);

                // the current tab is the end tab in the list -> skip to the first one
                if (iNextTabIndex == moDebuggerControl.TabControl.TabCount - 1)
                    iNextTabIndex = 0;
                else
                    iNextTabIndex++;
            }

            return iNextTabIndex;
        }
        /// <summary>
        /// KeyPreview is set in the designer, so Escape reaches the form and closes it even when a
        /// child control has the focus.
        /// </summary>
        private void FindDialog_KeyDown( object sender, KeyEventArgs e )
        {
            switch ( e.KeyCode )
            {
                case Keys.Escape:
                {
                    Close();
                    e.Handled = true;
                } break;
            }
        }

        /// <summary>
        /// The base result is computed first and then rewritten. The top and bottom edges act as
        /// the caption, so dragging them moves the window instead of resizing it, and the corners
        /// resize only horizontally.
        /// </summary>
        protected override void WndProc( ref Message m )
        {
            base.WndProc( ref m );

            // revert change made by WM_NCHITTEST to
            // make resizing of borderless window possible
            if ( m.Msg == 0x0084 )
            {
                HitTest htValue = ( HitTest )m.Result.ToInt32();
                if ( htValue == HitTest.Top || htValue == HitTest.Bottom )
                {
                    m.Result = ( IntPtr )HitTest.Caption;
                }
                if ( htValue == HitTest.TopLeft || htValue == HitTest.BottomLeft )
                {
                    m.Result = ( IntPtr )HitTest.Left;
                }
                if ( htValue == HitTest.TopRight || htValue == HitTest.BottomRight )
                {
                    m.Result = ( IntPtr )HitTest.Right;
                }
            }
        }

        private void FindDialog_Load( object sender, EventArgs e )
        {
            // Setting index 0 fires comboBoxMode_SelectedIndexChanged, so the options start as a
            // normal search.
            comboBoxMode.SelectedIndex = 0;

            if ( moDebuggerControl != null )
            {
                Rectangle rcFind = moDebuggerControl.Model.FindWindowRect;
                // An X and Y of -1 means no saved position. A saved rectangle that is not wholly
                // inside some screen's working area is also ignored, and the dialog is centered
                // instead.
                if ( ( ( rcFind.X == -1 ) && ( rcFind.Y == -1 ) ) || !Screen.AllScreens.Any( screen => screen.WorkingArea.Contains( rcFind ) ) )
                {
                    //Center Location on DebuggerControl
                    Rectangle rcOwner = moDebuggerControl.RectangleToScreen( moDebuggerControl.ClientRectangle );
                    // Example: an owner at (100, 100) sized 800 by 600 and a 400 by 200 dialog
                    // give (100 + 400 - 200, 100 + 300 - 100) = (300, 300).
                    Location = new Point( rcOwner.X + rcOwner.Width / 2 - Width / 2, rcOwner.Y + rcOwner.Height / 2 - Height / 2 );
                }
                else
                {
                    Location = new Point( rcFind.X, rcFind.Y );
                }

                // The size is restored separately; -1 in either the width or the height keeps the
                // designer size.
                if ( ( rcFind.Width != -1 ) && ( rcFind.Height != -1 ) )
                {
                    Size = new Size( rcFind.Width, rcFind.Height );
                }
                // Selects the look-in item whose Value matches the stored LookInType, through the
                // ValueMember binding.
                mCobLookIn.SelectedValue = moDebuggerControl.Model.FindWindowLookInType;
            }
        }

        private void FindDialog_FormClosed( object sender, FormClosedEventArgs e )
        {
            if ( moDebuggerControl != null )
            {
                // Calls the debugger control's UpdateFindDialogPersistance each time the dialog
                // closes.
                moDebuggerControl.UpdateFindDialogPersistance();
            }
        }
        #endregion

        #region enum types
        /// <summary>
        /// Standard Win32 WM_NCHITTEST return codes used by WndProc; the numbers must match the
        /// Win32 values.
        /// </summary>
        private enum HitTest
        {
            Caption = 2,
            Left = 10,
            Right = 11,
            Top = 12,
            TopLeft = 13,
            TopRight = 14,
            Bottom = 15,
            BottomLeft = 16,
            BottomRight = 17
        }
        #endregion

        #region protected methods
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region private methods

        #region Dialog
        /// <summary>
        /// Takes the flag by reference so the caller's static field is updated; once the flag is
        /// false, that message is not shown again.
        /// </summary>
        private void HandleSuppressableDialog( ref bool bToSet, string oText, Rectangle findDialogRectangle )
        {
            // Should suppressable dialog still be shown - if not don't bother
            if( bToSet )
                bToSet = ShowSuppressableDialog( oText, findDialogRectangle );
        }

        /// <summary>
        /// Shows the message modally over this dialog and returns false if the user ticked the
        /// do-not-show-again box.
        /// </summary>
        private bool ShowSuppressableDialog( string oText, Rectangle findDialogRectangle )
        {
            SuppressableDialog oDialog = new SuppressableDialog( oText, findDialogRectangle );
            oDialog.ShowDialog( this );
            return oDialog.ShowDialogAgain;
        }
        #endregion
        #endregion
    }
}
