// Stand-in for DevExpress.XtraGrid.Views.Base.BaseView (third-party DevExpress): a view of a GridControl's data.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl mGridControl;

        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;

        public string Name { get; set; } = "";

        public GridControl GridControl
        {
            get { return mGridControl; }
            set
            {
                mGridControl = value;
                OnGridControlChanged();
            }
        }

        public bool IsFocusedView => mGridControl != null && mGridControl.ContainsFocus;

        protected virtual void OnGridControlChanged()
        {
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        protected internal virtual void RaiseKeyDown(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
        }

        protected internal virtual void RaiseKeyPress(KeyPressEventArgs e)
        {
            KeyPress?.Invoke(this, e);
        }

        protected internal virtual void RaiseClick(EventArgs e)
        {
            Click?.Invoke(this, e);
        }

        protected internal virtual void RaiseDoubleClick(EventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }

        protected internal virtual void RaiseMouseDown(MouseEventArgs e)
        {
            MouseDown?.Invoke(this, e);
        }

        protected internal virtual void RaiseMouseUp(MouseEventArgs e)
        {
            MouseUp?.Invoke(this, e);
        }

        /// <summary>The editor open in a cell (column views), or null.</summary>
        public DevExpress.XtraEditors.BaseEdit ActiveEditor
        {
            get { return this is ColumnView ? ((ColumnView)this).ActiveEditor : null; }
        }

        /// <summary>
        /// Empty in this stub, whereas DevExpress rereads the rows from the data source and
        /// repaints the view.
        /// </summary>
        public virtual void RefreshData()
        {
        }

        /// <summary>
        /// Also empty here, whereas DevExpress recalculates and repaints the view's layout.
        /// </summary>
        public virtual void LayoutChanged()
        {
        }
    
        /// <summary>Repaints the view.</summary>
        public void Invalidate()
        {
            mGridControl?.Invalidate();
        }
    }
}
