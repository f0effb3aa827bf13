/*
 * Lets the user type a text and search the trace data through the search service it takes from the
 * controller. The four option check boxes and the direction buttons are loaded from the
 * controller's GUIConfiguration at construction. They are written back when a check box changes,
 * when the controller raises SerializeData, and on Dispose. Buffer-status and toolbar-update
 * events from the controller switch the whole control on or off through IsSearchAllowed. A search
 * first passes the text and options to InitTextSearch, then calls PerformSearch in the chosen
 * direction, then notifies the controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ZenraRo.Runtime;
using ZenraRo.TraceWindow;


namespace ZenraRo.TestTrace
{
    // This user control displays a text search box on its top level and a set of collapsible
    // additional options for searching within the trace data.
    internal class SearchView : UserControl
    {
        #region Private Data Members

        /// <summary>
        /// Gives access to the configuration, the search service and the events; only the
        /// constructor that takes a controller sets it.
        /// </summary>
        private TestTraceViewController mTestTraceViewController = null;
        /// <summary>
        /// When null, searching and refreshing the history do nothing.
        /// </summary>
        private INativeTestTraceSearchService mTraceSearchService = null;
        /// <summary>
        /// Read from and written back to GUIConfiguration; nothing in this class changes it in
        /// between.
        /// </summary>
        private SearchType mActiveSearchType = SearchType.Text;
        /// <summary>
        /// Editable box that holds both the typed text and the history entries loaded from the
        /// search service.
        /// </summary>
        private ComboBox mSearchText;

        #endregion

        #region Designer Data Members

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel mSearchMainPanel;
        private System.Windows.Forms.Panel mTextSearchPanel;
        private DevComponents.DotNetBar.ExpandablePanel mSearchDirectionPanel;
        private System.Windows.Forms.RadioButton mSearchDownButton;
        private System.Windows.Forms.RadioButton mSearchUpButton;
        private DevComponents.DotNetBar.ExpandablePanel mSearchOptionsPanel;
        private System.Windows.Forms.CheckBox mSearchTextWholeWord;
        private System.Windows.Forms.CheckBox mSearchTextMatchCase;
        private System.Windows.Forms.Button mTextSearchButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip mQuickSearchToolTip;
        private System.Windows.Forms.CheckBox mSearchKeepSelection;
        private System.Windows.Forms.CheckBox mSearchTextConsiderMarker;

        #endregion

        #region Setup and Startup Handling

        /// <summary>
        /// Builds the child controls only: no controller is set and no events are subscribed.
        /// </summary>
        internal SearchView()
            : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent has to run before the Top assignments and RestoreSerializedData,
        /// because both use controls it creates.
        /// </summary>
        internal SearchView(TestTraceViewController traceViewController)
        {
            Debug.Assert(traceViewController != null);
            mTestTraceViewController = traceViewController;
            mTraceSearchService = mTestTraceViewController.TraceSearchService;

            mTestTraceViewController.ToolbarSearchTextChanged += new EventHandler(mTraceViewController_ToolbarSearchTextChanged);
            mTestTraceViewController.BufferStatusChanged += new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_BufferStatusChanged);
            mTestTraceViewController.ToolbarUpdateRequired += new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_ToolbarUpdateRequired);
            mTestTraceViewController.SerializeData += new EventHandler(mTraceViewController_SerializeData);

            InitializeComponent();

            // Stacks the options 20 pixels apart, which gives Tops of 30, 50, 70 and 90.
            mSearchTextMatchCase.Top = 30;
            mSearchTextWholeWord.Top = mSearchTextMatchCase.Top + 20;
            mSearchTextConsiderMarker.Top = mSearchTextWholeWord.Top + 20;
            mSearchKeepSelection.Top = mSearchTextConsiderMarker.Top + 20;
            
            // Setting Checked here raises the CheckedChanged handlers wired in
            // InitializeComponent, which write the same values back to GUIConfiguration.
            RestoreSerializedData();
            AdjustSearchOptionsPanel();
        }

        /// <summary>
        /// The settings are stored first, even when disposing is false. Removing newly created
        /// delegates unsubscribes correctly because delegates compare equal by target and method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            StoreSerializedData();
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                mTestTraceViewController.ToolbarSearchTextChanged -= new EventHandler(mTraceViewController_ToolbarSearchTextChanged);
                mTestTraceViewController.BufferStatusChanged -= new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_BufferStatusChanged);
                mTestTraceViewController.ToolbarUpdateRequired -= new TestTraceViewController.UIUpdateEventHandler(mTraceViewController_ToolbarUpdateRequired);
                mTestTraceViewController.SerializeData -= new EventHandler(mTraceViewController_SerializeData);
            }
            base.Dispose(disposing);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Runs when the native window is created, after InitializeComponent has built the
            // combo box.
            Win32Utils.SetWatermark(this.mSearchText, ResourcesTrace.SearchTerm);
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Returning false leaves the message unprocessed here, so keys such as Enter go on to the
        /// combo box's own KeyDown handler.
        /// </summary>
        protected override Boolean ProcessKeyPreview(ref Message m)
        {
            // Return false if a key was pressed within the search text box
            if (this.mSearchText.Focused)
            {
                return false;
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Both controller events lead to the same re-check of whether searching is allowed.
        /// </summary>
        void mTraceViewController_ToolbarUpdateRequired(object sender, UIUpdateInfoArgs e)
        {
            EnableSearchPanel();
        }

        void mTraceViewController_BufferStatusChanged(object sender, UIUpdateInfoArgs e)
        {
            EnableSearchPanel();
        }

        private void mTraceViewController_SerializeData(object sender, EventArgs e)
        {
            this.StoreSerializedData();
        }

        private void RestoreSerializedData()
        {
            mActiveSearchType = mTestTraceViewController.GUIConfiguration.ActiveSearchType;
            mSearchDownButton.Checked = mTestTraceViewController.GUIConfiguration.SearchDown;
            // Up is always the inverse of Down, so exactly one direction is checked after
            // restoring.
            mSearchUpButton.Checked = !mTestTraceViewController.GUIConfiguration.SearchDown;
            mSearchTextMatchCase.Checked = mTestTraceViewController.GUIConfiguration.SearchTextMatchCase;
            mSearchTextWholeWord.Checked = mTestTraceViewController.GUIConfiguration.SearchTextWholeWord;
            mSearchTextConsiderMarker.Checked = mTestTraceViewController.GUIConfiguration.SearchTextConsiderMarker;
            mSearchKeepSelection.Checked = mTestTraceViewController.GUIConfiguration.SearchKeepSelection;
        }

        private void StoreSerializedData()
        {
            mTestTraceViewController.GUIConfiguration.ActiveSearchType = mActiveSearchType;
            // Only the Down state is saved; the Up state is derived from it on restore.
            mTestTraceViewController.GUIConfiguration.SearchDown = mSearchDownButton.Checked;
            mTestTraceViewController.GUIConfiguration.SearchTextMatchCase = mSearchTextMatchCase.Checked;
            mTestTraceViewController.GUIConfiguration.SearchTextWholeWord = mSearchTextWholeWord.Checked;
            mTestTraceViewController.GUIConfiguration.SearchTextConsiderMarker = mSearchTextConsiderMarker.Checked;
            mTestTraceViewController.GUIConfiguration.SearchKeepSelection = mSearchKeepSelection.Checked;
        }

        #endregion

        #region Activation and Layout

        public void Activate()
        {
            mSearchText.Focus();
        }

        // Enables or disables the controls depending on whether their
        // operation is allowed or not.

        private void EnableSearchPanel()
        {
            // Disabling the user control also disables every child control, including the text box
            // and the search button.
            Enabled = mTestTraceViewController.IsSearchAllowed();
        }

        // Handles the dynamically height adjustment and visibility for the search options.

        private void AdjustSearchOptionsPanel()
        {
            // Example: with markers disabled, KeepSelection moves to 50 + 20 = 70 and takes the
            // hidden marker option's slot. With markers enabled it sits at 70 + 20 = 90.
            if (mTestTraceViewController != null && !mTestTraceViewController.IsMarkerEnabled)
            {
                // Bottom most option should be "Stop search at start/end of file", as "Consider traverse markers" is not visible
                mSearchKeepSelection.Top = mSearchTextWholeWord.Top + 20; 
            }
            else
            {
                // Bottom most option should be "Consider traverse markers"
                mSearchKeepSelection.Top = mSearchTextConsiderMarker.Top + 20; 
            }
            // Recalculate the dynamic height of the searchoptions panel
            mSearchOptionsPanel.Size = new Size(mSearchOptionsPanel.Width, mSearchKeepSelection.Bounds.Bottom + (int)(0.2 * mSearchOptionsPanel.TitleHeight));
            // Show "Consider traverse markers" only if marker feature is enabled
            mSearchTextConsiderMarker.Visible = (mTestTraceViewController != null) && (mTestTraceViewController.IsMarkerEnabled);
        }

        #endregion

        #region Event Handling

        private void mTextSearchButton_Click(object sender, EventArgs e)
        {
            // An unchecked Down button means searching upward.
            SearchForText(this.mSearchDownButton.Checked);
        }

        private void mTextSearchButton_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Space with no modifier keys held acts as a click on the search button.
            if ((Keys.None == Control.ModifierKeys) && (e.KeyChar == ' '))
            {
                mTextSearchButton_Click(sender, e);
            }
        }

        /// <summary>
        /// Steps run in this order: set up the service with the current text and options, search,
        /// notify the controller, then select all the text so that the next input replaces it.
        /// </summary>
        private void SearchForText(bool searchDown)
        {
            if (mTraceSearchService == null)
            {
                return;
            }
            mTraceSearchService.InitTextSearch(mSearchText.Text,mSearchTextMatchCase.Checked,mSearchTextWholeWord.Checked,mSearchTextConsiderMarker.Checked,mSearchKeepSelection.Checked);
            mTraceSearchService.PerformSearch(searchDown);
            mTestTraceViewController.OnSearchTextChanged();
            mSearchText.SelectAll();
        }

        private void mTextSearchPanel_VisibleChanged(object sender, EventArgs e)
        {
            // Nothing is done while the control is being torn down.
            if (this.Disposing)
            {
                return;
            }

            if (mTextSearchPanel.Visible)
            {
                mSearchText.Focus();
                // The minimum width follows the text panel's MinimumSize (76 from
                // InitializeComponent); the minimum height becomes 0.
                this.MinimumSize = new Size(mTextSearchPanel.MinimumSize.Width, 0);
                mTraceViewController_ToolbarSearchTextChanged(this, new EventArgs());
            }
        }

        void mSearchText_Leave(object sender, System.EventArgs e)
        {
            SearchTextUpdated();
        }

        void mSearchText_DropDown(object sender, System.EventArgs e)
        {
            SearchTextUpdated();
        }

        private void mTraceViewController_ToolbarSearchTextChanged(object sender, EventArgs e)
        {
            SearchTextUpdated();
            // After the history is reloaded, its first entry becomes the current text. An empty
            // history leaves the text as it is.
            if (mSearchText.Items.Count > 0)
            {
                mSearchText.Text = mSearchText.Items[0].ToString();
            }
        }

        /// <summary>
        /// Called on Leave, DropDown, Enter and toolbar text changes. It clears the items first, so
        /// repeated refreshes never pile up duplicate entries.
        /// </summary>
        private void SearchTextUpdated()
        {
            if (mTraceSearchService == null)
            {
                return;
            }

            List<string> historyCandidates = new List<string>();
            mTraceSearchService.GetSearchTextHistory(historyCandidates);
            
            mSearchText.Items.Clear();
            foreach (string historyItem in historyCandidates)
            {
                mSearchText.Items.Add(historyItem);
            }
        }

        private void mSearchText_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // The history is refreshed before searching; all other keys are ignored here.
                case Keys.Enter:
                    SearchTextUpdated();
                    SearchForText(mSearchDownButton.Checked);
                    break;
                default:
                    break;
            }
        }

        private void SearchView_Resize(object sender, System.EventArgs e)
        {
            // If a radio button, link label or check box holds focus during a resize, focus moves
            // to the main panel.
            if (ActiveControl != mSearchMainPanel)
            {
                if (ActiveControl is RadioButton || ActiveControl is LinkLabel || ActiveControl is CheckBox)
                {
                    ActiveControl = mSearchMainPanel;
                }
            }
        }

        private void mSearchOptionsPanel_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
        {
            // The layout is only recomputed on expanding, not on collapsing.
            if (this.mSearchOptionsPanel.Expanded)
            {
                this.AdjustSearchOptionsPanel();
            }
        }

        private void mSearchTextMatchCase_CheckedChanged(object sender, System.EventArgs e)
        {
            // Each option is written to the configuration right away, so the configuration is
            // current without waiting for SerializeData.
            mTestTraceViewController.GUIConfiguration.SearchTextMatchCase = mSearchTextMatchCase.Checked;
        }

        private void mSearchTextWholeWord_CheckedChanged(object sender, System.EventArgs e)
        {
            mTestTraceViewController.GUIConfiguration.SearchTextWholeWord = mSearchTextWholeWord.Checked;
        }

        private void mSearchTextConsiderMarker_CheckedChanged(object sender, System.EventArgs e)
        {
            mTestTraceViewController.GUIConfiguration.SearchTextConsiderMarker = mSearchTextConsiderMarker.Checked;
        }

        private void mSearchKeepSelection_CheckedChanged(object sender, System.EventArgs e)
        {
            mTestTraceViewController.GUIConfiguration.SearchKeepSelection = mSearchKeepSelection.Checked;
        }

        #endregion

        private void SearchView_Load(object sender, EventArgs e)
        {
            // Sets the initial enabled state once the control loads.
            this.EnableSearchPanel();
        }

        private void SearchView_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Help is shown only when a host application exists; debug builds also assert on its
            // absence.
            Debug.Assert(mTestTraceViewController.TraceHostApplication != null);
            if (mTestTraceViewController.TraceHostApplication != null)
            {
                mTestTraceViewController.TraceHostApplication.ShowHelp(TraceHelpID.SearchView);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates the panels, buttons and check boxes, takes layout and texts from resources, and
        /// wires every event handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchView));
            this.mSearchMainPanel = new System.Windows.Forms.Panel();
            this.mSearchDirectionPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.mSearchDownButton = new System.Windows.Forms.RadioButton();
            this.mSearchUpButton = new System.Windows.Forms.RadioButton();
            this.mSearchOptionsPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.mSearchTextConsiderMarker = new System.Windows.Forms.CheckBox();
            this.mSearchKeepSelection = new System.Windows.Forms.CheckBox();
            this.mSearchTextWholeWord = new System.Windows.Forms.CheckBox();
            this.mSearchTextMatchCase = new System.Windows.Forms.CheckBox();
            this.mTextSearchPanel = new System.Windows.Forms.Panel();
            this.mTextSearchButton = new System.Windows.Forms.Button();
            this.mSearchText = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mQuickSearchToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mSearchMainPanel.SuspendLayout();
            this.mSearchDirectionPanel.SuspendLayout();
            this.mSearchOptionsPanel.SuspendLayout();
            this.mTextSearchPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSearchMainPanel
            // 
            resources.ApplyResources(this.mSearchMainPanel, "mSearchMainPanel");
            this.mSearchMainPanel.BackColor = System.Drawing.SystemColors.Window;
            this.mSearchMainPanel.Controls.Add(this.mSearchDirectionPanel);
            this.mSearchMainPanel.Controls.Add(this.mSearchOptionsPanel);
            this.mSearchMainPanel.Controls.Add(this.mTextSearchPanel);
            this.mSearchMainPanel.Name = "mSearchMainPanel";
            // 
            // mSearchDirectionPanel
            // 
            this.mSearchDirectionPanel.AnimationTime = 0;
            this.mSearchDirectionPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mSearchDirectionPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mSearchDirectionPanel.Controls.Add(this.mSearchDownButton);
            this.mSearchDirectionPanel.Controls.Add(this.mSearchUpButton);
            resources.ApplyResources(this.mSearchDirectionPanel, "mSearchDirectionPanel");
            this.mSearchDirectionPanel.Expanded = false;
            this.mSearchDirectionPanel.ExpandedBounds = new System.Drawing.Rectangle(0, 704, 167, 67);
            this.mSearchDirectionPanel.Name = "mSearchDirectionPanel";
            this.mSearchDirectionPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mSearchDirectionPanel.Style.BackColor1.Color = System.Drawing.SystemColors.Window;
            this.mSearchDirectionPanel.Style.BackColor2.Color = System.Drawing.SystemColors.Window;
            this.mSearchDirectionPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.mSearchDirectionPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mSearchDirectionPanel.Style.GradientAngle = 90;
            this.mSearchDirectionPanel.TitleStyle.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
            this.mSearchDirectionPanel.TitleStyle.BackColor2.Color = System.Drawing.SystemColors.ControlLight;
            this.mSearchDirectionPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mSearchDirectionPanel.TitleStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.mSearchDirectionPanel.TitleStyle.GradientAngle = 90;
            // 
            // mSearchDownButton
            // 
            resources.ApplyResources(this.mSearchDownButton, "mSearchDownButton");
            this.mSearchDownButton.Name = "mSearchDownButton";
            this.mSearchDownButton.TabStop = true;
            this.mSearchDownButton.UseVisualStyleBackColor = true;
            // 
            // mSearchUpButton
            // 
            resources.ApplyResources(this.mSearchUpButton, "mSearchUpButton");
            this.mSearchUpButton.Name = "mSearchUpButton";
            this.mSearchUpButton.TabStop = true;
            this.mSearchUpButton.UseVisualStyleBackColor = true;
            // 
            // mSearchOptionsPanel
            // 
            this.mSearchOptionsPanel.AnimationTime = 0;
            this.mSearchOptionsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mSearchOptionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mSearchOptionsPanel.Controls.Add(this.mSearchTextConsiderMarker);
            this.mSearchOptionsPanel.Controls.Add(this.mSearchKeepSelection);
            this.mSearchOptionsPanel.Controls.Add(this.mSearchTextWholeWord);
            this.mSearchOptionsPanel.Controls.Add(this.mSearchTextMatchCase);
            resources.ApplyResources(this.mSearchOptionsPanel, "mSearchOptionsPanel");
            this.mSearchOptionsPanel.Name = "mSearchOptionsPanel";
            this.mSearchOptionsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mSearchOptionsPanel.Style.BackColor1.Color = System.Drawing.SystemColors.Window;
            this.mSearchOptionsPanel.Style.BackColor2.Color = System.Drawing.SystemColors.Window;
            this.mSearchOptionsPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.mSearchOptionsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mSearchOptionsPanel.Style.GradientAngle = 90;
            this.mSearchOptionsPanel.TitleStyle.BackColor1.Color = System.Drawing.SystemColors.ControlLightLight;
            this.mSearchOptionsPanel.TitleStyle.BackColor2.Color = System.Drawing.SystemColors.ControlLight;
            this.mSearchOptionsPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mSearchOptionsPanel.TitleStyle.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.mSearchOptionsPanel.TitleStyle.ForeColor.Color = System.Drawing.SystemColors.ControlText;
            this.mSearchOptionsPanel.TitleStyle.GradientAngle = 90;
            this.mSearchOptionsPanel.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.mSearchOptionsPanel_ExpandedChanged);
            // 
            // mSearchTextConsiderMarker
            // 
            resources.ApplyResources(this.mSearchTextConsiderMarker, "mSearchTextConsiderMarker");
            this.mSearchTextConsiderMarker.Name = "mSearchTextConsiderMarker";
            this.mSearchTextConsiderMarker.UseVisualStyleBackColor = true;
            this.mSearchTextConsiderMarker.CheckedChanged += new System.EventHandler(this.mSearchTextConsiderMarker_CheckedChanged);
            // 
            // mSearchKeepSelection
            // 
            resources.ApplyResources(this.mSearchKeepSelection, "mSearchKeepSelection");
            this.mSearchKeepSelection.Name = "mSearchKeepSelection";
            this.mSearchKeepSelection.UseVisualStyleBackColor = true;
            this.mSearchKeepSelection.CheckedChanged += new System.EventHandler(this.mSearchKeepSelection_CheckedChanged);
            // 
            // mSearchTextWholeWord
            // 
            resources.ApplyResources(this.mSearchTextWholeWord, "mSearchTextWholeWord");
            this.mSearchTextWholeWord.Name = "mSearchTextWholeWord";
            this.mSearchTextWholeWord.UseVisualStyleBackColor = true;
            this.mSearchTextWholeWord.CheckedChanged += new System.EventHandler(this.mSearchTextWholeWord_CheckedChanged);
            // 
            // mSearchTextMatchCase
            // 
            resources.ApplyResources(this.mSearchTextMatchCase, "mSearchTextMatchCase");
            this.mSearchTextMatchCase.Name = "mSearchTextMatchCase";
            this.mSearchTextMatchCase.UseVisualStyleBackColor = true;
            this.mSearchTextMatchCase.CheckedChanged += new System.EventHandler(this.mSearchTextMatchCase_CheckedChanged);
            // 
            // mTextSearchPanel
            // 
            this.mTextSearchPanel.BackColor = System.Drawing.SystemColors.Window;
            this.mTextSearchPanel.Controls.Add(this.mTextSearchButton);
            this.mTextSearchPanel.Controls.Add(this.mSearchText);
            this.mTextSearchPanel.Controls.Add(this.label2);
            resources.ApplyResources(this.mTextSearchPanel, "mTextSearchPanel");
            this.mTextSearchPanel.MinimumSize = new System.Drawing.Size(76, 79);
            this.mTextSearchPanel.Name = "mTextSearchPanel";
            this.mTextSearchPanel.TabStop = true;
            this.mTextSearchPanel.VisibleChanged += new System.EventHandler(this.mTextSearchPanel_VisibleChanged);
            // 
            // mTextSearchButton
            // 
            resources.ApplyResources(this.mTextSearchButton, "mTextSearchButton");
            this.mTextSearchButton.BackColor = System.Drawing.SystemColors.Control;
            this.mTextSearchButton.Name = "mTextSearchButton";
            this.mTextSearchButton.UseVisualStyleBackColor = true;
            this.mTextSearchButton.Click += new System.EventHandler(this.mTextSearchButton_Click);
            this.mTextSearchButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mTextSearchButton_KeyPress);
            // 
            // mSearchText
            // 
            resources.ApplyResources(this.mSearchText, "mSearchText");
            this.mSearchText.FormattingEnabled = true;
            this.mSearchText.Name = "mSearchText";
            this.mSearchText.DropDown += new System.EventHandler(this.mSearchText_DropDown);
            this.mSearchText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mSearchText_KeyDown);
            this.mSearchText.Leave += new System.EventHandler(this.mSearchText_Leave);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // SearchView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.mSearchMainPanel);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(142, 0);
            this.Name = "SearchView";
            this.Load += new System.EventHandler(this.SearchView_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchView_HelpRequested);
            this.Resize += new System.EventHandler(this.SearchView_Resize);
            this.mSearchMainPanel.ResumeLayout(false);
            this.mSearchDirectionPanel.ResumeLayout(false);
            this.mSearchDirectionPanel.PerformLayout();
            this.mSearchOptionsPanel.ResumeLayout(false);
            this.mSearchOptionsPanel.PerformLayout();
            this.mTextSearchPanel.ResumeLayout(false);
            this.mTextSearchPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }

}
