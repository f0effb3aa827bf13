// Stand-in for DevComponents.DotNetBar.ItemPanel (third-party DotNetBar): shows its ButtonItems as flat buttons
// laid out vertically or horizontally; a click on a button raises the item's Click.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ItemPanel : ItemControl
    {
        private readonly BaseItem mContainer = new BaseItem();

        public ItemPanel()
        {
            mContainer.SubItems.Changed += SubItems_Changed;
        }

        public SubItemsCollection Items => mContainer.SubItems;
        public eOrientation LayoutOrientation { get; set; }
        public bool ContainerControlProcessDialogKey { get; set; }

        public BaseItem GetBaseItemContainer()
        {
            return mContainer;
        }

        public void RecalcLayout()
        {
            SuspendLayout();
            Controls.Clear();
            int pos = 0;
            foreach (BaseItem item in Items)
            {
                var button = new Button { Text = item.Text, Tag = item, FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft };
                button.FlatAppearance.BorderSize = 0;
                if (item is ButtonItem buttonItem)
                {
                    if (buttonItem.Checked)
                    {
                        button.BackColor = ColorScheme.ItemCheckedBackground.IsEmpty ? SystemColors.Highlight : ColorScheme.ItemCheckedBackground;
                        button.ForeColor = ColorScheme.ItemCheckedText.IsEmpty ? SystemColors.HighlightText : ColorScheme.ItemCheckedText;
                    }
                    button.Image = buttonItem.Image;
                    button.ImageAlign = ContentAlignment.MiddleLeft;
                    button.TextImageRelation = TextImageRelation.ImageBeforeText;
                }
                button.Click += (s, e) => item.RaiseClick();
                if (LayoutOrientation == eOrientation.Vertical)
                {
                    // Each button gets a fixed 24-pixel row here, or a fixed 100-pixel column in
                    // the horizontal branch, while DotNetBar sizes items to their text and image.
                    button.SetBounds(0, pos, Math.Max(ClientSize.Width, 20), 24);
                    button.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                    pos += 24;
                }
                else
                {
                    button.SetBounds(pos, 0, 100, Math.Max(ClientSize.Height, 20));
                    pos += 100;
                }
                Controls.Add(button);
            }
            if (AutoSize)
            {
                if (LayoutOrientation == eOrientation.Vertical)
                {
                    Height = Math.Max(pos, 1);
                }
                else
                {
                    Width = Math.Max(pos, 1);
                }
            }
            ResumeLayout();
        }

        public void EnsureVisible(BaseItem item)
        {
            foreach (Control control in Controls)
            {
                if (control.Tag == item)
                {
                    ScrollControlIntoView(control);
                }
            }
        }

        private void SubItems_Changed(BaseItem item, bool added)
        {
            if (added)
            {
                item.TextChanged += Item_TextChanged;
                item.Changed += Item_Changed;
                OnItemAdded(item);
            }
            else
            {
                item.TextChanged -= Item_TextChanged;
                item.Changed -= Item_Changed;
                OnItemRemoved(item);
            }
            RecalcLayout();
        }

        private void Item_Changed(object sender, EventArgs e)
        {
            RecalcLayout();
        }

        private void Item_TextChanged(object sender, EventArgs e)
        {
            OnItemTextChanged((BaseItem)sender);
            RecalcLayout();
        }
    }
}
