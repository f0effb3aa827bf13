/*
 * Shows validation issues in a DevExpress grid, with a toolbar for filtering by severity, moving
 * between issues, copying, clearing and asking for validation. Callers push issues through
 * AddIssue or AddIssues. Each issue is wrapped in a ValidationPresenter and appended to a
 * BindingList, which OnLoad binds as the grid's data source. The three severity buttons are wired
 * in InitializeComponent; any change to their checked state rebuilds a filter on the ImageIndex
 * column. Double-click and the previous/next buttons raise IssueClicked with the underlying issue,
 * and the validate button raises ValidateClicked, so the host does the actual work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Vector.Common.DevExpress;
using Vector.ImageRenderer;

namespace Vector.Common.Forms
{
    /// <summary>
    /// The validation control which shows a list of items.
    /// </summary>
    public partial class ValidationIssuesControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Created in OnLoad only outside design mode, so it stays null until the control has
        /// loaded at runtime.
        /// </summary>
        private XtraGridGeneralService mXtraGridService;
        /// <summary>
        /// Readonly so the grid binding made in OnLoad keeps pointing at the same list that the add
        /// and clear helpers modify.
        /// </summary>
        private readonly BindingList<ValidationPresenter> mValidationItemBindingList = new BindingList<ValidationPresenter>();
        /// <summary>
        /// These flags back the Show* properties and start true, matching the designer, where every
        /// severity button is visible and checked and the Type column is shown.
        /// </summary>
        private bool mShowSeverityInfo = true;
        private bool mShowSeverityWarning = true;
        private bool mShowSeverityError = true;
        private bool mShowTypeColumn = true;

        #endregion

        #region Construction

        public ValidationIssuesControl()
        {
            InitializeComponent();
            
            //init for givin next row highlight on current Focus
            mGridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Under the Windows Forms designer, service creation, data binding and icon rendering
            // are all skipped.
            if (DesignMode) return;

            mXtraGridService = new XtraGridGeneralService(mGridView);
            mXtraGridService.InitAppearance();

            // Binding happens at load rather than in the constructor. Issues added before load
            // still go into the list and appear once it is bound.
            mGridControl.DataSource = mValidationItemBindingList;

            // Renders icons for the eight toolbar buttons by name through the image renderer.
            AssignImages();
        }

        #endregion

        #region Events and Properties

        /// <summary>
        /// Event which is fired, when the validate button is clicked by the user.
        /// </summary>
        [Category("Action")]
        public event EventHandler ValidateClicked;

        /// <summary>
        /// Event which is fired, when the user clicks on an issue.
        /// </summary>
        [Category("Action")]
        public event EventHandler<IssueClickedEventArgs> IssueClicked;

        /// <summary>
        /// Gets or sets if the <see cref="IValidationIssue.Type"/> column is visible.
        /// </summary>
        [Category("Appearance"), DefaultValue(true)]
        public bool ShowTypeColumn
        {
            get { return mShowTypeColumn; }
            set
            {
                // An unchanged value returns early, so the column is touched only on a real
                // change.
                if (value == mShowTypeColumn) return;
                mShowTypeColumn = value;

                ShowHideTypeColumn(mShowTypeColumn);
            }
        }

        /// <summary>
        /// Gets or sets if the opinionated filter buttons for the validation type <see cref="Severity.Error"/> are visible.
        /// </summary>
        [Category("Appearance"), DefaultValue(true)]
        public bool ShowSeverityError
        {
            get { return mShowSeverityError; }
            set
            {
                // The same early return is used by all three severity properties; the matching
                // ShowHide helper then applies the new value.
                if (value == mShowSeverityError) return;
                mShowSeverityError = value;

                ShowHideErrorFilterButton(mShowSeverityError);
            }
        }

        /// <summary>
        /// Gets or sets if the opinionated filter buttons for the validation type <see cref="Severity.Warning"/> are visible.
        /// </summary>
        [Category("Appearance"), DefaultValue(true)]
        public bool ShowSeverityWarning
        {
            get { return mShowSeverityWarning; }
            set
            {
                if (value == mShowSeverityWarning) return;
                mShowSeverityWarning = value;

                ShowHideWarningFilterButton(mShowSeverityWarning);
            }
        }

        /// <summary>
        /// Gets or sets if the opinionated filter buttons for the validation type <see cref="Severity.Info"/> are visible.
        /// </summary>
        [Category("Appearance"), DefaultValue(true)]
        public bool ShowSeverityInfo
        {
            get { return mShowSeverityInfo; }
            set
            {
                if (value == mShowSeverityInfo) return;
                mShowSeverityInfo = value;

                ShowHideInfoFilterButton(mShowSeverityInfo);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Adds a single issue to the list.
        /// </summary>
        public void AddIssue(IValidationIssue issue)
        {
            // Wraps the single issue in an array so it takes the same batch path as AddIssues.
            AddIssuesToValidationItemList(new[] { issue });
        }

        /// <summary>
        /// Adds the given issues to the list.
        /// </summary>
        public void AddIssues(IEnumerable<IValidationIssue> issues)
        {
            // Issues are appended in enumeration order. An empty sequence adds nothing, and a null
            // sequence makes the foreach throw.
            AddIssuesToValidationItemList(issues);
        }

        /// <summary>
        /// Removes all issues from the list.
        /// </summary>
        public void ClearIssues()
        {
            // Clears only the list. Filter button states and the grid's current filter are kept.
            ClearValidationItemList();
        }

        #endregion

        #region Events of contained components

        private void mGridView_DoubleClick(object sender, EventArgs e)
        {
            var arg = e as MouseEventArgs;
            // Only a mouse-originated double click carries a location to hit-test; any other
            // argument type is ignored.
            if (arg == null) return;

            // Hit-testing the click point gives the row handle under the cursor. A click outside
            // data rows gives a handle with no presenter behind it, so JumpToRow raises nothing.
            GridHitInfo gridHitInfo = mGridView.CalcHitInfo(arg.Location);
            JumpToRow(gridHitInfo.RowHandle);
        }

        private void mGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // ModifierKeys is compared for equality, so Ctrl+Shift+C or Ctrl+Alt+C do not copy.
            // SuppressKeyPress and Handled stop the grid from processing the key as well.
            if (e.KeyCode == Keys.C && ModifierKeys == Keys.Control)
            {
                CopyToClipboard();
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
        }

        private void mGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.Menu == null) return;

            // Setting Allow to false cancels every grid context menu that is about to open.
            e.Allow = false;
        }

        /// <summary>
        /// Dispatches toolbar clicks by comparing item references. The severity buttons are not
        /// handled here, because their CheckedChanged event drives filtering.
        /// </summary>
        private void mToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == mToolStripButtonCopy)
            {
                CopyToClipboard();
                return;
            }

            if (e.ClickedItem == mToolStripButtonValidate)
            {
                OnValidateClicked(new EventArgs());
                return;
            }

            if (e.ClickedItem == mToolStripButtonClear)
            {
                // Clearing from the toolbar empties the list without notifying the host; no event
                // is raised.
                ClearValidationItemList();
                return;
            }

            if (e.ClickedItem == mToolStripButtonNextItem)
            {
                JumpToNextRow();
                return;
            }

            if (e.ClickedItem == mToolStripButtonPreviousItem)
            {
                JumpToPreviousRow();
                return;
            }
        }

        #endregion

        #region Filter

        private void FilterButtonCheckedChanged(object sender, EventArgs e)
        {
            // A toggle of any severity button rebuilds the whole filter from the current states of
            // all three buttons.
            ApplyNewFilter();
        }

        private void ShowHideErrorFilterButton(bool visible)
        {
            // Hiding a button also unchecks it, which fires CheckedChanged and refilters, so that
            // severity disappears from the grid. Showing the button again leaves it unchecked, so
            // those rows stay hidden until the user checks it.
            if (!visible)
                mToolStripButtonError.Checked = false;

            mToolStripButtonError.Visible = visible;
        }

        private void ShowHideWarningFilterButton(bool visible)
        {
            if (!visible)
                mToolStripButtonWarning.Checked = false;

            mToolStripButtonWarning.Visible = visible;
        }

        private void ShowHideInfoFilterButton(bool visible)
        {
            if (!visible)
                mToolStripButtonInfo.Checked = false;

            mToolStripButtonInfo.Visible = visible;
        }

        private void ShowHideTypeColumn(bool visible)
        {
            mGridColumnType.Visible = visible;
        }

        #endregion

        #region Helper methods

        private void AddIssuesToValidationItemList(IEnumerable<IValidationIssue> issues)
        {
            // Each Add still raises a ListChanged notification that the bound grid receives. The
            // layout suspension only brackets the batch.
            mGridControl.SuspendLayout();
            foreach (var issue in issues)
                mValidationItemBindingList.Add(new ValidationPresenter(issue));
            mGridControl.ResumeLayout();
        }

        private void ClearValidationItemList()
        {
            mGridControl.SuspendLayout();
            mValidationItemBindingList.Clear();
            mGridControl.ResumeLayout();
        }

        private void ApplyNewFilter()
        {
            // Clearing the active filter first drops the previous severity condition, so the new
            // one replaces it instead of stacking with it.
            mGridView.ActiveFilterString = string.Empty;

            var filterString = AssembleFilterExpression();
            // The condition targets the column bound to ImageIndex. That column holds each issue's
            // Severity cast to int, so the In list compares severity values directly.
            var fInfo = new ViewColumnFilterInfo(mGridView.Columns[mGridColumnImage.FieldName], new ColumnFilterInfo(filterString));
            mGridView.ActiveFilter.Add(fInfo);
        }

        private void CopyToClipboard()
        {
            int[] selectedRows = mGridView.GetSelectedRows();
            //	No rows selected? Then all rows:
            if (selectedRows.Length == 0)
            {
                // With nothing selected, every data row handle from 0 to DataRowCount-1 is used.
                // For example, 3 rows give handles 0, 1 and 2.
                selectedRows = new int[mGridView.DataRowCount];
                for (int i = 0; i < mGridView.DataRowCount; i++)
                    selectedRows[i] = i;
            }

            //	If selection exists, copy entire selection to clipboard:
            if (selectedRows.Length != 0)
            {
                var selectedRowsData = new System.Text.StringBuilder();
                foreach (int selectedRow in selectedRows)
                {
                    // A row that is not a presenter gives null; AssembleClipboardLine then returns
                    // an empty string, which is skipped.
                    var presenter = mGridView.GetRow(selectedRow) as ValidationPresenter;
                    var clipboardLine = AssembleClipboardLine(presenter);
                    if (!string.IsNullOrEmpty(clipboardLine))
                        selectedRowsData.AppendLine(clipboardLine);
                }

                // The clipboard is written only when at least one line was built, so an empty list
                // leaves its current contents untouched.
                if (selectedRowsData.Length > 0)
                    Clipboard.SetText(selectedRowsData.ToString());
            }
        }

        private void JumpToRow(int rowHandle)
        {
            // Only a row backed by a presenter raises IssueClicked, and the event carries the
            // original issue object rather than the presenter.
            var rowToFocus = mGridView.GetRow(rowHandle) as ValidationPresenter;
            if (rowToFocus != null)
                OnIssueClicked(new IssueClickedEventArgs(rowToFocus.ValidationIssue));
        }

        private void JumpToNextRow()
        {
            // After the focus moves, the row that then has focus is reported, so the host receives
            // that row's issue.
            mGridView.MoveNext();
            JumpToRow(mGridView.FocusedRowHandle);
        }

        private void JumpToPreviousRow()
        {
            mGridView.MovePrev();
            JumpToRow(mGridView.FocusedRowHandle);
        }

        #endregion

        #region Protected methods

        protected virtual void OnValidateClicked(EventArgs e)
        {
            // The null check means an event with no subscribers is simply skipped.
            if (ValidateClicked != null)
                ValidateClicked(this, e);
        }

        protected virtual void OnIssueClicked(IssueClickedEventArgs e)
        {
            if (IssueClicked != null)
                IssueClicked(this, e);
        }

        #endregion

        #region Private methods

        private string AssembleFilterExpression()
        {
            // Indices are collected in the order Info, Warning, Error, whatever order the buttons
            // are toggled in.
            var selectedImageIndices = new List<int>();
            if (mToolStripButtonInfo.Checked) selectedImageIndices.Add((int)Severity.Info);
            if (mToolStripButtonWarning.Checked) selectedImageIndices.Add((int)Severity.Warning);
            if (mToolStripButtonError.Checked) selectedImageIndices.Add((int)Severity.Error);

            // Builds a DevExpress criteria string on the ImageIndex field. Example: only Warning
            // and Error checked gives "[ImageIndex] In (w,e)", where w and e are those severities'
            // int values; with none checked, the else branch is taken.
            var filterString = string.Format("[{0}]", mGridColumnImage.FieldName);
            if (selectedImageIndices.Count > 0)
                filterString += string.Format(" In ({0})", string.Join(",", selectedImageIndices));
            else filterString += " In (-1)"; //no picture is checked to be displayed so we add a filter that omits every image index

            return filterString;
        }

        private string AssembleClipboardLine(ValidationPresenter validationItem)
        {
            string resultLine = string.Empty;

            if (validationItem != null && validationItem.ValidationIssue != null)
            {
                string severityString = string.Empty;
                // A severity outside these three cases leaves the first field empty, but the rest
                // of the line is still written.
                switch (validationItem.ValidationIssue.Severity)
                {
                    case Severity.Info: severityString = "Info"; break;
                    case Severity.Error: severityString = "Error"; break;
                    case Severity.Warning: severityString = "Warning"; break;
                }

                // The fields are tab-separated: severity, type, affected element, description. The
                // line break comes from AppendLine in CopyToClipboard.
                resultLine = string.Format("{0}\t{1}\t{2}\t{3}", severityString, validationItem.Type, validationItem.AffectedElement,
                                           validationItem.Description);
            }

            return resultLine;
        }

        private void AssignImages()
        {
            // The environment is prepared before the WinForms renderer is requested. Each icon is
            // then rendered from its name key.
            RendererHelper.PrepareEnvironment();
            IWinFormsRenderer render = RendererHelper.PrepareWinFormsRenderer();

            mToolStripButtonCopy.Image = render.RenderAsImage("Copy_Icon16");
            mToolStripButtonClear.Image = render.RenderAsImage("Delete_Icon16");
            mToolStripButtonValidate.Image = render.RenderAsImage("Validation_Icon16");

            mToolStripButtonError.Image = render.RenderAsImage("Error_Icon16");
            mToolStripButtonWarning.Image = render.RenderAsImage("Warning_Icon16");
            mToolStripButtonInfo.Image = render.RenderAsImage("Information_Icon16");
            mToolStripButtonPreviousItem.Image = render.RenderAsImage("Up_Icon16");
            mToolStripButtonNextItem.Image = render.RenderAsImage("Down_Icon16");
        }
        #endregion
    }
}
