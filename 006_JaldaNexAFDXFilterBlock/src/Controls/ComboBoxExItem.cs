/*
 * Holds one ComboBoxEx row: its display text, an optional icon and a free Tag object, with
 * MeasureSize reporting the space the row needs.
 */
using System.Drawing;

namespace JaldaNex.AFDX.FilterBlock.Controls
{
    public class ComboBoxExItem
    {
        public ComboBoxExItem() : this(string.Empty)
        {
        }

        public ComboBoxExItem(string text)
        {
            mText = text;
        }

        public ComboBoxExItem(string text, Image icon)
        {
            mIcon = icon;
            mText = text;
        }

        public Image Icon { get { return mIcon; } set { mIcon = value; } }

        public string Text { get { return mText; } set { mText = value; } }

        public object Tag { get { return mTag; } set { mTag = value; } }

        public SizeF MeasureSize(Graphics g, Font font)
        {
            // Without an icon the result is the bare text size. With an icon, the row is as tall
            // as the taller of text and icon, gains the icon's width, and is padded by 2 pixels
            // each way: text 60x15 with a 16x16 icon gives 78x18.
            var result = g.MeasureString(mText, font);
            if (mIcon != null)
            {
                result.Height = System.Math.Max(result.Height, mIcon.Size.Height);
                result.Width += mIcon.Size.Width;
                result.Width += 2;
                result.Height += 2;
            }

            return result;
        }

        /// <summary>
        /// ComboBoxEx draws this text when an item cannot be painted with its icon.
        /// </summary>
        public override string ToString()
        {
            return mText;
        }

        private Image mIcon;
        private string mText;
        private object mTag;
    }
}
