using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;


namespace JaldaNex.FlexRay.FilterBlock.Controls
{
    /// <summary>
    /// The ComboBoxEx extends its base functionality to show an icon inside
    /// the combobox item.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        /// <summary>
        /// Variable owner drawing makes OnMeasureItem and OnDrawItem run, which is what makes icons
        /// visible.
        /// </summary>
        public ComboBoxEx() 
        {
            base.DrawMode = DrawMode.OwnerDrawVariable;
        }

        /// <summary>
        /// Because of the custom drawings we can not rely on the fact, that
        /// each item is the same height. Therefore we need to know how height
        /// the dropdown portion must be depending on the current items.
        /// </summary>
        internal void AdjustSizeToItems()
        {
            // With no items the current size is kept, since there is nothing to measure.
            if (this.Items.Count > 0)
            {
                //First calculate the item height and width
                SizeF sizef = this.GetMaxItemSize();
                //The dropdown height takes the item height and multiply it with the number of items
                this.DropDownHeight = (int)Math.Ceiling(sizef.Height + 1) * this.Items.Count;
                // The button allowance is scaled to the screen DPI; at 144 DPI the factor is 1.5,
                // so 17 becomes 25.5 pixels.
                using (Graphics graph = CreateGraphics())
                {
                    double dpix = graph.DpiX/96;
                    //Note: we need to glue on the size of the dropdown from the scroll bars
                    //(in our case it is a vertical scroll bar on the right, if this is missing
                    //the last entry in the dropdown is seen partially
                    //Set the control width to the maximum item size + the size of the dropdown button (17)
                    this.Width = (int)Math.Ceiling(sizef.Width + 17 * dpix); 
                }
            }
        }

        /// <summary>
        /// Determine the total size of the current item set shown in the combobox
        /// </summary>
        /// <returns></returns>
        internal SizeF GetMaxItemSize(Graphics g)
        {
            // Starts at 1 by 1 so an empty list still gives a positive size.
            SizeF maxSize = new SizeF(1f, 1f);
            SizeF itemSize;
            // The cast throws if an item is not a ComboBoxExItem, so only ComboBoxExItem instances
            // may be added.
            foreach (ComboBoxExItem item in this.Items)
            {
                itemSize = item.MeasureSize(g, Font);
                maxSize.Height = Math.Max(itemSize.Height, maxSize.Height);
                maxSize.Width = Math.Max(itemSize.Width, maxSize.Width);
            }
            return maxSize;
        }

        internal SizeF GetMaxItemSize()
        {
            //We need to create a graphics object for the proper size calculations
            using(System.Drawing.Graphics g = this.CreateGraphics())
            {

                return GetMaxItemSize(g);
            }
        }
        /// <summary>
        /// The OnMeasureItem recalculates the item size to adjust sizes that do not only contain text but a texst with
        /// icon.
        /// <see cref="ComboBoxEx.OnDrawItem"/>
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // Every item is given the size of the largest item, so all rows are the same height.
            base.OnMeasureItem(e);
            //determine the current item size
            SizeF sizef = GetMaxItemSize(e.Graphics);
            //adjust the height and width
            e.ItemHeight = (int)Math.Ceiling(sizef.Height);
            e.ItemWidth = (int)Math.Ceiling(sizef.Width);
        }

        /// <summary>
        /// Overriden handler to be able to draw an icon inside the combobox item.
        /// This draw logic can be extended to support any graphics requirements for
        /// the dropdown items.
        /// The following should be done beforehand: set DrawMode to DrawMode.OwnerDrawVariable
        /// </summary>
        /// <param name="ea"></param>
        protected override void OnDrawItem(DrawItemEventArgs ea)
        {
            //Standard drawings first
            ea.DrawBackground();
            // Background and focus are drawn first so icon and text are drawn on top.
            ea.DrawFocusRectangle();

            //Now we add an icon and the text if available.
            ComboBoxExItem curItem;
            //the item rectangle is specified large enough through the OnMeasureItem override
            Rectangle curRect = ea.Bounds;
            using (SolidBrush brush = new SolidBrush(ea.ForeColor)) 
            {
                // Index is -1 when the control draws with no selected item; nothing beyond
                // background and focus is drawn then.
                if (ea.Index >= 0 && ea.Index < Items.Count)
                {
                    curItem = (ComboBoxExItem)Items[ea.Index];
                    if (curItem.Icon != null)
                    {
                        // The text is moved right by the icon width so it does not overlap the
                        // icon.
                        Size curItemSize = curItem.Icon.Size;
                        //Draw icon and text with offset
                        ea.Graphics.DrawImage(curItem.Icon, curRect.Left, curRect.Top);
                        ea.Graphics.DrawString(curItem.Text,
                                       ea.Font,
                                       brush,
                                       curRect.Left + curItemSize.Width,
                                       curRect.Top);
                    }
                    else
                    {
                        //Just draw the text
                        ea.Graphics.DrawString(curItem.Text,
                                       ea.Font,
                                       brush,
                                       curRect.Left,
                                       curRect.Top);
                    }
                }
                

                
            }

            //Note: do no dispose ea.Graphics because it is used by the combo box!
            base.OnDrawItem(ea);
        }

    }

    /// <summary>
    /// Extended ComboBoxItem, that contains an Image to be displayed within the combobox item.
    /// </summary>
    public class ComboBoxExItem
    {
        /// <summary>
        /// Optional; when null, only the text is measured and drawn.
        /// </summary>
        private Image mIcon;

        public Image Icon
        {
            get { return mIcon; }
            set { mIcon = value; }
        }
        /// <summary>
        /// Use this field to store the text presentation for this item
        /// i.e. the real value
        /// </summary>
        private string mText;

        public string Text
        {
            get { return mText; }
            set { mText = value; }
        }
        /// <summary>
        /// Use this Field to store any object you need to retrieve within
        /// the combobox value change handler
        /// </summary>
        private object mTag;

        public object Tag
        {
            get { return mTag; }
            set { mTag = value; }
        }

        /// <summary>
        /// Common c'tors
        /// </summary>
        public ComboBoxExItem()
            : this("") { }

        public ComboBoxExItem(string text)
        {
            this.mText = text;
        }

        public ComboBoxExItem(string text, Image img)
        {
            this.mIcon = img;
            this.mText = text;
        }

        /// <summary>
        /// Used for the display text, and for the Items collection when it is not owner-drawn.
        /// </summary>
        public override string ToString()
        {
            //comboboxes query the ToString method
            return mText;
        }

        /// <summary>
        /// Tries to determine the size of the current item with icon and text present
        /// </summary>
        /// <param name="g">Graphics object to measure it's size</param>
        /// <param name="font">Font used within the drawing</param>
        /// <returns>current item size</returns>
        public SizeF MeasureSize(Graphics g, Font font)
        {
            // With an icon the size is text width plus icon width plus 2, and the larger of text
            // and icon height plus 2; for example, 40 by 13 text with a 16 by 16 icon gives 58 by
            // 18.
            SizeF texeSize = g.MeasureString(mText, font);
            if (mIcon != null)
            {
                texeSize.Height = Math.Max(texeSize.Height, mIcon.Size.Height);
                texeSize.Width += mIcon.Size.Width;
                //Add additional space to width (for better look)
                texeSize.Width += 2;
                //We also want to get the maximum height
                //therefore we glue 2 to the size
                texeSize.Height += 2; ;
            }
            return texeSize;
        }
    }
}
