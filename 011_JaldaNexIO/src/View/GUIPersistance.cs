/*
 * Holds one process-wide dialog size through a static settable property.
 */
using System.Drawing;

namespace JaldaNex.IO.View
{
    internal class GUIPersistance
    {
        public static Size DialogSize { get; set; }
    }
}
