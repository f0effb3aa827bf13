// Stand-in for DevExpress.Utils.TextOptions (third-party DevExpress): how an appearance draws text.
using System.Drawing;

namespace DevExpress.Utils
{
    public class TextOptions
    {
        public static readonly TextOptions DefaultOptionsMultiLine = new TextOptions { WordWrap = true };

        public HKeyPrefix HotkeyPrefix { get; set; }
        public bool WordWrap { get; set; }

        /// <summary>
        /// Ignores HAlignment, VAlignment and Trimming, which DevExpress applies to the
        /// StringFormat it returns.
        /// </summary>
        public StringFormat GetStringFormat()
        {
            var format = new StringFormat();
            if (!WordWrap)
            {
                format.FormatFlags |= StringFormatFlags.NoWrap;
            }
            format.HotkeyPrefix = HotkeyPrefix == HKeyPrefix.Show ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.None;
            return format;
        }

        public HorzAlignment HAlignment { get; set; }
    

        public VertAlignment VAlignment { get; set; }

        public Trimming Trimming { get; set; }
    }
}
