/*
 * A text box with a browse button and an optional field-code menu button that edits a file or
 * folder path. While unfocused it shows a width-shortened path with the full path as its tooltip,
 * and on focus it swaps in the full text. Path holds the committed value: edits in the box are
 * copied into it only while the full text is shown, via UpdateFullPath on Leave, Validating and
 * field-code insertion, and every change raises PathChanged. The flags mFullPathShown and
 * mAlreadyFocused, plus a saved selection, let focus move between the box and the field-code
 * button without losing the caret. A provider passed to SetNativeFieldCodeProvider fills the
 * field-code menu; clicking an item runs a registered producer delegate or pastes the code, and
 * the browse button raises BrowseButtonClicked and, unless ClientBrowseDialog is set, opens a file
 * or folder dialog seeded from the nearest existing directory.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;

namespace Vector.Common.Forms
{
    /// <summary>
    /// Path edit class that adds functionality to shorten the displayed path if not active.
    /// If PathEdit gets focused the complete path is displayed at once.
    /// </summary>
    [Designer(typeof(PathEditDesigner))]
    public class PathEdit : UserControl
    {
        /// <summary>
        /// Designer for PathEdit: limits resizing to width, adds snap lines at the inner buttons
        /// and text box, and greys out dialog properties that the current BrowseButtonEnabled and
        /// BrowseFolder values make meaningless.
        /// </summary>
        internal class PathEditDesigner : ControlDesigner
        {
            #region ControlDesigner

            public override SelectionRules SelectionRules
            {
                get
                {
                    // Adds all sizing directions to the base rules, then masks out top and bottom,
                    // so in the designer the control can only be stretched horizontally while its
                    // height stays as laid out.
                    return (base.SelectionRules | SelectionRules.AllSizeable) & (~(SelectionRules.TopSizeable | SelectionRules.BottomSizeable));
                }
            }

            public override IList SnapLines
            {
                get
                {
                    // Extra alignment lines go at both edges of the browse button, the right edge
                    // of the text box and the right edge of the field-code button; that last one
                    // is typed Left so other controls' left edges snap to it. Nothing is added
                    // when the base list is null.
                    IList snapLines = base.SnapLines;

                    PathEdit pathEdit = this.Component as PathEdit;
                    if (pathEdit != null && snapLines != null)
                    {
                        snapLines.Add(new SnapLine(SnapLineType.Left, pathEdit.mBrowseButton.Left));
                        snapLines.Add(new SnapLine(SnapLineType.Right, pathEdit.mBrowseButton.Right));
                        snapLines.Add(new SnapLine(SnapLineType.Right, pathEdit.mTextBox.Right));
                        snapLines.Add(new SnapLine(SnapLineType.Left, pathEdit.mFieldCodeButton.Right));
                    }
                    return snapLines;
                }
            }

            protected override void PostFilterProperties(IDictionary properties)
            {
                base.PostFilterProperties(properties);

                PathEdit pathEdit = this.Component as PathEdit;
                if (pathEdit != null)
                {
                    // Read-only flags follow the two properties that decide which dialog opens.
                    // With the browse button hidden, every dialog setting is locked; with it shown
                    // and BrowseFolder true, the file-only settings lock and ShowNewFolderButton
                    // unlocks. RefreshProperties.All on those two properties makes the grid re-run
                    // this filter when they change.
                    SetReadOnlyAttribute("Filter", !pathEdit.BrowseButtonEnabled || pathEdit.BrowseFolder, properties);
                    SetReadOnlyAttribute("DefaultExtension", !pathEdit.BrowseButtonEnabled || pathEdit.BrowseFolder, properties);
                    SetReadOnlyAttribute("InitialDirectory", !pathEdit.BrowseButtonEnabled, properties);
                    SetReadOnlyAttribute("CheckFileExists", !pathEdit.BrowseButtonEnabled || pathEdit.BrowseFolder, properties);
                    SetReadOnlyAttribute("BrowseFolder", !pathEdit.BrowseButtonEnabled, properties);
                    SetReadOnlyAttribute("ClientBrowseDialog", !pathEdit.BrowseButtonEnabled, properties);
                    SetReadOnlyAttribute("ShowNewFolderButton", !pathEdit.BrowseButtonEnabled || !pathEdit.BrowseFolder, properties);
                }
            }

            /// <summary>
            /// Replaces the named descriptor with a copy carrying a ReadOnlyAttribute. It returns
            /// right after changing the dictionary, since continuing the foreach over Values after
            /// Remove and the indexer would make the enumerator throw. An unknown name leaves the
            /// dictionary untouched.
            /// </summary>
            private void SetReadOnlyAttribute(string propertyName, bool readOnly, IDictionary properties)
            {
                foreach (PropertyDescriptor descriptor in properties.Values)
                {
                    if (descriptor.Name == propertyName)
                    {
                        properties.Remove(propertyName);
                        properties[propertyName] = TypeDescriptor.CreateProperty(descriptor.ComponentType, descriptor, new ReadOnlyAttribute(readOnly));
                        return;
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// True while the text box holds the full path, false while it holds the shortened one.
        /// Saving the selection and copying the box text back into Path both depend on it, since
        /// the offsets and text of the shortened form do not match Path.
        /// </summary>
        private bool mFullPathShown;
        /// <summary>
        /// Set once the current focus visit has had its initial selection (select-all on keyboard
        /// entry or first click, or a placed caret). It keeps GotFocus and MouseUp from selecting
        /// all again and is cleared on Leave.
        /// </summary>
        private bool mAlreadyFocused;
       
        /// <summary>
        /// The committed path; the Path setter ignores null, so it stays non-null.
        /// </summary>
        private string mFullPath = "";
        private string mFilter = "All files (*.*)|*.*";
        private string mDefaultExtension = "*.*";
        private string mInitialDirectory = "";
        private bool mCheckFileExists;
        private bool mBrowseFolder;
        private bool mNewFolderAllowed = true;
        private bool mClientBrowseDialog;
        private INativeFieldCodeProvider mFieldCodeProvider;
        /// <summary>
        /// Maps each menu description from the provider to the field code that is pasted when that
        /// item is clicked.
        /// </summary>
        private readonly Dictionary<string, string> mInternalFieldCodeDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Maps menu descriptions to producer delegates; on a click these take precedence over the
        /// internal dictionary for the same description.
        /// </summary>
        private readonly Dictionary<string, fieldCodeProducerDelegate> mExternalFieldCodeProducerDictionary = new Dictionary<string, fieldCodeProducerDelegate>();

        /// <summary>
        /// Selection remembered from the full-path text so it can be restored after focus returns
        /// or the field-code button is used; the start and length only count while this flag is
        /// true.
        /// </summary>
        private bool mIsSavedSelectionInitialized;
        private int mSavedSelectionStart;
        private int mSavedSelectionLength;

        /// <summary>
        /// Producers take no arguments and return nothing, so a producer that wants to change the
        /// path must call back, for example AddFieldCodeToPath, or SetFocusToPath when it adds
        /// nothing.
        /// </summary>
        public delegate void fieldCodeProducerDelegate();

        #region constructors and setup

        public PathEdit()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // GotFocus is wired here rather than in InitializeComponent; it does the select-all or
            // selection restore after Enter has already put the full path into the box.
            mTextBox.GotFocus += new EventHandler(mTextBox_GotFocus);
            mMargin = mBrowseButton.Location.X - mTextBox.Size.Width;

            // Hidden at start, matching the false default of FieldCodeMenuButtonEnabled.
            mFieldCodeButton.Visible = false;
        }

        #endregion

        #region getter/setter

        /// <summary>
        /// Raised by the Path setter after each change, including text committed from the box on
        /// Leave or Validating and paths chosen in the browse dialogs.
        /// </summary>
        [Browsable(true)]
        [Category("Property Changed")]
        [Description("Occurs when the Path property has changed. This happens if the user has selected a new file by using the Browse Dialog or if the Path has changed manually (e.g. Paste) and the control has lost input focus.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public event EventHandler PathChanged;

        [Browsable(true)]
        [Category("Data")]
        [Description("The full path to be displayed. The displayed path is shortened depending on the control size.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Path
        {
            get { return mFullPath; }
            set
            {
                // Null and an unchanged value are ignored, so PathChanged fires only on real
                // changes.
                if ((value != null) && (!mFullPath.Equals(value)))
                {
                    // When the box already shows this exact text, the change came from the box
                    // itself through UpdateFullPath, so the saved caret still fits and is kept.
                    // Otherwise the text is new and the old offsets are dropped. Example: pasting
                    // a field code commits the box text here, and the caret saved just before
                    // survives.
                    if (!mTextBox.Text.Equals(value))
                    {
                        ResetSelectionState();
                    }
                    mFullPath = value;

                    // Redisplays in whichever form is currently shown, so the box is refreshed
                    // with the new path.
                    if (mFullPathShown)
                    {
                        DisplayFullPath();
                    }
                    else
                    {
                        DisplayShortenPath();
                    }
                    OnPathChanged(new EventArgs());
                }
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("The displayed text. Note that this text might be the shortened path. You should use the Path property to get the full path. It is not possible to set the Text.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            // Returns what the box shows, which can be the shortened form; the setter discards any
            // value, so Text cannot change the path.
            get { return mTextBox.Text; }
            set { }
        }

        [Browsable(true)]
        [Category("Behavior")]
        [Description("Indicates whether the path in the path control can be changed or not.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                return this.mTextBox.ReadOnly;
            }
            set
            {
                this.mTextBox.ReadOnly = value;
            }
        }

        [Browsable(true)]
        [Category("Behavior")]
        [Description("Indicates whether the browse button is displayed or not.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(true)]
        public bool BrowseButtonEnabled
        {
            get { return mBrowseButton.Visible; }
            set
            {
                if (value != this.BrowseButtonEnabled)
                {
                    mBrowseButton.Visible = value;
                }
            }
        }

        [Browsable(true)]
        [Category("Behavior")]
        [Description("Indicates whether the field codes button is displayed.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
        public bool FieldCodeMenuButtonEnabled
        {
            get { return mFieldCodeButton.Visible; }
            set
            {
                if (value != this.FieldCodeMenuButtonEnabled)
                {
                    mFieldCodeButton.Visible = value;
                }
            }
        }

        /// <summary>
        /// Raised before the built-in dialog opens, so a handler runs first even when
        /// ClientBrowseDialog is false.
        /// </summary>
        [Browsable(true)]
        [Category("Action")]
        [Description("Occurs when the browse button is clicked. Handle this event to show file/folder dialog.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public event EventHandler BrowseButtonClicked;

        [Browsable(true)]
        [Category("Behavior")]
        [Description("The file filters to display in the dialog box. Default (not localized) is 'All files (*.*)|*.*'.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        [DefaultValue("All files (*.*)|*.*")]
        public string Filter
        {
            get { return mFilter; }
            set { mFilter = value; }
        }

        [Browsable(true)]
        [Category("Behavior")]
        [Description("The default file name extension. Default is '*.*'.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("*.*")]
        public string DefaultExtension
        {
            get { return mDefaultExtension; }
            set { mDefaultExtension = value; }
        }

        [Browsable(true)]
        [Category("Data")]
        [Description("The initial directory to use in the dialog box. Only relevant if Path is empty. If this property is empty Application (e.g. CANoe) will determine an appropriate default directory.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        public string InitialDirectory
        {
            get { return mInitialDirectory; }
            set { mInitialDirectory = value; }
        }

        [Browsable(true)]
        [Category("Behavior")]
        [Description("Indicates whether a warning appears when the user specifies a file that does not exist.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
        public bool CheckFileExists
        {
            get { return mCheckFileExists; }
            set { mCheckFileExists = value; }
        }

        [Browsable(true)]
        [Category("Behavior")]
        [Description("Indicates whether the Vector specific OpenFile dialog is opened on browse button click (default) or the Vector specific FolderBrowser dialog.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(false)]
        public bool BrowseFolder
        {
            get { return mBrowseFolder; }
            set { mBrowseFolder = value; }
        }

        [Browsable(true)]
        [Category("Behavior")]
        [Description("Gets or sets a value indicating whether the New Folder button appears in the folder browser dialog box. The default value is true.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(true)]
        public bool ShowNewFolderButton
        {
            get { return mNewFolderAllowed; }
            set { mNewFolderAllowed = value; }
        }

        [Browsable(true)]
        [Category("Behavior")]
        [Description("Indicates whether the client wants to display its own BrowseDialog. If True the Vector specific OpenFile dialog is not opened on browse button click. The client is responsible to  handle the BrowseButtonClicked event.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
        public bool ClientBrowseDialog
        {
            get { return mClientBrowseDialog; }
            set { mClientBrowseDialog = value; }
        }

        /// <summary>
        /// Sets a provider to have access to framework specific field codes and validation.
        /// </summary>
        /// <param name="provider">INativeFieldCodeProvider</param>
        [Description("Set the field code provider which connects the field code button to the Application (e.g. CANoe) field code framework")]
        [DefaultValue(null)]
        public void SetNativeFieldCodeProvider(INativeFieldCodeProvider provider)
        {
            // Replacing a provider first clears both code dictionaries and detaches the menu. This
            // also drops producers added with AddProducerDelegateForFieldCodeDescription, so they
            // must be registered again after a provider is set.
            if (mFieldCodeProvider != null)
            {
                mInternalFieldCodeDictionary.Clear();
                mExternalFieldCodeProducerDictionary.Clear();
                ClearFieldCodesContextMenu();
                mFieldCodeProvider = null;
            }

            // A null provider leaves the control without a field-code menu.
            if (provider != null)
            {
                mFieldCodeProvider = provider;
                FillFieldCodesContextMenu();
            }
        }

        /// <summary>
        /// Add a delegate to the producer list and a descriptions to the FieldCodeMenu.
        /// </summary>
        /// <param name="value">fieldCodeProducerDelegate</param>
        /// <param name="description">An item which is shown in the fieldCodeButton menu</param>
        [Description("Add a custom field code producer for a given description")]
        public void AddProducerDelegateForFieldCodeDescription(fieldCodeProducerDelegate value, string description)
        {
            // Uses Dictionary.Add, so a description that is already registered throws
            // ArgumentException. The delegate is only reachable when a menu item with the same
            // text exists, and menu items come only from the provider.
            if (value != null && !string.IsNullOrEmpty(description))
            {
                mExternalFieldCodeProducerDictionary.Add(description, value);
            }
        }

        /// <summary>
        /// Remove the delegate for the given description from the producer list.
        /// </summary>
        /// <param name="description">An item which is shown in the fieldCodeButton menu that should be removed</param>
        [Description("Remove the field code producer for a given description")]
        public void RemoveProducerDelegateForFieldCodeDescription(string description)
        {
            if (!string.IsNullOrEmpty(description))
            {
                mExternalFieldCodeProducerDictionary.Remove(description);
            }
        }

        /// <summary>
        /// Invokes the Paste function of TextBox. The current path is not considered.
        /// Inserts the given fieldCode as zero lengh strings with the current caret positon. 
        /// </summary>
        /// <param name="fieldCode">A valid field code.</param>
        [Description("Paste a field code at the current path selection")]
        public void AddFieldCodeToPath(string fieldCode)
        {
            // Shows the full path, puts the caret at the saved selection or at the end, and marks
            // the box as focused so GotFocus does not select all.
            PrepareFocusToPath();

            if (!string.IsNullOrEmpty(fieldCode))
            {
                // Paste replaces the current selection. Example: with full text C:\logs\run.blf
                // and the caret at 8, pasting {X} gives C:\logs\{X}run.blf with the caret at 11;
                // that caret is then saved and the text committed to Path.
                mTextBox.Paste(fieldCode);

                SaveSelectionState();
                UpdateFullPath();
            }
            // GotFocus then restores the saved selection, because mAlreadyFocused is set.
            mTextBox.Focus();
        }

        /// <summary>
        /// Validate the current path. If field code are used the path will be updated with
        /// the expanded string and FieldCodeValidationResults will be filled with the result.
        /// </summary>
        /// <returns>FieldCodeValidationResults</returns>
        [Description("Validate the current path and create an example string")]
        public FieldCodeValidationResults ValidateAndCreateExampleFromPath()
        {
            FieldCodeValidationResults vaildationResults = null;
            // Returns null without a provider or when the provider returns null. The path is
            // replaced only by a non-empty RawString, and menu items named in
            // FieldCodeDescriptionsToDisable are disabled after all others are re-enabled.
            if (mFieldCodeProvider != null)
            {
                vaildationResults = mFieldCodeProvider.ValidateAndResolveFieldCodesInString(this.Path);
                if (vaildationResults != null && !string.IsNullOrEmpty(vaildationResults.RawString))
                {
                    this.Path = vaildationResults.RawString;
                }
                if (vaildationResults != null)
                {
                    EnableAllAvailableFieldCodes();
                    DisableCurrentlyNotAvailableFieldCodes(vaildationResults.FieldCodeDescriptionsToDisable);
                }
            }

            return vaildationResults;
        }

        /// <summary>
        /// Select the end of the path
        /// </summary>
        [Description("Select the end of the text after the dialog is shown (only works with focus)")]
        public void ForceSelectionToEndOfPath()
        {
            // The caret goes to the end. Setting mAlreadyFocused stops the next GotFocus from
            // selecting all, and clearing the saved selection keeps an old one from overriding the
            // end position.
            mTextBox.Select(mTextBox.Text.Length, 0);
            mAlreadyFocused = true;
            ResetSelectionState();
        }

        /// <summary>
        /// Sets the focus to the testfield.
        /// Selecting the last seclection or the end of the path.
        /// Helpfor the dialog e.g. to handle cases if the producer delegat
        /// does not return any field codes.
        /// </summary>
        [Description("Sets the focus to the test field. Selecting the last selection or the end of the path. Helper if producer delegate does not return any field codes.")]
        public void SetFocusToPath()
        {
            // Same caret placement as AddFieldCodeToPath, without pasting anything.
            PrepareFocusToPath();
            mTextBox.Focus();
        }

        #endregion

        #region eventhandler overrides
        
        /// <summary>
        /// Invoked when the control is created. Shorten the path.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // DisplayShortenPath does nothing until the control is created, so the first shortened
            // display happens here.
            DisplayShortenPath();
        }

        private void mTextBox_Enter(object sender, EventArgs e)
        {
            // Enter comes before GotFocus, so the full text is in place by the time GotFocus
            // selects or restores a range.
            DisplayFullPath();
        }

        private void mTextBox_GotFocus(object sender, EventArgs e)
        {
            if (Control.MouseButtons == MouseButtons.None && !mAlreadyFocused)
            {
                // Focus did not come from a mouse click (e.g. Tab), so select the whole text here.
                // A mouse click is handled in MouseUp.
                mTextBox.Select(0, mTextBox.Text.Length);
                mAlreadyFocused = true;
                ResetSelectionState();
            }
            else if (mAlreadyFocused)
            {
                // This is special: We saved a selection before. As long as we're not shown the full path
                // we want the saved selection to be applied after GotFocus superfluously reset the selection.
                ApplySelectionState();
            }
        }
        
        private void mTextBox_Leave(object sender, EventArgs e)
        {
            // Order matters: the selection is saved and the text committed while the full path is
            // still shown. DisplayShortenPath then clears mFullPathShown, after which neither step
            // would act.
            mAlreadyFocused = false;
            SaveSelectionState();
            UpdateFullPath();
            DisplayShortenPath();
        }

        /// <summary>
        /// Selects the whole text with a mouse click if no text is already selected.
        /// </summary>
        private void mTextBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Selects all on the first click of a focus visit, unless the click dragged out a
            // selection.
            if (!mAlreadyFocused && mTextBox.SelectionLength == 0)
            {
                mAlreadyFocused = true;
                mTextBox.Select(0, mTextBox.Text.Length);
            }
        }

        private void mBrowseButton_Click(object sender, EventArgs e)
        {
            OnBrowseButtonClicked(e);
        }

        private void mTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Commits typed text before the control's own Validating handlers see it; once Leave
            // has shown the shortened path, this does nothing. The same CancelEventArgs is passed
            // on, so a handler that sets Cancel keeps focus in the box.
            UpdateFullPath();
            OnValidating(e);
        }

        private void mTextBox_Validated(object sender, EventArgs e)
        {
            OnValidated(e);
        }

        private void mTextBox_SizeChanged(object sender, EventArgs e)
        {
            // While focused, the box shows the full path, which needs no re-shortening.
            if (!mTextBox.ContainsFocus)
            {
                DisplayShortenPath();
            }
        }

        private void FieldCodesMenuStrip_Click(object sender, ToolStripItemClickedEventArgs e)
        {
            // The item's text is the lookup key. Group headers added from dictionary names match
            // neither dictionary, so clicking them does nothing.
            string description = e.ClickedItem.ToString();
            if (!string.IsNullOrEmpty(description))
            {
                if (mExternalFieldCodeProducerDictionary.ContainsKey(description))
                {
                    mExternalFieldCodeProducerDictionary[description]();
                }
                else if (mInternalFieldCodeDictionary.ContainsKey(description))
                {
                    AddFieldCodeToPath(mInternalFieldCodeDictionary[description]);
                }
            }
        }

        /// <summary>
        /// Handles the Leave Event of mFieldCodeButton.
        /// Hide mTextBox selection and save current selection state.
        /// </summary>
        /// <param name="sender">object (Button)</param>
        /// <param name="e">Event arguments</param>
        private void mFieldCodeButton_Leave(object sender, EventArgs e)
        {
            // Mirrors mTextBox_Leave: the selection is saved and the text committed while the full
            // path is shown, then the path is shortened. HideSelection is turned back on so the
            // box hides its selection when not focused.
            mTextBox.HideSelection = true;
            SaveSelectionState();
            UpdateFullPath();
            DisplayShortenPath();
        }

        /// <summary>
        /// Handles the Enter Event of mFieldCodeButton.
        /// Prepare the mTextBox, select the stored or default selection
        /// and store the current selection state.
        /// </summary>
        /// <param name="sender">object (Button)</param>
        /// <param name="e">Event arguments</param>
        private void mFieldCodeButton_Enter(object sender, EventArgs e)
        {
            // Shows the full path so the saved selection applies to the right text, and turns
            // HideSelection off so the user can see where a field code will go while the button
            // has focus. keepSelection leaves the saved state in place for the paste that follows.
            if (!mFullPathShown)
            {
                DisplayFullPath();
            }

            mTextBox.HideSelection = false;
            ApplySelectionState(keepSelection: true);
            mTextBox.ScrollToCaret();
            mTextBox.Refresh();
        }

        /// <summary>
        /// Handles the KeyEvent when the space key is pressed. Pass down key instead of space key.
        /// </summary>
        /// <param name="sender">object (Button)</param>
        /// <param name="e">Event arguments</param>
        private void mFieldCodeButton_KeyDown(object sender, KeyEventArgs e)
        {
            // Space is turned into a Down key press sent to the focused button; other keys go to
            // the PathEdit's own OnKeyDown.
            if (e.KeyCode.Equals(Keys.Space))
            {
                System.Windows.Forms.SendKeys.Send("{DOWN}");
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        #endregion

        #region methods

        protected virtual void OnBrowseButtonClicked(EventArgs e)
        {
            if (BrowseButtonClicked != null)
            {
                BrowseButtonClicked(this, e);
            }

            // With ClientBrowseDialog set, only the event runs; otherwise BrowseFolder picks the
            // folder or the file dialog.
            if (!mClientBrowseDialog)
            {
                if (mBrowseFolder)
                {
                    BrowseFolderDialog();
                }
                else
                {
                    BrowseFileDialog();
                }
            }
        }

        protected virtual void OnPathChanged(EventArgs e)
        {
            if (PathChanged != null)
            {
                PathChanged(this, e);
            }
        }

        private void SaveSelectionState()
        {
            // Only offsets into the full text are stored; while the shortened path is shown,
            // nothing is saved.
            if (mFullPathShown)
            {
                mIsSavedSelectionInitialized = true;
                mSavedSelectionStart = mTextBox.SelectionStart;
                mSavedSelectionLength = mTextBox.SelectionLength;
            }
        }

        private void ResetSelectionState()
        {
            mIsSavedSelectionInitialized = false;
            mSavedSelectionStart = 0;
            mSavedSelectionLength = 0;
        }

        private void ApplySelectionState(bool keepSelection = false)
        {
            // Restores only a selection saved from the full text; without keepSelection, it is
            // used once and then forgotten.
            if (mFullPathShown && mIsSavedSelectionInitialized)
            {
                if (!keepSelection)
                {
                    mIsSavedSelectionInitialized = false;
                }

                mTextBox.SelectionStart = mSavedSelectionStart;
                mTextBox.SelectionLength = mSavedSelectionLength;
            }
        }

        private void PrepareFocusToPath()
        {
            mAlreadyFocused = true;
            if (!mFullPathShown)
            {
                DisplayFullPath();
            }
            // Without a saved selection, the caret goes after the last character, for example at
            // 15 for a 15-character path.
            if (!mIsSavedSelectionInitialized)
            {
                // select the last element
                mTextBox.SelectionStart = mTextBox.Text.Length;
                mTextBox.SelectionLength = 0;
            }
            else
            {
                ApplySelectionState();
            }
        }
        
        /// <summary>
        /// Displays the full path.
        /// </summary>
        private void DisplayFullPath()
        {
            mTextBox.Text = this.Path;
            // The full text is visible, so the tooltip is cleared.
            mToolTip.SetToolTip(mTextBox, string.Empty);
            mFullPathShown = true;
        }

        private void UpdateFullPath()
        {
            // Only the full text may be copied into Path; the shortened form would overwrite it.
            if (mFullPathShown)
            {
                this.Path = mTextBox.Text;
            }
        }

        /// <summary>
        /// Displays the shortened path
        /// </summary>
        private void DisplayShortenPath()
        {
            // Skipped until the control is created; OnLoad makes the first call after that.
            if (!Created)
            {
                return;
            }

            // Empty paths, and any path in the designer, are shown unshortened; in every case that
            // gets past the Created check, the tooltip carries the full path.
            if (string.IsNullOrEmpty(Path) || this.DesignMode)
            {
                mTextBox.Text = Path;
            }
            else
            {
                mTextBox.SelectedText = string.Empty;
                mTextBox.SelectionStart = 0;
                mTextBox.Text = GetShortenedPath();
            }

            mToolTip.SetToolTip(mTextBox, Path);
            mFullPathShown = false;
        }

        private string GetShortenedPath()
        {
            try
            {
                // The width and font of the box bound the shortened text. Any exception is written
                // to debug output and yields an empty string, so the box then shows nothing.
                return PathUtil.GetShortenedPath(Path, mTextBox.Font, mTextBox.Width, false);
               
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.ToString());
            }

            return string.Empty;
        }

        private void BrowseFileDialog()
        {
            VectorOpenFileDialog openFileDialog = new VectorOpenFileDialog
            {
                DefaultExt = mDefaultExtension,
                Filter = mFilter,
                CheckFileExists = mCheckFileExists,
                FileName = this.Path
            };

            // With the field-code button visible, the path can hold field codes that are not real
            // folders, so the directory part is walked up to the nearest existing one and the file
            // name is appended.
            if (mFieldCodeButton.Visible)
            {
                string _path = string.Copy(Path);
                if (FindValidPathInPathWithFileName(ref _path))
                {
                    openFileDialog.FileName = _path;
                }
            }

            // Shown with Parent as owner; only OK changes Path.
            if (openFileDialog.ShowDialog(Parent) == DialogResult.OK)
            {
                this.Path = openFileDialog.FileName;
            }
        }

        private void BrowseFolderDialog()
        {
            // Starts at InitialDirectory. A non-empty Path replaces it when that path is a
            // directory, or, with the field-code button visible, when it has an existing ancestor.
            // Errors are logged and the dialog still opens.
            VectorFolderBrowserDialog folderBrowserDialog = new VectorFolderBrowserDialog
            {
                SelectedPath = mInitialDirectory
            };

            if (!string.IsNullOrEmpty(Path))
            {
                try
                {
                    if (!mFieldCodeButton.Visible)
                    {
                        if (System.IO.Directory.Exists(Path))
                        {
                            folderBrowserDialog.SelectedPath = Path;
                        }
                    }
                    else
                    {
                        string _path = string.Copy(Path);
                        if (FindValidPathInPath(ref _path))
                        {
                            folderBrowserDialog.SelectedPath = _path;
                        }
                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine(e.ToString());
                }
            }

            if (folderBrowserDialog.ShowDialog(Parent) == DialogResult.OK)
            {
                this.Path = folderBrowserDialog.SelectedPath;
            }            
        }

        /// <summary>
        /// Returns true when the directory part exists or is null (value unchanged), or when an
        /// existing ancestor is found (value rebuilt). Example: C:\logs\{X}\run.blf with only
        /// C:\logs present becomes C:\logs\run.blf. A bare file name has an empty directory part
        /// and returns false.
        /// </summary>
        private bool FindValidPathInPathWithFileName(ref string value)
        {
            bool found = false;
            try
            {
                string fileName = System.IO.Path.GetFileName(value);
                string dirName = System.IO.Path.GetDirectoryName(value);
                if (dirName != null && !System.IO.Directory.Exists(dirName))
                {
                    if (!string.IsNullOrEmpty(dirName) && FindValidPathInPath(ref dirName))
                    {
                        value = dirName + @"\" + fileName;
                        found = true;
                    }
                }
                else
                {
                    found = true;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.ToString());
            }
            return found;
        }

        /// <summary>
        /// Walks up parent by parent until a directory exists, stopping at the root, which is never
        /// itself checked. Example: D:\a\b with nothing present goes D:\a\b, D:\a, then D:\, and
        /// returns false with value left at D:\; callers use value only on true. Errors are logged
        /// and give false.
        /// </summary>
        private bool FindValidPathInPath(ref string value)
        {
            bool found = false;
            try
            {
                while (!value.Equals(System.IO.Path.GetPathRoot(value), System.StringComparison.OrdinalIgnoreCase))
                {
                    if (System.IO.Directory.Exists(value))
                    {
                        found = true;
                        break;
                    }
                    else
                    {
                        value = System.IO.Directory.GetParent(value).FullName;
                    }
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Debug.WriteLine(e.ToString());
            }
            return found;
        }

        private void FillFieldCodesContextMenu()
        {
            if (mFieldCodeProvider != null)
            {
                ContextMenuStrip fieldCodeContextMenu = new ContextMenuStrip();
                // Builds a fresh menu on each call. Each non-empty dictionary name becomes a group
                // header, followed by its codes.
                foreach (FieldCodeDictionary fieldCodeDictionary in mFieldCodeProvider.GetFieldCodeDictionaryList())
                {
                    if (!string.IsNullOrEmpty(fieldCodeDictionary.DictionaryName))
                    {
                        fieldCodeContextMenu.Items.Add(new ToolStripGroupMenuItem(fieldCodeDictionary.DictionaryName));                
                    }
                    foreach (DescriptionFieldCodePair fieldCodePair in fieldCodeDictionary.AvailableFieldCodes)
                    {
                        try
                        {
                            // Dictionary.Add runs before the menu Add, so a duplicate description
                            // throws, is logged and gets no second menu item; the first code for
                            // that description stays.
                            mInternalFieldCodeDictionary.Add(fieldCodePair.Description, fieldCodePair.FieldCode);
                            fieldCodeContextMenu.Items.Add(fieldCodePair.Description);
                        }
                        catch (ArgumentException e)
                        {
                            System.Diagnostics.Debug.WriteLine(e.ToString());
                        }
                    }
                }
                fieldCodeContextMenu.ItemClicked += new ToolStripItemClickedEventHandler(FieldCodesMenuStrip_Click);
                // Assigning the menu makes it reachable from the button;
                // ClearFieldCodesContextMenu detaches it again.
                mFieldCodeButton.ContextMenuStrip = fieldCodeContextMenu;
            }
        }

        private void ClearFieldCodesContextMenu()
        {
            if (mFieldCodeButton != null)
            {
                this.mFieldCodeButton.ContextMenuStrip = null;
            }
        }

        private void EnableAllAvailableFieldCodes()
        {
            // Re-enables every menu item so items disabled by an earlier validation come back.
            foreach (ToolStripMenuItem itemToEnable in mFieldCodeButton.ContextMenuStrip.Items)
            {
                itemToEnable.Enabled = true;
            }
        }

        private void DisableCurrentlyNotAvailableFieldCodes(IEnumerable<string> toDisable)
        {
            EnableAllAvailableFieldCodes();

            foreach (string s in toDisable)
            {
                foreach (ToolStripMenuItem toolStripMenuItem in mFieldCodeButton.ContextMenuStrip.Items)
                {
                    // Matched by display text; only the first item with that text is disabled.
                    if (toolStripMenuItem.Text == s)
                    {
                        toolStripMenuItem.Enabled = false;
                        break;
                    }
                }
            }
        }

        #endregion

        #region component code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The container holds the tooltip created in InitializeComponent, so disposing it
                // releases that as well.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PathEdit));
            this.mBrowseButton = new System.Windows.Forms.Button();
            this.mTextBox = new System.Windows.Forms.TextBox();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            mTableLayoutPanel = new TableLayoutPanel();
            this.mFieldCodeButton = new Vector.Common.Forms.FixedSizeSplitButton();
            mTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mBrowseButton
            // 
            resources.ApplyResources(this.mBrowseButton, "mBrowseButton");
            this.mBrowseButton.Name = "mBrowseButton";
            this.mBrowseButton.UseVisualStyleBackColor = true;
            this.mBrowseButton.Click += new System.EventHandler(this.mBrowseButton_Click);
            // 
            // mTextBox
            // 
            resources.ApplyResources(this.mTextBox, "mTextBox");
            this.mTextBox.Name = "mTextBox";
            this.mTextBox.SizeChanged += new System.EventHandler(this.mTextBox_SizeChanged);
            this.mTextBox.Enter += new System.EventHandler(this.mTextBox_Enter);
            this.mTextBox.Leave += new System.EventHandler(this.mTextBox_Leave);
            this.mTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mTextBox_MouseUp);
            this.mTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.mTextBox_Validating);
            this.mTextBox.Validated += new System.EventHandler(this.mTextBox_Validated);
            // 
            // mToolTip
            // 
            this.mToolTip.AutoPopDelay = 5000;
            this.mToolTip.InitialDelay = 100;
            this.mToolTip.ReshowDelay = 100;
            // 
            // mTableLayoutPanel
            // 
            resources.ApplyResources(mTableLayoutPanel, "mTableLayoutPanel");
            mTableLayoutPanel.Controls.Add(mFieldCodeButton, 2, 0);
            mTableLayoutPanel.Controls.Add(mTextBox, 0, 0);
            mTableLayoutPanel.Controls.Add(mBrowseButton, 1, 0);
            mTableLayoutPanel.Name = "mTableLayoutPanel";
            // 
            // mFieldCodeButton
            // 
            resources.ApplyResources(mFieldCodeButton, "mFieldCodeButton");
            mFieldCodeButton.MenuButtonMode = true;
            mFieldCodeButton.Name = "mFieldCodeButton";
            mFieldCodeButton.UseVisualStyleBackColor = true;
            mFieldCodeButton.Enter += new System.EventHandler(mFieldCodeButton_Enter);
            mFieldCodeButton.KeyDown += new System.Windows.Forms.KeyEventHandler(mFieldCodeButton_KeyDown);
            mFieldCodeButton.Leave += new System.EventHandler(mFieldCodeButton_Leave);
            // 
            // PathEdit
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(mTableLayoutPanel);
            this.Name = "PathEdit";
            mTableLayoutPanel.ResumeLayout(false);
            mTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region InitializeComponent
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip mToolTip;
        private System.Windows.Forms.Button mBrowseButton;
        private System.Windows.Forms.TextBox mTextBox;
        private Vector.Common.Forms.FixedSizeSplitButton mFieldCodeButton;
        /// <summary>
        /// Lays out the text box in column 0, the browse button in column 1 and the field-code
        /// button in column 2.
        /// </summary>
        private TableLayoutPanel mTableLayoutPanel;
        /// <summary>
        /// Browse button X minus text box width, taken once in the constructor.
        /// </summary>
        private readonly int mMargin;

        #endregion

        #endregion
    }
}
