/*
 * A NumericUpDown that can show free text over its number. While OverlayText is non-empty,
 * UpdateEditText shows that text and ValidateEditText skips parsing, so typed text never changes
 * Value. Clearing the overlay writes Value back as text and reformats it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls
{
    [SuppressMessage(@"Microsoft.Documentation",
                      @"CS1591:MissingXmlCommentForPubliclyVisibleTypeOrMember",
                      Justification = @"Internal UI control.")]
    public class OverlayNumericUpDown : NumericUpDown
    {
        /// <summary>
        /// Set only while Value is read in the OverlayText setter: reading Value with a pending
        /// user edit makes NumericUpDown validate, which would parse the overlay text still in
        /// Text.
        /// </summary>
        private bool mDisableValidation;
        private string mOverlayText;

        public string OverlayText
        {
            get
            {
                return mOverlayText;
            }

            set
            {
                mOverlayText = value;
                if (!string.IsNullOrEmpty(mOverlayText))
                {
                    Text = mOverlayText;
                }
                else
                {
                    mDisableValidation = true;
                    // The int cast drops the fraction toward zero, e.g. 3.7 becomes "3".
                    var v = ((int)Value).ToString(CultureInfo.InvariantCulture);
                    mDisableValidation = false;
                    Text = v;
                }
                // Lets the base formatting replace the plain integer text once the overlay is
                // cleared.
                UpdateEditText();
            }
        }

        [SuppressMessage(@"Microsoft.Documentation",
                         @"CS1591:MissingXmlCommentForPubliclyVisibleTypeOrMember",
                         Justification = @"Internal UI control.")]
        protected override void UpdateEditText()
        {
            if (string.IsNullOrEmpty(mOverlayText))
            {
                base.UpdateEditText();
            }
            else
            {
                Text = mOverlayText;
            }
        }

        [SuppressMessage(@"Microsoft.Documentation",
                         @"CS1591:MissingXmlCommentForPubliclyVisibleTypeOrMember",
                         Justification = @"Internal UI control.")]
        protected override void ValidateEditText()
        {
            if (mDisableValidation)
            {
                return;
            }
            // With an overlay shown the text is ignored and Value is kept.
            if (string.IsNullOrEmpty(mOverlayText))
            {
                base.ValidateEditText();
            }
        }
    }
}
