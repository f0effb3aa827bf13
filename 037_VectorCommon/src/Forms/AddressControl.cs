/*
 * Lays out a row of text fields with separator controls between them, and sets focus across the
 * fields from key and text events. Subclasses supply the field and separator arrays. Those arrays
 * must exist and have room for fieldCount fields and fieldCount minus one separators before this
 * constructor runs, because it fills them. Every field change ends in the control's own
 * TextChanged. Text joins or splits the fields by the separators' text.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Vector.Common.Forms
{
    /// <summary>
    /// Base of the address inputs: a row of byte fields separated by dots. Typing a separator or filling a field moves
    /// to the next field (a separator typed into a field whose whole text is selected stays there), the arrow keys
    /// and Backspace move across field borders; keys go through OnKeyDown first, so a subclass can take Ctrl+C and
    /// Ctrl+V.
    /// </summary>
    public abstract class AddressControl : UserControl
    {
        protected AddressControl(int fieldCount)
        {
            FieldCount = fieldCount;
            BackColor = SystemColors.Window;
            BorderStyle = BorderStyle.Fixed3D;
            // The fields and separators are added alternately, so the child order is field, dot,
            // field, and so on.
            for (int i = 0; i < fieldCount; i++)
            {
                var field = new FieldControl();
                field.KeyDown += Field_KeyDown;
                field.KeyPress += Field_KeyPress;
                field.TextChanged += Field_TextChanged;
                FieldControls[i] = field;
                Controls.Add(field);
                if (i < fieldCount - 1)
                {
                    var dot = new DotControl();
                    DotControls[i] = dot;
                    Controls.Add(dot);
                }
            }
            // The default size gives 32 pixels per field; OnLayout shares the real width later.
            Size = new Size(fieldCount * 32, 20);
        }

        /// <summary>
        /// The byte fields, left to right.
        /// </summary>
        public abstract FieldControl[] FieldControls { get; }

        /// <summary>
        /// The separators between the fields.
        /// </summary>
        internal abstract DotControl[] DotControls { get; }

        public int FieldCount { get; }

        /// <summary>
        /// The fields' bytes; empty fields give 0.
        /// </summary>
        public byte[] AddressAsByteArray => FieldControls.Select(f => f.Value).ToArray();

        /// <summary>
        /// The fields' texts joined by the separators; setting it splits the text at the separators.
        /// </summary>
        public override string Text
        {
            get
            {
                // This guard covers reads before the constructor has filled the array.
                if (FieldControls == null || FieldControls[0] == null)
                {
                    return string.Empty;
                }
                var text = new StringBuilder();
                for (int i = 0; i < FieldCount; i++)
                {
                    text.Append(FieldControls[i].Text);
                    if (i < FieldCount - 1)
                    {
                        text.Append(DotControls[i].Text);
                    }
                }
                return text.ToString();
            }
            set
            {
                if (FieldControls == null || FieldControls[0] == null)
                {
                    return;
                }
                // The text is split only on the first separator's text. Missing parts empty their
                // fields and extra parts are ignored: "10.0" into four fields gives "10", "0", "",
                // "". Each field assignment also raises TextChanged through Field_TextChanged,
                // before the final OnTextChanged.
                string[] parts = (value ?? string.Empty).Split(new[] { DotControls[0].Text }, StringSplitOptions.None);
                for (int i = 0; i < FieldCount; i++)
                {
                    FieldControls[i].Text = i < parts.Length ? parts[i] : string.Empty;
                }
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Empties all fields.
        /// </summary>
        public void Clear()
        {
            foreach (FieldControl field in FieldControls)
            {
                field.Clear();
            }
        }

        /// <summary>
        /// Releases the fields when the control is disposed; subclasses drop their arrays here.
        /// </summary>
        protected virtual void Cleanup()
        {
            // Empty slots are skipped, because only filled fields were subscribed.
            foreach (FieldControl field in FieldControls.Where(f => f != null))
            {
                field.KeyDown -= Field_KeyDown;
                field.KeyPress -= Field_KeyPress;
                field.TextChanged -= Field_TextChanged;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && FieldControls != null)
            {
                Cleanup();
            }
            base.Dispose(disposing);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Layout can run while the constructor is still adding children, so it waits until
            // every field and separator exists.
            if (FieldControls == null || DotControls == null || FieldControls.Concat<Control>(DotControls).Any(c => c == null))
            {
                return;
            }
            int dotWidth = TextRenderer.MeasureText(":", Font).Width;
            // The width left after the separators is shared equally, with a minimum of 8. For
            // example, a width of 130 with a 6-pixel separator and four fields gives (130 - 18) /
            // 4 = 28 per field.
            int fieldWidth = Math.Max(8, (ClientSize.Width - dotWidth * (FieldCount - 1)) / FieldCount);
            int x = 0;
            for (int i = 0; i < FieldCount; i++)
            {
                // Fields keep their preferred height and are centred vertically; separators take
                // the full height.
                FieldControls[i].SetBounds(x, (ClientSize.Height - FieldControls[i].PreferredHeight) / 2, fieldWidth, FieldControls[i].PreferredHeight);
                x += fieldWidth;
                if (i < FieldCount - 1)
                {
                    DotControls[i].SetBounds(x, 0, dotWidth, ClientSize.Height);
                    x += dotWidth;
                }
            }
        }

        private int IndexOf(object field)
        {
            // Returns -1 for a control that is not one of the fields.
            return Array.IndexOf(FieldControls, field);
        }

        private void FocusField(int index, bool caretAtEnd)
        {
            // An out-of-range index is ignored, so the arrow keys stop at the first and last
            // field.
            if (index < 0 || index >= FieldCount)
            {
                return;
            }
            FieldControl field = FieldControls[index];
            field.Focus();
            field.SelectionStart = caretAtEnd ? field.TextLength : 0;
            field.SelectionLength = 0;
        }

        private void Field_KeyDown(object sender, KeyEventArgs e)
        {
            // OnKeyDown runs first, so a handler that marks the key handled or suppressed stops
            // the field navigation below.
            OnKeyDown(e);
            if (e.Handled || e.SuppressKeyPress)
            {
                return;
            }
            var field = (FieldControl)sender;
            int index = IndexOf(field);
            // The Right key moves only with the caret at the end and no selection. The Left key
            // and Backspace move only at the start, so Backspace at the start of a field jumps
            // back instead of deleting.
            if (e.KeyCode == Keys.Right && field.SelectionStart == field.TextLength && field.SelectionLength == 0)
            {
                FocusField(index + 1, false);
                e.Handled = true;
            }
            else if ((e.KeyCode == Keys.Left || e.KeyCode == Keys.Back) && field.SelectionStart == 0 && field.SelectionLength == 0)
            {
                FocusField(index - 1, true);
                e.Handled = true;
            }
        }

        private void Field_KeyPress(object sender, KeyPressEventArgs e)
        {
            int index = IndexOf(sender);
            // Any of the separator keys counts. In the last field this branch is skipped and the
            // key goes through to the field.
            if (index < FieldCount - 1 && (e.KeyChar.ToString() == DotControls[index].Text || e.KeyChar == '.' || e.KeyChar == ':' || e.KeyChar == '-'))
            {
                var field = (FieldControl)sender;
                // The focus moves only if the field has text that is not wholly selected.
                // Otherwise the separator is swallowed and the caret stays.
                if (field.TextLength > 0 && field.SelectionLength < field.TextLength)
                {
                    FocusField(index + 1, false);
                    FieldControls[index + 1].SelectAll();
                }
                // Handled here, so a separator key never ends up as text in a field.
                e.Handled = true;
            }
        }

        private void Field_TextChanged(object sender, EventArgs e)
        {
            var field = (FieldControl)sender;
            // The Focused check keeps text set by code, such as through the Text setter, from
            // moving the focus. The field advances only when it is full and the caret sits at its
            // end.
            if (field.Focused && field.TextLength >= field.MaxLength && field.SelectionStart == field.TextLength)
            {
                int index = IndexOf(field);
                if (index < FieldCount - 1)
                {
                    FocusField(index + 1, false);
                    FieldControls[index + 1].SelectAll();
                }
            }
            // Raised for every field change, so listeners on the control see each keystroke.
            OnTextChanged(EventArgs.Empty);
        }
    }
}
