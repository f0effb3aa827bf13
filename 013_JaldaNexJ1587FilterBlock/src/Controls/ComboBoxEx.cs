using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace JaldaNex.J1587.FilterBlock.Controls
{
    /// <summary>
    /// Combo box that owner-draws each entry as an optional icon followed by its text. Every entry
    /// in Items must be a ComboBoxExItem, because measuring and drawing cast each one to that type.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public ComboBoxEx()
        {
            // OwnerDrawVariable makes the box raise OnMeasureItem and OnDrawItem, which size and
            // paint the entries here.
            DrawMode = DrawMode.OwnerDrawVariable;
        }

        #region = internal methodes/members is defined here =

        /// <summary>
        /// Fits the drop-down height to all items and the width to the widest item plus room for
        /// the arrow button. An empty box keeps its current size.
        /// </summary>
        internal void AdjustSizeToItems() 
        {
            if (Items.Count > 0) //Do not calclutate sizes for empty combobox
            {
                
                System.Drawing.SizeF oMaxSize = GetMaxItemSize();
                // The cast binds before the multiply, so each row is rounded up first: a tallest
                // item of 15.2 gives 17 per row, and 4 items give 68.
                DropDownHeight = (int)Math.Ceiling(oMaxSize.Height + 1f) * Items.Count;
                using (Graphics g = CreateGraphics())
                {
                    // The 17-pixel allowance is set at 96 DPI and scaled to the screen: at 144 DPI
                    // the scale is 1.5, so 25.5 pixels are added.
                    double scale = g.DpiX / 96;
                    Width = (int)Math.Ceiling((double)(oMaxSize.Width )+ 17 * scale);
                }
            }
        }

        
        /// <summary>
        /// Returns the largest width and the largest height over all items, taken separately, so
        /// they may come from different items. The result is never below 1 by 1, which also covers
        /// an empty list.
        /// </summary>
        internal System.Drawing.SizeF GetMaxItemSize(Graphics g)
        {
            SizeF result = new SizeF(1 , 1);          
            foreach (ComboBoxExItem item in this.Items)
            {
                SizeF itemSizeF = item.MeasureSize(g, this.Font);
                result.Height = Math.Max(itemSizeF.Height, result.Height);
                result.Width  = Math.Max(itemSizeF.Width, result.Width);
            }
            return result;
        }

        internal System.Drawing.SizeF GetMaxItemSize()
        {
            using (Graphics g = CreateGraphics())
            {
                return GetMaxItemSize(g);
            }
        }

        #endregion

        #region = Overriden methodes =

        /// <summary>
        /// Gives every item the same size, the maximum over all items, so all rows are equal and
        /// nothing is clipped.
        /// </summary>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            ///If owner draw variable then the size of each item in combobox should be set!!!
            ///Calculates the maximum size of items and save it into each item

            System.Drawing.SizeF itemSizeF = GetMaxItemSize(e.Graphics);
            e.ItemHeight = (int)Math.Ceiling(itemSizeF.Height);
            e.ItemWidth = (int)Math.Ceiling(itemSizeF.Width);           
        }

        protected override void OnDrawItem(DrawItemEventArgs ea)
        {
            ea.DrawBackground();
            ea.DrawFocusRectangle();
            if (ea.Index < 0)
            {
                return;
            }

            ComboBoxExItem item;
            Rectangle oBounds = ea.Bounds;
            using (SolidBrush b = new SolidBrush(ea.ForeColor))
            {
                item = ((ComboBoxExItem)Items[ea.Index]);
                if (item.Icon != null)
                {          
                    Size icoSize = item.Icon.Size;
                    ea.Graphics.DrawImage(item.Icon, oBounds.Left, oBounds.Top);                                                                   
                    // The text starts right after the icon, with no gap; the 2 pixels that
                    // MeasureSize adds are not placed here.
                    ea.Graphics.DrawString(item.Text, ea.Font, b, oBounds.Left + icoSize.Width, oBounds.Top);
                }
                else
                {
                    ea.Graphics.DrawString(item.Text, ea.Font, b, oBounds.Left, oBounds.Top);
                }                                                     
            }
            base.OnDrawItem(ea);
        }

        #endregion
    }

    /// <summary>
    /// Entry for ComboBoxEx that holds the display text, an optional icon and caller data. The
    /// combo box shows ToString, which returns the text.
    /// </summary>
    public class ComboBoxExItem
    {
        private Image mIcon;
        private string mText;
        private object mTag;

        /// <summary>
        /// Indicates an icon of item in combobox. May be null to display only text
        /// </summary>
        public Image Icon
        {
            get 
            { 
                return mIcon; 
            }
            set
            {
                // The item owns its icon: replacing it disposes the old image, so an image shared
                // with other users must not be assigned here.
                if (mIcon != null)
                {
                    mIcon.Dispose();
                }
                mIcon = value;
            }
        }
        /// <summary>
        /// Indicates an item text that will be displayed in conjuction with icon. May me empty to 
        /// display only icon
        /// </summary>
        public string Text
        {
            get 
            { 
                return mText; 
            }
            set
            {
                mText = value;
            }
        }
        /// <summary>
        /// Indicates a custom user associated data
        /// </summary>
        public object Tag
        {
            get 
            { 
                return mTag; 
            }
            set 
            { 
                mTag = value; 
            }
        }

        public ComboBoxExItem():this(""){}
        /// <summary>
        /// Initializes a new instance of ComboBoxExItem
        /// </summary>
        /// <param name="text">Text to be displayed in combobox</param>
        public ComboBoxExItem(string text)
        {
            mText = text;
        }

        /// <summary>
        /// Initializes a new instance of ComboBoxExItem
        /// </summary>
        /// <param name="text">Text to be displayed in combobox</param>
        /// <param name="img">Icon to be associated with item</param>
        public ComboBoxExItem(string text, Image img)
        {
            // The constructor stores the image without disposing anything, since there is no
            // previous icon yet.
            mIcon = img;
            mText = text;
        }

        public override string ToString()
        {
            return mText;
        }

        #region = internal methodes/members is defined here =

        /// <summary>
        /// Returns size of this item
        /// </summary>
        public System.Drawing.SizeF MeasureSize(Graphics g, Font font)
        {
            SizeF result = g.MeasureString(mText, font);

            //Check if an icon has been set to item, if so, then lets add it size
            if (mIcon != null)
            {
                // An icon sits beside the text, so the heights take the maximum and the widths add
                // up. A 2-pixel margin is added only when an icon is present.
                result.Height = Math.Max(result.Height, mIcon.Size.Height);
                result.Width = result.Width + mIcon.Size.Width;
                result.Width = result.Width + 2;
                result.Height = result.Height + 2;
            }
            return result;
        }

        #endregion
    }

    [System.Windows.Forms.Design.ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    public class ToolStripComboBoxEx : ToolStripControlHost
    {
        public ComboBoxEx ComboBoxExControl
        {
            // The hosted control is always the ComboBoxEx made in the constructor, so the cast is
            // not expected to yield null.
            get { return Control as ComboBoxEx; }
        }

        public ToolStripComboBoxEx() : base(new ComboBoxEx()){}
    }
}
