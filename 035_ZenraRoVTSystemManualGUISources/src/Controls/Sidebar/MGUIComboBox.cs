/*
 * Makes a drop-down list built from (text, value) pairs that shows the texts and exposes the
 * selected pair's value. The control draws its items itself. While it has focus it counts as being
 * edited, and a Value set during that time is stored but does not move the selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar
{
    public sealed class MGUIComboBox : ComboBox
    {
        /// <summary>
        /// Keeps the same order as Items, so a selected index maps straight to its pair.
        /// </summary>
        private readonly IEnumerable<Tuple<string, int>> mItemTuples;
        private bool mIsInEditMode;
        /// <summary>
        /// Holds the last value given to the Value setter, starting at -1.
        /// </summary>
        private int mVirtualSelectedIndex = -1;

        public MGUIComboBox(IList<Tuple<string, int>> comboBoxItems)
        {
            //style
            DoubleBuffered = true;
            FlatStyle = FlatStyle.Flat;
            DropDownStyle = ComboBoxStyle.DropDownList;

            //Init items
            mItemTuples = comboBoxItems;

            //drawing
            DrawMode = DrawMode.OwnerDrawFixed;
            DrawItem += MGUIComboBox_DrawItem;

            //allow Value setter to update the widget
            GotFocus += MGUIComboBox_GotFocus;
            LostFocus += MGUIComboBox_LostFocus;

            SizeChanged += MGUIComboBox_SizeChanged;

            foreach (var tuple in comboBoxItems)
            {
                Items.Add(tuple.Item1);
            }
        }

        public int Value //the value, not the index in items list
        {
            get
            {
                // Returns -1 when nothing is selected.
                if (SelectedIndex < 0)
                    return -1;
                return mItemTuples.ElementAt(SelectedIndex).Item2;
            }

            set
            {
                // The requested value is remembered even while focused; a repeated set is
                // ignored only when the view already shows that value.
                if (mVirtualSelectedIndex == value && Value == value)
                    return;
                mVirtualSelectedIndex = value;

                // -1 clears the selection, even while the box has focus.
                if (value < 0)
                {
                    SelectedIndex = value;
                    return;
                }

                // During edit mode, the view shall not be updated - this breaks the edit mode
                if (mIsInEditMode)
                    return;

                // Selects the first pair with that value. If none has it, the selection stays as
                // it is.
                int index = 0;
                foreach (var t in mItemTuples)
                {
                    if (t.Item2 == value)
                    {
                        SelectedIndex = index;
                        break;
                    }

                    ++index;
                }
            }
        }

        private void MGUIComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Skips the call made for no item (index -1).
            if (e.Index < 0)
                return;

            e.DrawBackground();
            e.DrawFocusRectangle();

            var txtColor = (e.State & DrawItemState.Selected) != 0 ? SystemBrushes.HighlightText : SystemBrushes.ControlText;
            e.Graphics.DrawString(Items[e.Index].ToString(), Font, txtColor, e.Bounds.X, e.Bounds.Y);
        }

        private void MGUIComboBox_GotFocus(object sender, EventArgs e)
        {
            mIsInEditMode = true;
        }

        private void MGUIComboBox_LostFocus(object sender, EventArgs e)
        {
            mIsInEditMode = false;
        }

        private void MGUIComboBox_SizeChanged(object sender, EventArgs e)
        {
            Refresh();
        }
    }
}
