// Stand-in for ActiproSoftware.Drawing.BackgroundFill (third-party ActiproSoftware library): how an area is filled.
using System.Drawing;

namespace ActiproSoftware.Drawing
{
    public abstract class BackgroundFill
    {
        /// <summary>The colour the stand-in paints the area with.</summary>
        public abstract Color Color { get; }
    }
}
