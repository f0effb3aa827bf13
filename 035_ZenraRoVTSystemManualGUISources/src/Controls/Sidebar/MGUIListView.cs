using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar
{
    /// <summary>
    /// The sidebar list: two columns (name, value) whose value cells hold embedded edit controls.
    /// The border between the columns can be dragged; its position is kept in the GUI settings.
    /// </summary>
    public class MGUIListView : ListView
    {
        private const int DragTolerance = 3;

        private readonly List<EmbeddedControl> mEmbeddedControls = new List<EmbeddedControl>();
        private GuiSettingsProvider mGuiSettings;
        private bool mDragging;
        private bool mAllowPainting = true;

        private sealed class EmbeddedControl
        {
            public Control Control;
            public int Column;
            public int Row;
            public DockStyle Dock;
        }

        public MGUIListView()
        {
            DoubleBuffered = true;
            FullRowSelect = true;
        }

        /// <summary>
        /// While false the list neither paints nor moves its embedded controls.
        /// </summary>
        public bool AllowPainting
        {
            get { return mAllowPainting; }
            set
            {
                mAllowPainting = value;
                if (value)
                {
                    PositionEmbeddedControls();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Creates the two columns with the splitter position from the settings.
        /// </summary>
        public void Initialize(GuiSettingsProvider guiSettings)
        {
            mGuiSettings = guiSettings;
            Columns.Clear();
            int nameWidth = guiSettings != null && guiSettings.SidebarSplitterPos > 0 ? guiSettings.SidebarSplitterPos : 150;
            Columns.Add("Name", nameWidth);
            Columns.Add("Value", Math.Max(50, ClientSize.Width - nameWidth));
        }

        public void AddEmbeddedControl(Control control, int column, int row, DockStyle dock)
        {
            if (control == null)
            {
                return;
            }
            mEmbeddedControls.Add(new EmbeddedControl { Control = control, Column = column, Row = row, Dock = dock });
            Controls.Add(control);
            PositionEmbeddedControls();
        }

        public Control GetEmbeddedControl(int column, int row)
        {
            foreach (EmbeddedControl ec in mEmbeddedControls)
            {
                if (ec.Column == column && ec.Row == row)
                {
                    return ec.Control;
                }
            }
            return null;
        }

        public void RemoveEmbeddedControl(Control control)
        {
            EmbeddedControl found = mEmbeddedControls.Find(ec => ec.Control == control);
            if (found != null)
            {
                // Rows below the removed one move up.
                foreach (EmbeddedControl ec in mEmbeddedControls)
                {
                    if (ec.Row > found.Row)
                    {
                        ec.Row--;
                    }
                }
                mEmbeddedControls.Remove(found);
                Controls.Remove(control);
                PositionEmbeddedControls();
            }
        }

        public void RemoveAllEmbeddedControls()
        {
            foreach (EmbeddedControl ec in mEmbeddedControls)
            {
                Controls.Remove(ec.Control);
            }
            mEmbeddedControls.Clear();
        }

        /// <summary>
        /// Starts dragging the column border where x is on it; true if so.
        /// </summary>
        public bool StartDragging(int x)
        {
            if (Columns.Count < 2)
            {
                return false;
            }
            if (Math.Abs(x - Columns[0].Width) <= DragTolerance)
            {
                mDragging = true;
                Capture = true;
                return true;
            }
            return false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (Columns.Count >= 2)
            {
                Cursor = mDragging || Math.Abs(e.X - Columns[0].Width) <= DragTolerance ? Cursors.VSplit : Cursors.Default;
            }
            if (mDragging && e.X > 20 && e.X < ClientSize.Width - 20)
            {
                Columns[0].Width = e.X;
                Columns[1].Width = ClientSize.Width - e.X;
                if (mGuiSettings != null)
                {
                    mGuiSettings.SidebarSplitterPos = e.X;
                }
                PositionEmbeddedControls();
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (mDragging)
            {
                mDragging = false;
                Capture = false;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                // Mono puts the embedded controls' windows above the list's own only as a control is added while the
                // list is shown; one shown in its cell before may lie under the list's item window: add them anew.
                foreach (EmbeddedControl ec in mEmbeddedControls)
                {
                    Controls.Remove(ec.Control);
                    Controls.Add(ec.Control);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Columns.Count >= 2)
            {
                Columns[1].Width = Math.Max(50, ClientSize.Width - Columns[0].Width);
            }
            PositionEmbeddedControls();
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            if (View != View.Details)
            {
                e.DrawDefault = true;
            }
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            if (!mAllowPainting)
            {
                return;
            }
            e.DrawBackground();
            if (e.ColumnIndex == 0 || GetEmbeddedControl(e.ColumnIndex, e.ItemIndex) == null)
            {
                TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, e.Bounds, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            }
            if (e.ColumnIndex == 0)
            {
                PositionEmbeddedControls();
            }
        }

        /// <summary>
        /// Moves every embedded control into its cell.
        /// </summary>
        private void PositionEmbeddedControls()
        {
            if (!mAllowPainting || Columns.Count < 2)
            {
                return;
            }
            foreach (EmbeddedControl ec in mEmbeddedControls)
            {
                if (ec.Row < 0 || ec.Row >= Items.Count)
                {
                    ec.Control.Visible = false;
                    continue;
                }
                Rectangle cell = Items[ec.Row].Bounds;
                int left = 0;
                for (int i = 0; i < ec.Column; i++)
                {
                    left += Columns[i].Width;
                }
                cell = new Rectangle(cell.X + left, cell.Y, Columns[ec.Column].Width, cell.Height);
                Rectangle bounds = cell;
                if (ec.Dock == DockStyle.Right)
                {
                    int width = Math.Min(cell.Width, ec.Control.Width);
                    bounds = new Rectangle(cell.Right - width, cell.Y, width, cell.Height);
                }
                else if (ec.Control is MGUILinkLabel)
                {
                    // Mono draws the link of a right-aligned label wider than its text beyond the label: it keeps its preferred width.
                    int width = Math.Min(cell.Width, ec.Control.PreferredSize.Width);
                    bounds = new Rectangle(cell.Right - width, cell.Y, width, cell.Height);
                }
                else if (ec.Dock == DockStyle.Left)
                {
                    bounds = new Rectangle(cell.X, cell.Y, Math.Min(cell.Width, ec.Control.Width), cell.Height);
                }
                if (ec.Control.Bounds != bounds)
                {
                    ec.Control.Bounds = bounds;
                }
                bool shown = bounds.Bottom > 0 && bounds.Top < ClientSize.Height;
                if (shown && Visible && !ec.Control.Visible)
                {
                    // Shown again after scrolling out, it would lie under the item window as in OnVisibleChanged: add it anew.
                    Controls.Remove(ec.Control);
                    Controls.Add(ec.Control);
                }
                ec.Control.Visible = shown;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // WM_PAINT and WM_VSCROLL/WM_MOUSEWHEEL move the rows: keep the controls on them.
            base.WndProc(ref m);
            if (m.Msg == 0x000F || m.Msg == 0x0115 || m.Msg == 0x020A)
            {
                PositionEmbeddedControls();
            }
        }
    }
}
