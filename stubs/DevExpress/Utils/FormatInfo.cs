// Stand-in for DevExpress.Utils.FormatInfo (third-party DevExpress): a format string and provider of an editor.
using System;

namespace DevExpress.Utils
{
    public class FormatInfo
    {
        public IFormatProvider Format { get; set; }
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }
}
