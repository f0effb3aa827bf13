// Stand-in for DevExpress.XtraEditors.TextEdit (third-party DevExpress): a text box (the mask box) inside the editor.
// Typing raises EditValueChanging (a cancel restores the old text), ParseEditValue and EditValueChanged.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class TextEdit : BaseEdit
    {
        private readonly TextBox mMaskBox;
        private string mLastText = "";
        private bool mUpdating;

        public TextEdit()
        {
            mMaskBox = new TextBox { BorderStyle = BorderStyle.None };
            mMaskBox.TextChanged += MaskBox_TextChanged;
            mMaskBox.KeyDown += (s, e) => OnKeyDown(e);
            mMaskBox.KeyPress += (s, e) => OnKeyPress(e);
            mMaskBox.KeyUp += (s, e) => OnKeyUp(e);
            mMaskBox.Enter += (s, e) => OnEnter(e);
            mMaskBox.Leave += (s, e) => OnLeave(e);
            Controls.Add(mMaskBox);
            Size = new Size(100, 20);
        }

        public override string EditorTypeName => "TextEdit";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTextEdit Properties => base.Properties as RepositoryItemTextEdit;

        /// <summary>The inner text box.</summary>
        [Browsable(false)]
        public TextBox MaskBox => mMaskBox;

        public override string Text
        {
            get { return mMaskBox.Text; }
            set { mMaskBox.Text = value ?? ""; }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                base.EditValue = value;
                mUpdating = true;
                mMaskBox.Text = base.Properties.GetDisplayText(base.EditValue);
                mLastText = mMaskBox.Text;
                mUpdating = false;
            }
        }

        public int SelectionStart
        {
            get { return mMaskBox.SelectionStart; }
            set { mMaskBox.SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return mMaskBox.SelectionLength; }
            set { mMaskBox.SelectionLength = value; }
        }

        public string SelectedText
        {
            get { return mMaskBox.SelectedText; }
            set { mMaskBox.SelectedText = value; }
        }

        public void Select(int start, int length)
        {
            mMaskBox.Select(start, length);
        }

        /// <summary>A left press at the point of the editor (the grid's press that opened it as a cell editor).</summary>
        internal void Press(Point location)
        {
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, location.X, location.Y, 0));
        }

        public void SelectAll()
        {
            mMaskBox.SelectAll();
        }

        public override void LayoutChanged()
        {
            base.LayoutChanged();
            if (mMaskBox == null)
            {
                return;
            }
            Rectangle box = ViewInfo is TextEditViewInfo viewInfo ? viewInfo.MaskBoxRect : Rectangle.Inflate(ClientRectangle, -2, -2);
            if (box.Width > 0 && box.Height > 0)
            {
                int height = mMaskBox.PreferredHeight;
                mMaskBox.SetBounds(box.X + 1, box.Y + Math.Max(0, (box.Height - height) / 2), box.Width - 1, Math.Min(height, box.Height));
            }
            mMaskBox.Visible = box.Width > 0 && box.Height > 0;
            mMaskBox.ReadOnly = base.Properties.ReadOnly;
        }

        /// <summary>The item's KeyDown takes the editor's keys first; the item's MaxLength limits the text typed.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            mMaskBox.MaxLength = Math.Max(0, Properties?.MaxLength ?? 0);
            Properties?.RaiseKeyDown(this, e);
            base.OnKeyDown(e);
        }

        /// <summary>Tab, which the text box leaves to the form, is a key of the editor for the item's KeyDown.</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Tab)
            {
                var e = new KeyEventArgs(keyData);
                Properties?.RaiseKeyDown(this, e);
                if (e.Handled)
                {
                    return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            mMaskBox.Focus();
        }

        private void MaskBox_TextChanged(object sender, EventArgs e)
        {
            if (mUpdating)
            {
                return;
            }
            string text = mMaskBox.Text;
            if (base.Properties.RaiseEditValueChanging(this, mLastText, text))
            {
                int caret = mMaskBox.SelectionStart;
                mUpdating = true;
                mMaskBox.Text = mLastText;
                mMaskBox.SelectionStart = Math.Min(caret, mLastText.Length);
                mUpdating = false;
                return;
            }
            mLastText = text;
            SetEditValueCore(base.Properties.RaiseParseEditValue(text));
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Typing never sets this flag in this stub, so it changes only when code sets it; in
        /// DevExpress the editor sets it when the user changes the value.
        /// </summary>
        public bool IsModified { get; set; }
    }
}
