using System;
using System.Drawing;

namespace JaldaNex.CAN.FilterBlock.Controls
{
    /// <summary>
    /// Combo box entry holding an optional icon, the display text, and a free Tag for the caller's
    /// data.
    /// </summary>
    public class ComboBoxExItem
    {
        private Image mIcon;
        private string mText;
        private object mTag;

        public Image Icon
        {
            get { return mIcon; }
            // Setting a new icon disposes the one held before, so an image must not be shared with
            // another owner that still uses it.
            set
            {
                // If an icon has already been set, dispose it because image would
                // not be disposed by system if the object is destroyed due to garbage collection.
                if (mIcon != null)
                {
                    mIcon.Dispose();
                }
                mIcon = value;
            }
        }

        public string Text
        {
            get { return mText; }
            set { mText = value; }
        }

        public object Tag
        {
            get { return mTag; }
            set { mTag = value; }
        }

        #region --------------------- Constructors------------------

        public ComboBoxExItem()
            : this("")
        {
        }

        public ComboBoxExItem(string text)
        {
            this.mText = text;
        }

        public ComboBoxExItem(string text, Image img)
        {
            // The constructor stores the image directly, without going through the Icon setter.
            this.mIcon = img;
            this.mText = text;
        }

        #endregion Constructors

        /// <summary>
        /// The combo box uses this text when it shows the entry without owner drawing.
        /// </summary>
        public override string ToString()
        {
            return this.mText;
        }

        /// <summary>
        /// Measures size of ComboBoxExItem containing icon and text.
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="font">Font</param>
        /// <returns>Size of item containing icon and text.</returns>
        public SizeF MeasureSize(Graphics g, Font font)
        {
            // Measure needed size for text
            SizeF theFinalSize = g.MeasureString(this.mText, font);

            // Add size of icon.
            if (this.mIcon != null)
            {
                // The row has to be as tall as the taller of the text and the icon.
                theFinalSize.Height = Math.Max(theFinalSize.Height, this.mIcon.Size.Height);
                theFinalSize.Width += this.mIcon.Size.Width;
                // The extra 2 pixels in each direction are added only when there is an icon;
                // entries with text only keep the measured text size.
                theFinalSize.Width += 2;        // Important as not having boarder around items lead to displaying issues.
                theFinalSize.Height += 2;		// Leaving a small spacing is always a good idea.
            }
            return theFinalSize;
        }
    }
}
