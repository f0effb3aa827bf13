// Stand-in for the host serialization library's colour record (namespace JaldaNex.Serialization): a colour as older
// configurations store it.
using System;
using System.Drawing;

namespace JaldaNex.Serialization
{
    /// <summary>
    /// A colour in the format of older configurations.
    /// </summary>
    [Serializable]
    public class XNALegacyColor
    {
        public Color Color { get; set; }
    }
}
