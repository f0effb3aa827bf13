/*
 * Shows a modal list of files with checkboxes, split into an opened group (visible files,
 * pre-checked) and a closed group (unchecked), and on OK writes each item's check state back to
 * its IFile.IsVisible. A header checkbox and the OK button follow the item check states. The
 * shared flag mCheckChangesInProgress makes the ItemChecked handler ignore check changes made by
 * code during filling, sorting and check-all. A derived list view widens its single column to the
 * client width and hides the horizontal scrollbar, and a comparer sorts items by column text in
 * either direction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using Vector.Common.DevExpress;
using Vector.Common.Forms;

namespace ZenraRo.Debugger.Windows.FileSelectionDialog
{
    /// <summary>
    /// This class provides a dialog to close CAPL files.
    /// </summary>
    public class FileSelectionDialog : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label mLBText;
        private System.Windows.Forms.CheckBox mCBCheckAll;
        private System.Windows.Forms.Button mBtnOK;
        private System.Windows.Forms.Button mBTNCancel;
        private FlickerFreeListViewWithoutHorizScrollbar mFlickerFreeListView;
        private System.Windows.Forms.ColumnHeader mCHListViewDialogs;
        private System.Windows.Forms.PictureBox mPictureBoxWarnings;

        private readonly XtraToolTipController mTooltipController = new XtraToolTipController();
        /// <summary>
        /// While true, mFlickerFreeListView_ItemChecked returns early, so check changes made by
        /// code do not recompute the header checkbox on every item.
        /// </summary>
        private bool mCheckChangesInProgress;

        /// <summary>
        /// Standard constructor of this class.
        /// </summary>
        /// <param name="files">List of open files</param>
        /// <param name="warningMessages">List of warning messages</param>
        public FileSelectionDialog(IList<IFile> files, List<string> warningMessages)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Items must exist before SetCheckBoxState runs, so that the header and OK button
            // start out matching the pre-checked visible files.
            FillListViewItems(files);
            ShowWarningMessages(warningMessages);
            SetCheckBoxState();

            mCheckChangesInProgress = true;
            // The flag is raised around the sort so that any ItemChecked events raised while items
            // are reordered are ignored.
            SortListViewItems(SortOrder.Ascending);
            mCheckChangesInProgress = false;
        }

        private void FillListViewItems(IList<IFile> files)
        {
            // Setting item.Checked below raises ItemChecked, which the flag suppresses until
            // filling is done.
            mCheckChangesInProgress = true;

            // The groups are found by keys loaded from resources; if either is missing, items are
            // still added to the list by CreateNewListViewItem but stay ungrouped and unchecked.
            var closedFilesGroup = mFlickerFreeListView.Groups["mFlickerFreeListViewGroupClosedFiles"];
            var openedFilesGroup = mFlickerFreeListView.Groups["mFlickerFreeListViewGroupOpenedFiles"];

            foreach (IFile file in files)
            {
                // Invalid files never get an item, so OnClosed never changes their visibility.
                if (!file.IsValid)
                    continue;

                var item = CreateNewListViewItem(file);
                if (openedFilesGroup == null || closedFilesGroup == null || item == null)
                    continue;

                if (file.IsVisible)
                {
                    item.Checked = file.IsVisible;
                    openedFilesGroup.Items.Add(item);
                }
                else
                {
                    closedFilesGroup.Items.Add(item);
                }
            }

            mCheckChangesInProgress = false;
        }

        private ListViewItem CreateNewListViewItem(IFile file)
        {
            // Items.Add returns the added item; the IFile in Tag lets OnClosed map each row back
            // to its file.
            var item = mFlickerFreeListView.Items.Add(new ListViewItem(DebuggerControl.GetTabTitle(file)));
            item.Tag = file;
            return item;
        }

        /// <summary>
        /// Sort the list view items depending on the chosen order
        /// </summary>
        /// <param name="order">SortOrder</param>
        private void SortListViewItems(SortOrder order)
        {
            // Column 0 is the only column, holding the tab title text.
            mFlickerFreeListView.ListViewItemSorter = new ListViewItemsComparer(0, order);
            mFlickerFreeListView.Sort();
        }

        /// <summary>
        /// Checks all items depending on the state of the header checkbox.
        /// </summary>
        private void CheckAllListViewItems()
        {
            mCheckChangesInProgress = true;

            // Any header state other than Checked unchecks every item, and OK is enabled only when
            // all items end up checked.
            bool check = mCBCheckAll.CheckState == CheckState.Checked;
            foreach (ListViewItem item in mFlickerFreeListView.Items)
            {
                item.Checked = check;
            }

            mCheckChangesInProgress = false;
            mBtnOK.Enabled = check;
        }

        /// <summary>
        /// Select all list view items.
        /// </summary>
        private void SelectAllListViewItems()
        {
            mFlickerFreeListView.Focus();
            foreach (ListViewItem item in mFlickerFreeListView.Items)
            {
                item.Selected = true;
            }
        }

        /// <summary>
        /// Sets the state of the header checkbox corresponding to the state of the list view items.
        /// </summary>
        private void SetCheckBoxState()
        {
            // Both flags start true and each item clears one of them; for 3 items with 2 checked
            // both become false, giving Indeterminate with OK enabled. An empty list leaves both
            // true, so the header shows Checked while OK stays disabled.
            bool checkedAll = true;
            bool checkedNone = true;
            for (int i = 0; i < mFlickerFreeListView.Items.Count; i++)
            {
                checkedAll &= mFlickerFreeListView.Items[i].Checked;
                checkedNone &= !mFlickerFreeListView.Items[i].Checked;
            }

            if(checkedAll)
                mCBCheckAll.CheckState = CheckState.Checked;
            else if (checkedNone)
                mCBCheckAll.CheckState = CheckState.Unchecked;
            else
                mCBCheckAll.CheckState = CheckState.Indeterminate;

            mBtnOK.Enabled = !checkedNone;
        }

        private void ShowWarningMessages(List<string> warningMessages)
        {
            // Each warning is followed by a newline and the whole text becomes the tooltip of the
            // warning icon; with AutoPopDelay at int.MaxValue the tooltip stays up while hovered.
            if (warningMessages.Count > 0)
            {
                string allWarnings = string.Empty;
                foreach (string warning in warningMessages)
                {
                    allWarnings = allWarnings + warning + Environment.NewLine;
                }
                
                mPictureBoxWarnings.Visible = true;
                mPictureBoxWarnings.Image = Resources.Warning;
                mTooltipController.AutoPopDelay = int.MaxValue;
                mTooltipController.SetToolTip(mPictureBoxWarnings, allWarnings);
            }
            else
                mPictureBoxWarnings.Visible = false;
        }

        #region Event Handler

        /// <summary>
        /// Only an OK result copies each item's check state into IFile.IsVisible; Cancel leaves
        /// every file as it was, and items whose Tag is not an IFile are skipped.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // only update values if the file selection dialog is closed with OK
            if (DialogResult == DialogResult.OK)
            {
                foreach (ListViewItem item in mFlickerFreeListView.Items)
                {
                    var file = item.Tag as IFile;
                    if (file != null)
                    {
                        file.IsVisible = item.Checked;
                    }
                }
            }

            base.OnClosed(e);
        }

        private void mFlickerFreeListView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Ctrl+A selects (highlights) every item; it does not change check states.
            if (e.KeyCode == Keys.A && e.Control)
                SelectAllListViewItems();
        }

        private void mCBCheckAll_Click(object sender, System.EventArgs e)
        {
            CheckAllListViewItems();
        }

        /// <summary>
        /// A check toggled by the user recomputes the header state and whether OK is enabled.
        /// </summary>
        private void mFlickerFreeListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (mCheckChangesInProgress)
                return;

            SetCheckBoxState();
        }

        /// <summary>
        /// sorts the column
        /// </summary>
        private void mFlickerFreeListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            mCheckChangesInProgress = true;

            // The designer starts Sorting at Ascending, so the first header click sorts descending
            // and later clicks alternate.
            mFlickerFreeListView.Sorting = mFlickerFreeListView.Sorting == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            SortListViewItems(mFlickerFreeListView.Sorting);

            mCheckChangesInProgress = false;
        }

        private void mFlickerFreeListView_DoubleClick(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes the modal dialog with OK, so a double-click accepts the
            // current checks even while the OK button is disabled.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSelectionDialog));
            this.mLBText = new System.Windows.Forms.Label();
            this.mCBCheckAll = new System.Windows.Forms.CheckBox();
            this.mBtnOK = new System.Windows.Forms.Button();
            this.mBTNCancel = new System.Windows.Forms.Button();
            this.mPictureBoxWarnings = new System.Windows.Forms.PictureBox();
            this.mFlickerFreeListView = new FlickerFreeListViewWithoutHorizScrollbar();
            this.mCHListViewDialogs = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.mPictureBoxWarnings)).BeginInit();
            this.SuspendLayout();
            // 
            // mLBText
            // 
            resources.ApplyResources(this.mLBText, "mLBText");
            this.mLBText.Name = "mLBText";
            // 
            // mCBCheckAll
            // 
            resources.ApplyResources(this.mCBCheckAll, "mCBCheckAll");
            this.mCBCheckAll.Name = "mCBCheckAll";
            this.mCBCheckAll.UseVisualStyleBackColor = true;
            this.mCBCheckAll.Click += new System.EventHandler(this.mCBCheckAll_Click);
            // 
            // mBtnOK
            // 
            resources.ApplyResources(this.mBtnOK, "mBtnOK");
            this.mBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mBtnOK.Name = "mBtnOK";
            this.mBtnOK.UseVisualStyleBackColor = true;
            // 
            // mBTNCancel
            // 
            resources.ApplyResources(this.mBTNCancel, "mBTNCancel");
            this.mBTNCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBTNCancel.Name = "mBTNCancel";
            this.mBTNCancel.UseVisualStyleBackColor = true;
            // 
            // mPictureBoxWarnings
            // 
            resources.ApplyResources(this.mPictureBoxWarnings, "mPictureBoxWarnings");
            this.mPictureBoxWarnings.Name = "mPictureBoxWarnings";
            this.mPictureBoxWarnings.TabStop = false;
            // 
            // mFlickerFreeListView
            // 
            resources.ApplyResources(this.mFlickerFreeListView, "mFlickerFreeListView");
            this.mFlickerFreeListView.CheckBoxes = true;
            this.mFlickerFreeListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mCHListViewDialogs});
            this.mFlickerFreeListView.FullRowSelect = true;
            this.mFlickerFreeListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("mFlickerFreeListView.Groups"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("mFlickerFreeListView.Groups1")))});
            this.mFlickerFreeListView.HideSelection = false;
            this.mFlickerFreeListView.Name = "mFlickerFreeListView";
            this.mFlickerFreeListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.mFlickerFreeListView.UseCompatibleStateImageBehavior = false;
            this.mFlickerFreeListView.View = System.Windows.Forms.View.Details;
            this.mFlickerFreeListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.mFlickerFreeListView_ColumnClick);
            this.mFlickerFreeListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.mFlickerFreeListView_ItemChecked);
            this.mFlickerFreeListView.DoubleClick += new System.EventHandler(this.mFlickerFreeListView_DoubleClick);
            this.mFlickerFreeListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mFlickerFreeListView_KeyDown);
            // 
            // mCHListViewDialogs
            // 
            resources.ApplyResources(this.mCHListViewDialogs, "mCHListViewDialogs");
            // 
            // FileSelectionDialog
            // 
            this.AcceptButton = this.mBtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBTNCancel;
            this.Controls.Add(this.mPictureBoxWarnings);
            this.Controls.Add(this.mFlickerFreeListView);
            this.Controls.Add(this.mBTNCancel);
            this.Controls.Add(this.mBtnOK);
            this.Controls.Add(this.mCBCheckAll);
            this.Controls.Add(this.mLBText);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileSelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            ((System.ComponentModel.ISupportInitialize)(this.mPictureBoxWarnings)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

    /// <summary>
    /// Handles WM_NCCALCSIZE, which arrives when the window's non-client area is recalculated, such
    /// as on resize, to refit the column and hide the horizontal bar each time.
    /// </summary>
    internal class FlickerFreeListViewWithoutHorizScrollbar : FlickerFreeListView
    {
        internal const int WM_NCCALCSIZE = 0x83;
        /// <summary>
        /// Selects the horizontal bar in the ShowScrollBar call.
        /// </summary>
        internal const uint SB_HORZ = 0x0u;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        internal static extern bool ShowScrollBar(IntPtr hWnd, int wBar, bool bShow);

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_NCCALCSIZE)
            {
                // Widening the first column to the client width before the base handler runs keeps
                // the single column filling the view without needing horizontal scrolling.
                if (Columns.Count > 0)
                    Columns[0].Width = ClientSize.Width;
                ShowScrollBar(Handle, (int)SB_HORZ, false);
            }
            base.WndProc(ref m);
        }
    }

    /// <summary>
    /// Orders ListViewItems by the text of the sub-item at index col; descending order swaps the
    /// arguments instead of negating the result, e.g. "a" against "b" gives a negative value
    /// ascending and a positive one descending.
    /// </summary>
    public class ListViewItemsComparer : IComparer
    {
        private int col;
        private SortOrder order;

        public ListViewItemsComparer(int col, SortOrder order)
        {
            this.col = col;
            this.order = order;
        }

        public int Compare(object x, object y)
        {
            // Both arguments must be ListViewItems, and col must be a valid sub-item index for
            // each, or the cast or indexer throws.
            ListViewItem listItemX = (ListViewItem)x;
            ListViewItem listItemY = (ListViewItem)y;

            if (order == SortOrder.Ascending)
                return listItemX.SubItems[col].Text.CompareTo(listItemY.SubItems[col].Text);
            else
                return listItemY.SubItems[col].Text.CompareTo(listItemX.SubItems[col].Text);
        }
    }
}
