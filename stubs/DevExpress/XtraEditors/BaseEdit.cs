// Stand-in for DevExpress.XtraEditors.BaseEdit (third-party DevExpress): the base of the editors. It takes its
// repository item, view info and painter from the editor registry under EditorTypeName and paints through the painter.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : Control
    {
        private RepositoryItem mProperties;
        private BaseEditViewInfo mViewInfo;
        private object mEditValue;

        public BaseEdit()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            UseProperties(info != null ? info.CreateRepositoryItem() : new RepositoryItem());
        }

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging
        {
            add { Properties.EditValueChanging += value; }
            remove { Properties.EditValueChanging -= value; }
        }

        public virtual string EditorTypeName => "BaseEdit";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties => mProperties;

        public bool ReadOnly
        {
            get { return Properties.ReadOnly; }
            set { Properties.ReadOnly = value; }
        }

        [Browsable(false)]
        public BaseEditViewInfo ViewInfo
        {
            get
            {
                if (mViewInfo == null)
                {
                    EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
                    mViewInfo = info != null ? info.CreateViewInfo(Properties) : new BaseEditViewInfo(Properties);
                    mViewInfo.OwnerEdit = this;
                    mViewInfo.Bounds = ClientRectangle;
                    mViewInfo.CalcViewInfo(null);
                }
                return mViewInfo;
            }
        }

        public virtual object EditValue
        {
            get { return mEditValue; }
            set
            {
                if (Equals(mEditValue, value))
                {
                    return;
                }
                if (!mInitializing && Properties.RaiseEditValueChanging(this, mEditValue, value))
                {
                    return;
                }
                SetEditValueCore(value);
            }
        }

        /// <summary>Takes the value the user's input gave, without asking EditValueChanging again.</summary>
        protected void SetEditValueCore(object value)
        {
            mEditValue = value;
            OnEditValueChanged();
        }

        protected virtual void OnEditValueChanged()
        {
            if (mInitializing)
            {
                Invalidate();
                return;
            }
            Properties.RaiseEditValueChanged(this);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        internal void UseProperties(RepositoryItem item)
        {
            mProperties = item;
            item.OwnerEdit = this;
            mViewInfo = null;
        }

        public void SendKey(KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        protected BaseEditPainter Painter => EditorRegistrationInfo.Default.Editors[EditorTypeName]?.Painter ?? new BaseEditPainter();

        /// <summary>Recomputes the layout of the view info after a size or setting change.</summary>
        public virtual void LayoutChanged()
        {
            BaseEditViewInfo viewInfo = ViewInfo;
            viewInfo.Bounds = ClientRectangle;
            viewInfo.CalcViewInfo(null);
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutChanged();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            BaseEditViewInfo viewInfo = ViewInfo;
            viewInfo.Bounds = ClientRectangle;
            viewInfo.CalcViewInfo(e.Graphics);
            var args = new ControlGraphicsInfoArgs(viewInfo, new GraphicsCache(e), ClientRectangle) { PaintArgs = new DXPaintEventArgs(e) };
            Painter.Draw(args);
            if (Properties.BorderStyle != BorderStyles.NoBorder)
            {
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
            base.OnPaint(e);
        }

        /// <summary>The last validated value: the one the editor opened with or last posted.</summary>
        public object OldEditValue { get; internal set; }
        private bool mInitializing;

        /// <summary>Shows the cell's value in an editor that a view opens, raising no change events.</summary>
        internal void InitEditValue(object value)
        {
            mInitializing = true;
            try
            {
                EditValue = value;
                OldEditValue = value;
            }
            finally
            {
                mInitializing = false;
            }
        }

        /// <summary>True while the editor is an open in-place editor or has the focus.</summary>
        public bool IsEditorActive => Focused || ContainsFocus || Parent is DevExpress.XtraTreeList.TreeList;

        /// <summary>The icon editors show next to an invalid value.</summary>
        public static Image DefaultErrorIcon { get; set; } = SystemIcons.Error.ToBitmap();

        /// <summary>Shows the display text of the current value again.</summary>
        protected void UpdateDisplayText()
        {
            OnEditValueChanged();
        }
    }
}
