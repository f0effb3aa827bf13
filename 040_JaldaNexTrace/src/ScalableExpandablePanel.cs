using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace JaldaNex.Trace
{
    /// <summary>
    /// An ExpandablePanel that also scales the left margin of its title
    /// when the control is scaled.
    /// </summary>
    internal class ScalableExpandablePanel : ExpandablePanel
    {
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);

            // The base class does not scale this margin. Ceiling rounds up, e.g. 5 at 1.25 becomes
            // 7.
            TitleStyle.MarginLeft = (int)Math.Ceiling((double)(TitleStyle.MarginLeft * factor.Width));
        }
    }
}
